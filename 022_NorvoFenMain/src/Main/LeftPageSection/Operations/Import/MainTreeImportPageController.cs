namespace NorvoFen.Main.Main.LeftPageSection.Operations.Import
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter dem Import-Command der Page-Tree-Section.
    /// </summary>
    internal sealed class MainTreeImportPageController
    {
        // ReSharper disable once NotAccessedField.Local
        private readonly MainPageTreeUserControl _owner;

        /// <summary>
        /// The owner is kept, but ImportPages does not use it yet.
        /// </summary>
        public MainTreeImportPageController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void ImportPages()
        {
        }
    }
}
