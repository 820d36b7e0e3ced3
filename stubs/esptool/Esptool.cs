// Stand-in for esptool.exe, the ESP32 flashing tool: it takes the write_flash command line that
// FrmUpdater.btBurn_Click passes and writes each image at its address into the flash of the
// board on --port, the file <port>.flash that the Board stand-in keeps beside this program.
var portIndex = Array.IndexOf(args, "--port");
var command = Array.IndexOf(args, "write_flash");
if (portIndex < 0 || command < 0)
{
    Console.Error.WriteLine("usage: esptool --chip esp32 --port PORT ... write_flash [options] ADDRESS FILE ...");
    return 2;
}

var port = args[portIndex + 1];
var flash = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, port + ".flash");
if (!File.Exists(flash))
{
    Console.Error.WriteLine($"A fatal error occurred: Could not open {port}, the port doesn't exist");
    return 2;
}

using var stream = File.Open(flash, FileMode.Open, FileAccess.ReadWrite);
for (var i = command + 1; i < args.Length; i++)
{
    if (args[i] == "-z") continue;
    if (args[i].StartsWith("--"))
    {
        i++; // the option's value
        continue;
    }

    var address = Convert.ToInt64(args[i], 16);
    var image = File.ReadAllBytes(args[++i]);
    if (address + image.Length > stream.Length)
    {
        Console.Error.WriteLine($"A fatal error occurred: {args[i]} at 0x{address:x8} does not fit in the flash");
        return 2;
    }

    stream.Position = address;
    stream.Write(image, 0, image.Length);
    Console.WriteLine($"Wrote {image.Length} bytes at 0x{address:x8} from {args[i]}");
}
return 0;
