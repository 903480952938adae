/*
 * Carries the disk log snapshot passed to NeedWriteLogToDisk handlers.
 */
namespace NorvoFen.Main.BuildPublish.UI.StatusIndicator;

public class NeedWriteLogToDiskEventArgs : EventArgs
{
    public NeedWriteLogToDiskEventArgs(string content)
    {
        Content = content;
    }

    public string Content { get; private set; }
}
