using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using ZetaShortPaths;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Globalization;
using Zeta.VoyagerLibrary.Core.Tools.Text;

using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Updating.Dialogs;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;

using NorvoFen.CommonInterfaces;

using NorvoFen.RuntimeApp.AppHost;

using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Io;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;

using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Upgrading;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Project.Import
{
	internal class WebProjectImportController
	{

		/// <summary>
		/// Maps each source asset category ID to the ID the category gets after it is stored in the
		/// destination. Asset import reads it to re-home assets, and the reference map is built
		/// from it.
		/// </summary>
		readonly Dictionary<int, int> _oldNewAssetCategoryID = new Dictionary<int, int>();
		/// <summary>
		/// Maps source asset object IDs to the object IDs of the imported assets. Keys are later
		/// looked up again in the destination by their new value.
		/// </summary>
		private readonly StringStringDictionary _oldNewAssetObjectID = new StringStringDictionary();
		readonly SortedDictionary<string, string> _oldNewExpandedObjectID = new SortedDictionary<string, string>(new SortHelper());
		/// <summary>
		/// Maps source article object IDs to their new object IDs. A new ID is empty when the
		/// prefixed ID was already taken.
		/// </summary>
		private readonly StringStringDictionary _oldNewPageItemObjectID = new StringStringDictionary();
		private readonly StringStringDictionary _oldNewPageObjectID = new StringStringDictionary();
		readonly Dictionary<int, int> _oldNewPageID = new Dictionary<int, int>();
		/// <summary>
		/// The moved root folder of the import. Post-processing of pages starts from its children.
		/// </summary>
		private WebProjectFolder _importedProjectFolder;
		/// <summary>
		/// Set once per import by DoImport and polled by every import step.
		/// </summary>
		Cancelable _progress;

		private void checkThrowCancel()
		{
			CancelHelper.CheckThrowCancel(_progress);
		}

		/// <summary>
		/// A null objectIDPrefix passes validation as an empty prefix but is used as-is further on.
		/// </summary>
		public void DoImport(WebProject destinationWebProject, string sourceWebProjectPath, string objectIDPrefix, Cancelable progress)
		{
			_progress = progress;

			WebProject sourceWebProject = MainHost.Instance.SimpleLoadWebProject(sourceWebProjectPath, ReadOnlyMode.Readonly);

			// The delegate closes the source project. Wrapping it in using ties the close to
			// leaving this block, including when validation or a phase throws.
			using (new GenericDisposer(delegate
				{
					sourceWebProject.Close(WaitFinishedInfo.None, false);
				}))
			{

				// Registered before Load, so any check-open event raised for the source project
				// reports success.
				sourceWebProject.Events.CheckOpen.Add(delegate(object _, WebProjectCheckOpenEventArgs args)
					{
						args.Success = true;
					}, true);

				ZspFileOrDirectoryInfo info = new ZspFileOrDirectoryInfo(sourceWebProjectPath);
				sourceWebProject.Load(info);

				checkThrowSourceOK(sourceWebProject, destinationWebProject, objectIDPrefix);
				coreProcess(sourceWebProject, destinationWebProject, objectIDPrefix);
			}
		}

		/// <summary>
		/// Order matters here. Pages are imported after assets, and the reference map needs every
		/// old-to-new ID before any text is rewritten.
		/// </summary>
		private void coreProcess(WebProject sourceWebProject, WebProject destinationWebProject, string objectIDPrefix)
		{
			coreProcessImportAssets(sourceWebProject, destinationWebProject, objectIDPrefix);
			coreProcessImportPages(sourceWebProject, destinationWebProject, objectIDPrefix);

			GenerateExpandedObjectIDs(destinationWebProject);


			coreProcessPostProcessPages(destinationWebProject);
			coreProcessPostProcessAssets(destinationWebProject);
		}

		/// <summary>
		/// Each check throws an ApplicationException with a user-facing message, and the first
		/// failure stops the import.
		/// </summary>
		private static void checkThrowSourceOK(WebProject sourceWebProject, WebProject destinationWebProject, string objectIDPrefix)
		{
			string sourceAbsolutePath = sourceWebProject.SettingsGeneral.BaseFolder.FullName;
			string destinationAbsolutePath = destinationWebProject.SettingsGeneral.BaseFolder.FullName;

			// Importing a project into itself is refused. Base folders are compared
			// case-insensitively.
			if (sourceAbsolutePath.EqualsNoCase(destinationAbsolutePath))
			{
				throw new ApplicationException(Resources.Str_WebProjectForm_SelectAnotherWebProjectToImportFrom);
			}


			DirectoryInfo sourceTemplateProjectFolder = sourceWebProject.GetLayout(false).BaseFolderPath;
			DirectoryInfo destinationTemplateProjectFolder = destinationWebProject.GetLayout(false).BaseFolderPath;
			// Both projects must use the same layout base folder, because page content is copied
			// without any layout translation.
			if (!sourceTemplateProjectFolder.EqualsNoCase(destinationTemplateProjectFolder))
			{
				throw new ApplicationException(Resources.Str_WebProjectForm_YouCanOnlyImportWebprojectsThatUseTheSameTemplateprojectsAsTheCurrentlyOpenWebproject);
			}

			WebProjectUpgradeCheckResult check;
			WebProjectUpgradeCheckInformation information = new WebProjectUpgradeCheckInformation();
			information.WebProjectBaseFolderPath = sourceWebProject.BaseFolderPath.FullName;
			information.Force = false;
			information.LayoutDownloader = new LayoutDownloadController();
			information.WidgetDownloader = new WidgetDownloadController();
			information.DynamicModuleDownloader = new DynamicModuleDownloadController();
			information.Progress = null;
			information.GetOnlineCommandUrl = RuntimeAppBaseHost.GetOnlineCommandUrl;
			// The source is only checked with Force off and no progress. Any pending upgrade
			// rejects it instead of upgrading it.
			check = WebProjectUpgradeController.CheckUpdate(information);
				
			if (check.NeedUpgrade)
			{
				throw new ApplicationException(Resources.Str_WebProjectForm_WrongSource02);
			}

			string importPrefix = objectIDPrefix ?? "";
			// The prefix becomes the object ID of the new root folder, so it must not already be a
			// page object ID in the destination.
			if (destinationWebProject.PageManager.IsPageObjectIDInUse(importPrefix, 0))
			{
				throw new ApplicationException(Resources.Str_WebProjectForm_SelectAnotherPrefix);
			}


			List<WebProjectFolder> projectFolders = sourceWebProject.PageManager.GetAllProjectFolders(PageActiveMode.All, PageVisibleMode.All);
			// Exactly one project folder is allowed, so the later pairing of folders and the
			// single _importedProjectFolder field stay unambiguous.
			if (projectFolders == null || projectFolders.Count != 1)
			{
				throw new ApplicationException(Resources.Str_WebProjectForm_MustNotContainMultipleProjectFolders);
			}
		}

		private void coreProcessImportPages(WebProject sourceWebProject, WebProject destinationWebProject, string objectIDPrefix)
		{
			List<WebProjectFolder> roots = sourceWebProject.PageManager.GetAllProjectFolders(PageActiveMode.All, PageVisibleMode.All);
			if (roots == null) throw new ArgumentOutOfRangeException();
			if (roots.Count == 0) throw new ZpMainException();

			foreach (WebProjectFolder root in roots)
			{
				// The source root object itself is moved into the destination. ResetID makes Store
				// create a new record, and the folder takes the prefix as both object ID and
				// folder name.
				root.ChangeWebProject(destinationWebProject);
				root.PageManager = destinationWebProject.PageManager;
				root.ResetID();
				root.ObjectID = objectIDPrefix;
				root.FolderName = objectIDPrefix;
				root.Store();

				_importedProjectFolder = root;
			}

			IList<WebProjectFolder> sourceFolders = roots;

			// The folders are read from the source manager again to get objects that still
			// describe the source. The list above now holds the moved roots, and the two lists are
			// paired by index.
			List<WebProjectFolder> projectFolders = sourceWebProject.PageManager.GetAllProjectFolders(PageActiveMode.All, PageVisibleMode.All);
			if (projectFolders.Count != sourceFolders.Count) throw new ZpMainException();

			for (int i = 0; i < projectFolders.Count; i++)
			{
				importProjectFolderChilds(projectFolders[i], sourceFolders[i], objectIDPrefix);
			}
		}

		private void coreProcessImportAssets(WebProject sourceWebProject, WebProject destinationWebProject, string objectIDPrefix)
		{
			// AssetCategorys
			IEnumerable<WebAssetCategory> categories = sourceWebProject.AssetManager.GetAllAssetCategories();

			foreach (WebAssetCategory category in categories)
			{
				checkThrowCancel();

				int oldAssetCategoryID = category.ID;

				category.ChangeWebProject(destinationWebProject);
				category.ResetID();
				category.ResetUnique();

				// A file category without a parent is hung under the first root file category of
				// the destination, if there is one. Image categories keep their own hierarchy.
				if (category.Type == AssetType.File && category.Parent.IsNullOrEmpty())
				{
					var catColl = destinationWebProject.AssetManager.GetRootAssetCategories(category.Type);
					if (catColl.Count > 0)
					{
						category.Parent = catColl[0];
					}
				}

				// With prefix "shop", a category named "Logos" becomes "(shop)_Logos".
				string newName = "(" + objectIDPrefix + ")_" + category.Name;
				category.Name = newName;

				category.Store();

				// The ID is read after Store so that it records the destination ID rather than the
				// one just reset.
				_oldNewAssetCategoryID[oldAssetCategoryID] = category.ID;
			}

			// ImageAssets
			IEnumerable<WebImageAsset> imageAssets = sourceWebProject.AssetManager.GetAllImageAssets();

			foreach (WebImageAsset asset in imageAssets)
			{
				checkThrowCancel();

				asset.ResetID();
				asset.ResetUnique();

				// The import receives the category map, so categories must be imported before any
				// asset.
				WebImageAsset imported = WebImageAssetImportController.Import(
					asset,
					objectIDPrefix,
					destinationWebProject,
					_oldNewAssetCategoryID,
					StoreInformation.All);

				imported.Store();

				// The key is taken from the source asset and the value from the imported asset
				// that Import returns.
				_oldNewAssetObjectID[asset.ObjectID] = imported.ObjectID;
			}

			// FileAssets
			IEnumerable<WebFileAsset> fileAssets = sourceWebProject.AssetManager.GetAllFileAssets();

			foreach (WebFileAsset asset in fileAssets)
			{
				checkThrowCancel();

				asset.ResetID();
				asset.ResetUnique();

				WebFileAssetController controller = new WebFileAssetController(asset);
				WebFileAsset imported = controller.ImportFileAssetToOtherWebProject(
					objectIDPrefix,
					destinationWebProject,
					_oldNewAssetCategoryID,
					StoreInformation.All);
				imported.Store();

				_oldNewAssetObjectID[asset.ObjectID] = imported.ObjectID;
			}
		}

		private void coreProcessPostProcessPages(WebProject destinationWebProject)
		{
			// Only direct children are listed here, and postProcessPage recurses through the rest
			// of each subtree.
			WebPageCollection childs = destinationWebProject.PageManager.GetPageChildPages(_importedProjectFolder, PageActiveMode.All, PageVisibleMode.All);
			foreach (WebPage child in childs)
			{
				postProcessPage(child);
				// Waits for all queued thread-pool work before the subtree is marked dirty.
				ThreadPoolManager.Instance.WaitForFinished(WaitFinishedInfo.All);
				destinationWebProject.DependencyManager.SetSubtreeDirty(
					child,
					StoreInformation.All,
					"Web-Projekt wurde als neuer Projektordner importiert.");
			}
		}

		private void coreProcessPostProcessAssets(WebProject destinationWebProject)
		{
			foreach (string oldAssetObjectID in _oldNewAssetObjectID.Keys)
			{
				string newAssetObjectID = _oldNewAssetObjectID[oldAssetObjectID];
				WebAsset asset = destinationWebProject.AssetManager.GetAssetByObjectID(newAssetObjectID);
				checkThrowCancel();

				// Only file and image assets are expected, and any other type aborts the import.
				switch (asset.Type)
				{
					case AssetType.File:
						postProcessAsset((WebFileAsset)asset);
						break;
					case AssetType.Image:
						postProcessAsset((WebImageAsset)asset);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		private void postProcessAsset(WebFileAsset asset)
		{
			adjustObjectIDRefs(asset);
		}

		private void postProcessAsset(WebImageAsset asset)
		{
			adjustObjectIDRefs(asset);
		}

		private void importProjectFolderChilds(WebProjectFolder sourceProjectFolder, WebProjectFolder destinationProjectFolder, string objectIDPrefix)
		{
			checkThrowCancel();

			WebPageCollection childs = sourceProjectFolder.WebProject.PageManager.GetPageChildPages(sourceProjectFolder, PageActiveMode.All, PageVisibleMode.All);
			foreach (WebPage child in childs)
			{
				importPageAndChilds(child, destinationProjectFolder, objectIDPrefix);
			}

			destinationProjectFolder.BadUrlAddress = sourceProjectFolder.BadUrlAddress.StartsWith("oid://")
					? mapOldToNewObjectID(sourceProjectFolder.BadUrlAddress)
					: sourceProjectFolder.BadUrlAddress;
			destinationProjectFolder.BadUrlNoFollow = sourceProjectFolder.BadUrlNoFollow;
			destinationProjectFolder.BadUrlTarget = sourceProjectFolder.BadUrlTarget;
			destinationProjectFolder.Store();
		}

		/// <summary>
		/// Returns a rebuilt page reference only when the string is a page reference and its page
		/// was imported. Every other case returns null.
		/// </summary>
		private string mapOldToNewObjectID(string objectID)
		{
			ObjectType type = WebHelper.DetectObjectType(objectID);
			string oldRef = WebHelper.ExtractObjectIDString(objectID, type);

			if (type == ObjectType.Page)
			{
				string newRef;
				if (_oldNewPageObjectID.TryGetValue(oldRef, out newRef))
				{
					return WebHelper.BuildObjectIDString(newRef, type);
				}
			}

			return null;
		}

		private void importPageAndChilds(WebPage sourcePage, WebPage destinationParentPage, string objectIDPrefix)
		{
			checkThrowCancel();

			WebProject sourceWebProject = sourcePage.WebProject;


			// The children are read while the page still belongs to the source, because the page
			// object is moved below.
			WebPageCollection childs = sourceWebProject.PageManager.GetPageChildPages(sourcePage, PageActiveMode.All, PageVisibleMode.All);


			// The source ID is saved before ResetID, because it keys _oldNewPageID and is used to
			// reload the source version of the page.
			int sourcePageID = sourcePage.ID;


			sourcePage.ChangeWebProject(destinationParentPage.WebProject);
			sourcePage.PageManager = destinationParentPage.PageManager;
			sourcePage.ResetID();
			sourcePage.ParentPage = destinationParentPage;

			// The page is appended after the last existing child of its new parent.
			sourcePage.OrderPosition = sourcePage.WebProject.PageManager.GetMaxChildPosition(destinationParentPage) + 1;
			string oldObjectID = sourcePage.ObjectID;
			// With prefix "shop", object ID "contact" becomes "shop$contact". When that is taken,
			// the page is stored with an empty object ID.
			string newObjectID = objectIDPrefix + "$" + sourcePage.ObjectID;

			bool objectIDInUse = destinationParentPage.WebProject.PageManager.IsPageObjectIDInUse(newObjectID, 0);
			sourcePage.ObjectID = objectIDInUse ? String.Empty : newObjectID;

			sourcePage.Store();

			_oldNewPageObjectID[oldObjectID] = sourcePage.ObjectID;
			_oldNewPageID[sourcePageID] = sourcePage.ID;

			// The moved object now describes the destination page, so the source page is reloaded
			// by its old ID to read its containers and attributes.
			WebPage importedPage = sourceWebProject.PageManager.GetPageByID(sourcePageID);

			importContainers(importedPage, sourcePage, objectIDPrefix);

			importPageAttributes(importedPage, sourcePage);

			// Children are imported under the newly stored page, so the source tree shape is kept.
			foreach (WebPage child in childs)
			{
				importPageAndChilds(child, sourcePage, objectIDPrefix);
			}
		}

		private void importPageAttributes(WebPage sourcePage, WebPage destinationPage)
		{
			// Attributes are moved rather than copied. Each one is re-pointed to the destination
			// page's ID and stored.
			List<WebAttribute> attributes = sourcePage.Attributes;
			if (attributes != null)
			{
				foreach (WebAttribute attribute in attributes)
				{
					checkThrowCancel();

					attribute.ChangeWebProject(destinationPage.WebProject);
					attribute.PageID = destinationPage.ID;
					attribute.Store();
				}
			}
		}

		private void importContainers(WebPage sourcePage, WebPage destinationPage, object objectIDPrefix)
		{
			WebContainerCollection sourceContainers = sourcePage.GetContainers();

			foreach (WebContainer sourceContainer in sourceContainers)
			{
				checkThrowCancel();

				// Containers, paragraphs and columns are created as new objects with copied
				// values. Each is stored before its children so that its new ID can be given to
				// them.
				WebContainer destinationContainer = new WebContainer(destinationPage.WebProject);
				destinationContainer.OrderPosition = sourceContainer.OrderPosition;
				destinationContainer.AreaName = sourceContainer.AreaName;
				destinationContainer.PageID = destinationPage.ID;
				destinationContainer.Values.Assign(sourceContainer.Values);

				destinationContainer.Store();

				importParagraphs(sourceContainer, destinationContainer, objectIDPrefix);
			}
		}

		private void importParagraphs(WebContainer sourceContainer, WebContainer destinationContainer, object objectIDPrefix)
		{
			checkThrowCancel();

			WebParagraphCollection sourceParagraphs = sourceContainer.Paragraphs;
			foreach (WebParagraph sourceParagraph in sourceParagraphs)
			{
				checkThrowCancel();

				WebParagraph destinationParagraph = new WebParagraph(destinationContainer.WebProject);
				destinationParagraph.OrderPosition = sourceParagraph.OrderPosition;
				destinationParagraph.AreaName = sourceParagraph.AreaName;
				destinationParagraph.PageID = destinationContainer.PageID;
				destinationParagraph.ContainerID = destinationContainer.ID;
				destinationParagraph.Values.Assign(sourceParagraph.Values);

				destinationParagraph.Store();

				importColumns(sourceParagraph, destinationParagraph, objectIDPrefix);
			}
		}

		private void importColumns(WebParagraph sourceParagraph, WebParagraph destinationParagraph, object objectIDPrefix)
		{
			checkThrowCancel();

			WebParagraphColumnCollection sourceColumns = sourceParagraph.Columns;

			foreach (WebParagraphColumn sourceColumn in sourceColumns)
			{
				checkThrowCancel();

				WebParagraphColumn destinationColumn = new WebParagraphColumn(destinationParagraph.WebProject);
				destinationColumn.OrderPosition = sourceColumn.OrderPosition;
				destinationColumn.PageID = destinationParagraph.PageID;
				destinationColumn.ParagraphID = destinationParagraph.ID;
				destinationColumn.ContainerID = destinationParagraph.ContainerID;
				destinationColumn.AreaName = sourceColumn.AreaName;
				destinationColumn.Values.Assign(sourceColumn.Values);

				destinationColumn.Store();

				importArticles(
					sourceColumn,
					destinationColumn,
					objectIDPrefix);
			}
		}

		private void importArticles(WebParagraphColumn sourceColumn, WebParagraphColumn destinationColumn, object objectIDPrefix)
		{
			checkThrowCancel();

			// Articles are moved like pages: ResetID plus Store creates the destination record,
			// and all four parent IDs come from the new column.
			List<WebArticle> sourceArticles = sourceColumn.GetArticles(ArticleActiveMode.All);

			foreach (WebArticle sourceArticle in sourceArticles)
			{
				checkThrowCancel();

				sourceArticle.ChangeWebProject(destinationColumn.WebProject);
				sourceArticle.ResetID();
				sourceArticle.PageID = destinationColumn.PageID;
				sourceArticle.ContainerID = destinationColumn.ContainerID;
				sourceArticle.ParagraphID = destinationColumn.ParagraphID;
				sourceArticle.ParagraphColumnID = destinationColumn.ID;

				string oldObjectID = sourceArticle.ObjectID;
				// The literal $ in the interpolated string gives the same "prefix$id" form as for
				// pages. A collision again leaves an empty object ID.
				string newObjectID = $"{objectIDPrefix}${sourceArticle.ObjectID}";
				bool objectIDInUse = sourceArticle.WebProject.ArticleManager.IsArticleObjectIDInUse(newObjectID, 0);
				sourceArticle.ObjectID = objectIDInUse ? String.Empty : newObjectID;
				sourceArticle.Store();

				_oldNewPageItemObjectID[oldObjectID] = sourceArticle.ObjectID;
			}
		}

		private void postProcessPage(WebPage page)
		{
			checkThrowCancel();

			// Folders are recalculated and stored before references are rewritten. Children are
			// handled only after the page's own articles.
			page.RecalculateFolders(true, true, StoreInformation.All);
			page.Store();

			adjustObjectIDRefs(page);

			List<WebArticle> articles = page.PageManager.GetArticles(page, PageActiveMode.All);
			if (articles != null)
			{
				foreach (WebArticle article in articles)
				{
					checkThrowCancel();
					postProcessArticle(article);
				}
			}

			WebPageCollection childs = page.WebProject.PageManager.GetPageChildPages(page, PageActiveMode.All, PageVisibleMode.All);
			if (childs != null)
			{
				foreach (WebPage child in childs)
				{
					checkThrowCancel();
					postProcessPage(child);
				}
			}
		}

		private void postProcessArticle(WebArticle item)
		{
			adjustObjectIDRefs(item);
		}

		private void GenerateExpandedObjectIDs(WebProject destinationWebProject)
		{
			// Assets are looked up by their new object ID so that their type selects the file or
			// image reference form.
			foreach (string oldObjectID in _oldNewAssetObjectID.Keys)
			{
				checkThrowCancel();

				string oldNumPart = oldObjectID;
				string newObjectID = _oldNewAssetObjectID[oldObjectID];

				WebAsset asset = destinationWebProject.AssetManager.GetAssetByObjectID(newObjectID);
				switch (asset.Type)
				{
					case AssetType.File:
						_oldNewExpandedObjectID[WebHelper.BuildObjectIDString(oldNumPart, ObjectType.FileAsset)]
								= WebHelper.BuildObjectIDString(newObjectID, ObjectType.FileAsset);
						break;
					case AssetType.Image:
						_oldNewExpandedObjectID[WebHelper.BuildObjectIDString(oldNumPart, ObjectType.ImageAsset)]
								= WebHelper.BuildObjectIDString(newObjectID, ObjectType.ImageAsset);
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			foreach (int oldAssetCategoryID in _oldNewAssetCategoryID.Keys)
			{
				checkThrowCancel();

				int oldNumPart = oldAssetCategoryID;
				int newAssetCategoryID = _oldNewAssetCategoryID[oldAssetCategoryID];

				_oldNewExpandedObjectID[$"oid://assetcategory/{oldNumPart}"]
						= $"oid://assetcategory/{newAssetCategoryID}";
			}

			foreach (string oldPageObjectID in _oldNewPageObjectID.Keys)
			{
				checkThrowCancel();

				string oldNumPart = oldPageObjectID;
				string newPageObjectID = _oldNewPageObjectID[oldPageObjectID];

				_oldNewExpandedObjectID[WebHelper.BuildObjectIDString(oldNumPart, ObjectType.Page)]
					= WebHelper.BuildObjectIDString(newPageObjectID, ObjectType.Page);
			}

			foreach (string oldPageItemObjectID in _oldNewPageItemObjectID.Keys)
			{
				checkThrowCancel();

				string oldNumPart = oldPageItemObjectID;
				string newPageItemObjectID = _oldNewPageItemObjectID[oldPageItemObjectID];

				_oldNewExpandedObjectID[WebHelper.BuildObjectIDString(oldNumPart, ObjectType.Article)]
					= WebHelper.BuildObjectIDString(newPageItemObjectID, ObjectType.Article);
			}
		}

		private string DoAdjustObjectIDRefs(string text)
		{
			// Null, empty and whitespace-only text is returned unchanged.
			if (String.IsNullOrEmpty(text) || String.IsNullOrEmpty(text.Trim()))
			{
				return text;
			}

			if (text.Contains("oid://"))
			{
				checkThrowCancel();

				foreach (string oldExpandedObjectID in _oldNewExpandedObjectID.Keys)
				{
					string pattern = $"\\b{StringHelper.EscapeRXPattern(oldExpandedObjectID)}\\b";
					string replacement = StringHelper.EscapeRXReplacement(_oldNewExpandedObjectID[oldExpandedObjectID]);

					text = Regex.Replace(text, pattern, replacement, RegexOptions.IgnoreCase);
				}
			}

			return text;
		}

		/// <summary>
		/// The target URL and every attribute value are rewritten, and each is stored after its
		/// change.
		/// </summary>
		private void adjustObjectIDRefs(WebPage page)
		{
			string text = page.TargetUrl;
			text = DoAdjustObjectIDRefs(text);
			page.TargetUrl = text;
			page.Store();

			List<WebAttribute> attributes = page.Attributes;
			if (attributes != null)
			{
				foreach (WebAttribute attribute in attributes)
				{
					attribute.Value = DoAdjustObjectIDRefs(attribute.Value);
					attribute.Store();
				}
			}
		}

		private void adjustObjectIDRefs(WebArticle article)
		{
			article.Excerpt = DoAdjustObjectIDRefs(article.Excerpt);
			article.Index = DoAdjustObjectIDRefs(article.Index);


			// The keys are copied first so that values can be reassigned without enumerating the
			// live key collection. Every value is written back as its string form.
			List<string> keys = new List<string>(article.Values.Keys);
			foreach (string key in keys)
			{
				string value = Convert.ToString(article.Values[key]);
				value = DoAdjustObjectIDRefs(value);
				article.Values[key] = value;
			}

			article.Store();
		}

		private void adjustObjectIDRefs(WebFileAsset asset)
		{
			asset.Description = DoAdjustObjectIDRefs(asset.Description);
			asset.Store();
		}

		private void adjustObjectIDRefs(WebImageAsset asset)
		{
			asset.Description = DoAdjustObjectIDRefs(asset.Description);
			asset.Store();
		}

		/// <summary>
		/// Builds a path for a new folder under baseFolderPath, named after the first path segment
		/// of the URL. An empty or null URL gives an empty string, not a path.
		/// </summary>
		internal static string MakeValidFolderName(string baseFolderPath, string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				return string.Empty;
			}

			// Slashes are trimmed before the first segment is cut, so "/shop/items/" yields the
			// segment "shop" rather than an empty one, subject to PrettyPrintUrl.
			url = url.Trim('/');

			url = ProducerStringHelper.PrettyPrintUrl(url);

			int slashIndex;
			if ((slashIndex = url.IndexOf('/')) >= 0)
			{
				url = url.Substring(0, slashIndex);
			}

			string folderName = ProducerStringHelper.MakeValidFolderName(url);

			string folderPath = ZspPathHelper.Combine(baseFolderPath, folderName);
			if (!Directory.Exists(folderPath))
			{
				return folderPath;
			}

			// When the plain name exists, "name-1" through "name-9" are tried. After that a
			// 32-hex-digit GUID suffix is used without checking whether it exists.
			for (int i = 1; i < 10; i++)
			{
				folderPath = ZspPathHelper.Combine(baseFolderPath, $"{folderName}-{i}");
				if (!Directory.Exists(folderPath))
				{
					return folderPath;
				}
			}

			folderPath = ZspPathHelper.Combine(baseFolderPath, $"{folderName}-{Guid.NewGuid():N}");
			return folderPath;
		}

		/// <summary>
		/// Durations under one hour give "mm:ss", so 75 seconds is "01:15". Longer ones give whole
		/// total hours, so 26 hours 5 seconds is "26:00:05".
		/// </summary>
		internal static string formatDelta(TimeSpan delta)
		{
			if (delta.TotalHours < 1)
			{
				return $"{delta.Minutes:00}:{delta.Seconds:00}";
			}
			else
			{
				return $"{(int)delta.TotalHours:00}:{delta.Minutes:00}:{delta.Seconds:00}";
			}
		}

		private sealed class SortHelper : IComparer<string>
		{
			public int Compare(string x, string y)
			{
				return String.Compare(x, y, StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
