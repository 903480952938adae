/*
 * Bundles image and file asset usage references with article and page IDs, a CanGoto flag and a UI
 * name, all as settable properties without logic.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;

namespace NorvoFen.Main.Project.Deletion
{

    internal class UsedElementUsageWrapper
    {
        public ImageAssetUsage UnderlyingImageUsage { get; set; }
        public FileAssetUsage UnderlyingFileUsage { get; set; }

        /// <summary>
        /// Both IDs default to 0 until assigned, and nothing here validates them.
        /// </summary>
        public int ArticleID { get; set; }
        public int PageID { get; set; }

        public bool CanGoto { get; set; }
        public string UIName { get; set; }
    }
}
