using System;
using System.Collections.Generic;
using System.Drawing;

namespace NorvoFen.RuntimeBase.Images
{
    /// <summary>
    /// Keeps the image holders whose images a list or dialog shows, and disposes them all with it.
    /// </summary>
    public sealed class MemoryStreamBitmapImageHolderCollection : IDisposable
    {
        private readonly List<MemoryStreamBitmapImageHolder> _holders = new();

        /// <summary>
        /// Keeps the holder and gives its image; null for no holder.
        /// </summary>
        public Image Add(MemoryStreamBitmapImageHolder holder)
        {
            if (holder == null) return null;

            _holders.Add(holder);
            return holder.Image;
        }

        public void Dispose()
        {
            foreach (var holder in _holders) holder.Dispose();
            _holders.Clear();
        }
    }
}
