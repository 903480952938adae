/*
 * Dispatches commands raised from the web view preview to per-operation controllers.
 * HandleAppCommand looks up the page currently selected in the tree and unwraps "InlineEditing"
 * into its inner command. It then switches on the command name, parses IDs and other fields out of
 * the string dictionary, and passes them to a freshly created controller. Most controllers are
 * awaited, but a few run fire-and-forget or through the idle queue, so their effects can land
 * after the method returns. The result tells whether the name was known.
 */
using System;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaAsync;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.UI.Operations.Article;
using NorvoFen.Main.Preview.UI.Operations.Container;
using NorvoFen.Main.Preview.UI.Operations.Paragraph;
using NorvoFen.Main.Preview.UI.Operations.ParagraphColumn;
using NorvoFen.Main.Preview.UI.Operations.Symlink;
using NorvoFen.Main.Preview.UI.TimePlanning;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Shell.UI.Main;

namespace NorvoFen.Main.Shell.MainWindow.BusinessLogic;

public sealed class MainShellFormWebViewCommandHandler(MainIndex owner, MainFormContext context)
{
	/// <summary>
	/// Filter consulted with each command and its data before dispatch. One instance lives as long
	/// as the handler, so any state it keeps spans calls.
	/// </summary>
	private readonly ShellAppCommandDoubleCallProtector _protector = new ShellAppCommandDoubleCallProtector();

