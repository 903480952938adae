/*
 * Supplies the SVG icons of the page tree and picks each page's icon key. MainImageList is built
 * once, on first access, from the tree icons of the skin current at that moment, under fixed
 * string keys. GetImageKey chooses a key by checking, in order, project folder, template page,
 * active state, visibility, URL flag and whether the page sits directly under its project folder.
 * IsTemplatePage caches each project folder's template page ID in the project's memory cache,
 * using -3 as the miss marker.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.Utils;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;

namespace NorvoFen.Main.Main.LeftPageSection
{
    internal static class TreeImageResourceHelper
    {
        public const string ImageKeyRoot = "root";

        private const string ImageKeyProjectFolderActive = "project-folder-active";

        private const string ImageKeyProjectFolderInactive = "project-folder-inactive";

        private const string ImageKeyPageActive = "page-active";

        public const string ImageKeyPageUrl = "page-url";

        private const string ImageKeyPageInvisible = "page-invisible";

        private const string ImageKeyPageInactive = "page-inactive";

        private const string ImageKeyRootPageActive = "root-page-active";

        private const string ImageKeyRootPageUrl = "root-page-url";

        private const string ImageKeyRootPageInvisible = "root-page-invisible";

        private const string ImageKeyRootPageInactive = "root-page-inactive";

        private const string ImageKeyPageTemplate = "page-template";

        /// <summary>
        /// Null until MainImageList is first read.
        /// </summary>
        [AllowNull]
        [MaybeNull]
        private static SvgImageCollection _mainImageList;

        public static SvgImageCollection MainImageList
        {
            get
            {
                // Built only once, so a later skin change does not rebuild the icons; several keys
                // share an icon, such as every inactive key sharing the inactive icon.
                if (_mainImageList == null)
                {
                    _mainImageList = new SvgImageCollection();
                    NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders.TreeImageResourcesHolderBase treeImageResourcesHolder = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.TreeImageResourcesHolder;
                    _mainImageList.Add("root", treeImageResourcesHolder.TreeIconProjectfolder);
                    _mainImageList.Add("project-folder-active", treeImageResourcesHolder.TreeIconProjectfolder);
                    _mainImageList.Add("project-folder-inactive", treeImageResourcesHolder.TreeIconInactive);
                    _mainImageList.Add("page-active", treeImageResourcesHolder.TreeIconDocument);
                    _mainImageList.Add("page-url", treeImageResourcesHolder.TreeIconLink);
                    _mainImageList.Add("page-invisible", treeImageResourcesHolder.TreeIconHidden);
                    _mainImageList.Add("page-inactive", treeImageResourcesHolder.TreeIconInactive);
                    _mainImageList.Add("root-page-active", treeImageResourcesHolder.TreeIconRootDocument);
                    _mainImageList.Add("root-page-url", treeImageResourcesHolder.TreeIconLink);
                    _mainImageList.Add("root-page-invisible", treeImageResourcesHolder.TreeIconHidden);
                    _mainImageList.Add("root-page-inactive", treeImageResourcesHolder.TreeIconInactive);
                    _mainImageList.Add("page-template", treeImageResourcesHolder.TreeIconTemplate);
                }
                return _mainImageList;
            }
        }

        /// <summary>
        /// Returns -1 for a null collection or a key that is not present.
        /// </summary>
        public static int IndexOfKey(this SvgImageCollection collection, string key)
        {
            if (collection == null)
            {
                return -1;
            }
            return collection.Keys.FindIndex((string k) => k == key);
        }

        public static int GetImageIndex(IWebPage page)
        {
            // The index is the key's position in the collection's Keys.
            return MainImageList!.IndexOfKey(GetImageKey(page));
        }

        /// <summary>
        /// Template status wins over active state and visibility, and HasUrl is checked only for
        /// active visible pages; for example an active hidden root page gives "root-page-invisible"
        /// and an inactive page with a URL gives "page-inactive".
        /// </summary>
        public static string GetImageKey(IWebPage page)
        {
            if (page.Type == PageType.ProjectFolder)
            {
                if (!WebPageManager.IsPageActive(page))
                {
                    return "project-folder-inactive";
                }
                return "project-folder-active";
            }
            if (IsTemplatePage(page))
            {
                return "page-template";
            }
            if (WebPageManager.IsPageActive(page))
            {
                if (page.IsVisible)
                {
                    if (page.HasUrl)
                    {
                        if (!IsRootPage(page))
                        {
                            return "page-url";
                        }
                        return "root-page-url";
                    }
                    if (!IsRootPage(page))
                    {
                        return "page-active";
                    }
                    return "root-page-active";
                }
                if (!IsRootPage(page))
                {
                    return "page-invisible";
                }
                return "root-page-invisible";
            }
            if (!IsRootPage(page))
            {
                return "page-inactive";
            }
            return "root-page-inactive";
        }

        public static bool IsRootPage(this IWebPage page)
        {
            // A root page is one whose parent is its own project folder; null is not a root page.
            return page != null && page.ParentID == page.ProjectFolderID;
        }

        public static bool IsTemplatePage(this IWebPage? page)
        {
            if (page == null)
            {
                return false;
            }
            WebProject project = MainHost.Instance.Project;
            MemCacheManager? memCacheManager = project.Context.CachingEnvironment?.MemCacheManager;
            // One cache entry per project folder, for example folder 12 uses "12-TemplatePageID".
            string key = $"{page.ProjectFolderID}-TemplatePageID";
            int num = ConvertHelper.ToInt32(memCacheManager?.GetData(key, -3));
            // -3 marks a cache miss; a folder the manager cannot find is cached as 0, so later
            // calls skip the page manager.
            if (num == -3)
            {
                num = (project.PageManager.GetProjectFolderByID(page.ProjectFolderID)?.ProjectFolderTemplatePageID ?? 0);
                memCacheManager?.SetData(key, num);
            }
            // Compares the page ID with the folder's template page ID.
            return page.ID == num;
        }
    }
}
