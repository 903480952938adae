namespace NorvoFen.Main.Websites.UI.Importing.AskZpCmsDetected
{
    /// <summary>
    /// What the user chose when the website to import was made with this program.
    /// </summary>
    public enum AskZpDetectedDecision
    {
        /// <summary>
        /// Open the existing project instead of importing the website.
        /// </summary>
        OpenExistingProject,

        /// <summary>
        /// Import the website anyway.
        /// </summary>
        ContinueImport
    }
}
