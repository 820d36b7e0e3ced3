// Stand-in for WMI's System.Management, which Mono does not implement: only what
// FrmUpdater.RefreshComList calls. Win32_PnPEntity lists the devices as Windows keeps them
// in the registry, one instance key each under HKLM\System\CurrentControlSet\Enum.
using Microsoft.Win32;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        private const string EnumKey = @"System\CurrentControlSet\Enum";

        public ManagementClass(string path)
        {
            if (path != "Win32_PnPEntity") throw new NotSupportedException(path);
        }

        /// <summary>
        /// Reads each Enum\&lt;enumerator&gt;\&lt;device&gt;\&lt;instance&gt; key afresh.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            var result = new ManagementObjectCollection();
            using var root = Registry.LocalMachine.OpenSubKey(EnumKey);
            if (root == null) return result;

            foreach (var enumerator in root.GetSubKeyNames())
            {
                using var enumeratorKey = root.OpenSubKey(enumerator);
                foreach (var device in enumeratorKey?.GetSubKeyNames() ?? new string[0])
                {
                    using var deviceKey = enumeratorKey!.OpenSubKey(device);
                    foreach (var instance in deviceKey?.GetSubKeyNames() ?? new string[0])
                    {
                        using var key = deviceKey!.OpenSubKey(instance);
                        if (key == null) continue;
                        result.Add(new ManagementBaseObject(new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase)
                        {
                            ["PNPDeviceID"] = enumerator + "\\" + device + "\\" + instance,
                            ["ClassGuid"] = key.GetValue("ClassGUID"),
                            ["Caption"] = key.GetValue("FriendlyName") ?? key.GetValue("DeviceDesc"),
                            ["Manufacturer"] = key.GetValue("Mfg"),
                        }));
                    }
                }
            }
            return result;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Disposable like WMI's collection and its objects; here they hold no native handles.
    /// </summary>
    public class ManagementObjectCollection : List<ManagementBaseObject>, IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, object?> _properties;

        public ManagementBaseObject(Dictionary<string, object?> properties)
        {
            _properties = properties;
        }

        /// <summary>
        /// Property names match without regard to case, as in WMI.
        /// </summary>
        public object? GetPropertyValue(string propertyName)
        {
            return _properties[propertyName];
        }

        public void Dispose()
        {
        }
    }
}
