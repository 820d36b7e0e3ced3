namespace SolraTix.FirmwareUpdater
{
    /// <summary>
    /// What the .NET 6 source generator would make; on net48 it is written by hand.
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
