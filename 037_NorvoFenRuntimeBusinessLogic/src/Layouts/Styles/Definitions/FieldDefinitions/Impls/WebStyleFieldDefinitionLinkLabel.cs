using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type LinkLabel.</summary>
public sealed class WebStyleFieldDefinitionLinkLabel : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.LinkLabel;

    public override bool IsForGuiOnly => true;
}
