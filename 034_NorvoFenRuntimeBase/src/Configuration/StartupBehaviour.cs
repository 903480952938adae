namespace NorvoFen.RuntimeBase.Configuration
{
    /// <summary>
    /// What the main program shows on start.
    /// </summary>
    public enum StartupBehaviour
    {
        /// <summary>Open the project that was open when the program ended last.</summary>
        LoadLastWebProject,
        RestoreLastProject = LoadLastWebProject,

        /// <summary>Ask which project to open.</summary>
        OpenProjectDialog,
    }
}
