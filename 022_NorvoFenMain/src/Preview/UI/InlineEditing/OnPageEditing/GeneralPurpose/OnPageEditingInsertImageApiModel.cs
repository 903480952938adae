/*
 * Holds image data and its source for inserting an image. Each instance gets its own Unique value
 * by default.
 */
using System;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingInsertImageApiModel
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens. Deserialized input can overwrite it.
        /// </summary>
        public string Unique { get; set; } = Guid.NewGuid().ToString("N");

        public string Dummy { get; set; }
        public string ImageData { get; set; }
        public ImageInsertSource Source { get; set; }
    }
}
