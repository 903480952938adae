/*
 * Shows the effective permissions of one page in a grid, sorted by user group category and then by
 * group name, and lets the user add, edit or delete them through dialogs. OnParametersSetAsync
 * loads the page and the total user group count, builds the view-model list, and then sets the
 * toolbar flags. Focus changes and double clicks set focusedRowDataItem, and the edit and delete
 * handlers act on that row. Edits work on a clone and are copied back only when the entail flag or
 * the permission set changed. Deletes apply only to permissions whose PageID is this page.
 */
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Permissions.Editing;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Permissions;

public sealed partial class PermissionsEditComponent : RalvenorComponentBase
{
	/// <summary>
	/// Bound grid reference; it can be null before first render, so every Reload and focus call
	/// checks it.
	/// </summary>
	private DevExpress.Blazor.DxGrid grid;

	private WebPage page;
	/// <summary>
	/// Number of all user groups; New stays enabled only while the list has fewer rows than this,
	/// so a group cannot get a second row.
	/// </summary>
	private int _totalUserGroupCount;

	private List<PagePermissionViewModel> permissions;
	private PagePermissionViewModel       focusedRowDataItem;

	[Parameter]
	public int? PageId { get; set; }

	/// <summary>
	/// Wraps one WebPagePermission and turns its flags into the strings the grid columns show.
	/// </summary>
	private sealed class PagePermissionViewModel
	{
		public WebPagePermission Permission { get; init; }

		public string UserGroup => Permission.UserGroupName;

		/// <summary>
		/// Joins the resource labels of the set flags in a fixed order; for example, CanRead plus
		/// CanAddSubPages gives those two labels separated by a comma, and no flags gives an empty
		/// string.
		/// </summary>
		public string Permissions
		{
			get
			{
				List<string> list = [];

				if( Permission.CanEditPage )
				{
					list.Add( Resources.Str_UIPages_CanEditPage );
				}

				if( Permission.CanEditPageItems )
				{
					list.Add( Resources.Str_UIPages_CanEditContent );
				}

				if( Permission.CanRead )
				{
					list.Add( Resources.Str_UIPages_CanRead );
				}

				if( Permission.IsAudience )
				{
					list.Add( Resources.Str_UIPages_IsAudience );
				}

				if( Permission.CanAddSubPages )
				{
					list.Add( Resources.Str_UIPages_CanAddSubPages );
				}

				return string.Join( ", ",
				                    list );
			}
		}

		public string Entail => Permission.Entail
			                        ? "✓"
			                        : string.Empty;
	}

	[Inject] private NorvoFen.Main.MainMaui.MainWindow.Context.MainFormContext Context { get; set; }

	void updateUi()
	{
		// Lifted nullable comparisons make this false when PageId is null or permissions is null;
		// with 3 rows and 5 groups it is true.
		canNew    = PageId > 0 && permissions?.Count < _totalUserGroupCount;
		canEdit   = focusedRowDataItem != null;
		// Rows inherited from another page have a different PageID, so they can be edited but not
		// deleted here.
		canDelete = focusedRowDataItem != null && focusedRowDataItem.Permission.PageID == PageId;
	}

	async Task initiallyFill()
	{

		// The page is looked up only for a positive id; otherwise the page field is left as it
		// was.
		if( PageId > 0 )
		{
			page = MainHost.Instance.Project.PageManager.GetPageByID( PageId.GetValueOrDefault() );
		}

		_totalUserGroupCount = MainHost.Instance.Project.UserManager.GetAllUserGroupCount();

		fillPermissionsList();

		await Task.CompletedTask;
	}

	void fillPermissionsList()
	{
		List<PagePermissionViewModel> list = [];

		// A null page produces an empty list, not a null one.
		List<WebPagePermission> cumulatedEffectivePermissions = page?.CumulatedEffectivePermissions;

		if( cumulatedEffectivePermissions != null )
		{

			// The sort runs on a copy, so the page's own list keeps its order.
			List<WebPagePermission> list3 = [.. cumulatedEffectivePermissions];

			// Orders by category name first, ignoring case, and uses the group name only when
			// categories are equal.
			list3.Sort( ( a,
			              b ) =>
			            {
				            int diff = string.Compare( a.UserGroup.CategoryName,
				                                       b.UserGroup.CategoryName,
				                                       StringComparison.OrdinalIgnoreCase );

				            if( diff != 0 )
				            {
					            return diff;
				            }

				            return string.Compare( a.UserGroupName,
				                                   b.UserGroupName,
				                                   StringComparison.OrdinalIgnoreCase );
			            } );

			list.AddRange( list3.Select( permission => new PagePermissionViewModel { Permission = permission } ) );
		}

		permissions = list;
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		await initiallyFill();

		updateUi();
	}

	private bool canNew;
	private bool canEdit;
	private bool canDelete;

	void FocusedRowChanged( GridFocusedRowChangedEventArgs model )
	{
		// The as cast yields null when no row is focused, which turns off edit and delete in
		// updateUi.
		focusedRowDataItem = model.DataItem as PagePermissionViewModel;

		updateUi();

		InvokeAsync( StateHasChanged );
	}

