namespace NorvoFen.Main.ContentOperations.Paragraph.Delete
{
    /// <summary>
    /// Specifies the result of a method call which deletes something interactively.
    /// Created: 28.07.2013
    /// </summary>
    internal sealed class ParagraphDeleteResultInformation
    {
        /// <summary>
        /// None when the symlink warning stopped the run, WasCanceled for refusal, empty input or
        /// cancel, WasDeleted on success.
        /// </summary>
        public ParagraphDeleteResult DeleteResult { get; set; }
    }
}
