namespace NorvoFen.RuntimeBase.Configuration
{
    public class RuntimeBaseConfiguration
    {
        /// <summary>
        /// The product's title, shown as caption and used as the name of the per-user folder below
        /// the documents folder that the main program, the taskbar buddy and the other programs share.
        /// </summary>
        public static string ApplicationTitle => @"NorvoFen Desktop";
    }
}
