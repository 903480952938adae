/*
 * Opens the paragraph edit dialog when the paragraph may be edited and, after OK, refreshes the
 * owner if it is an article list control. CanEditParagraph is public and static, so it can be
 * called without a controller; doEditParagraph calls it again with the ACL check on before showing
 * the dialog.
 */
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.PageContent.Paragraphs;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Edit
{
	internal sealed class ParagraphEditController
	{
		private readonly IUpdateUI erv;

        public ParagraphEditController(IUpdateUI owner)
		{
			this.erv = owner;
		}

		public bool EditParagraph(WebParagraph paragraph)
		{
			if (paragraph == null)
				return false;
			DialogResult dr = doEditParagraph(paragraph, true);
			bool wasDone = dr == DialogResult.OK;
			// The refill runs only after OK; owners of any other type are not refreshed.
			if (wasDone)
				(erv as AreaArticleListUserControl)?.Refill(null, true);
			return wasDone;
		}

		public static bool CanEditParagraph(WebParagraph paragraph, bool checkAcl)
		{
			if (paragraph == null)
				return false;
			// Editable when the paragraph or its container has an article style; for example, with
			// no styles but a layout allowing container CSS, the layout test below still yields
			// true.
			bool result = ((IDynamicDialogPartProvider)paragraph).ArticleStyle != null || (paragraph.Container == null ? null : ((IDynamicDialogPartProvider)paragraph.Container).ArticleStyle) != null;
			if (result == false)
			{
				// Without a layout the result stays false.
				var layout = paragraph.WebProject.GetLayout(false);
				if (layout != null)
					result = layout.Configuration.CanParagraphCss || layout.Configuration.CanContainerCss || layout.Configuration.CanContainer;
			}
			// The ACL check uses the host's current project, not the paragraph's.
			if (result && checkAcl)
				result = MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, paragraph);
			return result;
		}

        private static DialogResult doEditParagraph(WebParagraph paragraph, bool checkAcl)
		{
			if (CanEditParagraph(paragraph, checkAcl))
			{
				// The page-level edit check spans the whole dialog.
				using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, paragraph.Page))
				{
					Form parentForm = MainHost.GetIntelligentActiveForm();
					using (var frm = new ParagraphEditForm())
					{
						frm.Initialize(paragraph);
						return frm.DoShowDialog(parentForm);
					}
				}
			}
			// Shown for a null paragraph, an unsupported layout or a failed ACL check; the
			// returned Cancel makes EditParagraph return false.
			MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Diese Reihe kann nicht bearbeitet werden.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return DialogResult.Cancel;
		}
	}
}
