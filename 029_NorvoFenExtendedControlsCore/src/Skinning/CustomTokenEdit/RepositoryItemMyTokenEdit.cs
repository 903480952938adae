/*
 * Repository item behind MyTokenEdit. Outside design mode it creates a MyTokenEditViewInfo whose
 * border provider is the owning editor. It also registers the editor name with DevExpress.
 */
using System.Drawing;
using DevExpress.Accessibility;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTokenEdit;

[UserRepositoryItem("Register")]
public class RepositoryItemMyTokenEdit : RepositoryItemTokenEdit
{
    internal const string EditorName = "MyTokenEdit";

	public override BaseEditViewInfo CreateViewInfo()
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return base.CreateViewInfo();
		}
		// A null owner passes the cast as null; an owner that does not implement
		// IMyBorderSkinInfoProvider throws InvalidCastException.
		return new MyTokenEditViewInfo(this, (IMyBorderSkinInfoProvider)base.OwnerEdit);
	}

	static RepositoryItemMyTokenEdit()
	{
		Register();
	}

	public static void Register()
	{
		// Registered with the stock TokenEditViewInfo type and TokenEditAccessible; the custom
		// view info comes only from CreateViewInfo.
		EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("MyTokenEdit", typeof(MyTokenEdit), typeof(RepositoryItemMyTokenEdit), typeof(TokenEditViewInfo), new TokenEditPainter(), true, (Image)null, typeof(TokenEditAccessible)));
	}

	public override string EditorTypeName => "MyTokenEdit";
}
