using System.Diagnostics;
using System.Runtime.CompilerServices;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

#nullable enable

namespace NorvoFen.Main.Display
{

    /// <summary>
    /// Represents one single field displayed in the form.
    /// </summary>
    [DebuggerDisplay("{BindingKey} {Type}")]
    public sealed class DisplaySettingsOneFormField
    {

        /// <summary>
        /// Gets the underlying field definition containing all metadata, conditions, and value formulas.
        /// This property can be null if this instance represents a custom virtual field (like a UI section container).
        /// </summary>
        public WebStyleFieldDefinitionBase? FieldDefinition { get; init; }

        /// <summary>
        /// The effective unique key used to bind this property to the Code-Behind model.
        /// </summary>
        public string BindingKey
        {
            get
            {
                // Artificial fields get fixed keys so they bind without a field definition; note
                // the container key is lower case while the others are Pascal case.
                var key = ArtificialType switch
                {
                    DisplaySettingsArtificialFieldType.CssClass => "CssClass",
                    DisplaySettingsArtificialFieldType.InlineCss => "InlineCss",
                    DisplaySettingsArtificialFieldType.BeginNewContainer => "startcontainer",
                    _ => FieldDefinition?.Name
                };
                // A field with neither an artificial type nor a definition name binds to an empty
                // string, so several such fields would share one key.
                return key ?? string.Empty;
            }
        }

        /// <summary>
        /// The expected value styling type. Defined by the static attributes.
        /// </summary>
        public StyleFieldType? Type => FieldDefinition?.FieldType;

        /// <summary>
        /// Both lookups pass Type, which is null when there is no field definition; either result
        /// may then be null.
        /// </summary>
        public string? TypeJsonName => StyleFieldTypeInformationAttribute.Get(Type)?.JsonName;
        public string? TypeTitle => StyleFieldTypeInformationAttribute.Get(Type)?.TypeTitle;

        /// <summary>
        /// Extended type information for fields that do not actually represent a style field.
        /// </summary>
        public DisplaySettingsArtificialFieldType ArtificialType { get; init; }

    }

}