	async Task OnNew( ToolbarItemClickEventArgs _ )
	{
		// The New button is only enabled for a positive PageId; this covers a call made without a
		// loaded page.
		if( page == null )
		{
			throw new InvalidOperationException( "Seite ist NULL." );
		}

		WebPagePermission permission = new WebPagePermission( page );

		ModalResult result = await PermissionEditComponentHelper.ShowPermissionEditComponent( Modal,
		                                                                                      new PermissionEditComponentInformation
		                                                                                      {
		                                                                                      	      Page       = page,
		                                                                                      	      Permission = permission,
		                                                                                      	      ForceEntailOnNew = page is WebProjectFolder, // project folders are always entailed
		                                                                                      } );

		// The permission is stored only after the dialog is confirmed, and is then appended and
		// focused in the grid.
		if( result.Confirmed )
		{
			// store permission
			permission.Store( null );

			await addAndSelectPagePermissionToList( permission );

			await InvokeAsync( StateHasChanged );
		}
	}

	async Task OnEdit( ToolbarItemClickEventArgs _ )
	{
		if( focusedRowDataItem?.Permission == null )
		{
			return;
		}

		await doEdit( focusedRowDataItem );
	}

	async Task OnDelete( ToolbarItemClickEventArgs _ )
	{
		if( focusedRowDataItem == null )
		{
			return;
		}

		WebPagePermission permission = focusedRowDataItem.Permission;

		// Repeats the canDelete rule, so inherited permissions are never deleted from this page.
		if( permission.PageID != PageId )
		{
			return;
		}

		// Asks for confirmation first; the cancel button has focus, so pressing Enter does not
		// delete.
		var result = await ModalRefCountGuard.GuardCallAsync( async () =>
		                                                      {
			                                                      var getResult = await Swal.FireAsync(
				                                                       new SweetAlertOptions
				                                                       {
					                                                       Title              = "Möchten Sie die ausgewählte Berechtigung wirklich löschen?",
					                                                       Icon               = SweetAlertIcon.Question,
					                                                       ConfirmButtonText  = "Berechtigung löschen",
					                                                       CancelButtonText   = "Abbrechen",
					                                                       ShowConfirmButton  = true,
					                                                       ShowCancelButton   = true,
					                                                       FocusCancel        = true,
				                                                       } );

			                                                      return getResult;
		                                                      } );

		if( !result.IsConfirmed )
		{
			return;
		}

		// delete
		permission.Delete();

		// remove from view
		permissions?.Remove( focusedRowDataItem );

		// reload
		grid?.Reload();

		updateUi();

		await InvokeAsync( StateHasChanged );
	}


	async Task OnRowDoubleClick( GridRowClickEventArgs args )
	{
		// Maps the clicked visible row to its data item; clicks on rows without a view model are
		// ignored.
		object visibleItem = args.Grid.GetDataItem( args.VisibleIndex );

		if( visibleItem is not PagePermissionViewModel model )
		{
			return;
		}

		// Moves grid focus to the clicked row before editing, so the toolbar state matches the row
		// being edited.
		await args.Grid.SetFocusedDataItemAsync( model );
		focusedRowDataItem = model;

		await doEdit( model );
	}

	async Task doEdit( PagePermissionViewModel model )
	{
		if( page == null )
		{
			return;
		}

		WebPagePermission originalPermission = model.Permission;
		// The dialog edits a clone, so cancelling leaves the original permission unchanged.
		WebPagePermission permission         = (WebPagePermission)originalPermission.Clone( StoreInformation.All );

		// A permission whose PageID differs from this page was inherited from another page.
		bool isEntailedPermission = originalPermission.PageID != PageId;

		ModalResult result = await PermissionEditComponentHelper.ShowPermissionEditComponent( Modal,
		                                                                                      new PermissionEditComponentInformation
		                                                                                      {
		                                                                                      	      Page          = page,
		                                                                                      	      Permission    = permission,
		                                                                                      	      ForceEntailOnNew = page is WebProjectFolder, // project folders are always entailed
		                                                                                      } );

		if( !result.Confirmed )
		{
			return;
		}

		// store updated permission
		if( permission.Entail != originalPermission.Entail ||
		    permission.Permissions != originalPermission.Permissions )
		{
			// copy changes
			originalPermission.CopyFrom( permission,
			                             StoreInformation.All );

			if( isEntailedPermission )
			{
				// For an inherited permission, the id and unique value are reset and the PageID is
				// set to this page before storing, so the stored copy belongs to this page.
				originalPermission.ResetID();
				originalPermission.ResetUnique();
				originalPermission.PageID = PageId.GetValueOrDefault();
			}

			// store
			originalPermission.Store( null );

			// reload
			await InvokeAsync( StateHasChanged );

			// select
			await InvokeAsync( async () => { await selectPermission( model ); } );
		}
	}

	/// <summary>
	/// Refocuses the edited or new row once the grid has re-rendered; does nothing before the grid
	/// exists.
	/// </summary>
	async Task selectPermission( PagePermissionViewModel model )
	{
		if( grid != null )
		{
			await grid.SetFocusedDataItemAsync( model );
		}
	}

	/// <summary>
	/// Adds a newly stored permission to the list, creating the list if needed, then reloads the
	/// grid and focuses the new row.
	/// </summary>
	async Task addAndSelectPagePermissionToList( WebPagePermission permission )
	{
		PagePermissionViewModel model = new PagePermissionViewModel { Permission = permission };

		if( permissions == null )
		{
			permissions = [];
		}

		permissions.Add( model );

		grid?.Reload();

		await selectPermission( model );
	}

}
