namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// The commands a program is told on its command line to perform, in their order there.
    /// </summary>
    public enum CommandLineCommands
    {
        /// <summary>-build: build the changed pages.</summary>
        Build,

        /// <summary>-rebuild: build all pages.</summary>
        Rebuild,

        /// <summary>-publish: build the changed pages and publish them.</summary>
        Publish,

        /// <summary>-republish: build all pages and publish everything.</summary>
        Republish,

        /// <summary>-compactdatabase: compact the project database.</summary>
        CompactDatabase,

        /// <summary>-createdatabaseviews: create the views of the project database.</summary>
        CreateDatabaseViews,

        /// <summary>-command &lt;name&gt;: run the command-line task of that name.</summary>
        ExecuteCommand,

        /// <summary>-importfromactivedirectory &lt;configuration&gt;: import users and groups.</summary>
        ImportFromActiveDirectory,
    }
}
