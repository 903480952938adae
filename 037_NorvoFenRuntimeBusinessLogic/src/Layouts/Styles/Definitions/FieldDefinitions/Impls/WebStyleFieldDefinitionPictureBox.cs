using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>An article style field of the type PictureBox.</summary>
public sealed class WebStyleFieldDefinitionPictureBox : WebStyleFieldDefinitionBase
{
    public override StyleFieldType FieldType => StyleFieldType.PictureBox;

    public override bool IsForGuiOnly => true;
}
