using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Assets.UI.Images.Edit.AI
{
    /// <summary>
    /// Information for rendering <see cref="AiImageAltTextComponent" />.
    /// </summary>
    public sealed class AiImageAltTextComponentInformation
    {
        /// <summary>
        /// Gets the selected image asset.
        /// </summary>
        public WebImageAsset? ImageAsset { get; init; }

        /// <summary>
        /// Gets the initial selected language.
        /// </summary>
        public string InitialLanguage { get; init; } = string.Empty;

        /// <summary>
        /// Gets the available languages.
        /// </summary>
        public IReadOnlyList<string> Languages { get; init; } = [];

        /// <summary>
        /// Gets the current alt text of the image.
        /// </summary>
        public string ExistingAltText { get; init; } = string.Empty;

        /// <summary>
        /// Gets the semantic description context of the image.
        /// </summary>
        public string DescriptionContext { get; init; } = string.Empty;
    }
}
