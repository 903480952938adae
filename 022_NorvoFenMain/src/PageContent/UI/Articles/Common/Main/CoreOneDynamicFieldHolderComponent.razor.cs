/*
 * Renders one field of an article editor by picking, from the field definition's type, which data
 * input component to show, and handing that component the same Model and Info it was given. The
 * holder adds no markup of its own: each render emits exactly one child component and nothing
 * else. Info must already carry a field definition with a type when rendering starts, or rendering
 * fails. Field types without a mapping still render, through a fallback component.
 */
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssGradientSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontSizeSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditorNative;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageAlbumSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ItemTemplateSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.StyleGroup;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TablePanel;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TokenEdit;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.WebBrowser;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using System;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.Main;

/// <summary>
/// Written as a plain class with a hand-built render tree, because the child's type is only known
/// at render time and has to be passed to OpenComponent as a Type value.
/// </summary>
public sealed class CoreOneDynamicFieldHolderComponent : RalvenorComponentBase
{
    /// <summary>
    /// Describes the field being edited; its FieldDefinition.FieldType selects the child component,
    /// and the whole object is passed on to that child unchanged.
    /// </summary>
    [Parameter]
    public FieldCreationAndExchangeCombinedInformation Info { get; set; } = null!;

    /// <summary>
    /// Editor model shared by all fields of the article; it is only passed through to the chosen
    /// child component.
    /// </summary>
    [Parameter]
    public ArticleSurfaceEditorModel Model { get; set; } = null!;

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The null-conditional chain turns a missing Info, a missing FieldDefinition or a missing
        // type into a single empty nullable value, so the one check below covers all three cases.
        var fieldType = Info?.FieldDefinition?.FieldType;
        if (!fieldType.HasValue)
        {
            // Throwing here stops the render instead of showing an empty slot, so a field created
            // without a definition shows up at once rather than silently disappearing.
            throw new ArgumentNullException("FieldDefinition", "FieldDefinition is null. This should not happen.");
        }

        // Every listed type maps to exactly one component. Any other value, including a number
        // that is not a named member of the enum, falls through to NotSupportedDataInputComponent
        // rather than throwing. For example, StyleFieldType.ColorSelect yields
        // ColorSelectDataInputComponent. A new field type needs a new arm here, or it will show
        // the fallback.
        var componentType = fieldType.Value switch
        {
            StyleFieldType.TextBox => typeof(TextBoxDataInputComponent),
            StyleFieldType.MemoEdit => typeof(MemoEditDataInputComponent),
            StyleFieldType.HtmlWysiwygEditor => typeof(HtmlWysiwygEditorDataInputComponent),
            StyleFieldType.HtmlWysiwygEditorNative => typeof(HtmlWysiwygEditorNativeDataInputComponent),
            StyleFieldType.DateTimePicker => typeof(DateTimePickerDataInputComponent),
            StyleFieldType.DropDownList => typeof(DropDownListDataInputComponent),
            StyleFieldType.ImageSelect => typeof(ImageSelectDataInputComponent),
            StyleFieldType.UrlSelect => typeof(UrlSelectDataInputComponent),
            StyleFieldType.Line => typeof(LineDataInputComponent),
            StyleFieldType.ArticleOverview => typeof(ArticleOverviewDataInputComponent),
            StyleFieldType.NumericUpDown => typeof(NumericUpDownDataInputComponent),
            StyleFieldType.ImageAlbumSelect => typeof(ImageAlbumSelectDataInputComponent),
            StyleFieldType.CheckBox => typeof(CheckBoxDataInputComponent),
            StyleFieldType.Link => typeof(LinkDataInputComponent),
            StyleFieldType.WebBrowser => typeof(WebBrowserDataInputComponent),
            StyleFieldType.SyntaxColoringEditor => typeof(SyntaxColoringEditorDataInputComponent),
            StyleFieldType.ColorSelect => typeof(ColorSelectDataInputComponent),
            StyleFieldType.CssGradientSelect => typeof(CssGradientSelectDataInputComponent),
            StyleFieldType.FileSelect => typeof(FileSelectDataInputComponent),
            StyleFieldType.HtmlAnnotation => typeof(HtmlAnnotationDataInputComponent),
            StyleFieldType.ItemTemplateSelect => typeof(ItemTemplateSelectDataInputComponent),
            StyleFieldType.ArticleSelect => typeof(ArticleSelectDataInputComponent),
            StyleFieldType.StyleGroup => typeof(StyleGroupDataInputComponent),
            StyleFieldType.ImageSelectExtended => typeof(ImageSelectExtendedDataInputComponent),
            StyleFieldType.Headline => typeof(HeadlineDataInputComponent),
            StyleFieldType.TabularData => typeof(TabularDataDataInputComponent),
            StyleFieldType.FontSizeSelect => typeof(FontSizeSelectDataInputComponent),
            StyleFieldType.FontFamilySelect => typeof(FontFamilySelectDataInputComponent),
            StyleFieldType.CheckedListBox => typeof(CheckedListBoxDataInputComponent),
            StyleFieldType.Label => typeof(LabelDataInputComponent),
            StyleFieldType.InfoIcon => typeof(InfoIconDataInputComponent),
            StyleFieldType.TokenEdit => typeof(TokenEditDataInputComponent),
            StyleFieldType.PictureBox => typeof(PictureBoxDataInputComponent),
            StyleFieldType.MultiplePageSelection => typeof(MultiplePageSelectionDataInputComponent),
            StyleFieldType.TablePanel => typeof(TablePanelDataInputComponent),
            _ => typeof(NotSupportedDataInputComponent)
        };

        // The sequence numbers 0 to 2 are fixed constants, as Blazor's diffing expects. If the
        // field type changes between renders, the new component type at the same position replaces
        // the old child instead of updating it.
        builder.OpenComponent(0, componentType);
        // nameof produces the literal "Model", so every mapped component must declare a parameter
        // with exactly that name, or Blazor rejects it when setting parameters.
        builder.AddComponentParameter(1, nameof(Model), Model);
        // The same rule applies to "Info": each child needs an Info parameter that accepts this
        // object's type.
        builder.AddComponentParameter(2, nameof(Info), Info);
        // Closes the single child frame, so nothing else is rendered after it.
        builder.CloseComponent();
    }
}
