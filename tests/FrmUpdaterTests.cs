using System.Text;
using Microsoft.Win32;
using SolraTix.FirmwareUpdater;
using Xunit;

/// <summary>
/// Drives the shown window by its buttons, with devices in the registry that the test run owns
/// (MONO_REGISTRY_PATH). The program's folder is Application.StartupPath, here the test host's:
/// the images go into ArduinoBin there.
/// </summary>
public class FrmUpdaterTests : IDisposable
{
    const string PortDevice = @"System\CurrentControlSet\Enum\USB\VID_303A&PID_1001\COM3";
    const string OtherDevice = @"System\CurrentControlSet\Enum\HID\VID_046D&PID_C52B\0001";
    static readonly string Folder = Path.Combine(Application.StartupPath, "ArduinoBin");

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

        _form.Show();
    }

    public void Dispose()
    {
        _form.Close();
        Registry.LocalMachine.DeleteSubKeyTree(PortDevice);
        Registry.LocalMachine.DeleteSubKeyTree(OtherDevice);
        Directory.Delete(Folder, true);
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

    T Control<T>(string name) where T : Control => (T)_form.Controls[name];
}
