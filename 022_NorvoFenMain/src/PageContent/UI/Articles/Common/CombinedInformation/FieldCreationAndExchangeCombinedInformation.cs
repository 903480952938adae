/*
 * Pairs one field definition with the editor model it belongs to, and gives the debugger a short
 * label.
 */
using System.Diagnostics;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation
{
    /// <summary>
    /// A field named Title shows as Title followed by its field type in parentheses; a null
    /// definition shows just " ()".
    /// </summary>
    [DebuggerDisplay("{DebuggerInfo}")]
    public sealed class FieldCreationAndExchangeCombinedInformation
    {
        /// <summary>
        /// Init-only, so the definition is fixed after creation while Model can still be
        /// reassigned.
        /// </summary>
        public WebStyleFieldDefinitionBase FieldDefinition { get; init; }

        public ArticleSurfaceEditorModel Model { get; set; }

        private string DebuggerInfo => $"{this.FieldDefinition?.Name} ({this.FieldDefinition?.FieldType})";
    }
}
