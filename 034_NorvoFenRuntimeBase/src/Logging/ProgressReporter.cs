namespace NorvoFen.RuntimeBase.Logging
{
    /// <summary>
    /// Reports the progress of a long operation as a text; isCompleted tells that the operation has
    /// come to its end.
    /// </summary>
    public delegate void ProgressReporter(bool isCompleted, string text);
}
