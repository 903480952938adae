/*
 * Tooltip controller styled from the current skin. Outside design mode, both constructors give the
 * main, title and style appearances the skin font and colors and left-aligned, vertically
 * centered, non-wrapping text. They also apply the standard delays and the Office 2003 style.
 * Regular tooltips use MyToolTipViewInfo, which adds DPI-scaled padding and can cap the width via
 * NormalToolTipMaxWidth; super tips keep the stock view info. Text is drawn shifted right by half
 * the horizontal padding.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.ToolTip.ViewInfo;
using DevExpress.Utils.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using SystemInformation = System.Windows.Forms.SystemInformation;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;

public class MyToolTipController : ToolTipController
{
    public MyToolTipController()
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return;
		}
		init();
	}

	public MyToolTipController(System.ComponentModel.IContainer container)
		: base(container)
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return;
		}
		init();
	}

	private void init()
	{
		// Reads the skin on each call and assigns every value, so all three appearances end up
		// identical.
		void setAppearance(AppearanceObject ao)
		{
			MyDialogElementAppearanceInfos infos = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
			ao.Font = ProducerSkinManager.Instance.Common.DialogSmallControlFont;
			ao.ForeColor = infos.ToolTipTextColor;
			ao.BackColor = infos.ToolTipBackgroundColor;
			ao.BorderColor = infos.ToolTipBorderColor;
			ao.TextOptions.HAlignment = HorzAlignment.Near;
			ao.TextOptions.VAlignment = VertAlignment.Center;
			ao.TextOptions.WordWrap = WordWrap.NoWrap;
			ao.Options.UseBackColor = true;
			ao.Options.UseForeColor = true;
			ao.Options.UseTextOptions = true;
			ao.Options.UseBorderColor = true;
		}

		setAppearance(base.Appearance);
		setAppearance(base.AppearanceTitle);
		setAppearance(base.Style);
		ToolTipExtensions.ConfigureMetrics(this);
		ToolTipStyle = ToolTipStyle.Office2003;
	}

	/// <summary>
	/// Zero or negative keeps the stock text sizing; a positive value becomes the wrap width in
	/// MyToolTipViewInfo.
	/// </summary>
	[System.ComponentModel.DefaultValue(0)]
	public int NormalToolTipMaxWidth { get; set; }

	/// <summary>Sets the skin's delays and sizes again (see <see cref="ToolTipExtensions.ConfigureMetrics"/>).</summary>
	public void ConfigureMetrics() => ToolTipExtensions.ConfigureMetrics(this);

	protected override ToolTipViewInfoBase CreateViewInfo()
	{
		if (DesignModeHelper.IsDesignMode)
		{
			return base.CreateViewInfo();
		}
		if (CurrentToolTipType == ToolTipType.SuperTip)
		{
			return new ToolTipViewInfoSuperTip(SuperTooltip);
		}
		return new MyToolTipViewInfo(this);
	}

	protected override void DrawString(GraphicsCache cache, string text, AppearanceObject appearance, System.Drawing.Rectangle bounds)
	{
		// Example: a scaled horizontal spacing of 16 shifts the text 8 pixels right, half the
		// width MyToolTipViewInfo adds, so the padding is split evenly on both sides.
		bounds.Offset(MyToolTipDimensionInfos.GetScaled(GetControl()).AddSpacingLeftRight / 2, 0);
		base.DrawString(cache, text, appearance, bounds);
	}

	/// <summary>
	/// The active control is the DPI source for the scaled tooltip paddings.
	/// </summary>
	public Control GetControl()
	{
		return ActiveControl;
	}
}
