/*
 * Carries the ID of the file asset that a list should select when the event fires.
 */
using System;

namespace NorvoFen.Main.Assets.Files.Main
{
    public sealed class NeedSelectFileInListEventArgs : EventArgs
    {
        public NeedSelectFileInListEventArgs(int fileAssetID)
        {
            FileAssetId = fileAssetID;
        }

        public int FileAssetId { get; }
    }
}
