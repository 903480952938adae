/*
 * Shows the permissions of one web page in a DevExpress grid, with a New/Edit/Delete toolbar. Each
 * time parameters are set, it resolves the page from PageId and counts all user groups. It then
 * rebuilds a sorted list of view models from the page's cumulated effective (own and inherited)
 * permissions and recomputes the toolbar flags. Grid focus and row double clicks feed
 * focusedRowDataItem, which updateUi turns into the Edit/Delete flags. Editing works on a clone
 * shown in a modal. New and deleted entries change the list in place and reload the grid through
 * the reference captured while rendering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Permissions.Editing;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Rendering;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using System.Windows.Forms;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Permissions
{
	/// <summary>
	/// Berechtigungsbearbeitungs-Control
	/// </summary>
	public sealed class PermissionsEditComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Filled by the component reference capture in BuildRenderTree, so it stays null until the
		/// first render; every use goes through a null check.
		/// </summary>
		private DxGrid? grid;

		/// <summary>
		/// Assigned only when PageId is positive; it is the source of the listed permissions and
		/// the target of new ones.
		/// </summary>
		private WebPage? page;
		/// <summary>
		/// Upper bound for canNew, refreshed from the user manager on every parameter set.
		/// </summary>
		private int _totalUserGroupCount;

		/// <summary>
		/// ID der Seite
		/// </summary>
		[Parameter]
		public int? PageId { get; set; }

		/// <summary>
		/// Projekt-Kontext
		/// </summary>
		[Inject]
		private MainFormContext Context { get; set; } = default!;

		/// <summary>
		/// Berechtigungsdatensätze
		/// </summary>
		private List<PagePermissionViewModel>? permissions = null;

		/// <summary>
		/// Ausgewählter Datensatz
		/// </summary>
		private PagePermissionViewModel? focusedRowDataItem = null;

		/// <summary>
		/// Wahr, sofern neues Element aktuell angelegt werden kann
		/// </summary>
		private bool canNew = false;

		/// <summary>
		/// Wahr, sofern Berechtigungseintrag bearbeitet werden kann
		/// </summary>
		private bool canEdit = false;

		/// <summary>
		/// Wahr, sofern Berechtigungseintrag gelöscht werden kann
		/// </summary>
		private bool canDelete = false;

		/// <summary>
		/// UI aktualisieren.
		/// </summary>
		private void updateUi()
		{
			// Lifted nullable comparisons make this false when PageId or permissions is null.
			// Example: with 5 groups and 4 listed entries (inherited ones included) it is true;
			// with 5 entries it is false.
			canNew = PageId > 0 && permissions?.Count < _totalUserGroupCount;
			canEdit = focusedRowDataItem != null;
			// Any focused row can be edited, but only entries whose PageID equals this page can be
			// deleted. Example: on page 12, an entry inherited with PageID 7 enables Edit but not
			// Delete.
			canDelete = focusedRowDataItem != null && focusedRowDataItem.Permission.PageID == PageId;
		}

		/// <summary>
		/// Allererste Datenaktion unserer Steuerelement-Instanz.
		/// </summary>
		private async Task initiallyFill()
		{
			// A null PageId compares as false here, so no lookup happens.
			if (PageId > 0)
			{
				WebPage? ipage = MainHost.Instance.Project.PageManager.GetPageByID(PageId.Value);
				this.page = ipage;
			}

			this._totalUserGroupCount = MainHost.Instance.Project.UserManager.GetAllUserGroupCount();

			// The fill is synchronous; the awaited completed task only gives the method its async
			// shape.
			this.fillPermissionsList();
			await Task.CompletedTask;
		}

		/// <summary>
		/// Berechtigungsdatensätze füllen.
		/// </summary>
		private void fillPermissionsList()
		{
			// Starts empty, so a missing page or missing permission collection yields an empty
			// grid rather than a null Data source.
			var list = new List<PagePermissionViewModel>();

			var iniheritedAndOwnPermissions = this.page?.CumulatedEffectivePermissions;
			if (iniheritedAndOwnPermissions != null)
			{
				// ToArray copies the entries, so sorting never reorders the page's own collection.
				List<WebPagePermission>? sortedList = new(iniheritedAndOwnPermissions.ToArray());
				sortedList.Sort((WebPagePermission a, WebPagePermission b) =>
				{
					// Orders by user group category, then by group name, both ordinal and
					// case-insensitive. Example: category "admin" sorts before "Editors"; within
					// one category, "Authors" sorts before "guests".
					int comp = string.Compare(a.UserGroup.CategoryName, b.UserGroup.CategoryName, StringComparison.OrdinalIgnoreCase);
					if (comp != 0)
					{
						return comp;
					}

					return string.Compare(a.UserGroupName, b.UserGroupName, StringComparison.OrdinalIgnoreCase);
				});

				// Each entry gets a fresh view model, and focus, removal and re-selection all work
				// on these model instances.
				list.AddRange(sortedList.Select((WebPagePermission permission) =>
				{
					return new PagePermissionViewModel { Permission = permission };
				}));
			}

			// Replaces the list on every parameter set, so models from an earlier fill are no
			// longer grid members.
			this.permissions = list;
		}

		/// <inheritdoc />
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			// The fill must run before updateUi, because the flags read the list count and the
			// user group total.
			await this.initiallyFill();

			this.updateUi();
		}

		/// <summary>
		/// Event: Focussierte Zeile wurde geändert
		/// </summary>
		/// <param name="e"></param>
		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// The as-cast yields null when no row is focused, which disables Edit and Delete.
			this.focusedRowDataItem = e.DataItem as PagePermissionViewModel;
			updateUi();
			// Re-renders so the toolbar picks up the recomputed Enabled flags.
			this.InvokeAsync(this.StateHasChanged);
		}

		/// <summary>
		/// Event: Neu...
		/// </summary>
		/// <param name="e">Event-Argumente</param>
		private async Task OnNew(ToolbarItemClickEventArgs e)
		{
			if (page == null)
			{
				// Unlike Edit and Delete, a missing page throws instead of returning silently.
				throw new InvalidOperationException("Seite ist NULL.");
			}

			var permission = new WebPagePermission(page);
			// Entail is forced on for new entries when the page is a project folder.
			PermissionEditComponentInformation information = new ()
			{
				Page = this.page,
				Permission = permission,
				ForceEntailOnNew = this.page is WebProjectFolder
			};

			ModalResult result = await PermissionEditComponentHelper.ShowPermissionEditComponent(this.Modal, information);
			// Only a confirmed dialog stores and lists the new permission; on cancel it is
			// discarded.
			if (result.Confirmed)
			{
				permission.Store(null);
				await this.addAndSelectPagePermissionToList(permission);
				await this.InvokeAsync(this.StateHasChanged);
			}
		}

		/// <summary>
		/// Event: Bearbeiten...
		/// </summary>
		/// <param name="e">Event-Argumente</param>
		private async Task OnEdit(ToolbarItemClickEventArgs e)
		{
			if (this.focusedRowDataItem?.Permission == null)
			{
				return;
			}

			await doEdit(this.focusedRowDataItem);
		}

		/// <summary>
		/// Event: Löschen...
		/// </summary>
		/// <param name="e">Event-Argumente</param>
		private async Task OnDelete(ToolbarItemClickEventArgs e)
		{
			if (this.focusedRowDataItem == null)
			{
				return;
			}

			var permission = this.focusedRowDataItem.Permission;
			// Repeats the canDelete rule: inherited entries are left alone even if the handler is
			// reached.
			if (permission.PageID != this.PageId)
			{
				return;
			}

			// Asks for confirmation, with Cancel as the default button. The alert is targeted at
			// the div whose id BuildRenderTree sets to the component name.
			MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(
				modal: this.Modal,
				swal: this.Swal,
				information: new MessageBoxComponentInformation
				{
					Text = "Möchten Sie die ausgewählte Berechtigung wirklich löschen?",
					Buttons = MessageBoxButtons.OKCancel,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2,
					Presentation = MessageBoxPresentation.SweetAlert,
					SweetAlertTarget = $"#{nameof(PermissionsEditComponent)}"
				}.SetButtonText(DialogResult.OK, "Berechtigung löschen").SetButtonText(DialogResult.Cancel, "Abbrechen"));

			// Any result other than OK, including closing the dialog, leaves everything unchanged.
			if (result.Result != DialogResult.OK)
			{
				return;
			}

			// The deletion is persisted before the model leaves the list; the grid is reloaded
			// because its Data list was changed in place.
			permission.Delete();
			this.permissions?.Remove(this.focusedRowDataItem);
			// Forcieren, aktualisieren
			this.grid?.Reload();
			updateUi();

			await this.InvokeAsync(this.StateHasChanged);
		}

		/// <summary>
		/// Ereignis: Zeilendoppelklick
		/// </summary>
		private async Task OnRowDoubleClick(GridRowClickEventArgs e)
		{
			object? obj = e.Grid.GetDataItem(e.VisibleIndex);
			var model = obj as PagePermissionViewModel;
			// Leaves early when the clicked item is not a permission view model.
			if (model == null)
			{
				return;
			}

			// Focuses the row in the grid and in the field, so the toolbar state matches the row
			// being edited.
			await e.Grid.SetFocusedDataItemAsync(model);
			this.focusedRowDataItem = model;
			await this.doEdit(model);
		}

		/// <summary>
		/// Berechtigung editieren
		/// </summary>
		/// <param name="model">Berechtigung</param>
		private async Task doEdit(PagePermissionViewModel model)
		{
			if (page == null)
			{
				return;
			}

			WebPagePermission originalPermission = model.Permission;
			// The dialog edits a clone, so cancelling leaves the listed entry untouched.
			var permission = (WebPagePermission)originalPermission.Clone(StoreInformation.All);

			// True when the entry was inherited from another page rather than defined on this one.
			bool isEntailedPermission = originalPermission.PageID != this.PageId;

			PermissionEditComponentInformation information = new ()
			{
				Page = this.page,
				Permission = permission,
				ForceEntailOnNew = this.page is WebProjectFolder
			};

			ModalResult result = await PermissionEditComponentHelper.ShowPermissionEditComponent(this.Modal, information);
			if (result.Confirmed != true)
			{
				// Abbrechen
				return;
			}

			// Only Entail and the permission set are compared; a confirmed dialog with neither
			// changed stores nothing.
			if (permission.Entail != originalPermission.Entail || permission.Permissions != originalPermission.Permissions)
			{
				// Berechtigungsdatensatz wurde verändert.
				originalPermission.CopyFrom(permission, StoreInformation.All);

				if (isEntailedPermission)
				{
					// Vererbter Berechtigungssatz neu erstellen
					originalPermission.ResetID();
					originalPermission.ResetUnique();
					originalPermission.PageID = this.PageId ?? 0;
				}

				originalPermission.Store(null);
				// The re-render runs first; focus is restored in a later dispatch against the same
				// model instance.
				await this.InvokeAsync(this.StateHasChanged);

				await this.InvokeAsync(async () =>
				{
					// Wiederauswahl triggern.
					await this.selectPermission(model);
				});
			}
		}

		/// <summary>
		/// Datensatz des Datagrids auswählen.
		/// </summary>
		/// <param name="model">Datensatz</param>
		private async Task selectPermission(PagePermissionViewModel model)
		{
			// Before the first render there is no grid, so nothing is focused.
			if (this.grid != null)
			{
				await this.grid.SetFocusedDataItemAsync(model);
			}
		}

		/// <summary>
		/// Seitenberechtigungsdatensatz zur Liste hinzufügen und anschliessend selektieren.
		/// </summary>
		/// <param name="permission">Berechtigungsdatensatz</param>
		private async Task addAndSelectPagePermissionToList(WebPagePermission permission)
		{
			PagePermissionViewModel model = new ()
			{
				Permission = permission
			};

			// Covers a call before any fill has created the list.
			if (this.permissions == null)
			{
				this.permissions = new List<PagePermissionViewModel>();
			}

			this.permissions.Add(model);
			// The list instance is unchanged, so the grid must be told to reload before the new
			// model can be focused.
			this.grid?.Reload();
			await this.selectPermission(model);
		}

		/// <inheritdoc />
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// This id is the SweetAlert target used by OnDelete.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", nameof(PermissionsEditComponent));

			builder.OpenComponent<DxGrid>(2);
			builder.AddComponentParameter(3, "CssClass", "h-100");
			builder.AddComponentParameter(4, "VirtualScrollingEnabled", true);
			// The grid binds to the list instance itself; adding or removing entries needs an
			// explicit Reload.
			builder.AddComponentParameter(5, "Data", this.permissions);
			builder.AddComponentParameter(6, "FocusedRowEnabled", true);
			builder.AddComponentParameter(7, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, this.FocusedRowChanged));
			builder.AddComponentParameter(8, "AutoExpandAllGroupRows", true);
			builder.AddComponentParameter(9, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, this.OnRowDoubleClick));
			// Search words are combined with OR, so a row matches if any word is found.
			builder.AddComponentParameter(10, "SearchTextParseMode", GridSearchTextParseMode.GroupWordsByOr);

			// Werkzeugleiste
			RenderFragment<GridToolbarTemplateContext> toolbarTemplate = context => toolbarBuilder =>
			{
				// The toolbar is rebuilt on each render, so Enabled always reads the current
				// canNew, canEdit and canDelete.
				toolbarBuilder.OpenComponent<DxToolbar>(12);
				toolbarBuilder.AddComponentParameter(13, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);

				RenderFragment toolbarItems = itemBuilder =>
				{
					itemBuilder.OpenComponent<DxToolbarItem>(15);
					itemBuilder.AddComponentParameter(16, "Enabled", this.canNew);
					itemBuilder.AddComponentParameter(17, "Text", "Neu");
					itemBuilder.AddComponentParameter(18, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, this.OnNew));
					itemBuilder.CloseComponent();

					itemBuilder.OpenComponent<DxToolbarItem>(20);
					itemBuilder.AddComponentParameter(21, "Enabled", this.canEdit);
					itemBuilder.AddComponentParameter(22, "Text", "Bearbeiten");
					itemBuilder.AddComponentParameter(23, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, this.OnEdit));
					itemBuilder.CloseComponent();

					itemBuilder.OpenComponent<DxToolbarItem>(25);
					itemBuilder.AddComponentParameter(26, "Enabled", this.canDelete);
					itemBuilder.AddComponentParameter(27, "Text", "Löschen");
					itemBuilder.AddComponentParameter(28, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, this.OnDelete));
					// Starts a new toolbar group, setting Delete apart from New and Edit.
					itemBuilder.AddComponentParameter(29, "BeginGroup", true);
					itemBuilder.CloseComponent();
				};

				toolbarBuilder.AddAttribute(14, "ChildContent", toolbarItems);
				toolbarBuilder.CloseComponent();
			};
			builder.AddAttribute(11, "ToolbarTemplate", toolbarTemplate);

			// Gruppenzeilen
			RenderFragment<GridDataColumnGroupRowTemplateContext> groupRowTemplate = context => groupBuilder =>
			{
				// Group rows show only the group value text, in bold.
				groupBuilder.OpenElement(31, "text");
				groupBuilder.OpenElement(32, "span");
				groupBuilder.AddAttribute(33, "class", "fw-bold");
				groupBuilder.AddContent(34, context.GroupValueDisplayText);
				groupBuilder.CloseElement();
				groupBuilder.CloseElement();
			};
			builder.AddAttribute(30, "DataColumnGroupRowTemplate", groupRowTemplate);

			// Spalten
			RenderFragment columns = columnBuilder =>
			{
				columnBuilder.OpenComponent<DxGridDataColumn>(36);
				// Columns bind by property name to the view model; this one also carries sort
				// index 1.
				columnBuilder.AddComponentParameter(37, "FieldName", nameof(PagePermissionViewModel.UserGroup));
				columnBuilder.AddComponentParameter(38, "Caption", "Gruppe");
				columnBuilder.AddComponentParameter(39, "SortIndex", 1);
				columnBuilder.AddComponentParameter(40, "Width", "40%");
				columnBuilder.CloseComponent();

				columnBuilder.OpenComponent<DxGridDataColumn>(42);
				columnBuilder.AddComponentParameter(43, "FieldName", nameof(PagePermissionViewModel.Permissions));
				columnBuilder.AddComponentParameter(44, "Caption", "Berechtigungen");
				columnBuilder.AddComponentParameter(45, "Width", "60%");
				columnBuilder.CloseComponent();

				columnBuilder.OpenComponent<DxGridDataColumn>(47);
				columnBuilder.AddComponentParameter(48, "FieldName", nameof(PagePermissionViewModel.Entail));
				columnBuilder.AddComponentParameter(49, "Caption", "Vererben");
				// CaptionAlignment takes a nullable alignment, hence the cast.
				columnBuilder.AddComponentParameter(50, "CaptionAlignment", (GridTextAlignment?)GridTextAlignment.Center);
				columnBuilder.AddComponentParameter(51, "TextAlignment", GridTextAlignment.Center);
				columnBuilder.AddComponentParameter(52, "MinWidth", 80);
				columnBuilder.AddComponentParameter(53, "Width", "80px");
				columnBuilder.CloseComponent();
			};
			builder.AddAttribute(35, "Columns", columns);

			// Leere Liste
			RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = context => emptyBuilder =>
			{
				emptyBuilder.OpenElement(55, "span");
				// The empty-area message comes from a shared helper that receives the grid.
				emptyBuilder.AddContent(56, DxGridHelper.GetEmptyDataAreaMessage<PagePermissionViewModel>(context.Grid));
				emptyBuilder.CloseElement();
			};
			builder.AddAttribute(54, "EmptyDataAreaTemplate", emptyDataAreaTemplate);

			// The reference capture must come before CloseComponent so it applies to the grid.
			builder.AddComponentReferenceCapture(57, value => this.grid = (DxGrid)value);
			builder.CloseComponent();

			builder.CloseElement();
		}

		/// <summary>
		/// View-Model für Webseitenberechtigungen
		/// </summary>
		private sealed class PagePermissionViewModel
		{

			/// <summary>
			/// Berechtigungsdatensatz
			/// </summary>
			public required WebPagePermission Permission { get; init; }

			/// <summary>
			/// Benutzergruppentext
			/// </summary>
			public string UserGroup
			{
				get
				{
					// Display text for the group column, read directly from the permission.
					return this.Permission.UserGroupName;
				}
			}

			/// <summary>
			/// Berechtigungen
			/// </summary>
			public string Permissions
			{
				get
				{
					// Flags are listed in a fixed order and joined with ", "; with no flag set the
					// result is an empty string.
					List<string> permissions = [];
					if (this.Permission.CanEditPage)
					{
						permissions.Add(Properties.Resources.Str_UIPages_CanEditPage);
					}

					if (this.Permission.CanEditPageItems)
					{
						permissions.Add(Properties.Resources.Str_UIPages_CanEditContent);
					}

					if (this.Permission.CanRead)
					{
						permissions.Add(Properties.Resources.Str_UIPages_CanRead);
					}

					if (this.Permission.IsAudience)
					{
						permissions.Add(Properties.Resources.Str_UIPages_IsAudience);
					}

					if (this.Permission.CanAddSubPages)
					{
						permissions.Add(Properties.Resources.Str_UIPages_CanAddSubPages);
					}

					return string.Join(", ", permissions);
				}
			}

			/// <summary>
			/// Vererben
			/// </summary>
			public string Entail
			{
				get
				{
					// An entry without Entail shows an empty cell; otherwise it shows a check
					// mark.
					if (!this.Permission.Entail)
					{
						return string.Empty;
					}

					return "✓";
				}
			}
		}
	}
}
