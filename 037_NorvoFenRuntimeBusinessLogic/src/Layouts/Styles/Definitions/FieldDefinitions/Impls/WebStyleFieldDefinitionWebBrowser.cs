using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type WebBrowser.</summary>
public sealed class WebStyleFieldDefinitionWebBrowser : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.WebBrowser;

    public override bool IsForGuiOnly => true;
}
