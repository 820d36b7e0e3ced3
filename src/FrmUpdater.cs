/*
 * Lets the user pick a serial port and a firmware image, then flashes an ESP32 by running
 * esptool.exe. The refresh button fills the port list from WMI and the registry, and the firmware
 * list from the ArduinoBin folder beside the executable. The burn button enumerates the ports
 * again, checks the selection and every required file, builds the esptool argument string and
 * blocks until the tool exits.
 */
using System.Diagnostics;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using SolraTix.FirmwareUpdater.Models;

namespace SolraTix.FirmwareUpdater
{
    public partial class FrmUpdater : Form
    {
        private static SerialPort _serialPort = default!;

        public FrmUpdater()
        {
            InitializeComponent();
        }

        private void btConnectDevice_Click(object sender, EventArgs e)
        {
            // The DataSource must be cleared first, because WinForms refuses to modify Items while
            // a ComboBox is data-bound.
            cmbComPorts.DataSource = null;
            cmbComPorts.Items.Clear();

            var ports = RefreshComList();

            // SelectedValue becomes the PortName string, such as COM3, which btBurn_Click compares
            // and passes to esptool; Caption is only what the user sees.
            cmbComPorts.DataSource = ports;
            cmbComPorts.DisplayMember = nameof(ComObject.Caption);
            cmbComPorts.ValueMember = nameof(ComObject.PortName);

            RefreshFirmwareList();
        }

        private void RefreshFirmwareList()
        {
            cmbFirmware.Items.Clear();

            var folder = Path.Combine(Application.StartupPath, "ArduinoBin");
            // A missing folder leaves the list empty rather than throwing.
            if (!Directory.Exists(folder)) return;

            // Only names starting with a digit are kept, so "12_main.bin" is listed while
            // bootloader.bin, partitions.bin and boot_app0.bin, which the burn step needs from the
            // same folder, are hidden.
            var files = Directory.GetFiles(folder, "*.bin")
                                 .Where(file => Regex.IsMatch(Path.GetFileName(file), @"^[0-9]+"));

            foreach (var file in files)
            {
                var fileName = Path.GetFileName(file);
                cmbFirmware.Items.Add(fileName);
            }
        }

        /// <summary>
        /// Enumerates every Plug and Play device through WMI and builds one entry per device in the
        /// ports class, with its port name read from that device's registry key.
        /// </summary>
        private List<ComObject> RefreshComList()
        {
            using var searcher = new ManagementClass("Win32_PnPEntity");

            var result = new List<ComObject>();

            using var instances = searcher.GetInstances();
            foreach (var instance in instances)
            {
                // Each enumerated instance is disposed at the end of its loop pass.
                using var obj = instance;
                var classGuid = obj.GetPropertyValue("ClassGuid");
                if (classGuid == null || classGuid.ToString()?.ToUpper() != "{4D36E978-E325-11CE-BFC1-08002BE10318}") continue; // standard for COM port

                var caption = obj.GetPropertyValue("Caption")?.ToString() ?? string.Empty;
                var manufact = obj.GetPropertyValue("Manufacturer")?.ToString() ?? string.Empty;
                var deviceID = obj.GetPropertyValue("PnpDeviceID")?.ToString() ?? string.Empty;
                var regkey = "HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\Enum\\" + deviceID + "\\Device Parameters";

                // Registry.GetValue returns null when the key is absent and "" when the value is
                // absent, so either case yields an empty PortName.
                var portName = Registry.GetValue(regkey, "PortName", "")?.ToString() ?? string.Empty;

                // Removes the port suffix from the caption so it is not shown twice: "USB Serial
                // Device (COM3)" with PortName COM3 becomes "COM3: USB Serial Device". A suffix at
                // index 0 is left in place.
                int i = caption.IndexOf(" (COM");
                if (i > 0) caption = caption.Substring(0, i);

                result.Add(new ComObject()
                {
                    PortName = portName,
                    Caption = portName + ": " + caption,
                    DeviceID = deviceID,
                    Manufacturer = manufact,
                });
            }

            return result;
        }

        private void btBurn_Click(object sender, EventArgs e)
        {
            // Ports are enumerated again so that a device unplugged since the last refresh is
            // rejected before flashing.
            var ports = RefreshComList();

            if (ports.FirstOrDefault(t => t.PortName == cmbComPorts.SelectedValue?.ToString()) == null)
            {
                MessageBox.Show("COM port not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var folder = Path.Combine(Application.StartupPath, "ArduinoBin");
            if (!Directory.Exists(folder))
            {
                MessageBox.Show("No firmware found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (cmbComPorts.SelectedValue == null)
            {
                MessageBox.Show("No COM port selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (cmbFirmware.SelectedItem == null)
            {
                MessageBox.Show("No firmware selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The combo text is the bare file name from RefreshFirmwareList, so it is joined back
            // onto the same folder.
            var firmwarePath = Path.Combine(folder, cmbFirmware.Text);
            if (!File.Exists(firmwarePath))
            {
                MessageBox.Show("Firmware not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var bootloaderPath = Path.Combine(folder, "bootloader.bin");
            if (!File.Exists(bootloaderPath))
            {
                MessageBox.Show("Bootloader not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var partitionsPath = Path.Combine(folder, "partitions.bin");
            if (!File.Exists(partitionsPath))
            {
                MessageBox.Show("Partitions not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var boot_app0Path = Path.Combine(folder, "boot_app0.bin");
            if (!File.Exists(boot_app0Path))
            {
                MessageBox.Show("Boot app0 not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each image is written at the offset just before it, and the paths are quoted so
            // folders containing spaces still parse as single arguments.
            var args = $"--chip esp32 --port \"{cmbComPorts.SelectedValue}\" --baud 921600 --before default_reset --after hard_reset write_flash" +
                       $" -z --flash_mode dio --flash_freq 80m --flash_size 4MB" +
                       $" 0x1000 \"{bootloaderPath}\"" +
                       $" 0x8000 \"{partitionsPath}\"" +
                       $" 0xe000 \"{boot_app0Path}\"" +
                       $" 0x10000 \"{firmwarePath}\"";

            var startInfo = new ProcessStartInfo
            {
                FileName = "esptool.exe",
                WorkingDirectory = Application.StartupPath,
                RedirectStandardInput = false,
                RedirectStandardOutput = false,
                UseShellExecute = false,
                CreateNoWindow = false, // true does not work because the console closes too fast
                Arguments = args
            };

            using var process = new Process { StartInfo = startInfo };
            process.Start();
            // Blocks the UI thread, so the form stays unresponsive until esptool finishes.
            process.WaitForExit();
        }
    }
}
