/*
 * Supplies the temporary folder where layout previews are written, plus a "preview" subfolder
 * beneath it. The base path is chosen once per process and reused after that.
 */
using NorvoFen.Main.AppHost;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Webserver
{
    public static class LayoutDesignerPreviewPaths
    {
        public static DirectoryInfo PreviewOutputBaseFolderPath
        {
            get
            {
                // The first access builds the folder name from the current tick count and stores
                // it in the static backing field. Later accesses return that same path, so the
                // name stays stable.
                field ??= ZspIOHelper.GetTempDirectory().CombineDirectory($"ZP-LayoutPreview-{DateTime.Now.Ticks}");
                return field;
            }
        }

        /// <summary>
        /// CheckCreate is applied on every access, whereas the base path alone is only combined.
        /// </summary>
        public static DirectoryInfo ApachePreviewBaseFolderPath
            => PreviewOutputBaseFolderPath.CombineDirectory("preview").CheckCreate();
    }
}
