using System;

namespace NorvoFen.RuntimeBase.Images
{
    /// <summary>
    /// An SVG image as its bytes (drawn by the controls that show it).
    /// </summary>
    public sealed class MemoryStreamSvgImageHolder
    {
        public MemoryStreamSvgImageHolder(byte[] bytes)
        {
            Bytes = bytes ?? throw new ArgumentNullException(nameof(bytes));
        }

        public byte[] Bytes { get; }
    }
}
