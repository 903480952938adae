namespace NorvoFen.Main.Main.LeftPageSection.Operations.MoveUpDown
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter den Commands für das Hoch- und Runterverschieben der Page-Tree-Section.
    /// </summary>
    internal sealed class MainTreeMovePageUpDownController
    {
        /// <summary>
        /// Has no state and no operations.
        /// </summary>
        public MainTreeMovePageUpDownController()
        {
        }
    }
}
