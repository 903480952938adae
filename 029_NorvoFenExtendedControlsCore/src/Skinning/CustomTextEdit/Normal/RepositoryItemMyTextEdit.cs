/*
 * Repository item behind MyTextEdit. Outside design mode it creates a MyTextEditViewInfo whose
 * border provider is the owning editor. It also registers the editor name in the DevExpress editor
 * registry.
 */
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

[UserRepositoryItem("Register")]
public class RepositoryItemMyTextEdit : RepositoryItemTextEdit
{
    internal const string EditorName = "MyTextEdit";

	public override BaseEditViewInfo CreateViewInfo()
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return base.CreateViewInfo();
		}
		// A null owner passes the cast as null; an owner that does not implement
		// IMyBorderSkinInfoProvider throws InvalidCastException.
		return new MyTextEditViewInfo(this, (IMyBorderSkinInfoProvider)base.OwnerEdit);
	}

	static RepositoryItemMyTextEdit()
	{
		Register();
	}

	public static void Register()
	{
		// The registry records the stock TextEditViewInfo type; the custom view info comes only
		// from CreateViewInfo.
		EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("MyTextEdit", typeof(MyTextEdit), typeof(RepositoryItemMyTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true, (Image)null));
	}

	public override string EditorTypeName => "MyTextEdit";
}
