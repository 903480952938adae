/*
 * Shows a modal popup that edits one user group in two tabs: one for the group's own fields and
 * one for its member list. On first parameter set it copies name, category, role and active flag
 * into local fields. Those fields are written back to Group only when OK is pressed. Adding and
 * removing members works differently: it calls into Group at once and then rebuilds the grid rows,
 * so those changes do not wait for OK. The didClose flag is shared by the OK, Cancel, popup-closed
 * and dispose paths, so the modal is cancelled only when no earlier path has already closed it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.UserManagement;

/// <summary>
/// Built without Razor markup; the whole UI comes from BuildRenderTree and the build* helpers,
/// which read the local edit state on every render.
/// </summary>
public sealed class UserGroupEditComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Modal instance provided by the surrounding Blazored modal; the component uses it to return
    /// an Ok result on save or to cancel on any other close.
    /// </summary>
    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; } = null!;

    [Parameter]
    public WebUserGroup Group { get; set; } = null!;

    [Parameter]
    public string Caption { get; set; } = "Benutzergruppe";

    /// <summary>
    /// Guards OnParametersSet so that a later parameter update from the parent does not overwrite
    /// values the user has already typed.
    /// </summary>
    private bool initialized;
    /// <summary>
    /// Set before the modal is closed or cancelled, so that the popup Closed event and DisposeAsync
    /// do not cancel a modal that is already finished.
    /// </summary>
    private bool didClose;
    /// <summary>
    /// Holds the message of the last failed save; buildBody shows it as a banner above the tabs
    /// until the next save attempt clears it.
    /// </summary>
    private string? errorText;
    private List<string> categoryOptions = new();
    private List<RoleOption> roleOptions = new();
    private List<UserMemberRow> memberRows = new();
    /// <summary>
    /// Grid selection as the grid reports it, as untyped objects; it is fed back to the grid as
    /// SelectedDataItems and read through selectedMembers.
    /// </summary>
    private IReadOnlyList<object>? selectedMemberItems;
    private UserMemberRow? focusedMember;
    private string name = null!;
    private string categoryName = null!;
    private UserRole role;
    private bool isActive;

    /// <summary>
    /// Falls back to the focused row only when the selection is null; an empty selection list gives
    /// an empty result even if a row is focused. Example: selection null and focused row for user A
    /// gives [A].
    /// </summary>
    private IReadOnlyList<UserMemberRow> selectedMembers
        => selectedMemberItems?.OfType<UserMemberRow>().ToList() ?? (focusedMember is null ? new List<UserMemberRow>() : new List<UserMemberRow> { focusedMember });
    private bool canSave => !string.IsNullOrWhiteSpace(name);
    /// <summary>
    /// Uses the same condition that AddExistingUsersAsync checks again before it opens the user
    /// picker.
    /// </summary>
    private bool canAddExistingUser => !Group.IsEmpty;
    /// <summary>
    /// Computed at render time to enable the remove toolbar item, so it follows every selection
    /// change the grid reports.
    /// </summary>
    private bool canRemoveMembers => selectedMembers.Count > 0;

    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        if (initialized)
        {
            return;
        }

        initialized = true;
        // Category names already used by any group, offered in the category combo box; typed
        // values outside this list are still accepted.
        categoryOptions = MainHost.Instance.Project.UserManager.GetAllDistinctUserGroupCategoryNames().ToList();
        // Distinct removes repeated values, which Enum.GetValues returns when several enum members
        // share one underlying value, so the role combo shows each role once.
        roleOptions = Enum.GetValues<UserRole>().Distinct()
            .Select(value => new RoleOption
            {
                Name = value.GetEnumDescription(true),
                Value = value
            })
            .ToList();
        name = Group.Name;
        categoryName = Group.CategoryName;
        role = Group.Role;
        isActive = Group.IsActive;
        // Runs after the field copies, so the first grid render already has rows, focus and
        // selection.
        fillMemberRows();
    }

    /// <summary>
    /// Rebuilds the member rows from Group.Users after any membership change. Focus stays on the
    /// same user ID when that user is still a member, otherwise it moves to the first row, or to
    /// null for an empty list. The selection is then reset to just that focused row. Example: if
    /// the focused user with ID 7 is removed, focus and selection move to the new first row.
    /// </summary>
    private void fillMemberRows()
    {
        memberRows = Group.IsEmpty
            ? new()
            : Group.Users.Select(user => new UserMemberRow(user)).ToList();
        focusedMember = memberRows.FirstOrDefault(row => row.User.ID == focusedMember?.User.ID) ?? memberRows.FirstOrDefault();
        selectedMemberItems = focusedMember is null ? Array.Empty<object>() : new[] { focusedMember };
    }

    private async Task OnMemberFocusedRowChanged(GridFocusedRowChangedEventArgs args)
    {
        // Focus changes whose DataItem is not a member row, such as null, leave focus and
        // selection as they are.
        if (args.DataItem is not UserMemberRow row)
        {
            return;
        }

        // A focus change replaces any multi-selection with the focused row alone.
        focusedMember = row;
        selectedMemberItems = new[] { row };
        await InvokeAsync(StateHasChanged);
    }

    private async Task AddExistingUsersAsync()
    {
        if (Group.IsEmpty)
        {
            return;
        }

        // The group is passed to the picker in a one-element collection; a null result or an empty
        // selection falls through the following check and nothing changes.
        UserSelectionComponentResult? result = await UserManagementComponentHelper.ShowUserSelectionComponent(Modal, [Group]);
        if (result?.SelectedUsers.Count > 0)
        {
            foreach (WebUser webUser in result.SelectedUsers)
            {
                // Membership is changed on the live group right away, before OK is pressed.
                webUser.AddToGroup(Group);
            }

            // Rebuilds the rows from the updated group so that the grid and the focus reflect the
            // new members.
            fillMemberRows();
            await InvokeAsync(StateHasChanged);
        }
    }

    private async Task RemoveSelectedMembersAsync()
    {
        // Takes a snapshot of the selection before the confirmation await, so a selection change
        // while the dialog is open does not change which users are removed.
        IReadOnlyList<UserMemberRow> rows = selectedMembers;
        if (rows.Count == 0)
        {
            return;
        }

        MessageBoxComponentResult confirmation = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal,
            new MessageBoxComponentInformation
            {
                Text = Resources.Str_UIUserManagement_ConfirmRemoveUsersFromGroup2,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
                Icon = System.Windows.Forms.MessageBoxIcon.Question,
                DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
            }
            .SetButtonText(System.Windows.Forms.DialogResult.Yes, Resources.SR_RemoveUsers)
            .SetButtonText(System.Windows.Forms.DialogResult.No, Resources.CancelButton));

        // Any answer other than Yes, including dismissing the message box, leaves the members
        // untouched.
        if (confirmation.Result != System.Windows.Forms.DialogResult.Yes)
        {
            return;
        }

        foreach (UserMemberRow row in rows)
        {
            // Removal is applied to the live group at once, with no later step that puts the users
            // back.
            Group.RemoveUser(row.User);
        }

        fillMemberRows();
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Writes the local edits into Group, validates them, and closes the modal with SavedChanges
    /// set.
    /// </summary>
    private async Task SaveAndCloseAsync()
    {
        try
        {
            errorText = null;
            // A null name becomes an empty string, and surrounding whitespace is trimmed. The
            // category is stored untrimmed, with null also becoming an empty string.
            Group.Name = (name ?? string.Empty).Trim();
            Group.CategoryName = categoryName ?? string.Empty;
            Group.Role = role;
            Group.IsActive = isActive;
            // When Validate or the close throws, the catch shows the message and the popup stays
            // open; the values already assigned to Group above stay assigned.
            Group.Validate(true);
            // Set before CloseAsync on the modal, so that the Closed event and disposal it
            // triggers do not also cancel.
            didClose = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(new UserGroupEditComponentResult
            {
                SavedChanges = true
            }));
        }
        catch (Exception ex)
        {
            // The error is shown in the body banner; StateHasChanged is needed because the
            // exception path changes errorText inside an async handler.
            errorText = ex.GetMessageIntelligent();
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Used by the Cancel button and as the fallback for the other close paths; it marks the dialog
    /// closed first so that the cancel is not repeated.
    /// </summary>
    private async Task CloseAsync()
    {
        didClose = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Handles the popup closing through its own close button. Without it the Blazored modal would
    /// stay open with nothing visible.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didClose)
        {
            await CloseAsync();
        }
    }

    /// <summary>
    /// Cancels the modal when the component is torn down without OK or Cancel having run, so the
    /// caller awaiting the modal still receives a result.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didClose)
        {
            await CloseAsync();
        }
    }

    /// <summary>
    /// The sequence numbers are fixed literals so that the renderer can match frames between
    /// renders. The footer's 165 continues after the highest number the body uses, which is 164.
    /// The popup is always visible, and clicks outside it do not close it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", true);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        builder.AddComponentParameter(6, "MinWidth", "700px");
        builder.AddComponentParameter(7, "MinHeight", "540px");
        builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
        builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(10, "Width", "760px");
        builder.AddComponentParameter(11, "Height", "640px");
        builder.AddComponentParameter(12, "AllowDrag", true);
        builder.AddComponentParameter(13, "Scrollable", true);
        builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
        builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
        // The header shows the Caption parameter, which defaults to the German word for user
        // group.
        builder.AddComponentParameter(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
        {
            header.AddContent(18, Caption);
        }));
        builder.AddComponentParameter(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => buildBody));
        builder.AddComponentParameter(165, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => buildFooter));
        builder.CloseComponent();
    }

    /// <summary>
    /// The body holds the optional error banner and the left-side tab control. OnDemand render mode
    /// defers rendering a tab page's content until that page is shown.
    /// </summary>
    private void buildBody(RenderTreeBuilder body)
    {
        body.OpenElement(20, "div");
        body.AddAttribute(21, "class", "zp-user-group-edit-root");

        if (!string.IsNullOrEmpty(errorText))
        {
            body.OpenElement(23, "div");
            body.AddAttribute(24, "class", "alert alert-danger m-3");
            body.AddContent(26, errorText);
            body.CloseElement();
        }

        body.OpenComponent<DxTabs>(27);
        body.AddComponentParameter(28, "CssClass", "zp-user-group-edit-tabs");
        body.AddComponentParameter(29, "RenderMode", TabsRenderMode.OnDemand);
        body.AddComponentParameter(30, "TabsPosition", TabsPosition.Left);
        body.AddComponentParameter(31, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<DxTabPage>(32);
            tabs.AddComponentParameter(33, "Text", "Gruppe");
            tabs.AddComponentParameter(34, "ChildContent", (RenderFragment)buildGroupPage);
            tabs.CloseComponent();

            tabs.OpenComponent<DxTabPage>(85);
            tabs.AddComponentParameter(86, "Text", "Mitglieder");
            tabs.AddComponentParameter(87, "ChildContent", (RenderFragment)buildMembersPage);
            tabs.CloseComponent();
        }));
        body.CloseComponent();

        body.CloseElement();
    }

    /// <summary>
    /// Each editor is bound by hand as a value, a changed callback and an expression, which
    /// together make the two-way binding. Each callback writes only the local field, never Group.
    /// </summary>
    private void buildGroupPage(RenderTreeBuilder page)
    {
        page.OpenElement(35, "div");
        page.AddAttribute(36, "class", "zp-user-group-edit-pane");

        page.OpenElement(38, "div");
        page.AddAttribute(39, "class", "zp-form-control pb-3");
        page.OpenComponent<DxTextBox>(41);
        // OnInput updates name on every keystroke, so the OK button's enabled state, derived from
        // canSave, follows the text while typing.
        page.AddComponentParameter(42, "BindValueMode", BindValueMode.OnInput);
        page.AddComponentParameter(43, "CssClass", "w-100");
        page.AddComponentParameter(44, "Text", name);
        page.AddComponentParameter(45, "TextChanged", EventCallback.Factory.Create<string>(this, value => { name = value; }));
        page.AddComponentParameter(46, "TextExpression", (Expression<Func<string>>)(() => name));
        page.CloseComponent();
        page.AddMarkupContent(48, "<label>Name</label>");
        page.CloseElement();

        page.OpenElement(50, "div");
        page.AddAttribute(51, "class", "zp-form-control pb-3");
        // The role combo lists RoleOption items, shows Name and binds Value. User input is off, so
        // only listed roles can be chosen.
        page.OpenComponent<DxComboBox<RoleOption, UserRole>>(53);
        page.AddComponentParameter(54, "Data", (IEnumerable<RoleOption>)roleOptions);
        page.AddComponentParameter(55, "TextFieldName", "Name");
        page.AddComponentParameter(56, "ValueFieldName", "Value");
        page.AddComponentParameter(57, "AllowUserInput", false);
        page.AddComponentParameter(58, "CssClass", "w-100");
        page.AddComponentParameter(59, "Value", role);
        page.AddComponentParameter(60, "ValueChanged", EventCallback.Factory.Create<UserRole>(this, value => { role = value; }));
        page.AddComponentParameter(61, "ValueExpression", (Expression<Func<UserRole>>)(() => role));
        page.CloseComponent();
        page.AddMarkupContent(63, "<label>Rolle</label>");
        page.CloseElement();

        page.OpenElement(65, "div");
        page.AddAttribute(66, "class", "zp-form-control pb-3");
        page.OpenComponent<DxComboBox<string, string>>(68);
        page.AddComponentParameter(69, "Data", (IEnumerable<string>)categoryOptions);
        // User input is on, so a category name that no group uses yet can be typed and is saved as
        // typed.
        page.AddComponentParameter(70, "AllowUserInput", true);
        page.AddComponentParameter(71, "CssClass", "w-100");
        page.AddComponentParameter(72, "Value", categoryName);
        page.AddComponentParameter(73, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { categoryName = value; }));
        page.AddComponentParameter(74, "ValueExpression", (Expression<Func<string>>)(() => categoryName));
        page.CloseComponent();
        page.AddMarkupContent(76, "<label>Kategorie</label>");
        page.CloseElement();

        page.OpenComponent<DxCheckBox<bool>>(78);
        page.AddComponentParameter(79, "Checked", isActive);
        page.AddComponentParameter(80, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { isActive = value; }));
        page.AddComponentParameter(81, "CheckedExpression", (Expression<Func<bool>>)(() => isActive));
        page.AddComponentParameter(82, "ChildContent", (RenderFragment)(content =>
        {
            content.AddContent(83, "Aktiv");
        }));
        page.CloseComponent();

        page.CloseElement();
    }

    /// <summary>
    /// The member grid shows memberRows, grouped by category with all groups expanded. It supports
    /// multiple selection by click and reports its selection back into selectedMemberItems.
    /// </summary>
    private void buildMembersPage(RenderTreeBuilder page)
    {
        page.OpenElement(88, "div");
        page.AddAttribute(89, "class", "zp-user-group-edit-grid-pane");

        page.OpenComponent<DxGrid>(91);
        page.AddComponentParameter(92, "CssClass", "zp-user-management-grid");
        page.AddComponentParameter(93, "Data", (object)memberRows);
        // Rows are keyed by the user ID string, so the grid can keep matching rows across the
        // rebuilds done by fillMemberRows.
        page.AddComponentParameter(94, "KeyFieldName", "Key");
        page.AddComponentParameter(95, "VirtualScrollingEnabled", true);
        page.AddComponentParameter(96, "FocusedRowEnabled", true);
        page.AddComponentParameter(97, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, OnMemberFocusedRowChanged));
        page.AddComponentParameter(98, "AllowSelectRowByClick", true);
        page.AddComponentParameter(99, "SelectionMode", GridSelectionMode.Multiple);
        page.AddComponentParameter(100, "AllowGroup", true);
        page.AddComponentParameter(101, "ShowGroupPanel", false);
        page.AddComponentParameter(102, "AutoExpandAllGroupRows", true);
        page.AddComponentParameter(103, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
        page.AddComponentParameter(104, "HighlightRowOnHover", true);
        page.AddComponentParameter(105, "TextWrapEnabled", false);
        page.AddComponentParameter(106, "SelectedDataItems", selectedMemberItems);
        page.AddComponentParameter(107, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => { selectedMemberItems = value; }));
        page.AddComponentParameter(108, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(toolbarContext => toolbar =>
        {
            toolbar.OpenComponent<DxToolbar>(109);
            toolbar.AddComponentParameter(110, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
            toolbar.AddComponentParameter(111, "ChildContent", (RenderFragment)(items =>
            {
                items.OpenComponent<DxToolbarItem>(112);
                items.AddComponentParameter(113, "Text", "Vorhandenen Benutzer hinzufügen");
                items.AddComponentParameter(114, "IconCssClass", "bi bi-person-plus");
                // Enabled states are evaluated when the toolbar renders, from canAddExistingUser
                // and canRemoveMembers.
                items.AddComponentParameter(115, "Enabled", canAddExistingUser);
                items.AddComponentParameter(116, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async _ => await AddExistingUsersAsync()));
                items.CloseComponent();

                items.OpenComponent<DxToolbarItem>(118);
                items.AddComponentParameter(119, "Text", "Entfernen");
                items.AddComponentParameter(120, "IconCssClass", "bi bi-person-dash");
                items.AddComponentParameter(121, "BeginGroup", true);
                items.AddComponentParameter(122, "Enabled", canRemoveMembers);
                items.AddComponentParameter(123, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async _ => await RemoveSelectedMembersAsync()));
                items.CloseComponent();
            }));
            toolbar.CloseComponent();
        }));
        page.AddComponentParameter(124, "DataColumnGroupRowTemplate", (RenderFragment<GridDataColumnGroupRowTemplateContext>)(groupContext => groupRow =>
        {
            groupRow.OpenElement(125, "span");
            groupRow.AddAttribute(126, "class", "fw-bold");
            // Group rows show only the category value, in bold, without the column caption.
            groupRow.AddContent(128, groupContext.GroupValue);
            groupRow.CloseElement();
        }));
        page.AddComponentParameter(129, "Columns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<DxGridSelectionColumn>(130);
            columns.AddComponentParameter(131, "Width", "32");
            columns.AddComponentParameter(132, "MinWidth", 32);
            columns.AddComponentParameter(133, "AllowReorder", (bool?)false);
            columns.AddComponentParameter(134, "AllowSelectAll", true);
            columns.CloseComponent();

            columns.OpenComponent<DxGridDataColumn>(136);
            columns.AddComponentParameter(137, "FieldName", "Category");
            columns.AddComponentParameter(138, "Caption", "Kategorie");
            // Category is the only column given a GroupIndex, so it sets the grouping even though
            // the group panel is hidden.
            columns.AddComponentParameter(139, "GroupIndex", 1);
            columns.AddComponentParameter(140, "AllowGroup", (bool?)true);
            columns.CloseComponent();

            columns.OpenComponent<DxGridDataColumn>(142);
            columns.AddComponentParameter(143, "FieldName", "Name");
            columns.AddComponentParameter(144, "Caption", "Name");
            columns.AddComponentParameter(145, "MinWidth", 180);
            columns.AddComponentParameter(146, "AllowGroup", (bool?)false);
            columns.CloseComponent();

            columns.OpenComponent<DxGridDataColumn>(148);
            columns.AddComponentParameter(149, "FieldName", "LoginName");
            columns.AddComponentParameter(150, "Caption", "Anmeldename");
            columns.AddComponentParameter(151, "Width", "180");
            columns.AddComponentParameter(152, "MinWidth", 140);
            columns.AddComponentParameter(153, "AllowGroup", (bool?)false);
            columns.CloseComponent();

            columns.OpenComponent<DxGridDataColumn>(155);
            columns.AddComponentParameter(156, "FieldName", "EMail");
            columns.AddComponentParameter(157, "Caption", "E-Mail");
            columns.AddComponentParameter(158, "Width", "230");
            columns.AddComponentParameter(159, "MinWidth", 170);
            columns.AddComponentParameter(160, "AllowGroup", (bool?)false);
            columns.CloseComponent();
        }));
        page.AddComponentParameter(161, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => empty =>
        {
            empty.OpenElement(162, "span");
            // The empty-area text comes from a shared grid helper and is typed to the member row
            // class.
            empty.AddContent(164, DxGridHelper.GetEmptyDataAreaMessage<UserMemberRow>(emptyContext.Grid));
            empty.CloseElement();
        }));
        page.CloseComponent();

        page.CloseElement();
    }

    /// <summary>
    /// The footer has OK and Cancel buttons. OK is disabled while the name is empty or whitespace,
    /// and SaveAndCloseAsync itself does not check the name again.
    /// </summary>
    private void buildFooter(RenderTreeBuilder footer)
    {
        footer.OpenElement(166, "div");
        footer.AddAttribute(167, "class", "d-flex w-100 justify-content-end gap-2");

        footer.OpenElement(169, "button");
        footer.AddAttribute(170, "type", "button");
        footer.AddAttribute(171, "class", "btn btn-primary");
        footer.AddAttribute(172, "disabled", !canSave);
        footer.AddAttribute(173, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndCloseAsync));
        footer.AddContent(175, "OK");
        footer.CloseElement();

        footer.OpenElement(177, "button");
        footer.AddAttribute(178, "type", "button");
        footer.AddAttribute(179, "class", "btn btn-secondary");
        footer.AddAttribute(180, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
        footer.AddContent(182, "Abbrechen");
        footer.CloseElement();

        footer.CloseElement();
    }

    /// <summary>
    /// Flat read-only view of one WebUser. Its property names match the grid's FieldName and
    /// KeyFieldName strings, so renaming a property breaks the matching column. Values are read
    /// from the user on each access.
    /// </summary>
    private sealed class UserMemberRow
    {
        public UserMemberRow(WebUser user)
        {
            User = user;
        }

        public WebUser User { get; }

        /// <summary>
        /// Invariant culture keeps the key string independent of the current UI culture.
        /// </summary>
        public string Key => User.ID.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public string Category => User.CategoryName;
        public string Name => User.NameIntelli;
        public string LoginName => User.SamName;
        public string EMail => User.EMail;
    }

    /// <summary>
    /// Text and value pair for the role combo box, whose TextFieldName and ValueFieldName refer to
    /// these two property names.
    /// </summary>
    private sealed class RoleOption
    {
        public string Name { get; init; } = string.Empty;
        public UserRole Value { get; init; }
    }
}
