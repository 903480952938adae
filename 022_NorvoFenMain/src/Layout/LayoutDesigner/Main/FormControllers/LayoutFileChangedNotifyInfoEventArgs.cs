/*
 * Event arguments that carry one FileChangedNotifyInfo describing a changed layout file to
 * subscribers.
 */
using JetBrains.Annotations;
using NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;

internal class LayoutFileChangedNotifyInfoEventArgs : EventArgs
{
    public LayoutFileChangedNotifyInfoEventArgs(FileChangedNotifyInfo info)
    {
        Info = info;
    }

    [UsedImplicitly]
    public FileChangedNotifyInfo Info { get; }
}
