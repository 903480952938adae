/*
 * Single-line skinned DevExpress text editor whose height is fixed to the skin's single-line
 * height, scaled for DPI. Outside design mode, when a non-empty border skin info is given, it
 * replaces its view info with one from RepositoryItemMyTextEdit, so MySkinTextBorderPainter draws
 * the borders. On creation it applies the skin font and colors. Height, MinimumSize and
 * MaximumSize ignore any assigned value and recompute from calcHeight, so only the width can
 * change. A caret hidden through DoHideCaret stays hidden each time focus returns. The static
 * constructor registers the editor name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyTextEdit : ExtendedManagedCueTextEdit, IMyBorderSkinInfoProvider, ISupportInitialize
{
    /// <summary>
    /// Set by DoHideCaret and cleared by DoShowCaret; OnGotFocus reads it to hide the caret again
    /// after each focus gain.
    /// </summary>
    private bool _wantHideCaret;

	/// <summary>
	/// Only a bottom margin of 7; MyTokenEdit reuses this value as its default margin.
	/// </summary>
	public new static readonly Padding DefMargin = new Padding(0, 0, 0, 7);

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	public MyBorderSkinInfo BorderSkinInfo { get; private set; }

	[DefaultValue(true)]
	public bool WantHoverBorder { get; set; }

	[DefaultValue(true)]
	public bool WantFocusBorder { get; set; }

	[DefaultValue(true)]
	public bool WantDisabledBorder { get; set; }

	protected override Padding DefaultMargin => DefMargin;

	public void DoHideCaret()
	{
		HideCaret();
		_wantHideCaret = true;
	}

	public void DoShowCaret()
	{
		ShowCaret();
		_wantHideCaret = false;
	}

	protected override void OnGotFocus(EventArgs e)
	{
		base.OnGotFocus(e);
		if (_wantHideCaret)
		{
			HideCaret();
		}
	}

	public MyTextEdit()
		: this(MyBorderSkinInfo.Default)
	{
	}

	/// <summary>
	/// Outside design mode, a non-empty skin info makes the field named _viewInfo take a view info
	/// from RepositoryItemMyTextEdit, which becomes a MyTextEditViewInfo that draws skinned
	/// borders.
	/// </summary>
	public MyTextEdit(MyBorderSkinInfo skinInfo)
	{
		BorderSkinInfo = skinInfo;
		WantFocusBorder = true;
		WantHoverBorder = true;
		WantDisabledBorder = true;
		if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
		{
			this.SetField("_viewInfo", (Properties as RepositoryItemMyTextEdit).CreateViewInfo());
		}
	}

	protected override void OnCreateControl()
	{
		base.OnCreateControl();
		base.ViewInfo.Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
		base.ViewInfo.AppearanceDisabled.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
		base.ViewInfo.AppearanceDisabled.Options.UseForeColor = true;
		// Automatic height is switched off before the height is set, so the editor's own height
		// calculation does not replace the value applied next.
		base.Properties.AutoHeight = false;
		base.Height = calcHeight();
		base.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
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
	/// Starts from the skin's single-line height, two less when there is no border, then scales for
	/// DPI; a skin height of 24 gives 24 with a border and 22 without, before scaling.
	/// </summary>
	private int calcHeight()
	{
		int num = (base.BorderStyle != DevExpress.XtraEditors.Controls.BorderStyles.NoBorder) ? ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel : (ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel - 2);
		return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, num);
	}

	/// <summary>
	/// Registers the MyTextEdit editor name with DevExpress before the first instance is created.
	/// </summary>
	static MyTextEdit()
	{
		RepositoryItemMyTextEdit.Register();
	}

	/// <summary>
	/// Fills the whole view info bounds with the appearance's back brush; the base paint then draws
	/// text and border over it.
	/// </summary>
	protected override void OnPaint(PaintEventArgs e)
	{
		System.Drawing.Brush backBrush = base.ViewInfo.PaintAppearance.GetBackBrush(base.ViewInfo.GInfo.Cache);
		System.Drawing.Rectangle rectToFill = base.ViewInfo.Bounds;
		e.Graphics.FillRectangle(backBrush, rectToFill);
		base.OnPaint(e);
	}

	public override string EditorTypeName => "MyTextEdit";

	/// <summary>
	/// Falls back to a new, unattached RepositoryItemMyTextEdit when the base item is of another
	/// type, so it never returns null.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public new RepositoryItemMyTextEdit Properties => base.Properties as RepositoryItemMyTextEdit ?? new RepositoryItemMyTextEdit();

	public void BeginInit()
	{
	}

	public void EndInit()
	{
	}
}
