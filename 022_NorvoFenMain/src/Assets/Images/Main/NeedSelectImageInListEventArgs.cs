/*
 * Carries the ID of the image asset that should be selected in a list.
 */
using System;

namespace NorvoFen.Main.Assets.Images.Main;

public sealed class NeedSelectImageInListEventArgs : EventArgs
{
    public NeedSelectImageInListEventArgs(int imageAssetID)
    {
        ImageAssetID = imageAssetID;
    }

    public int ImageAssetID { get; }
}
