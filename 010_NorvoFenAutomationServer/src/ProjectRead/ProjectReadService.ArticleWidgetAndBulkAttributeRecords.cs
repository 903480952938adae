using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    private sealed partial record ArticleTextFieldCandidate
    {
        public string DisplayNameKey { get; init; }

        public string TypeKey { get; init; }

        public string JsonTypeKey { get; init; }

        public bool IsHtmlFieldType { get; init; }

        public bool IsForGuiOnly { get; init; }

        public bool FromDefinition { get; init; }

        /// <summary>
        /// Deconstruct order is Index, FieldName, NameKey, LabelKey, then the six properties
        /// declared here; positional patterns and tuple deconstruction depend on it, so reorder
        /// only together with every caller.
        /// </summary>
        public void Deconstruct(
            out int Index,
            out string FieldName,
            out string NameKey,
            out string LabelKey,
            out string DisplayNameKey,
            out string TypeKey,
            out string JsonTypeKey,
            out bool IsHtmlFieldType,
            out bool IsForGuiOnly,
            out bool FromDefinition)
        {
            // Index, FieldName, NameKey and LabelKey come from the other part of this partial
            // record.
            Index = this.Index;
            FieldName = this.FieldName;
            NameKey = this.NameKey;
            LabelKey = this.LabelKey;
            DisplayNameKey = this.DisplayNameKey;
            TypeKey = this.TypeKey;
            JsonTypeKey = this.JsonTypeKey;
            IsHtmlFieldType = this.IsHtmlFieldType;
            IsForGuiOnly = this.IsForGuiOnly;
            FromDefinition = this.FromDefinition;
        }
    }

    /// <summary>
    /// ChangedFields and Warnings are collections the update appends into, so the caller reads the
    /// results from the same instances it passed in.
    /// </summary>
    private sealed record ArticleWidgetModelUpdateContext(
        WebArticle Article,
        ICollection<string> ChangedFields,
        ICollection<string> Warnings);

    private sealed record ArticleWidgetFieldSpec(
        string Key,
        string FieldName,
        string ValueKind);

    /// <summary>
    /// FieldNameFormat is a format string that takes an item index to produce each item's field
    /// name.
    /// </summary>
    private sealed record ArticleWidgetIndexedFieldSpec(
        string Key,
        string FieldNameFormat,
        string ValueKind);

    /// <summary>
    /// CountFieldName names the field that holds how many items exist, bounding the indexes applied
    /// to Fields.
    /// </summary>
    private sealed record ArticleWidgetItemSpec(
        string ModelKind,
        string CountFieldName,
        IReadOnlyList<ArticleWidgetIndexedFieldSpec> Fields);

    private sealed record BulkAttributeValidationSet(
        BulkAttributesSummaryInfo Summary,
        IReadOnlyList<BulkAttributeChangeInfo> Changes,
        IReadOnlyList<string> Warnings);

    // Built once: the copy in AutomationServer.ProjectRead.cs (nullable input fields) is kept.
#if AUTOMATION_SERVER_DUPLICATES
    private sealed partial record BulkAttributeInputRow(
        int RowNumber,
        string Scope,
        string Name,
        string Value,
        int? PageId,
        string CategoryName,
        string UiName,
        bool? Entail,
        IReadOnlyList<string> Errors);
#endif
}
