using System.Reflection;
using System.Text;
using Microsoft.Win32;
using SolraTix.FirmwareUpdater;
using Xunit;
using Timer = System.Windows.Forms.Timer;

/// <summary>
/// Drives the shown window by its buttons, with devices in the registry that the test run owns
/// (MONO_REGISTRY_PATH). The program's folder is Application.StartupPath, here the test host's:
/// the images go into ArduinoBin there, and esptool.exe with the board's flash beside it.
/// </summary>
public class FrmUpdaterTests : IDisposable
{
    const string PortDevice = @"System\CurrentControlSet\Enum\USB\VID_303A&PID_1001\COM3";
    const string OtherDevice = @"System\CurrentControlSet\Enum\HID\VID_046D&PID_C52B\0001";
    static readonly string Folder = Path.Combine(Application.StartupPath, "ArduinoBin");
    static readonly string Esptool = Path.Combine(Application.StartupPath, "esptool.exe");
    static readonly string Flash = Path.Combine(Application.StartupPath, "COM3.flash");
    readonly string _directory = Environment.CurrentDirectory;

    readonly FrmUpdater _form = new FrmUpdater();

    public FrmUpdaterTests()
    {
        using (var device = Registry.LocalMachine.CreateSubKey(PortDevice))
        {
            device.SetValue("ClassGUID", "{4D36E978-E325-11CE-BFC1-08002BE10318}");
            device.SetValue("FriendlyName", "USB Serial Device (COM3)");
            using var parameters = device.CreateSubKey("Device Parameters");
            parameters.SetValue("PortName", "COM3");
        }
        using (var device = Registry.LocalMachine.CreateSubKey(OtherDevice))
            device.SetValue("ClassGUID", "{745A17A0-74D3-11D0-B6FE-00A0C90F57DA}");

        Directory.CreateDirectory(Folder);
        foreach (var name in new[] { "bootloader.bin", "partitions.bin", "boot_app0.bin", "12.bin", "x1.bin" })
            File.WriteAllBytes(Path.Combine(Folder, name), Encoding.ASCII.GetBytes(name));
        File.Copy("esptool.exe", Esptool, true);
        File.WriteAllBytes(Flash, Enumerable.Repeat((byte)0xFF, 0x20000).ToArray());
        // The program is started from its own folder.
        Environment.CurrentDirectory = Application.StartupPath;

        _form.Show();
    }

    public void Dispose()
    {
        _form.Close();
        Environment.CurrentDirectory = _directory;
        Registry.LocalMachine.DeleteSubKeyTree(PortDevice);
        Registry.LocalMachine.DeleteSubKeyTree(OtherDevice);
        Directory.Delete(Folder, true);
        File.Delete(Flash);
        File.Delete(Esptool);
    }

    [Fact]
    public void StartShowsTheLogo()
    {
        Assert.NotNull(Control<PictureBox>("pictureBox1").Image);
    }

    [Fact]
    public void RefreshListsThePortsAndTheFirmware()
    {
        Control<Button>("btConnectDevice").PerformClick();

        var ports = Control<ComboBox>("cmbComPorts");
        Assert.Single(ports.Items);
        Assert.Equal("COM3: USB Serial Device", ports.Text);
        Assert.Equal("COM3", ports.SelectedValue);
        Assert.Equal(new object[] { "12.bin" }, Control<ComboBox>("cmbFirmware").Items.Cast<object>());
    }

    [Fact]
    public void BurnWritesEachImageAtItsAddress()
    {
        Assert.Null(Burn());

        var flash = File.ReadAllBytes(Flash);
        foreach (var (address, name) in new[] { (0x1000, "bootloader.bin"), (0x8000, "partitions.bin"), (0xe000, "boot_app0.bin"), (0x10000, "12.bin") })
            Assert.Equal(name, Encoding.ASCII.GetString(flash, address, name.Length));
    }

    [Fact]
    public void BurnWithoutBootloaderWritesNothing()
    {
        File.Delete(Path.Combine(Folder, "bootloader.bin"));
        var before = File.ReadAllBytes(Flash);

        Assert.Equal("Bootloader not found", Burn());
        Assert.Equal(before, File.ReadAllBytes(Flash));
    }

    T Control<T>(string name) where T : Control => (T)_form.Controls[name];

    /// <summary>
    /// Refreshes, picks the firmware and burns; returns the text of the message box that Burn
    /// showed, after closing it, or null when there was none.
    /// </summary>
    string? Burn()
    {
        Control<Button>("btConnectDevice").PerformClick();
        Control<ComboBox>("cmbFirmware").SelectedIndex = 0;

        string? message = null;
        using var timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(form => form != _form).ToList())
            {
                // Mono's message box keeps its text in this field.
                message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
            }
        };
        timer.Start();
        Control<Button>("btBurn").PerformClick();
        return message;
    }
}
