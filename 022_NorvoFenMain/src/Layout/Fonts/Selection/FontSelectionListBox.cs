/*
 * Owner-draws a DevExpress list box of GoogleFontModel items, showing each font's name in that
 * font at 13 pt with skin colors for the selected, hovered and normal states. SetAllFonts stores
 * the full list, and ApplyFilter then puts a filtered copy into DataSource, so both must be called
 * before items appear. The mouse handlers keep _hoverIndex current and repaint. OnDrawItem reads
 * _hoverIndex, loads the font through a per-item temporary collection, and falls back to the
 * default family plus a download icon when the real font is not available.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Layout.Fonts.Selection;

public class FontSelectionListBox: MyListBoxControl
{
	public FontSelectionListBox()
	{
		if(!DesignModeHelper.IsDesignMode)
		{
			WantFocusBorder = true;
			WantHoverBorder = true;
			WantDisabledBorder = true;

			DrawItem += OnDrawItem;
			MeasureItem += OnMeasureItem;
		}
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);

		if(DesignModeHelper.IsDesignMode)
		{
			return;
		}

		// The hovered row is looked up and the control repainted on every move, so the highlight
		// follows the pointer; a point outside any item gives -1, which matches no row.
		BaseListBoxViewInfo viewInfo = (BaseListBoxViewInfo)GetViewInfo();
		Point mousePoint = new(e.X, e.Y);
		BaseListBoxViewInfo.ItemInfo? itemAtPoint = viewInfo.GetItemInfoByPoint(mousePoint);

		_hoverIndex = itemAtPoint?.Index ?? -1;
		Invalidate();
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		base.OnMouseLeave(e);

		if(DesignModeHelper.IsDesignMode)
		{
			return;
		}

		if(_hoverIndex != -1)
		{
			_hoverIndex = -1;
			Invalidate();
		}
	}

	/// <summary>
	/// True when the stored "webFonts.drawListPreview" setting is false; a missing setting counts
	/// as true through the default passed to ToBoolean. It is read again for every drawn item.
	/// </summary>
	private static bool WantOnlyRegularFont
	{
		get
		{
			object onlyRegularFont = PersistanceHelper.RestoreValue("webFonts.drawListPreview");

			return !ConvertHelper.ToBoolean(onlyRegularFont, true);
		}
	}

	private void OnMeasureItem(object? sender, MeasureItemEventArgs e)
	{
		if(DesignModeHelper.IsDesignMode)
		{
			return;
		}

		e.ItemHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 42);
	}

	private void OnDrawItem(object? sender, ListBoxDrawItemEventArgs e)
	{
		// https://supportcenter.devexpress.com/ticket/details/q305658/how-to-set-different-backcolors-when-using-ownerdrawfixed-for-items-based-on-custom-condition-add-alernate-row-colors

		if(DesignModeHelper.IsDesignMode)
		{
			return;
		}

		// The order of the branches below makes selected win over hover, and hover win over
		// normal.
		bool isSelected = e.State.HasFlag(DrawItemState.Selected);
		bool isHover = e.Index >= 0 && e.Index == _hoverIndex;

		Color colorText;
		Color colorBack;

		ProducerSkinManagerImpl skinManager = ProducerSkinManager.Instance;
		MyArrowImageListBoxAppearanceInfos skinAppearances = skinManager.CurrentSkin.ArrowImageListBoxAppearanceInfos;

		if(isSelected)
		{
			colorText = skinAppearances.TextColorSelected;
			colorBack = skinAppearances.BackColorSelected;
		}
		else if(isHover)
		{
			colorText = skinAppearances.TextColorHover;
			colorBack = skinAppearances.BackColorHover;
		}
		else
		{
			colorText = skinAppearances.TextColorNormal;
			colorBack = skinAppearances.BackColorNormal;
		}

		// Background.
		e.Graphics.FillRectangle(skinManager.GetUntranslatedBrush(colorBack), e.Bounds);

		// Text
		int indentX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 16);
		int indentY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 0);
		// Example at a scale of 1 with bounds X=0, Width=300: indentX is 16, so the text box
		// starts at X=16 and is 268 wide; indentY is 0 and changes nothing.
		Rectangle textBounds = e.Bounds;
		textBounds.Offset(indentX, indentY);
		textBounds.Width -= (2 * indentX);
		textBounds.Height -= indentY;

		GoogleFontModel item = (GoogleFontModel)e.Item!;
		WebFontsGuiController webFontsGuiController = WebFontsGuiController.Instance;

		try
		{
			// Otherwise a fresh font collection is made for this one item; using declarations
			// dispose in reverse order, so the font goes before the collection backing its family,
			// both after doDrawItem returns.
			if(WantOnlyRegularFont)
			{
				using Font font = new(webFontsGuiController.DefaultFamily,
									13,
									FontStyle.Regular,
									GraphicsUnit.Point);

				doDrawItem(e, false, indentX, colorText, textBounds, font);
			}
			else // Fonts...
			{
				using ShortLifetimeFontCollectionController shortLifetimeFontCollectionController = new();

				FontFamily family = webFontsGuiController.GetFontFamily(item,
																		out bool isFallback,
																		shortLifetimeFontCollectionController.Pfc);

				using Font font = new(family,
										13,
										FontStyle.Regular,
										GraphicsUnit.Point);

				doDrawItem(e, isFallback, indentX, colorText, textBounds, font);

			}

		}
		catch(Exception ex)
		{
			// Any failure while building or drawing the font is logged, and the item is drawn
			// again in the default family, so one bad font does not break the list.
			LogAndTraceHelper.LogWarn(ex, "Ignoriere Fehlermeldung beim Erstellen/Zeichnen einer Schrift.");

			using Font font = new(webFontsGuiController.DefaultFamily,
									13,
									FontStyle.Regular,
									GraphicsUnit.Point);

			doDrawItem(e, false, indentX, colorText, textBounds, font);
		}

		// Tells the list box the item is fully drawn, so it skips its own item painting.
		e.Handled = true;
	}

	/// <summary>
	/// The download icon is rendered once on first need and reused for later fallback rows until
	/// Dispose frees it.
	/// </summary>
	private Image? _renderedImage;

	protected override void Dispose(bool disposing)
	{
		try
		{
			_renderedImage?.Dispose();
			_renderedImage = null;
		}
		catch(Exception ex)
		{
			LogAndTraceHelper.LogWarn(ex);
		}

		base.Dispose(disposing);
	}

	private Image getDownloadingImage(Color color)
	{
		ProducerSkinManagerImpl skinManager = ProducerSkinManager.Instance;
		FontSelectionResourcesHolderBase holder = skinManager.CurrentSkin.ExternalResources.FontSelectionResourcesHolder;

		if(_renderedImage != null)
		{
			return _renderedImage;
		}

		_renderedImage = SvgHelper.RenderSvgToImage(holder.Downloading,
													new SvgHelperRenderInformation
													{
														Colorize = color,
														ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this)
													});
		return _renderedImage;
	}

	private void doDrawItem(ListBoxDrawItemEventArgs e,
							bool isFallback,
							int indentX,
							Color foreColor,
							Rectangle b,
							Font font)
	{
		if(isFallback)
		{
			Image downloadImage = getDownloadingImage(Color.FromArgb(128, foreColor));
			// Example at a scale of 1 with Bounds.Right=300 and a 20-pixel icon: X = 300-16-20-16
			// = 248, centered vertically; the text box then shrinks by 20+16 = 36 so the name
			// stays clear of the icon.
			e.Graphics.DrawImage(downloadImage,
								new Rectangle(e.Bounds.Right - indentX - downloadImage.Width - indentX,
											e.Bounds.Top + (e.Bounds.Height - downloadImage.Height) / 2,
											downloadImage.Width,
											downloadImage.Height),
								0,
								0,
								downloadImage.Width,
								downloadImage.Height,
								GraphicsUnit.Pixel);

			// Need space for the image.
			b.Width -= (downloadImage.Width + indentX);
		}

		try
		{
			e.Graphics.DrawString(e.Item?.ToString() ?? string.Empty,
							font,
							ProducerSkinManager.Instance.GetUntranslatedBrush(foreColor),
							b,
							new StringFormat
							{
								LineAlignment = StringAlignment.Center
							});
		}
		catch(AccessViolationException ex) // .NET Framework DrawingPrivateFontCollection is not supported by GDI+ when used with DrawString.
		{
			LogAndTraceHelper.LogWarn(ex);
		}
	}

	public void ApplyFilter(string filter)
	{
		IEnumerable<GoogleFontModel> allCats;

		// A null, empty or whitespace filter shows every font; otherwise each Family is tested
		// against the trimmed filter with ContainsNoCase.
		if(string.IsNullOrWhiteSpace(filter))
		{
			allCats = _allFonts;
		}
		else
		{
			filter = filter.Trim();

			allCats = _allFonts.Where(font => font.Family.ContainsNoCase(filter));
		}

		coreApplyList(allCats);
	}

	private void coreApplyList(IEnumerable<GoogleFontModel> fontsToApply)
	{
		// ToList takes a snapshot, so DataSource holds no lazy query over _allFonts that a later
		// SetAllFonts would change.
		DataSource = fontsToApply.ToList();
	}

	private readonly List<GoogleFontModel> _allFonts = new();

	public void SetAllFonts(IEnumerable<GoogleFontModel> allFonts)
	{
		// The list is replaced, not extended, and null leaves it empty; what is shown stays the
		// same until ApplyFilter runs.
		_allFonts.Clear();

		if(allFonts != null)
		{
			_allFonts.AddRange(allFonts);
		}
	}

	private int _hoverIndex = -1;
}
