/*
 * Event data for a change of the selected album; it records whether the change happened during a
 * fill.
 */
using System;

namespace NorvoFen.Main.Assets.Images.Main;

public class SelectedAlbumChangedEventArgs : EventArgs
{
    #region Constructor
    public SelectedAlbumChangedEventArgs(bool isDuringFill)
    {
        IsDuringFill = isDuringFill;
    }
    #endregion
    #region Properties

    public bool IsDuringFill { get; }
    #endregion
}
