// Stand-in for the device: an ESP32 board on a USB serial port. "Board.exe COM3" plugs one in,
// registered as Windows would register it, with its 4 MB flash as the file COM3.flash beside
// this program; Enter unplugs it.
using Microsoft.Win32;

const int FlashSize = 4 * 1024 * 1024;
var port = args[0];
var key = @"System\CurrentControlSet\Enum\USB\VID_303A&PID_1001\" + port;

using (var device = Registry.LocalMachine.CreateSubKey(key))
{
    device.SetValue("ClassGUID", "{4D36E978-E325-11CE-BFC1-08002BE10318}");
    device.SetValue("FriendlyName", $"USB Serial Device ({port})");
    device.SetValue("Mfg", "Espressif");
    using var parameters = device.CreateSubKey("Device Parameters");
    parameters.SetValue("PortName", port);
}

var flash = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, port + ".flash");
if (!File.Exists(flash)) File.WriteAllBytes(flash, Enumerable.Repeat((byte)0xFF, FlashSize).ToArray());

Console.WriteLine($"ESP32 board plugged in on {port}, flash {flash}. Press Enter to unplug it.");
Console.ReadLine();
Registry.LocalMachine.DeleteSubKeyTree(key);
