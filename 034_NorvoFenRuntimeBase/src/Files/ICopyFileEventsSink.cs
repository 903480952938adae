namespace NorvoFen.RuntimeBase.Files
{
    /// <summary>
    /// Hears how far a copy of a folder tree has come.
    /// </summary>
    public interface ICopyFileEventsSink
    {
        /// <summary>
        /// After each file: the file's path and the bytes copied so far.
        /// </summary>
        void OnProgress(string sourcePath, int totalBytes);
    }
}
