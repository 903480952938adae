/*
 * Opens one of four modal editing dialogs, each owned by the controller's owner, which must also
 * be an IWin32Window. Each method uses the same pattern. The form is initialised, with the page
 * where one is passed, and shown modally. The form's WantSettings is always copied to the out
 * parameter, whatever button closed the dialog. The method returns true only when the dialog ended
 * with OK and the form reports NeedsRebuild. For example, Cancel gives false even if NeedsRebuild
 * is set.
 */
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
// ReSharper disable ConvertIfStatementToReturnStatement

namespace NorvoFen.Main.Main.ContentOperations.Page.EditVarious;

internal sealed class PageEditVariousController
{
	private readonly IUpdateUI _owner;

	public PageEditVariousController(IUpdateUI owner) =>
		_owner = owner;

	public bool EditSearchField(
		WebPage page,
		out bool wantSettings)
	{
		using var form = new SearchFieldEditForm();
		form.Initialize(page);
		var dlgRes = form.ShowDialog((IWin32Window)_owner);
		wantSettings = form.WantSettings;
		return dlgRes == DialogResult.OK && form.NeedsRebuild;
	} // EditSearchField

	public bool EditBreadCrumb(
		WebPage page,
		out bool wantSettings)
	{
		using var form = new BreadCrumbEditForm();
		form.Initialize(page);
		var dlgRes = form.ShowDialog((IWin32Window)_owner);
		wantSettings = form.WantSettings;
		return dlgRes == DialogResult.OK && form.NeedsRebuild;
	} // EditBreadCrumb

	public bool EditExtraMenu(
		out bool wantSettings)
	{
		// The extra-menu form takes no page, so its settings are not tied to a single page.
		using var form = new ExtraMenuEditForm();
		form.Initialize();
		var dlgRes = form.ShowDialog((IWin32Window)_owner);
		wantSettings = form.WantSettings;
		return dlgRes == DialogResult.OK && form.NeedsRebuild;
	} // EditExtraMenu

	public bool EditFreewareLink(
		WebPage page,
		out bool wantSettings)
	{
		using var form = new FreewareLinkEditForm();
		form.Initialize(page);
		var dlgRes = form.ShowDialog((IWin32Window)_owner);
		wantSettings = form.WantSettings;
		return dlgRes == DialogResult.OK && form.NeedsRebuild;
	} // EditFreewareLink

} // class PageEditVariousController
