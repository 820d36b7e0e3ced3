namespace SolraTix.FirmwareUpdater.Properties
{
    /// <summary>
    /// The images the form shows, embedded in the program.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The logo; a blank placeholder until the art is added.
        /// </summary>
        internal static Bitmap Logo_no_bck_full_v4 => new Bitmap(typeof(Resources), "Logo_no_bck_full_v4.png");
    }
}
