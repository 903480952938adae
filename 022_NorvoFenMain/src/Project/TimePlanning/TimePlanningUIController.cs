/*
 * Shows the time-planning overview dialog and navigates the main tree to the element the user
 * picks there. A type name is parsed into TimePlanningGeneralItemType, and the jump is marshalled
 * synchronously onto the UI thread. It then becomes a page ID and an article ID for
 * MainTreeGotoController.
 */
using System;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Websites.UI.TimePlanning;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.TimePlanning.Reminders;

namespace NorvoFen.Main.Project.TimePlanning;

internal static class TimePlanningUIController
{
	#region Public methods

	public static async System.Threading.Tasks.Task ShowAll(IModalService modal)
	{
		var taskOverview = await TimePlanningOverviewComponentHelper
			.ShowTimePlanningOverviewComponent(modal);

		var modalResult = taskOverview;
		// A null result data or a null GoTo leaves the view unchanged.
		var data = modalResult.GetData<TimePlanningOverviewComponentResult>();

		if (data?.GoTo != null) 
			GotoElement(data.GoTo.ID, data.GoTo.Type.ToString());
	}

	public static void GotoElement(int elementId, string elementType)
	{
		// Parsing ignores case, and an unknown name makes Enum.Parse throw.
		var type = (TimePlanningGeneralItemType)Enum.Parse(typeof(TimePlanningGeneralItemType), elementType, true);
		gotoElement(elementId, type);
	}

	private static void gotoElement(int elementId, TimePlanningGeneralItemType elementType)
	{
		FormHelper.InvokeOnUiThread(MainHost.GetIntelligentActiveForm(), InvokeMode.Synchronous, () => coreGotoElement(elementId, elementType));
	}

	private static void coreGotoElement(int elementId, TimePlanningGeneralItemType elementType)
	{
		// p is the target page ID and id the article ID, where 0 means none. For example, article
		// 42 on page 7 gives p = 7 and id = 42.
		int p, id;
		switch (elementType)
		{
			case TimePlanningGeneralItemType.Page:
				p = (int)elementId;
				id = 0;
				break;
			
			case TimePlanningGeneralItemType.Article:
				var article = MainHost.Instance.Project.ArticleManager.GetArticleByID((int)elementId);
				// An article that is not found yields page 0 but keeps its own ID.
				p = article?.PageID ?? 0;
				id = (int)elementId;
				break;

			case TimePlanningGeneralItemType.Reminder:
				var ctrl = new TimePlanningReminderController(MainHost.Instance.Project);
				// r is dereferenced right away, so a reminder that is not found throws here.
				var r = ctrl.GetReminderByID(elementId);
				switch (r.AssociationType)
				{
					case TimePlanningReminderAssociationType.General:
						p = 0;
						id = 0;
						break;
					
					case TimePlanningReminderAssociationType.Article:
						// For article reminders the page comes from SecondaryAssociationId, while
						// AssociationId holds the article.
						p = r.SecondaryAssociationId;
						id = (int)r.AssociationId;
						break;
					
					case TimePlanningReminderAssociationType.Page:
						p = (int)r.AssociationId;
						id = 0;
						break;
					
					default:
						throw new ArgumentOutOfRangeException();
				}
				break;
			
			default:
				throw new ArgumentOutOfRangeException(nameof(elementType), elementType, null);
		}

		// Every case navigates with AreaNodeType.Article, and page-only targets send ID 0.
		MainTreeGotoController.Goto(
			new GotoSelectInfo
			{
				PageID = p,
				ID = id,
				Type = AreaNodeType.Article
			});
	}

	#endregion
}
