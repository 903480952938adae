/*
 * Token editor that mirrors MyTextEdit. It has the same fixed, DPI-scaled single-line height, the
 * same seven-pixel bottom margin, the same skin font and disabled text color on creation, and the
 * same hover, focus and disabled border flags. Outside design mode, with non-empty border skin
 * info, its view info is replaced by one from RepositoryItemMyTokenEdit so MySkinTextBorderPainter
 * draws the border. The static constructor registers the editor name before first use.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTokenEdit;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyTokenEdit : TokenEdit, IMyBorderSkinInfoProvider
{
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public MyBorderSkinInfo BorderSkinInfo { get; private set; }

	[DefaultValue(true)]
	public bool WantHoverBorder { get; set; }

	[DefaultValue(true)]
	public bool WantFocusBorder { get; set; }

	[DefaultValue(true)]
	public bool WantDisabledBorder { get; set; }

	protected override Padding DefaultMargin => MyTextEdit.DefMargin;

	public MyTokenEdit()
		: this(MyBorderSkinInfo.Default)
	{
	}

	public MyTokenEdit(MyBorderSkinInfo skinInfo)
	{
		BorderSkinInfo = skinInfo;
		WantFocusBorder = true;
		WantHoverBorder = true;
		WantDisabledBorder = true;
		if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
		{
			// Properties is a direct cast, so this throws if the base item is not a
			// RepositoryItemMyTokenEdit.
			this.SetField("_viewInfo", Properties.CreateViewInfo());
		}
	}

	protected override void OnCreateControl()
	{
		base.OnCreateControl();
		base.ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
		base.ViewInfo.AppearanceDisabled.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
		base.ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
		base.Properties.AutoHeight = false;
		// Assigns through the hidden Height property, whose setter ignores the value and applies
		// calcHeight; unlike MyTextEdit, ForeColor is not set here.
		Height = calcHeight();
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public new int Height
	{
		get
		{
			return calcHeight();
		}
		set
		{
			base.Height = calcHeight();
		}
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override Size MinimumSize
	{
		get
		{
			return new System.Drawing.Size(10, calcHeight());
		}
		set
		{
			base.MinimumSize = new System.Drawing.Size(10, calcHeight());
		}
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override Size MaximumSize
	{
		get
		{
			return new System.Drawing.Size(16384, calcHeight());
		}
		set
		{
			base.MaximumSize = new System.Drawing.Size(16384, calcHeight());
		}
	}

	/// <summary>
	/// Same rule as MyTextEdit: the skin's single-line height, two less without a border, then
	/// scaled for DPI.
	/// </summary>
	private int calcHeight()
	{
		int num = (base.BorderStyle != BorderStyles.NoBorder) ? ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel : (ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel - 2);
		return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, num);
	}

	static MyTokenEdit()
	{
		RepositoryItemMyTokenEdit.Register();
	}

	public override string EditorTypeName => "MyTokenEdit";

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public new RepositoryItemMyTokenEdit Properties => (RepositoryItemMyTokenEdit)base.Properties;
}
