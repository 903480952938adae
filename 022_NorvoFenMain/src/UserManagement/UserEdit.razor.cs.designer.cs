#nullable disable
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.UserManagement;

public sealed partial class UserEditComponent : RalvenorComponentBase, IAsyncDisposable
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<NorvoFen.Main.UI.Base.RalvenorDxPopup>(0);
        __builder.AddAttribute(1, "AllowResize", true);
        __builder.AddAttribute(2, "Visible", true);
        __builder.AddAttribute(3, "ShowHeader", true);
        __builder.AddAttribute(4, "ShowFooter", true);
        __builder.AddAttribute(5, "ShowCloseButton", true);
        __builder.AddAttribute(6, "MinWidth", "680px");
        __builder.AddAttribute(7, "MinHeight", "540px");
        __builder.AddAttribute(8, "MaxWidth", "var(--zp-popup-max-width)");
        __builder.AddAttribute(9, "MaxHeight", "var(--zp-popup-max-height)");
        __builder.AddAttribute(10, "Width", "740px");
        __builder.AddAttribute(11, "Height", "640px");
        __builder.AddAttribute(12, "AllowDrag", true);
        __builder.AddAttribute(13, "Scrollable", true);
        __builder.AddAttribute(14, "CloseOnOutsideClick", false);
        __builder.AddAttribute(15, "BodyCssClass", "zp-popup-body");
        __builder.AddAttribute(16, "Closed", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed));
        __builder.AddAttribute(17, "HeaderContentTemplate",
        (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((DevExpress.Blazor.IPopupElementInfo context) => (builder2) => {
            builder2.AddContent(18, Caption);
        }
        ));
        __builder.AddAttribute(19, "BodyContentTemplate",
        (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((DevExpress.Blazor.IPopupElementInfo context) => (builder2) => {
            builder2.OpenElement(20, "div");
            builder2.AddAttribute(21, "class", "zp-user-edit-root");
            if (!string.IsNullOrEmpty(errorText))
            {
                builder2.OpenElement(22, "div");
                builder2.AddAttribute(23, "class", "alert alert-danger m-3");
                builder2.AddContent(24, errorText);
                builder2.CloseElement();
            }
            builder2.OpenComponent<DevExpress.Blazor.DxTabs>(25);
            builder2.AddAttribute(26, "CssClass", "zp-user-edit-tabs");
            builder2.AddAttribute(27, "RenderMode", DevExpress.Blazor.TabsRenderMode.OnDemand);
            builder2.AddAttribute(28, "TabsPosition", DevExpress.Blazor.TabsPosition.Left);
            builder2.AddAttribute(29, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder3) => {
                builder3.OpenComponent<DevExpress.Blazor.DxTabPage>(30);
                builder3.AddAttribute(31, "Text", "Benutzer");
                builder3.AddAttribute(32, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder4) => {
                    builder4.OpenElement(33, "div");
                    builder4.AddAttribute(34, "class", "zp-user-edit-pane");
                    builder4.OpenElement(35, "div");
                    builder4.AddAttribute(36, "class", "zp-form-control pb-3");
                    builder4.OpenComponent<DevExpress.Blazor.DxTextBox>(37);
                    builder4.AddAttribute(38, "BindValueMode", DevExpress.Blazor.BindValueMode.OnInput);
                    builder4.AddAttribute(39, "CssClass", "w-100");
                    builder4.AddAttribute(40, "Text", samName);
                    builder4.AddAttribute(41, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => samName = __value, samName)));
                    builder4.AddAttribute(42, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => samName));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(43, "\r\n\t\t\t\t\t\t\t");
                    builder4.AddMarkupContent(44, "<label>Anmeldename</label>");
                    builder4.CloseElement();
                    builder4.AddMarkupContent(45, "\r\n\t\t\t\t\t\t");
                    builder4.OpenElement(46, "div");
                    builder4.AddAttribute(47, "class", "zp-form-control pb-3");
                    builder4.OpenComponent<DevExpress.Blazor.DxTextBox>(48);
                    builder4.AddAttribute(49, "Password", true);
                    builder4.AddAttribute(50, "Enabled", !isActiveDirectoryUser);
                    builder4.AddAttribute(51, "BindValueMode", DevExpress.Blazor.BindValueMode.OnInput);
                    builder4.AddAttribute(52, "CssClass", "w-100");
                    builder4.AddAttribute(53, "Text", password);
                    builder4.AddAttribute(54, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => password = __value, password)));
                    builder4.AddAttribute(55, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => password));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(56, "\r\n\t\t\t\t\t\t\t");
                    builder4.AddMarkupContent(57, "<label>Kennwort</label>");
                    builder4.CloseElement();
                    builder4.AddMarkupContent(58, "\r\n\t\t\t\t\t\t");
                    builder4.OpenElement(59, "div");
                    builder4.AddAttribute(60, "class", "zp-form-control");
                    builder4.OpenComponent<DevExpress.Blazor.DxTextBox>(61);
                    builder4.AddAttribute(62, "Enabled", isActiveDirectoryUser);
                    builder4.AddAttribute(63, "BindValueMode", DevExpress.Blazor.BindValueMode.OnInput);
                    builder4.AddAttribute(64, "CssClass", "w-100");
                    builder4.AddAttribute(65, "Text", domainName);
                    builder4.AddAttribute(66, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => domainName = __value, domainName)));
                    builder4.AddAttribute(67, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => domainName));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(68, "\r\n\t\t\t\t\t\t\t");
                    builder4.AddMarkupContent(69, "<label>Domäne</label>");
                    builder4.CloseElement();
                    builder4.CloseElement();
                }
                ));
                builder3.CloseComponent();
                builder3.AddMarkupContent(70, "\r\n\r\n\t\t\t\t");
                builder3.OpenComponent<DevExpress.Blazor.DxTabPage>(71);
                builder3.AddAttribute(72, "Text", "Optionen");
                builder3.AddAttribute(73, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder4) => {
                    builder4.OpenElement(74, "div");
                    builder4.AddAttribute(75, "class", "zp-user-edit-pane");
                    builder4.OpenElement(76, "div");
                    builder4.AddAttribute(77, "class", "zp-form-control pb-3");
                    builder4.OpenComponent<DevExpress.Blazor.DxTextBox>(78);
                    builder4.AddAttribute(79, "BindValueMode", DevExpress.Blazor.BindValueMode.OnInput);
                    builder4.AddAttribute(80, "CssClass", "w-100");
                    builder4.AddAttribute(81, "Text", name);
                    builder4.AddAttribute(82, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => name = __value, name)));
                    builder4.AddAttribute(83, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => name));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(84, "\r\n\t\t\t\t\t\t\t");
                    builder4.AddMarkupContent(85, "<label>Name</label>");
                    builder4.CloseElement();
                    builder4.AddMarkupContent(86, "\r\n\t\t\t\t\t\t");
                    builder4.OpenElement(87, "div");
                    builder4.AddAttribute(88, "class", "zp-form-control pb-3");
                    builder4.OpenComponent<DevExpress.Blazor.DxTextBox>(89);
                    builder4.AddAttribute(90, "BindValueMode", DevExpress.Blazor.BindValueMode.OnInput);
                    builder4.AddAttribute(91, "CssClass", "w-100");
                    builder4.AddAttribute(92, "type", "email");
                    builder4.AddAttribute(93, "inputmode", "email");
                    builder4.AddAttribute(94, "Text", email);
                    builder4.AddAttribute(95, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => email = __value, email)));
                    builder4.AddAttribute(96, "TextExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => email));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(97, "\r\n\t\t\t\t\t\t\t");
                    builder4.AddMarkupContent(98, "<label>E-Mail</label>");
                    builder4.CloseElement();
                    builder4.AddMarkupContent(99, "\r\n\t\t\t\t\t\t");
                    builder4.OpenElement(100, "div");
                    builder4.AddAttribute(101, "class", "zp-form-control pb-3");
                    builder4.OpenComponent<DevExpress.Blazor.DxComboBox<string, string>>(102);
                    builder4.AddAttribute(103, "Data", categoryOptions);
                    builder4.AddAttribute(104, "AllowUserInput", true);
                    builder4.AddAttribute(105, "CssClass", "w-100");
                    builder4.AddAttribute(106, "Value", categoryName);
                    builder4.AddAttribute(107, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => categoryName = __value, categoryName)));
                    builder4.AddAttribute(108, "ValueExpression", (System.Linq.Expressions.Expression<System.Func<System.String>>)(() => categoryName));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(109, "\r\n\t\t\t\t\t\t\t");
                    builder4.AddMarkupContent(110, "<label>Kategorie</label>");
                    builder4.CloseElement();
                    builder4.AddMarkupContent(111, "\r\n\t\t\t\t\t\t");
                    builder4.OpenElement(112, "div");
                    builder4.AddAttribute(113, "class", "zp-user-edit-checks");
                    builder4.OpenComponent<DevExpress.Blazor.DxCheckBox<bool>>(114);
                    builder4.AddAttribute(115, "Checked", isActive);
                    builder4.AddAttribute(116, "CheckedChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => isActive = __value, isActive)));
                    builder4.AddAttribute(117, "CheckedExpression", (System.Linq.Expressions.Expression<System.Func<System.Boolean>>)(() => isActive));
                    builder4.AddAttribute(118, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder5) => {
                        builder5.AddContent(119, "Aktiv");
                    }
                    ));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(120, "\r\n\t\t\t\t\t\t\t");
                    builder4.OpenComponent<DevExpress.Blazor.DxCheckBox<bool>>(121);
                    builder4.AddAttribute(122, "Checked", isActiveDirectoryUser);
                    builder4.AddAttribute(123, "CheckedChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => isActiveDirectoryUser = __value, isActiveDirectoryUser)));
                    builder4.AddAttribute(124, "CheckedExpression", (System.Linq.Expressions.Expression<System.Func<System.Boolean>>)(() => isActiveDirectoryUser));
                    builder4.AddAttribute(125, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder5) => {
                        builder5.AddContent(126, "Active-Directory-Benutzer");
                    }
                    ));
                    builder4.CloseComponent();
                    builder4.CloseElement();
                    builder4.CloseElement();
                }
                ));
                builder3.CloseComponent();
                builder3.AddMarkupContent(127, "\r\n\r\n\t\t\t\t");
                builder3.OpenComponent<DevExpress.Blazor.DxTabPage>(128);
                builder3.AddAttribute(129, "Text", "Gruppen");
                builder3.AddAttribute(130, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((builder4) => {
                    builder4.OpenElement(131, "div");
                    builder4.AddAttribute(132, "class", "zp-user-edit-grid-pane");
                    builder4.OpenComponent<DevExpress.Blazor.DxGrid>(133);
                    builder4.AddAttribute(134, "CssClass", "zp-user-management-grid");
                    builder4.AddAttribute(135, "Data", groupRows);
                    builder4.AddAttribute(136, "KeyFieldName", "Key");
                    builder4.AddAttribute(137, "VirtualScrollingEnabled", true);
                    builder4.AddAttribute(138, "AllowSelectRowByClick", true);
                    builder4.AddAttribute(139, "SelectionMode", DevExpress.Blazor.GridSelectionMode.Multiple);
                    builder4.AddAttribute(140, "AllowGroup", true);
                    builder4.AddAttribute(141, "ShowGroupPanel", false);
                    builder4.AddAttribute(142, "AutoExpandAllGroupRows", true);
                    builder4.AddAttribute(143, "ColumnResizeMode", DevExpress.Blazor.GridColumnResizeMode.NextColumn);
                    builder4.AddAttribute(144, "HighlightRowOnHover", true);
                    builder4.AddAttribute(145, "TextWrapEnabled", false);
                    builder4.AddAttribute(146, "SelectedDataItems", selectedGroupItems);
                    builder4.AddAttribute(147, "SelectedDataItemsChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.IReadOnlyList<System.Object>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => selectedGroupItems = __value, selectedGroupItems)));
                    builder4.AddAttribute(148, "DataColumnGroupRowTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.GridDataColumnGroupRowTemplateContext>)((DevExpress.Blazor.GridDataColumnGroupRowTemplateContext groupContext) => (builder5) => {
                        builder5.OpenElement(149, "span");
                        builder5.AddAttribute(150, "class", "fw-bold");
                        builder5.AddContent(151, groupContext.GroupValue);
                        builder5.CloseElement();
                    }
                    ));
                    builder4.AddAttribute(152, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((builder5) => {
                        builder5.OpenComponent<DevExpress.Blazor.DxGridSelectionColumn>(153);
                        builder5.AddAttribute(154, "Width", "32");
                        builder5.AddAttribute(155, "MinWidth", 32);
                        builder5.AddAttribute(156, "AllowReorder", false);
                        builder5.AddAttribute(157, "AllowSelectAll", true);
                        builder5.CloseComponent();
                        builder5.AddMarkupContent(158, "\r\n\t\t\t\t\t\t\t\t");
                        builder5.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(159);
                        builder5.AddAttribute(160, "FieldName", "Category");
                        builder5.AddAttribute(161, "Caption", "Kategorie");
                        builder5.AddAttribute(162, "GroupIndex", 1);
                        builder5.AddAttribute(163, "AllowGroup", true);
                        builder5.CloseComponent();
                        builder5.AddMarkupContent(164, "\r\n\t\t\t\t\t\t\t\t");
                        builder5.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(165);
                        builder5.AddAttribute(166, "FieldName", "Name");
                        builder5.AddAttribute(167, "Caption", "Name");
                        builder5.AddAttribute(168, "MinWidth", 180);
                        builder5.AddAttribute(169, "AllowGroup", false);
                        builder5.CloseComponent();
                        builder5.AddMarkupContent(170, "\r\n\t\t\t\t\t\t\t\t");
                        builder5.OpenComponent<DevExpress.Blazor.DxGridDataColumn>(171);
                        builder5.AddAttribute(172, "FieldName", "Role");
                        builder5.AddAttribute(173, "Caption", "Rolle");
                        builder5.AddAttribute(174, "Width", "170");
                        builder5.AddAttribute(175, "MinWidth", 130);
                        builder5.AddAttribute(176, "AllowGroup", false);
                        builder5.CloseComponent();
                    }
                    ));
                    builder4.AddAttribute(177, "EmptyDataAreaTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.GridEmptyDataAreaTemplateContext>)((DevExpress.Blazor.GridEmptyDataAreaTemplateContext emptyContext) => (builder5) => {
                        builder5.OpenElement(178, "span");
                        builder5.AddContent(179, DxGridHelper.GetEmptyDataAreaMessage<GroupSelectionRow>(emptyContext.Grid));
                        builder5.CloseElement();
                    }
                    ));
                    builder4.CloseComponent();
                    builder4.CloseElement();
                }
                ));
                builder3.CloseComponent();
            }
            ));
            builder2.CloseComponent();
            builder2.CloseElement();
        }
        ));
        __builder.AddAttribute(180, "FooterContentTemplate",
        (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((DevExpress.Blazor.IPopupElementInfo context) => (builder2) => {
            builder2.OpenElement(181, "div");
            builder2.AddAttribute(182, "class", "d-flex w-100 justify-content-end gap-2");
            builder2.OpenElement(183, "button");
            builder2.AddAttribute(184, "type", "button");
            builder2.AddAttribute(185, "class", "btn btn-primary");
            builder2.AddAttribute(186, "disabled", !canSave);
            builder2.AddAttribute(187, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SaveAndCloseAsync));
            builder2.AddContent(188, "OK");
            builder2.CloseElement();
            builder2.AddMarkupContent(189, "\r\n\t\t\t");
            builder2.OpenElement(190, "button");
            builder2.AddAttribute(191, "type", "button");
            builder2.AddAttribute(192, "class", "btn btn-secondary");
            builder2.AddAttribute(193, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CloseAsync));
            builder2.AddContent(194, "Abbrechen");
            builder2.CloseElement();
            builder2.CloseElement();
        }
        ));
        __builder.CloseComponent();
    }
}
