using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type CssBackgroundImageSelect.</summary>
public sealed class WebStyleFieldDefinitionCssBackgroundImageSelect : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.CssBackgroundImageSelect;
}
