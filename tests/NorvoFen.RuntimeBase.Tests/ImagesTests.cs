using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBase.Images.Compression;

public class ImagesTests
{
    [Fact]
    public void CompressingAFolderReportsTheImagesItCannotReadAndKeepsTheOthersReadable()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        try
        {
            var goodPath = Path.Combine(folder.FullName, "good.png");
            using (var bitmap = new Bitmap(40, 30))
            {
                bitmap.SetPixel(3, 4, Color.Red);
                bitmap.Save(goodPath, ImageFormat.Png);
            }

            File.WriteAllText(Path.Combine(folder.FullName, "broken.png"), "no image");
            var message = new StringBuilder();

            ImageCompressor.CompressImagesInFolder(new ImageInFolderCompressorInput
            {
                FolderPath = folder,
                Message = message,
                Lossy = false,
            });

            Assert.Contains("broken.png", message.ToString());
            Assert.DoesNotContain("good.png", message.ToString());
            using (var image = new MemoryStreamBitmapImageHolder(File.ReadAllBytes(goodPath)))
            {
                Assert.Equal(new Size(40, 30), image.Image.Size);
            }

            Assert.Equal(2, folder.GetFiles().Length);
        }
        finally
        {
            folder.Delete(true);
        }
    }

    [Fact]
    public void TheSizeOfALosslessWebPIsReadFromItsHeader()
    {
        var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".webp");
        try
        {
            // RIFF header, "VP8L" chunk, signature 0x2f, then width-1 (14 bits) and height-1 (14 bits).
            var bits = (300 - 1) | ((200 - 1) << 14);
            var bytes = new byte[30];
            Encoding.ASCII.GetBytes("RIFF").CopyTo(bytes, 0);
            Encoding.ASCII.GetBytes("WEBPVP8L").CopyTo(bytes, 8);
            bytes[20] = 0x2f;
            bytes[21] = (byte)bits;
            bytes[22] = (byte)(bits >> 8);
            bytes[23] = (byte)(bits >> 16);
            bytes[24] = (byte)(bits >> 24);
            File.WriteAllBytes(path, bytes);

            Assert.True(ProducerImageHelper.TryGetWebPImageDimensions(path, out var size));
            Assert.Equal(new Size(300, 200), size);

            bytes[20] = 0;
            File.WriteAllBytes(path, bytes);
            Assert.False(ProducerImageHelper.CanProcessWebPImageFilePath(path));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
