namespace NorvoFen.Main.Assets.UI.Images.Edit.AI
{
    /// <summary>
    /// Result returned from <see cref="AiImageAltTextComponent" />.
    /// </summary>
    public sealed class AiImageAltTextComponentResult
    {
        /// <summary>
        /// Gets the selected generated alt text.
        /// </summary>
        public string GeneratedAltText { get; init; } = string.Empty;

        /// <summary>
        /// Gets the language the result belongs to.
        /// </summary>
        public string Language { get; init; } = string.Empty;
    }
}
