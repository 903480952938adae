namespace NorvoFen.RuntimeBase.Configuration
{
    public class RuntimeBaseConfiguration
    {
        /// <summary>
        /// The placeholder that texts hold where the product's title belongs.
        /// </summary>
        internal const string ApplicationTitlePlaceholder = @"{ApplicationTitle}";

        /// <summary>
        /// The product's title, shown as caption and used as the name of the per-user folder below
        /// the documents folder that the main program, the taskbar buddy and the other programs share.
        /// </summary>
        public static string ApplicationTitle => @"NorvoFen Desktop";

        /// <summary>
        /// What the main program shows when it starts without a project named on its command line.
        /// </summary>
        public StartupBehaviour StartupBehaviour { get; set; } = StartupBehaviour.LoadLastWebProject;

        /// <summary>
        /// The text with the product's title in place of its title placeholder.
        /// </summary>
        public static string ReplaceApplicationTitle(string text)
        {
            return text?.Replace(ApplicationTitlePlaceholder, ApplicationTitle);
        }
    }
}
