namespace SolraTix.FirmwareUpdater.Models
{
    /// <summary>
    /// One serial port device, as the port list shows it.
    /// </summary>
    public class ComObject
    {
        public string PortName { get; set; } = string.Empty;
        public string Caption { get; set; } = string.Empty;
        public string DeviceID { get; set; } = string.Empty;
        public string Manufacturer { get; set; } = string.Empty;
    }
}
