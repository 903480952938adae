/*
 * View info for MyTextEdit. It moves left- or default-aligned text 4 pixels inward. Outside design
 * mode, when a provider with non-empty border skin info is present, it paints borders with
 * MySkinTextBorderPainter.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

public class MyTextEditViewInfo : TextEditViewInfo
{
	/// <summary>
	/// Null when the one-argument constructor is used; the default border painter is then chosen.
	/// </summary>
	private readonly IMyBorderSkinInfoProvider _skinInfoProvider;

	internal const int MyTextSideIndent = 4;

	public MyTextEditViewInfo(RepositoryItem item, IMyBorderSkinInfoProvider skinInfoProvider)
		: base(item)
	{
		_skinInfoProvider = skinInfoProvider;
	}

	public MyTextEditViewInfo(RepositoryItem item)
		: base(item)
	{
	}

	protected override void CalcContentRect(System.Drawing.Rectangle bounds)
	{
		// Example: bounds at X=0 with width 100 become X=4 with width 96 for Near or Default
		// alignment; centered or right-aligned text keeps the full rectangle.
		if (base.OwnerEdit?.Properties.Appearance.TextOptions.HAlignment is DevExpress.Utils.HorzAlignment.Near or DevExpress.Utils.HorzAlignment.Default)
		{
			bounds.Location = new Point(bounds.Location.X + 4, bounds.Location.Y);
			bounds.Width -= 4;
		}
		base.CalcContentRect(bounds);
	}

	protected override BorderPainter GetDefaultSkinBorderPainter(ISkinProvider provider)
	{
		if (DesignModeHelper.IsDesignMode || _skinInfoProvider == null || _skinInfoProvider.BorderSkinInfo.IsEmpty())
		{
			return base.GetDefaultSkinBorderPainter(provider);
		}
		return new MySkinTextBorderPainter(provider, _skinInfoProvider);
	}
}
