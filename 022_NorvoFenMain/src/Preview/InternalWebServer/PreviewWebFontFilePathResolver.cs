/*
 * Returns previewFilePath when that file exists, otherwise outputFilePath when that file exists.
 * When neither file exists, it returns previewFilePath anyway.
 */
using System.IO;

namespace NorvoFen.Main.Preview.InternalWebServer
{
    internal static class PreviewWebFontFilePathResolver
    {
        public static string Resolve(string previewFilePath, string outputFilePath)
        {
            if (File.Exists(previewFilePath))
            {
                return previewFilePath;
            }
            else
            {
                if (!File.Exists(outputFilePath))
                {
                    return previewFilePath;
                }
                else
                {
                    return outputFilePath;
                }
            }
        }
    }
}
