using System;
using System.Collections.Generic;

namespace NorvoFen.RuntimeBase.Images
{
    /// <summary>
    /// The SVG images a list shows, one per name (e.g. per article style), so that the same image
    /// is handed out once for all rows that show it.
    /// </summary>
    public sealed class MemoryStreamSvgImageHolderCollection
    {
        private readonly Dictionary<string, byte[]> _images = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The bytes of the image kept under the name; the given image is kept when there is none
        /// yet. Null for no image.
        /// </summary>
        public byte[] Add(MemoryStreamSvgImageHolder holder, string name)
        {
            if (holder == null) return null;

            var key = name ?? string.Empty;
            if (!_images.TryGetValue(key, out var bytes))
            {
                bytes = holder.Bytes;
                _images[key] = bytes;
            }

            return bytes;
        }

        public void Clear()
        {
            _images.Clear();
        }
    }
}
