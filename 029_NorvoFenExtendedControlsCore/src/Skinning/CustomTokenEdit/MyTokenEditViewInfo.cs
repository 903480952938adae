/*
 * View info for MyTokenEdit. Outside design mode, when a provider with non-empty border skin info
 * is present, it uses MySkinTextBorderPainter for borders. Its minimum height is one DPI-scaled
 * single-line height per visible row, and it widens the content margin by 2.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTokenEdit;

public class MyTokenEditViewInfo : TokenEditViewInfo
{
	private readonly IMyBorderSkinInfoProvider _skinInfoProvider;

	public MyTokenEditViewInfo(RepositoryItemMyTokenEdit repositoryItemMyTokenEdit, IMyBorderSkinInfoProvider skinInfoProvider)
		: base(repositoryItemMyTokenEdit)
	{
		_skinInfoProvider = skinInfoProvider;
	}

	protected override BorderPainter GetDefaultSkinBorderPainter(ISkinProvider provider)
	{
		if (DesignModeHelper.IsDesignMode || _skinInfoProvider == null || _skinInfoProvider.BorderSkinInfo.IsEmpty())
		{
			return base.GetDefaultSkinBorderPainter(provider);
		}
		return new MySkinTextBorderPainter(provider, _skinInfoProvider);
	}

	/// <summary>
	/// These overrides return the base values unchanged.
	/// </summary>
	protected override int ItemContentMargin => base.ItemContentMargin;

	protected override int MinimumTokenToBorderDistanceToAddBottomRow => base.MinimumTokenToBorderDistanceToAddBottomRow;

	protected override bool AllowScrolling()
	{
		return base.AllowScrolling();
	}

	/// <summary>
	/// Example: if scaling leaves a skin height of 24 unchanged, 2 visible rows give 48; the
	/// Graphics argument is not used.
	/// </summary>
	protected override int CalcMinHeightCore(Graphics g)
	{
		return VisibleRowCount * HighDpiFormCalculationHelper.CalculateDpiAwareSize(base.OwnerControl, SkinningConfiguration.ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel);
	}

	/// <summary>
	/// Two pixels more than the base content margin.
	/// </summary>
	protected override int ContentRectMargin => base.ContentRectMargin + 2;
}
