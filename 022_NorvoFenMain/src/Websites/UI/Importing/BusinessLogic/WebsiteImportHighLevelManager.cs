/*
 * Runs a complete website import from a URL or local folder. It first makes sure a shared layout
 * and an import project template are available, and throws if no template is found. It then builds
 * a WebProjectImportInformation whose callbacks connect the import controller to the wizard UI,
 * the cancellation token and the module downloaders, and awaits the import. Afterwards it briefly
 * loads the resulting project to run the web-font handling, then closes it again. The
 * CmsTypeDetected callback can ask the user whether to open an existing project instead; choosing
 * that sets WantOpen and a hard-cancel flag on the returned ImportResult.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.ProjectUpgrading;
using NorvoFen.Main.Updating.Redist;
using NorvoFen.Main.Websites.UI.Importing.AskZpCmsDetected;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.CmsInfo;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.Software;
using NorvoFen.RuntimeBase.Extensions;
using ZetaShortPaths;
using NorvoFen.RuntimeBase.EnumExtensions;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.Main.Logging;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Upgrading.Changing;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.ProjectTemplate;
using NorvoFen.Main.Updating.Widget;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Websites.UI.Importing.BusinessLogic;

public sealed class WebsiteImportHighLevelManager
{
	/// <summary>
	/// Set the first time a matching CMS type is reported, so the question dialog appears at most
	/// once per manager instance, including across later imports with the same instance.
	/// </summary>
	private bool _detectedBefore;

	/// <summary>
	/// Outcome returned to the wizard: the controller's import result, which may be null, and
	/// whether the user chose to open an existing project instead.
	/// </summary>
	public sealed class ImportResult
	{
		public WebProjectImportResult? Result { get; set; }
		public bool WantOpen { get; set; }
	}

	/// <summary>
	/// True only for a non-empty string containing "NorvoFen", ignoring case; null or empty input
	/// returns false.
	/// </summary>
	private static bool isNorvoFenCmsType(string? cmsType)
	{
		return !string.IsNullOrEmpty(cmsType)
		       && (cmsType.ContainsNoCase("NorvoFen") || cmsType.ContainsNoCase("NorvoFen"));
	}

	public async Task<ImportResult> ImportWebsite(string urlToImportFrom, Control owner, IntPtr handle,
		WebsiteImportWizardComponent wizardComponent, Action<ImportNotifyInfo> progressAction, CancellationToken cancellationToken)
	{
		await Task.CompletedTask;

		// The token is wrapped into the cancelable form that the download helpers expect, and the
		// closures below reuse it.
		var ca = cancellationToken.ToCancelable();
		LayoutDownloadController.CheckDownloadSharedLayout(ca, MainHost.Instance.NewWebProject(ReadOnlyMode.None));
		// Import template folders are passed in newest-first order to the template selection.
		var importTemplatesScope = MainHost.Instance.FolderScopeSearchHelper.GetFolders(FolderKind.ImportTemplates, FolderSortOrder.NewestFirst);
		var projectTemplate = ProjectTemplateSelectionController.GetImportBoilerplateProjectTemplate(importTemplatesScope, checkMigratedFolder: true);
		
		if (projectTemplate == null)
		{
			throw new ZpMainException("Keine Import-Projektvorlage gefunden.");
		}

		// The callback throws once cancellation is requested, so a long template download can be
		// aborted.
		ProjectTemplateDownloadController.CheckDownloadProjectTemplate(ca, projectTemplate, () => ca.CheckThrowCancel());

		var websiteImportController = new WebsiteImportController();
		ImportResult result = new();
		// Captured by the WantCancel and CmsTypeDetected closures; once it is true, WantCancel
		// reports a hard cancel whatever the token says.
		var wantCancel = false;

		// TempPath gets a fresh GUID suffix, so repeated imports never share a temp folder;
		// Cleanup is false and RebuildAfterImport is true.
		var essi = new WebProjectImportInformation
		           {
			           UpgradeWithLinkedDll = x => HighLevelUpgradeWithLinkedDllHelper.Upgrade(x, handle),
			           ProjectTemplate = projectTemplate,
			           SourceUrl = urlToImportFrom,
			           TempPath = ZspPathHelper.Combine(Path.GetTempPath(), "zp-import-" + Guid.NewGuid()),
			           DownloadOnlyNoImport = false,
			           Cleanup = false,
			           RebuildAfterImport = true,
			           LoggingInfos = LogFileManager.LoggingInfos,
			           IsOnlineChecker = () =>
			                             {
				                             return InternetConnectionChecker.IsZetaWebServerAvailable(false, true);
			                             },
			           WantCancel = new Cancelable(state =>
			                        {
				                        // Hard when the user chose to open an existing project,
				                        // otherwise the token's own cancel state.
				                        return wantCancel ? CancelMode.Hard : ca.Invoke(null);
			                        }),
			           Progress = message =>
			                      {
				                      // Checking first means a cancelled token surfaces as an
				                      // exception at the next progress report instead of updating
				                      // the UI.
				                      ca.CheckThrowCancel();
				                      progressAction(message);
			                      },
			           LayoutDownloader = new LayoutDownloadController(),
			           WidgetDownloader = new WidgetDownloadController(),
			           BackupEnvironment = MainHost.Instance,
			           HtmlSpiderModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("htmlspider", null),
			           HtmlImportModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("htmlimporter", null),
			           UpgradeModuleDownloader = () =>
				                                     DynamicModulesHelper.CheckAndDownloadModule("upgrade", null),
			           ParentWindowHandle = handle,
			           Context = MainHost.Instance.NewWebProjectContext(),
			           CmsTypeDetected = async cmsType =>
			                             {
				                             try
				                             {
					                             // Non-matching types and any later detection skip
					                             // the dialog and return true, so the import carries
					                             // on.
					                             if (isNorvoFenCmsType(cmsType.CmsType) && !_detectedBefore)
					                             {
						                             _detectedBefore = true;
						                             var cont = true;
						                             // The dialog is shown through the wizard component,
						                             // and this callback waits for it before deciding
						                             // whether to continue.
						                             await wizardComponent.InvokeAsyncFromExternal(async () =>
						                                                                           {
							                                                                           var m = await AskZpDetectedComponentHelper.ShowAskZpDetected(wizardComponent.Modal);
							                                                                           if (m != null && m.Decision == AskZpDetectedDecision.OpenExistingProject)
							                                                                           {
								                                                                           // User wants to open in ZP
								                                                                           result.WantOpen = true;
								                                                                           // The import is stopped three ways: by returning
								                                                                           // false here, by the hard-cancel flag read by
								                                                                           // WantCancel, and by notifying the wizard.
								                                                                           cont = false;
								                                                                           wantCancel = true;
								                                                                           wizardComponent.NotifyWantCancel();
							                                                                           }
						                                                                           });

						                             if (!cont)
						                             {
							                             return false;
						                             }
					                             }

					                             return true;
				                             }
				                             catch (Exception exc)
				                             {
					                             // Failures in the dialog are reported, and false is
					                             // returned, the same value as the open-existing
					                             // choice.
					                             MainHost.Instance.NotifyAboutException(exc);
					                             return false;
				                             }
			                             },
			           FinishAction = wp =>
			                          {
				                          // Ensure TBB monitors the imported project folder
				                          TbbWebProjectHelper.EnsureProjectMonitored(wp.BaseFolderPath?.FullName);
			                          },
			           GetOnlineCommandUrl = RuntimeAppBaseHost.GetOnlineCommandUrl,
		           };

		// The remaining steps do not resume on the captured synchronization context.
		var dataResult = await websiteImportController.ImportAsync(StoreInformation.All, essi, cancellationToken).ConfigureAwait(false);
		result.Result = dataResult;

		// A separate project instance is loaded from the result path; the CheckOpen handler forces
		// Success to true so the open checks cannot refuse the load.
		var wbp = new WebProject(MainHost.Instance.NewWebProjectContext(), ReadOnlyMode.None);
		wbp.Events.CheckOpen.Add((_, args) => { args.Success = true; }, true);
		wbp.QuickLoad(result.Result?.ProjectFileOrFolderPath);

		(new WebFontsAfterLayoutEditorCloseHandler(wbp)).CheckHandleNewWebsiteCreatedOrImported();
		// Closed fully after the font handling; opening the project for the user is left to the
		// caller through WantOpen.
		WebProjectCloseAndOpenController.FullyCloseWebProject(wbp, null);

		return result;
	}
}
