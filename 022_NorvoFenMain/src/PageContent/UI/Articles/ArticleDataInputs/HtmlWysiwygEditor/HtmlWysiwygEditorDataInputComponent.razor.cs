using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;

/// <summary>
/// Adapts an article field to the editor, deriving editor type, widget, field, language and article
/// id from the field definition and loaded article.
/// </summary>
public sealed class HtmlWysiwygEditorDataInputComponent : DataInputComponentBase
{
    [Inject]
    MainFormContext Context { get; set; }

    /// <summary>
    /// Throws InvalidCastException if the field definition is of another type; null when Info or
    /// its definition is null.
    /// </summary>
    WebStyleFieldDefinitionHtmlWysiwygEditor RealFieldDefinition => (WebStyleFieldDefinitionHtmlWysiwygEditor)Info?.FieldDefinition;

    [Parameter] public string? Value
    {
        get => GetCoreValue<string>();
        set => SetCoreValue(value, ValueChanged);
    }

    [Parameter] public EventCallback<string?> ValueChanged { get; set; }

    /// <summary>
    /// Selects the reduced toolbar set "minimal" when true, otherwise "regular".
    /// </summary>
    [Parameter] public bool Minimal { get; set; } = false;

    /// <summary>Froala-EditorTyp: "regular" (Basistyp) oder "minimal" (reduziert)</summary>
    string? EditorType => Minimal ? "minimal" : "regular";

    /// <summary>Name des Widgets, in dem das Editor-Feld angezeigt wird (z. B. "Erweiterte Title-Tag-Felder")</summary>
    string? WidgetName => (RealFieldDefinition as NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase)?.StyleLike?.WidgetName;

    /// <summary>Name des Feldes im Widget (z. B. "TitleTagInhalt")</summary>
    string? FieldName => (RealFieldDefinition as NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base.WebStyleFieldDefinitionBase)?.Name;

    /// <summary>ID des Sprach-Ordners des aktuellen Artikels; kommt aus
    /// <c>Info.Model.Provider.Article.Page.ProjectFolder.Language2</c>. null wenn kein Artikel geladen oder kein Sprach-Ordner
    /// gesetzt ist.</summary>
    string? Language2 => Info?.Model?.Provider?.Article?.Page?.ProjectFolder?.Language2;

    /// <summary>ID des aktuellen Artikels/Contents – kommt aus Info.Model.Provider.Article.ID.
    /// null if no article is loaded.</summary>
    int? ArticleId => Info?.Model?.Provider?.Article?.ID;

    /// <summary>
    /// Sequence numbers must stay fixed and unique for Blazor's diffing; add new parameters with
    /// new numbers rather than renumbering.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HtmlWysiwygEditorComponent>(0);
        builder.AddComponentParameter(1, nameof(HtmlWysiwygEditorComponent.EditorType), EditorType);
        builder.AddComponentParameter(2, nameof(HtmlWysiwygEditorComponent.WidgetName), WidgetName);
        builder.AddComponentParameter(3, nameof(HtmlWysiwygEditorComponent.FieldName), FieldName);
        builder.AddComponentParameter(4, nameof(HtmlWysiwygEditorComponent.Language2), Language2);
        builder.AddComponentParameter(5, nameof(HtmlWysiwygEditorComponent.ArticleId), ArticleId);
        // Two-way binding: the editor's ContentChanged writes back through Value, which stores it
        // via SetCoreValue and raises ValueChanged.
        builder.AddComponentParameter(6, nameof(HtmlWysiwygEditorComponent.Content), Value);
        builder.AddComponentParameter(7, nameof(HtmlWysiwygEditorComponent.ContentChanged),
            EventCallback.Factory.Create<string?>(this, value => Value = value));
        builder.CloseComponent();
    }
}