	public async Task<bool> HandleAppCommand(string command, StringStringDictionary data)
	{
		// Starts true, so a call skipped because the host is exiting or the protector refuses it
		// still reports handled. Only the default branch sets false.
		bool handled = true;
		if (!MainHost.Instance.IsExiting)
		{
			if (_protector?.CheckAllow(command, data) == true)
			{
				// Without a tree selection the lookup uses ID 0. The page feeds only the Parse
				// calls of the add, cut, copy and paste operations.
				int searchPageId = context.PagesAndPreview.TreeCurrentPageId ?? 0;
				var page = MainHost.Instance.Project.PageManager.GetPageByID(searchPageId);

				// Built on each call around the form. Only the project logo, attribute, article
				// and shop article cases and ContextMenuPage use it.
				ShellWebViewPreviewActionsController actionsController = new ShellWebViewPreviewActionsController(context.MainForm);
				if (command == "InlineEditing")
				{
					// "Cmd" takes priority, and "Command" is read only when "Cmd" yields null. If
					// both are null or empty, the name stays "InlineEditing", which falls to
					// default and reports false. Example: command "InlineEditing" with Cmd
					// "DeleteArticle" is dispatched like a direct "DeleteArticle".
					string? newCommand = data?["Cmd"] ?? data?["Command"];
                    if (!string.IsNullOrEmpty(newCommand))
					{
						command = newCommand;
					}
				}

				switch (command)
				{
					case "AddArticle":
					case "AfterAreaAddArticle":
					{
						// Not awaited, so the add may still be running, or may fail, after true
						// has been returned.
						AsyncHelper.RunSyncFireAndForgetSimple(async () =>
						{
							await new PreviewArticleAddController(owner).AddArticle(PreviewArticleAddController.Parse(page, data));
						});
						break;
					}
					case "CutParagraph":
					{
						new PreviewParagraphCutController(owner).CutParagraph(PreviewParagraphAddController.Parse(page, data));
						break;
					}
					case "PasteParagraph":
					{
						new PreviewParagraphPasteController(owner).PasteParagraph(PreviewParagraphAddController.Parse(page, data));
						break;
					}
					case "CutContainer":
					{
						new PreviewContainerCutController(owner).CutContainer(PreviewContainerAddController.Parse(page, data));
						break;
					}
					case "PasteContainer":
					{
						new PreviewContainerPasteController(owner).PasteContainer(PreviewContainerAddController.Parse(page, data));
						break;
					}
					case "CutArticle":
					{
						// The ID is converted with ConvertHelper, as in every ID-based case below.
						int articleID = ConvertHelper.ToInt32(data?["ID"]);
						new PreviewArticleCutController(owner).CutArticle(articleID);
						break;
					}
					case "DeleteArticle":
					{
						int articleID = ConvertHelper.ToInt32(data?["ID"]);
						await new PreviewArticleDeleteController(owner).DeleteArticle(articleID);
						break;
					}
					case "DeleteParagraph":
					{
						int paragraphID = ConvertHelper.ToInt32(data?["ID"]);
						await new PreviewParagraphDeleteController(owner).DeleteParagraph(paragraphID);
						break;
					}
					case "DeleteParagraphColumn":
					{
						int paragraphColumnID = ConvertHelper.ToInt32(data?["ID"]);
						await new PreviewParagraphColumnDeleteController(owner).DeleteParagraphColumn(paragraphColumnID);
						break;
					}
					case "DeleteContainer":
					{
						int containerID = ConvertHelper.ToInt32(data?["ID"]);
						await new PreviewContainerDeleteController(owner).DeleteContainer(containerID);
						break;
					}
					case "CopyArticle":
					{
						int articleID = ConvertHelper.ToInt32(data?["ID"]);
						new PreviewArticleCopyController().CopyArticle(articleID);
						break;
					}
					case "CopyParagraph":
					{
						new PreviewParagraphCopyController(owner).CopyParagraph(PreviewParagraphAddController.Parse(page, data));
						break;
					}
					case "CopyContainer":
					{
						new PreviewContainerCopyController(owner).CopyContainer(PreviewContainerAddController.Parse(page, data));
						break;
					}
					case "ShowSymlinkOriginal":
					{
						new PreviewSymlinkGotoController().GotoSymlinkOriginal(PreviewSymlinkGotoController.Parse(data));
						break;
					}
					case "ShowSymlinks":
					{
						new PreviewSymlinkShowController().ShowSymlinks(PreviewSymlinkShowController.Parse(data));
						break;
					}
					case "ToggleArticleActiveState":
					{
						int articleID = ConvertHelper.ToInt32(data?["ID"]);
						new PreviewArticleActivateController(owner).ToggleArticleActiveState(articleID);
						break;
					}
					case "EditParagraphColumn":
					{
						int paragraphColumnID = ConvertHelper.ToInt32(data?["ID"]);
						// Only the article context is accepted. Any other or missing Context value
						// throws out of HandleAppCommand, after the ID has already been converted.
						if (data?["Context"] != "article")
						{
							throw new ArgumentOutOfRangeException();
						}
						await new PreviewParagraphColumnEditController(owner).EditParagraphColumnForArticle(paragraphColumnID);
						break;
					}
					case "EditParagraph":
					{
						int paragraphID = ConvertHelper.ToInt32(data?["ID"]);
						if (data?["Context"] != "article")
						{
							throw new ArgumentOutOfRangeException();
						}
						await new PreviewParagraphEditController(owner).EditParagraphForArticle(paragraphID);
						break;
					}
					case "EditContainer":
					{
						int articleID = ConvertHelper.ToInt32(data?["ID"]);
						if (data?["Context"] != "article")
						{
							throw new ArgumentOutOfRangeException();
						}
						// As with AddArticle, the edit is started fire-and-forget once the Context
						// check passes.
						AsyncHelper.RunSyncFireAndForgetSimple(async () =>
						{
							await new PreviewContainerEditController(owner).EditContainerForArticle(articleID);
						});
						break;
					}
					case "PasteArticle":
					{
						new PreviewArticlePasteController(owner).PasteArticle(PreviewArticleAddController.Parse(page, data));
						break;
					}
					case "EditWebProjectTitle":
					{
						await new EditProjectController(MainHost.Instance.ApplicationContext.MainForm, owner.Modal).EditWebProjectTitle();
						break;
					}
					case "EditWebProjectLogoImage":
					{
						// Goes through the same action as the layout variant, passing "logo"
						// instead of a UniqueID taken from the data.
						await actionsController.ExecuteCommandEditWebProjectLayoutLogoImage("logo");
						break;
					}
					case "EditWebProjectLayoutLogoImage":
					{
						string? uniqueId = data?["UniqueID"];
						await actionsController.ExecuteCommandEditWebProjectLayoutLogoImage(uniqueId);
						break;
					}
					case "EditAttribute":
					{
						string? name = data?["Name"];
						int pageId = ConvertHelper.ToInt32(data?["PageID"]);
						actionsController.ExecuteCommandEditAttribute(name ?? string.Empty, pageId);
						break;
					}
					case "EditArticle":
					{
						int pageId = ConvertHelper.ToInt32(data?["ID"]);
						// The ID is read as a page ID, while elementId is converted to a 64-bit
						// value.
						long elementId = ConvertHelper.ToInt64(data?["elementId"]);
						actionsController.ExecuteCommandEditArticle(pageId, elementId);
						break;
					}
					case "EditShopArticle":
					{
						int pageId = ConvertHelper.ToInt32(data?["ID"]);
						actionsController.ExecuteCommandEditShopArticle(pageId);
						break;
					}
					case "EditSearchField":
					{
						await new Preview.UI.Operations.Page.PreviewPageEditVariousController(owner).EditSearchField();
						break;
					}
					case "EditBreadcrumb":
					{
						await new Preview.UI.Operations.Page.PreviewPageEditVariousController(owner).EditBreadCrumb();
						break;
					}
					case "EditExtraMenu":
					{
						await new Preview.UI.Operations.Page.PreviewPageEditVariousController(owner).EditExtraMenu();
						break;
					}
					case "EditFreewareLink":
					{
						await new Preview.UI.Operations.Page.PreviewPageEditVariousController(owner).EditFreewareLink();
						break;
					}
					case "ContextMenuPage":
					{
					    actionsController.InlineEditingContextMenuArticleID = 0;
						break;
					}
					case "TimePlanningEditNotification":
					{
						// Queued on the idle queue. The data is read for ArticleID only when the
						// entry runs, not at this point.
						MainHost.Instance.IdleQueueProcessor.AddAsync("TimePlanningEditNotification", async () =>
						{
							await TimePlanningComponentHelper.EditTimePlanningNotificationComponent(owner.Modal, ConvertHelper.ToInt32(data?["ArticleID"]));
						});
						break;
					}
					default:
					{
						// Unknown names are reported as false.
						handled = false;
						break;
					}
				}
			}
		}

		return handled;
	}
}
