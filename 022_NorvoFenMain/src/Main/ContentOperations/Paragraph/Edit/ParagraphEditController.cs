/*
 * Opens the paragraph edit dialog when a paragraph is editable and otherwise shows an information
 * message. A paragraph is editable when it or its container has an article style, or when the
 * layout configuration allows paragraph CSS, container CSS or containers. Edit access is also
 * required when the caller asks for it. After OK, an owner that is an area article list gets
 * refilled.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Edit;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using AppHost;
using PageContent.Paragraphs;
using RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.Properties;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

internal sealed class ParagraphEditController
{
	private IUpdateUI _owner;

	public ParagraphEditController(IUpdateUI owner)
	{
		_owner = owner;
	}

	public bool EditParagraph(WebParagraph paragraph)
	{
		void refillLeftSideForUpdate()
		{
			// Only an owner that is an AreaArticleListUserControl is refilled; any other owner is
			// left as it is.
			if (_owner is AreaArticleListUserControl bar)
			{
				bar.Refill();
			}
		}

		var dialogResult = doEditParagraph(paragraph, true);
		if (dialogResult == DialogResult.OK)
		{
			refillLeftSideForUpdate();

			return true;
		}

		return false;
	}

	public static bool CanEditParagraph(WebParagraph paragraph, bool checkAcl)
	{
		if (paragraph == null)
		{
			return false;
		}

		// The style is read through IDynamicDialogPartProvider, and the container is consulted
		// only when the paragraph has none. A missing layout or a missing configuration counts as
		// no permission.
		bool canEdit =
			(((IDynamicDialogPartProvider)paragraph).ArticleStyle ?? ((IDynamicDialogPartProvider?)paragraph.Container)?.ArticleStyle) != null ||
				(paragraph.WebProject.GetLayout()?.Configuration is { } configuration &&
				(configuration.CanParagraphCss || configuration.CanContainerCss || configuration.CanContainer));

		if (canEdit && checkAcl)
		{
			return MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, paragraph);
		}

		return canEdit;
	}

	private static DialogResult doEditParagraph(WebParagraph paragraph, bool checkAcl)
	{
		if (CanEditParagraph(paragraph, checkAcl))
		{
			// The page edit ticket stays held until the dialog closes, because this using
			// declaration lasts to the end of the enclosing block.
			using var ticket = AppHost.MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, paragraph.Page);
			Control? ownerForm = MainHost.GetIntelligentActiveForm();
			using (var frm = new ParagraphEditForm())
			{
				frm.Initialize(paragraph);

				return frm.DoShowDialog(ownerForm);
			}
		}
		else
		{
			AppHost.MainHost.Instance?.MessageBoxShow(
				MainHost.GetIntelligentActiveForm(),
				"Diese Reihe kann nicht bearbeitet werden.",
				RuntimeBaseConfiguration.ApplicationTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);

			return DialogResult.Cancel;
		}
	}
}
