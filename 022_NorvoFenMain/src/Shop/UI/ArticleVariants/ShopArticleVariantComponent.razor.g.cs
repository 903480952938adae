namespace NorvoFen.Main.Shop.UI.ArticleVariants
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Components;
    using Blazored.Modal;
    using Blazored.Modal.Services;
    using DevExpress.Blazor;
    using NorvoFen.Main.AppHost;
    using NorvoFen.Main.Shop.UI.Common;
    using NorvoFen.Main.Shop.UI.ArticleVariants;
    using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
    using NorvoFen.Main.UI.Base;
    using NorvoFen.Main.UI.Helper;
    using NorvoFen.Main.UI.Shared;
    using NorvoFen.RuntimeBusinessLogic.Shop;
    using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
    using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
    using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
    using NorvoFen.RuntimeBusinessLogic.Shop.Models;
    using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
    using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ModelValues;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
    using Zeta.VoyagerLibrary.Core.Logging;

    public sealed partial class ShopArticleVariantComponent : NorvoFen.Main.UI.Base.RalvenorComponentBase, global::System.IAsyncDisposable
    {
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<NorvoFen.Main.UI.Base.RalvenorDxPopup>(0);
            __builder.AddComponentParameter(1, "AllowResize", (object)true);
            __builder.AddComponentParameter(2, "Visible", (object)true);
            __builder.AddComponentParameter(3, "ShowHeader", (object)true);
            __builder.AddComponentParameter(4, "ShowFooter", (object)true);
            __builder.AddComponentParameter(5, "ShowCloseButton", (object)!isBusy);
            __builder.AddComponentParameter(6, "MinWidth", (object)"min(760px, var(--zp-popup-max-width))");
            __builder.AddComponentParameter(7, "MinHeight", (object)"min(620px, var(--zp-popup-max-height))");
            __builder.AddComponentParameter(8, "MaxWidth", (object)"var(--zp-popup-max-width)");
            __builder.AddComponentParameter(9, "MaxHeight", (object)"var(--zp-popup-max-height)");
            __builder.AddComponentParameter(10, "Width", (object)"860px");
            __builder.AddComponentParameter(11, "Height", (object)"700px");
            __builder.AddComponentParameter(12, "AllowDrag", (object)true);
            __builder.AddComponentParameter(13, "Scrollable", (object)true);
            __builder.AddComponentParameter(14, "CloseOnOutsideClick", (object)false);
            __builder.AddComponentParameter(15, "BodyCssClass", (object)"zp-popup-body");
            __builder.AddComponentParameter(16, "Closed", (object)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.PopupClosedEventArgs>(this, OnPopupClosed));
            __builder.AddAttribute(17, "HeaderContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
                __builder2.AddContent(18, popupCaption);
            }
            ));
            __builder.AddAttribute(19, "BodyContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
                if (inlineProgress?.IsVisible == true)
                {
                    __builder2.OpenElement(20, "div");
                    __builder2.AddAttribute(21, "class", "h-100 d-flex align-items-center justify-content-center p-4");
                    __builder2.AddAttribute(22, "data-testid", "zp-shop-article-variant-loading");
                    __builder2.OpenComponent<global::NorvoFen.Main.UI.Shared.LoadingSpinner>(24);
                    __builder2.AddComponentParameter(25, "AlternativeText", (object)inlineProgress.Text);
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.OpenComponent<NorvoFen.Main.Shop.UI.Common.ShopLimitedInfoBar>(26);
                    __builder2.AddAttribute(27, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                        if (loadException != null)
                        {
                            __builder3.OpenComponent<global::NorvoFen.Main.UI.Shared.WizardFinishedErrorState>(28);
                            __builder3.AddComponentParameter(29, "Title", (object)"Variante konnte nicht geladen werden");
                            __builder3.AddComponentParameter(30, "Message", (object)loadException.GetMessageIntelligent());
                            __builder3.AddComponentParameter(31, "Details", (object)loadException.ToString());
                            __builder3.CloseComponent();
                        }
                        else if (editModel == null)
                        {
                            __builder3.AddMarkupContent(32, "<div class=\"zp-shop-variant-empty\"><span>Variante laden</span></div>");
                        }
                        else
                        {
                            __builder3.OpenComponent<DevExpress.Blazor.DxTabs>(33);
                            __builder3.AddComponentParameter(34, "TabsPosition", (object)DevExpress.Blazor.TabsPosition.Left);
                            __builder3.AddComponentParameter(35, "RenderMode", (object)DevExpress.Blazor.TabsRenderMode.OnDemand);
                            __builder3.AddComponentParameter(36, "CssClass", (object)"zp-shop-variant-tabs");
                            __builder3.AddAttribute(37, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.OpenComponent<DevExpress.Blazor.DxTabPage>(38);
                                __builder4.AddComponentParameter(39, "Text", (object)"Variante");
                                __builder4.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                    __builder5.OpenElement(41, "div");
                                    __builder5.AddAttribute(42, "class", "zp-shop-variant-root");
                                    if (editModel.OptionRows.Count > 0)
                                    {
                                        __builder5.OpenElement(44, "div");
                                        __builder5.AddAttribute(45, "class", "zp-shop-variant-options");
                                        foreach (var row in editModel.OptionRows)
                                        {
                                            __builder5.OpenElement(47, "div");
                                            __builder5.AddAttribute(48, "class", "zp-form-control");
                                            __builder5.OpenComponent<DevExpress.Blazor.DxComboBox<ShopArticleVariantOptionValueChoice, int?>>(50);
                                            __builder5.AddComponentParameter(51, "Data", (System.Object)(row.Values));
                                            __builder5.AddComponentParameter(52, "TextFieldName", (System.Object)("Name"));
                                            __builder5.AddComponentParameter(53, "ValueFieldName", (System.Object)("Id"));
                                            __builder5.AddComponentParameter(54, "Value", (System.Object)(row.SelectedValueId));
                                            __builder5.AddComponentParameter(55, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, value => OnOptionValueChanged(row, value)));
                                            __builder5.AddComponentParameter(56, "AllowUserInput", (System.Object)(false));
                                            __builder5.AddComponentParameter(57, "CssClass", (System.Object)("w-100"));
                                            __builder5.CloseComponent();
                                            __builder5.AddMarkupContent(58, "\r\n\t\t\t\t\t\t\t\t\t");
                                            __builder5.OpenElement(59, "label");
                                            __builder5.AddContent(61, row.Name);
                                            __builder5.CloseElement();
                                            __builder5.CloseElement();
                                        }
                                        __builder5.CloseElement();
                                    }
                                    __builder5.OpenElement(62, "div");
                                    __builder5.AddAttribute(63, "class", "zp-shop-variant-main");
                                    __builder5.OpenElement(65, "div");
                                    __builder5.AddAttribute(66, "class", "zp-shop-variant-form");
                                    if (showLegalEntitySelector)
                                    {
                                        __builder5.OpenElement(68, "div");
                                        __builder5.AddAttribute(69, "class", "zp-form-control pb-3");
                                        __builder5.OpenComponent<DevExpress.Blazor.DxComboBox<ShopArticleVariantComponent.LegalEntityOption, int?>>(71);
                                        __builder5.AddComponentParameter(72, "Data", (System.Object)(legalEntityOptions));
                                        __builder5.AddComponentParameter(73, "TextFieldName", (System.Object)("Name"));
                                        __builder5.AddComponentParameter(74, "ValueFieldName", (System.Object)("Value"));
                                        __builder5.AddComponentParameter(75, "Value", (System.Object)(editModel.SelectedLegalEntityId));
                                        __builder5.AddComponentParameter(76, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, OnLegalEntityChanged));
                                        __builder5.AddComponentParameter(77, "AllowUserInput", (System.Object)(false));
                                        __builder5.AddComponentParameter(78, "CssClass", (System.Object)("w-100"));
                                        __builder5.CloseComponent();
                                        __builder5.AddMarkupContent(79, "\r\n\t\t\t\t\t\t\t\t\t");
                                        __builder5.AddMarkupContent(80, "<label>Mandant</label>");
                                        __builder5.CloseElement();
                                    }
                                    __builder5.OpenElement(81, "div");
                                    __builder5.AddAttribute(82, "class", "zp-shop-variant-price-grid");
                                    __builder5.OpenElement(84, "div");
                                    __builder5.AddAttribute(85, "class", "zp-form-control pb-3");
                                    __builder5.OpenComponent<DevExpress.Blazor.DxSpinEdit<System.Decimal>>(87);
                                    __builder5.AddComponentParameter(88, "DisplayFormat", (System.Object)("n2"));
                                    __builder5.AddComponentParameter(89, "MinValue", (System.Object)(0m));
                                    __builder5.AddComponentParameter(90, "MaxValue", (System.Object)(999999999999m));
                                    __builder5.AddComponentParameter(91, "ValueChanging", (System.Object)((System.Action<DevExpress.Blazor.ParameterValueChangingEventArgs<System.Decimal>>)(NorvoFen.Main.Shop.UI.Common.ShopNumericInputLimits.RejectInvalidMoneyValue)));
                                    __builder5.AddComponentParameter(92, "CssClass", (System.Object)("w-100"));
                                    __builder5.AddComponentParameter(93, "Value", (System.Object)(selectedPrice));
                                    __builder5.AddComponentParameter(94, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => selectedPrice = __value, selectedPrice)));
                                    __builder5.AddComponentParameter(95, "ValueExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.Decimal>>)(() => selectedPrice)));
                                    __builder5.CloseComponent();
                                    __builder5.AddMarkupContent(96, "\r\n\t\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(97, "label");
                                    __builder5.AddContent(99, "Preis ");
                                    __builder5.AddContent(100, selectedCurrencyCode);
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(101, "\r\n\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(102, "div");
                                    __builder5.AddAttribute(103, "class", "zp-form-control pb-3");
                                    __builder5.OpenComponent<DevExpress.Blazor.DxSpinEdit<System.Decimal>>(105);
                                    __builder5.AddComponentParameter(106, "DisplayFormat", (System.Object)("n2"));
                                    __builder5.AddComponentParameter(107, "MinValue", (System.Object)(0m));
                                    __builder5.AddComponentParameter(108, "MaxValue", (System.Object)(999999999999m));
                                    __builder5.AddComponentParameter(109, "ValueChanging", (System.Object)((System.Action<DevExpress.Blazor.ParameterValueChangingEventArgs<System.Decimal>>)(NorvoFen.Main.Shop.UI.Common.ShopNumericInputLimits.RejectInvalidMoneyValue)));
                                    __builder5.AddComponentParameter(110, "CssClass", (System.Object)("w-100"));
                                    __builder5.AddComponentParameter(111, "Value", (System.Object)(selectedNonReducedPrice));
                                    __builder5.AddComponentParameter(112, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => selectedNonReducedPrice = __value, selectedNonReducedPrice)));
                                    __builder5.AddComponentParameter(113, "ValueExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.Decimal>>)(() => selectedNonReducedPrice)));
                                    __builder5.CloseComponent();
                                    __builder5.AddMarkupContent(114, "\r\n\t\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(115, "label");
                                    __builder5.AddContent(117, "Preis vorher ");
                                    __builder5.AddContent(118, selectedCurrencyCode);
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(119, "\r\n\r\n\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(120, "div");
                                    __builder5.AddAttribute(121, "class", "zp-form-control pb-3");
                                    __builder5.OpenComponent<DevExpress.Blazor.DxTextBox>(123);
                                    __builder5.AddComponentParameter(124, "BindValueMode", (System.Object)(DevExpress.Blazor.BindValueMode.OnInput));
                                    __builder5.AddComponentParameter(125, "CssClass", (System.Object)("w-100"));
                                    __builder5.AddComponentParameter(126, "Text", (System.Object)(editModel.Number));
                                    __builder5.AddComponentParameter(127, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editModel.Number = __value, editModel.Number)));
                                    __builder5.AddComponentParameter(128, "TextExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.String>>)(() => editModel.Number)));
                                    __builder5.CloseComponent();
                                    __builder5.AddMarkupContent(129, "\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.AddMarkupContent(130, "<label>Artikelnummer</label>");
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(131, "\r\n\r\n\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(132, "div");
                                    __builder5.AddAttribute(133, "class", "zp-form-control pb-3");
                                    __builder5.OpenComponent<DevExpress.Blazor.DxTextBox>(135);
                                    __builder5.AddComponentParameter(136, "BindValueMode", (System.Object)(DevExpress.Blazor.BindValueMode.OnInput));
                                    __builder5.AddComponentParameter(137, "CssClass", (System.Object)("w-100"));
                                    __builder5.AddComponentParameter(138, "Text", (System.Object)(editModel.Ean));
                                    __builder5.AddComponentParameter(139, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editModel.Ean = __value, editModel.Ean)));
                                    __builder5.AddComponentParameter(140, "TextExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.String>>)(() => editModel.Ean)));
                                    __builder5.CloseComponent();
                                    __builder5.AddMarkupContent(141, "\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.AddMarkupContent(142, "<label>EAN</label>");
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(143, "\r\n\r\n\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(144, "div");
                                    __builder5.AddAttribute(145, "class", "zp-form-control pb-3");
                                    __builder5.OpenComponent<DevExpress.Blazor.DxSpinEdit<System.Decimal>>(147);
                                    __builder5.AddComponentParameter(148, "DisplayFormat", (System.Object)("n3"));
                                    __builder5.AddComponentParameter(149, "MinValue", (System.Object)(0m));
                                    __builder5.AddComponentParameter(150, "MaxValue", (System.Object)(999999999999m));
                                    __builder5.AddComponentParameter(151, "ValueChanging", (System.Object)((System.Action<DevExpress.Blazor.ParameterValueChangingEventArgs<System.Decimal>>)(NorvoFen.Main.Shop.UI.Common.ShopNumericInputLimits.RejectInvalidMeasurementValue)));
                                    __builder5.AddComponentParameter(152, "CssClass", (System.Object)("w-100"));
                                    __builder5.AddComponentParameter(153, "Value", (System.Object)(editModel.Weight));
                                    __builder5.AddComponentParameter(154, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editModel.Weight = __value, editModel.Weight)));
                                    __builder5.AddComponentParameter(155, "ValueExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.Decimal>>)(() => editModel.Weight)));
                                    __builder5.CloseComponent();
                                    __builder5.AddMarkupContent(156, "\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.AddMarkupContent(157, "<label>Gewicht kg</label>");
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(158, "\r\n\r\n\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(159, "div");
                                    __builder5.AddAttribute(160, "class", "zp-shop-variant-grundpreis");
                                    __builder5.OpenComponent<DevExpress.Blazor.DxCheckBox<System.Boolean>>(162);
                                    __builder5.AddComponentParameter(163, "CheckType", (System.Object)(DevExpress.Blazor.CheckType.Switch));
                                    __builder5.AddComponentParameter(164, "Checked", (System.Object)(editModel.UseGrundpreis));
                                    __builder5.AddComponentParameter(165, "CheckedChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Boolean>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editModel.UseGrundpreis = __value, editModel.UseGrundpreis)));
                                    __builder5.AddComponentParameter(166, "CheckedExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.Boolean>>)(() => editModel.UseGrundpreis)));
                                    __builder5.AddComponentParameter(167, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                        __builder6.AddContent(168, "Grundpreis anzeigen");
                                    }
                                    ));
                                    __builder5.CloseComponent();
                                    __builder5.AddMarkupContent(169, "\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(170, "div");
                                    __builder5.AddAttribute(171, "class", "zp-shop-variant-grundpreis-text");
                                    __builder5.AddContent(173, grundpreisText);
                                    __builder5.CloseElement();
                                    if (editModel.UseGrundpreis)
                                    {
                                        __builder5.OpenElement(174, "div");
                                        __builder5.AddAttribute(175, "class", "zp-shop-variant-grundpreis-grid");
                                        __builder5.OpenElement(177, "div");
                                        __builder5.AddAttribute(178, "class", "zp-form-control");
                                        __builder5.OpenComponent<DevExpress.Blazor.DxSpinEdit<System.Decimal>>(180);
                                        __builder5.AddComponentParameter(181, "DisplayFormat", (System.Object)("n3"));
                                        __builder5.AddComponentParameter(182, "MinValue", (System.Object)(0m));
                                        __builder5.AddComponentParameter(183, "MaxValue", (System.Object)(999999999999m));
                                        __builder5.AddComponentParameter(184, "ValueChanging", (System.Object)((System.Action<DevExpress.Blazor.ParameterValueChangingEventArgs<System.Decimal>>)(NorvoFen.Main.Shop.UI.Common.ShopNumericInputLimits.RejectInvalidMeasurementValue)));
                                        __builder5.AddComponentParameter(185, "CssClass", (System.Object)("w-100"));
                                        __builder5.AddComponentParameter(186, "Value", (System.Object)(editModel.GrundpreisMasseinheitValue));
                                        __builder5.AddComponentParameter(187, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editModel.GrundpreisMasseinheitValue = __value, editModel.GrundpreisMasseinheitValue)));
                                        __builder5.AddComponentParameter(188, "ValueExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.Decimal>>)(() => editModel.GrundpreisMasseinheitValue)));
                                        __builder5.CloseComponent();
                                        __builder5.AddMarkupContent(189, "\r\n\t\t\t\t\t\t\t\t\t\t\t");
                                        __builder5.AddMarkupContent(190, "<label>Maßeinheit</label>");
                                        __builder5.CloseElement();
                                        __builder5.AddMarkupContent(191, "\r\n\t\t\t\t\t\t\t\t\t\t");
                                        __builder5.OpenElement(192, "div");
                                        __builder5.AddAttribute(193, "class", "zp-form-control");
                                        __builder5.OpenComponent<DevExpress.Blazor.DxComboBox<string, string>>(195);
                                        __builder5.AddComponentParameter(196, "Data", (System.Object)(massUnitOptions));
                                        __builder5.AddComponentParameter(197, "Value", (System.Object)(editModel.GrundpreisMasseinheitUnit));
                                        __builder5.AddComponentParameter(198, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, OnMasseinheitUnitChanged));
                                        __builder5.AddComponentParameter(199, "AllowUserInput", (System.Object)(false));
                                        __builder5.AddComponentParameter(200, "CssClass", (System.Object)("w-100"));
                                        __builder5.CloseComponent();
                                        __builder5.AddMarkupContent(201, "\r\n\t\t\t\t\t\t\t\t\t\t\t");
                                        __builder5.AddMarkupContent(202, "<label>Einheit</label>");
                                        __builder5.CloseElement();
                                        __builder5.AddMarkupContent(203, "\r\n\t\t\t\t\t\t\t\t\t\t");
                                        __builder5.OpenElement(204, "div");
                                        __builder5.AddAttribute(205, "class", "zp-form-control");
                                        __builder5.OpenComponent<DevExpress.Blazor.DxSpinEdit<System.Decimal>>(207);
                                        __builder5.AddComponentParameter(208, "DisplayFormat", (System.Object)("n3"));
                                        __builder5.AddComponentParameter(209, "MinValue", (System.Object)(0m));
                                        __builder5.AddComponentParameter(210, "MaxValue", (System.Object)(999999999999m));
                                        __builder5.AddComponentParameter(211, "ValueChanging", (System.Object)((System.Action<DevExpress.Blazor.ParameterValueChangingEventArgs<System.Decimal>>)(NorvoFen.Main.Shop.UI.Common.ShopNumericInputLimits.RejectInvalidMeasurementValue)));
                                        __builder5.AddComponentParameter(212, "CssClass", (System.Object)("w-100"));
                                        __builder5.AddComponentParameter(213, "Value", (System.Object)(editModel.GrundpreisBasiseinheitValue));
                                        __builder5.AddComponentParameter(214, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editModel.GrundpreisBasiseinheitValue = __value, editModel.GrundpreisBasiseinheitValue)));
                                        __builder5.AddComponentParameter(215, "ValueExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.Decimal>>)(() => editModel.GrundpreisBasiseinheitValue)));
                                        __builder5.CloseComponent();
                                        __builder5.AddMarkupContent(216, "\r\n\t\t\t\t\t\t\t\t\t\t\t");
                                        __builder5.AddMarkupContent(217, "<label>Basiseinheit</label>");
                                        __builder5.CloseElement();
                                        __builder5.AddMarkupContent(218, "\r\n\t\t\t\t\t\t\t\t\t\t");
                                        __builder5.OpenElement(219, "div");
                                        __builder5.AddAttribute(220, "class", "zp-form-control");
                                        __builder5.OpenComponent<DevExpress.Blazor.DxComboBox<string, string>>(222);
                                        __builder5.AddComponentParameter(223, "Data", (System.Object)(basisUnitOptions));
                                        __builder5.AddComponentParameter(224, "AllowUserInput", (System.Object)(false));
                                        __builder5.AddComponentParameter(225, "CssClass", (System.Object)("w-100"));
                                        __builder5.AddComponentParameter(226, "Value", (System.Object)(editModel.GrundpreisBasiseinheitUnit));
                                        __builder5.AddComponentParameter(227, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => editModel.GrundpreisBasiseinheitUnit = __value, editModel.GrundpreisBasiseinheitUnit)));
                                        __builder5.AddComponentParameter(228, "ValueExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.String>>)(() => editModel.GrundpreisBasiseinheitUnit)));
                                        __builder5.CloseComponent();
                                        __builder5.AddMarkupContent(229, "\r\n\t\t\t\t\t\t\t\t\t\t\t");
                                        __builder5.AddMarkupContent(230, "<label>Einheit</label>");
                                        __builder5.CloseElement();
                                        __builder5.CloseElement();
                                    }
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(231, "\r\n\r\n\t\t\t\t\t\t");
                                    __builder5.OpenElement(232, "div");
                                    __builder5.AddAttribute(233, "class", "zp-shop-variant-image-area");
                                    __builder5.OpenElement(235, "div");
                                    __builder5.AddAttribute(236, "class", "zp-shop-variant-image-field");
                                    __builder5.AddMarkupContent(238, "<label class=\"form-label\">Bild</label>\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(239, "button");
                                    __builder5.AddAttribute(240, "type", "button");
                                    __builder5.AddAttribute(241, "class", "zp-shop-variant-image-preview");
                                    __builder5.AddAttribute(242, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SelectImageAsync));
                                    if (!string.IsNullOrWhiteSpace(imageUrl))
                                    {
                                        __builder5.OpenElement(244, "img");
                                        __builder5.AddAttribute(245, "src", imageUrl);
                                        __builder5.AddAttribute(246, "alt");
                                        __builder5.CloseElement();
                                    }
                                    else
                                    {
                                        __builder5.AddMarkupContent(248, "<span>Kein Bild</span>");
                                    }
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(249, "\r\n\r\n\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(250, "div");
                                    __builder5.AddAttribute(251, "class", "zp-shop-variant-image-actions");
                                    __builder5.OpenElement(253, "button");
                                    __builder5.AddAttribute(254, "type", "button");
                                    __builder5.AddAttribute(255, "class", "btn btn-secondary");
                                    __builder5.AddAttribute(256, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SelectImageAsync));
                                    __builder5.AddMarkupContent(258, "\r\n\t\t\t\t\t\t\t\t\tBild auswählen\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(259, "\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(260, "button");
                                    __builder5.AddAttribute(261, "type", "button");
                                    __builder5.AddAttribute(262, "class", "btn btn-secondary");
                                    __builder5.AddAttribute(263, "disabled", !canEditImageAsset);
                                    __builder5.AddAttribute(264, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, EditImageAsync));
                                    __builder5.AddMarkupContent(266, "\r\n\t\t\t\t\t\t\t\t\tBild bearbeiten\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(267, "\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(268, "button");
                                    __builder5.AddAttribute(269, "type", "button");
                                    __builder5.AddAttribute(270, "class", "btn btn-secondary");
                                    __builder5.AddAttribute(271, "disabled", !canUseImageAsset);
                                    __builder5.AddAttribute(272, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, OpenImageManagementAsync));
                                    __builder5.AddMarkupContent(274, "\r\n\t\t\t\t\t\t\t\t\tBilderverwaltung\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.CloseElement();
                                    __builder5.AddMarkupContent(275, "\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.OpenElement(276, "button");
                                    __builder5.AddAttribute(277, "type", "button");
                                    __builder5.AddAttribute(278, "class", "btn btn-secondary");
                                    __builder5.AddAttribute(279, "disabled", string.IsNullOrWhiteSpace(editModel.ImageOid));
                                    __builder5.AddAttribute(280, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ClearImageAsync));
                                    __builder5.AddMarkupContent(282, "\r\n\t\t\t\t\t\t\t\t\tKein Bild\r\n\t\t\t\t\t\t\t\t");
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                    __builder5.CloseElement();
                                }
                                ));
                                __builder4.CloseComponent();
                                __builder4.AddMarkupContent(283, "\r\n\t\t\t\t");
                                __builder4.OpenComponent<DevExpress.Blazor.DxTabPage>(284);
                                __builder4.AddComponentParameter(285, "Text", (object)"Gewährleistung");
                                __builder4.AddAttribute(286, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                    __builder5.OpenElement(287, "div");
                                    __builder5.AddAttribute(288, "class", "zp-shop-variant-guarantee");
                                    __builder5.AddAttribute(289, "data-testid", "zp-shop-variant-guarantee");
                                    if (showLegalEntitySelector)
                                    {
                                        __builder5.OpenElement(291, "div");
                                        __builder5.AddAttribute(292, "class", "zp-form-control pb-3");
                                        __builder5.AddAttribute(293, "data-testid", "zp-shop-variant-guarantee-tenant");
                                        __builder5.OpenComponent<DevExpress.Blazor.DxComboBox<ShopArticleVariantComponent.LegalEntityOption, int?>>(295);
                                        __builder5.AddComponentParameter(296, "Data", (System.Object)(legalEntityOptions));
                                        __builder5.AddComponentParameter(297, "TextFieldName", (System.Object)("Name"));
                                        __builder5.AddComponentParameter(298, "ValueFieldName", (System.Object)("Value"));
                                        __builder5.AddComponentParameter(299, "Value", (System.Object)(selectedGuaranteeLegalEntityId));
                                        __builder5.AddComponentParameter(300, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<int?>(this, OnGuaranteeLegalEntityChanged));
                                        __builder5.AddComponentParameter(301, "AllowUserInput", (System.Object)(false));
                                        __builder5.AddComponentParameter(302, "CssClass", (System.Object)("w-100"));
                                        __builder5.CloseComponent();
                                        __builder5.AddMarkupContent(303, "\r\n\t\t\t\t\t\t\t\t");
                                        __builder5.AddMarkupContent(304, "<label>Mandant</label>");
                                        __builder5.CloseElement();
                                    }
                                    var garanRow = selectedGaranRow;
                                    if (garanRow != null)
                                    {
                                        __builder5.OpenElement(305, "div");
                                        __builder5.AddAttribute(306, "class", "zp-form-control pb-3");
                                        __builder5.AddAttribute(307, "data-testid", "zp-shop-variant-garan-mode");
                                        __builder5.OpenComponent<DevExpress.Blazor.DxComboBox<ShopGuaranteeChoice, int>>(309);
                                        __builder5.AddComponentParameter(310, "Data", (System.Object)(ShopGuaranteeChoice.LocalizedVariantModes));
                                        __builder5.AddComponentParameter(311, "TextFieldName", (System.Object)("Name"));
                                        __builder5.AddComponentParameter(312, "ValueFieldName", (System.Object)("Value"));
                                        __builder5.AddComponentParameter(313, "AllowUserInput", (System.Object)(false));
                                        __builder5.AddComponentParameter(314, "CssClass", (System.Object)("w-100"));
                                        __builder5.AddComponentParameter(315, "Value", (System.Object)(garanRow.Mode));
                                        __builder5.AddComponentParameter(316, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Int32>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => garanRow.Mode = __value, garanRow.Mode)));
                                        __builder5.AddComponentParameter(317, "ValueExpression", (System.Object)((System.Linq.Expressions.Expression<System.Func<System.Int32>>)(() => garanRow.Mode)));
                                        __builder5.CloseComponent();
                                        __builder5.AddMarkupContent(318, "\r\n\t\t\t\t\t\t\t\t");
                                        __builder5.AddMarkupContent(319, "<label>GARAN-Label</label>");
                                        __builder5.CloseElement();
                                        if (garanRow.Mode == 2)
                                        {
                                            __builder5.AddMarkupContent(320, "<p class=\"form-text mt-0 mb-3\">Hinterlegen Sie das GARAN-Label und die Garantieerklärung für diese Variante.</p>\r\n                                ");
                                            __builder5.OpenComponent<NorvoFen.Main.Shop.UI.Common.ShopGaranDocumentsComponent>(321);
                                            __builder5.AddComponentParameter(322, "Required", (System.Object)(true));
                                            __builder5.AddComponentParameter(323, "ShowAlternativeText", (System.Object)(true));
                                            __builder5.AddComponentParameter(324, "DefaultLanguageCode", (System.Object)(selectedGuaranteeLegalEntity?.LanguageCode));
                                            __builder5.AddComponentParameter(325, "LabelFileOid", (System.Object)(garanRow.LabelFileOid));
                                            __builder5.AddComponentParameter(326, "LabelFileOidChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => garanRow.LabelFileOid = __value, garanRow.LabelFileOid)));
                                            __builder5.AddComponentParameter(327, "TermsFileOid", (System.Object)(garanRow.TermsFileOid));
                                            __builder5.AddComponentParameter(328, "TermsFileOidChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => garanRow.TermsFileOid = __value, garanRow.TermsFileOid)));
                                            __builder5.AddComponentParameter(329, "TermsUrl", (System.Object)(garanRow.TermsUrl));
                                            __builder5.AddComponentParameter(330, "TermsUrlChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => garanRow.TermsUrl = __value, garanRow.TermsUrl)));
                                            __builder5.AddComponentParameter(331, "LanguageCode", (System.Object)(garanRow.LanguageCode));
                                            __builder5.AddComponentParameter(332, "LanguageCodeChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => garanRow.LanguageCode = __value, garanRow.LanguageCode)));
                                            __builder5.AddComponentParameter(333, "AlternativeText", (System.Object)(garanRow.AlternativeText));
                                            __builder5.AddComponentParameter(334, "AlternativeTextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.String>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => garanRow.AlternativeText = __value, garanRow.AlternativeText)));
                                            __builder5.SetKey(selectedGuaranteeLegalEntity?.LanguageCode);
                                            __builder5.CloseComponent();
                                        }
                                        else if (garanRow.Mode == 0)
                                        {
                                            __builder5.AddMarkupContent(335, "<p class=\"text-warning\" data-testid=\"zp-shop-variant-garan-unconfigured\">Für diese übernommenen Daten fehlt noch die Auswahl. Übernehmen Sie die Unterlagen vom Artikel, hinterlegen Sie eigene oder wählen Sie „Kein GARAN-Label“.</p>");
                                        }
                                        else if (garanRow.Mode == 1)
                                        {
                                            __builder5.AddMarkupContent(336, "<p class=\"form-text mt-0 mb-3\">Verwendet die Unterlagen des Artikels in derselben Sprache.</p>");
                                        }
                                    }
                                    __builder5.CloseElement();
                                }
                                ));
                                __builder4.CloseComponent();
                            }
                            ));
                            __builder3.CloseComponent();
                        }
                    }
                    ));
                    __builder2.CloseComponent();
                }
            }
            ));
            __builder.AddAttribute(337, "FooterContentTemplate", (Microsoft.AspNetCore.Components.RenderFragment<DevExpress.Blazor.IPopupElementInfo>)((context) => (__builder2) => {
                __builder2.OpenElement(338, "div");
                __builder2.AddAttribute(339, "class", "d-flex w-100 justify-content-end gap-2");
                __builder2.OpenElement(341, "button");
                __builder2.AddAttribute(342, "type", "button");
                __builder2.AddAttribute(343, "class", "btn btn-primary");
                __builder2.AddAttribute(344, "disabled", !canSave);
                __builder2.AddAttribute(345, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SaveAndCloseAsync));
                __builder2.AddMarkupContent(347, "\r\n\t\t\t\tOK\r\n\t\t\t");
                __builder2.CloseElement();
                __builder2.AddMarkupContent(348, "\r\n\t\t\t");
                __builder2.OpenElement(349, "button");
                __builder2.AddAttribute(350, "type", "button");
                __builder2.AddAttribute(351, "class", "btn btn-secondary");
                __builder2.AddAttribute(352, "disabled", isBusy);
                __builder2.AddAttribute(353, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CloseAsync));
                __builder2.AddContent(355, "Abbrechen");
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            ));
            __builder.CloseComponent();
        }
    }
}
