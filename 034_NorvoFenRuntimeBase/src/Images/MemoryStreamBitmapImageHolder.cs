using System;
using System.Drawing;
using System.IO;

namespace NorvoFen.RuntimeBase.Images
{
    /// <summary>
    /// A pixel image loaded from bytes. GDI+ needs the stream of an image as long as the image
    /// lives, so the holder keeps both and disposes both.
    /// </summary>
    public sealed class MemoryStreamBitmapImageHolder : IDisposable
    {
        private readonly byte[] _bytes;
        private MemoryStream _stream;
        private Image _image;

        public MemoryStreamBitmapImageHolder(byte[] bytes)
        {
            _bytes = bytes ?? throw new ArgumentNullException(nameof(bytes));
        }

        /// <summary>
        /// The image's file content as given.
        /// </summary>
        public byte[] Bytes => _bytes;

        /// <summary>
        /// The image, loaded on first use.
        /// </summary>
        public Image Image
        {
            get
            {
                if (_image == null)
                {
                    _stream = new MemoryStream(_bytes, false);
                    _image = Image.FromStream(_stream);
                }

                return _image;
            }
        }

        public void Dispose()
        {
            _image?.Dispose();
            _image = null;
            _stream?.Dispose();
            _stream = null;
        }
    }
}
