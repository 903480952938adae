using NorvoFen.Main.MainMaui.Components.Navigation;

namespace NorvoFen.Main.MainMaui.Components.Preview
{
    /// <summary>
    /// Event Args für <see cref="PreviewTopMultiBarComponent.ActiveViewTabChanged"/> Event.
    /// </summary>
    public sealed class PreviewTopMultiBarActiveViewTabChangedEventArgs : EventArgs
    {
        #region public PreviewTopMultiBarActiveViewTabChangedEventArgs(oldTabIndex, newTabIndex, menuChangeMode)

        /// <summary>
        /// Initialisierender Konstruktor.
        /// </summary>
        /// <param name="oldTabIndex">Alter Tab Index, der ausgeblendet wird.</param>
        /// <param name="newTabIndex">Neue Tab Index, der eingeblendet wird.</param>
        /// <param name="menuChangeMode">Änderungsmodus: hat der Benutzer einen anderen Tab ausgewählt
        /// (<see cref="MenuChangeMode.UserInterface"/>) oder wurde programmatisch
        /// ein anderer Tab gewählt (<see cref="MenuChangeMode.Programmatic"/>)?</param>
        public PreviewTopMultiBarActiveViewTabChangedEventArgs(int oldTabIndex, int newTabIndex, MenuChangeMode menuChangeMode)
        {
            // The indices are stored raw and mapped only when OldVisibleTab or NewVisibleTab is
            // read, so an index outside 0 to 2 is accepted here and only throws on that read.
            _oldTabIndex = oldTabIndex;
            _newTabIndex = newTabIndex;

            MenuChangeMode = menuChangeMode;
        }
        #endregion

        #region public MenuChangeMode MenuChangeMode {get;}

        /// <summary>
        /// Gibt an, auf welche Art der aktive Tab geändert wurde.
        /// </summary>
        public MenuChangeMode MenuChangeMode { get; }
        #endregion

        #region private int _oldTabIndex

        private int _oldTabIndex;
        #endregion

        #region public PreviewTopMultiBarActiveViewTab OldVisibleTab {get;}

        /// <summary>
        /// Alter, bisher sichtbarer Tab, der ausgeblendet wird.
        /// </summary>
        public PreviewTopMultiBarActiveViewTab OldVisibleTab => ConvertTabIndex(_oldTabIndex);
        #endregion

        #region private int _newTabIndex

        private int _newTabIndex;
        #endregion

        #region public PreviewTopMultiBarActiveViewTab NewVisibleTab {get;}

        /// <summary>
        /// Neuer Tab, der eingeblendet wird.
        /// </summary>
        public PreviewTopMultiBarActiveViewTab NewVisibleTab => ConvertTabIndex(_newTabIndex);
        #endregion

        #region public static PreviewTopMultiBarActiveViewTab ConvertTabIndex(int index)

        /// <summary>
        /// Wandelt einen Tab-Index in einen View-Tab um.
        /// </summary>
        /// <param name="ti">Tab Index.</param>
        /// <returns>View-Tab.</returns>
        public static PreviewTopMultiBarActiveViewTab ConvertTabIndex(int ti)
        {
            // The mapping is fixed by position: 0 is InlineEditing, 1 is DarstellungDesign, 2 is
            // Wireframe. Reordering the tabs in the toolbar means changing this switch as well.
            switch (ti)
            {
                case 0:
                    return PreviewTopMultiBarActiveViewTab.InlineEditing;
                case 1:
                    return PreviewTopMultiBarActiveViewTab.DarstellungDesign;
                case 2:
                    return PreviewTopMultiBarActiveViewTab.Wireframe;
            }

            // Any other index, including negative ones, throws. The parameter name in the
            // exception is always "newTabIndex", even when the old index was the one out of range.
            throw new ArgumentOutOfRangeException("newTabIndex");
        }
        #endregion
    }
}
