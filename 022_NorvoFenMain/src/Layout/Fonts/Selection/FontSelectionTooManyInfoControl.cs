/*
 * Shows a fixed-height info bar warning that many web fonts are in use; clicking it runs the
 * "WarningTooManyWebFonts" online command. The height is computed once from the skin's info-bar
 * font, and the size, height, limit and padding setters all force it back to that value.
 * Initialize must be called while the control sits on its form and before that form's Load. When
 * the helper reports the limit is not exceeded, the Load handler removes the bar, then shrinks and
 * re-centers the form by its height. The text is underlined while the pointer is over the bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.DialogInfoBar;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Layout.Fonts.Selection;

public class FontSelectionTooManyInfoControl: Control
{
	public FontSelectionTooManyInfoControl()
	{
		if(!DesignModeHelper.IsDesignMode)
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.StandardClick, true);

			UpdateStyles();
		}

		MyTopDialogInfoBarAppearanceInfos dialogInfoBarSkin = ProducerSkinManager.Instance.CurrentSkin.TopDialogInfoBarAppearanceInfos;
		// Skin values are read only here, so a later skin change does not update an existing bar.
		_myHeight = calcHeight();
		_myForeColor = dialogInfoBarSkin.TextColor;
		_myBackColor = dialogInfoBarSkin.BackgroundColor;
		_myLineColor = dialogInfoBarSkin.LineColor;
		_myFont = dialogInfoBarSkin.Font;
		_myUnderlineFont = new Font(dialogInfoBarSkin.Font, FontStyle.Underline);

		BackColor = Color.White;
		Height = (int)_myHeight;
		Cursor = Cursors.Hand;
		TabStop = false;
	}

	private float calcHeight()
	{
		MyTopDialogInfoBarAppearanceInfos dialogInfoBarSkin = ProducerSkinManager.Instance.CurrentSkin.TopDialogInfoBarAppearanceInfos;
		float dpiScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this);

		// Two lines of text, 8 of padding above and below, and 1 for the bottom line. Example at a
		// scale of 1 with a 15-pixel line: 30+16+1 = 47.
		float result = dialogInfoBarSkin.Font.GetHeight(100 * dpiScaleFactor);

		result *= 2;

		result += (2 * HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(this, 8));
		result += HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(this, 1);

		return result;
	}

	protected override void OnClick(EventArgs e)
	{
		base.OnClick(e);

		MainHost.Instance.ExecuteOnlineCommand("WarningTooManyWebFonts");
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			// Only the underline font is created here; _myFont comes from the skin and is not
			// disposed.
			_myUnderlineFont?.CheckDispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Width may change, but height always snaps back to _myHeight, so layout cannot resize the
	/// bar.
	/// </summary>
	public new Size Size
	{
		get => new(base.Size.Width, (int)_myHeight);
		set
		{
			Size size = value;
			size.Height = (int)_myHeight;
			base.Size = size;
		}
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public new int Height
	{
		get => (int)_myHeight;
		set => base.Height = (int)_myHeight;
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override Size MaximumSize
	{
		// Together with MinimumSize, this keeps the width between 340 and 4096.
		get => new(4096, (int)_myHeight);
		set => base.MaximumSize = new Size(4096, (int)_myHeight);
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public override Size MinimumSize
	{
		get => new(340, (int)_myHeight);
		set => base.MinimumSize = new Size(340, (int)_myHeight);
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public new Padding Padding
	{
		get => Padding.Empty;
		set => base.Padding = Padding.Empty;
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);

		// Repainting on every move, and on leave, lets the underline chosen by isHover follow the
		// pointer.
		Invalidate();
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		base.OnMouseLeave(e);

		Invalidate();
	}

	protected override void OnPaintBackground(PaintEventArgs e)
	{
		base.OnPaintBackground(e);

		if(BackColor != Color.Transparent)
		{
			e.Graphics.Clear(_myBackColor);
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

		if(DesignModeHelper.IsDesignMode)
		{
			e.Graphics.Clear(Color.DarkOrange);
			return;
		}

		e.Graphics.Clear(_myBackColor);

		using(Pen pen = new(_myLineColor))
		{
			Rectangle bounds = ClientRectangle;
			bounds.Width -= 1;
			bounds.Height -= 1;

			e.Graphics.DrawLine(pen, new Point(bounds.Left, bounds.Bottom), new Point(bounds.Right, bounds.Bottom));
		}

		Rectangle textBounds = ClientRectangle;
		// The text area loses 16 on each side horizontally and 4 vertically, scaled for DPI.
		textBounds.Inflate(HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, -16), HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, -4));

		// The built-in notice is used when Text is empty or whitespace.
		string text = string.IsNullOrWhiteSpace(Text)
						? "Sie benutzen bereits sehr viele, unterschiedliche Webfonts. Das kann das Laden der Seite verlangsamen. Klick für Infos!"
						: Text.Trim();

		Font usedFont = isHover && _myUnderlineFont != null ? _myUnderlineFont : _myFont;

		Rectangle r = textBounds with { Y = textBounds.Y, Height = textBounds.Height };

		TextRenderer.DrawText(e.Graphics,
								text,
								usedFont,
							r,
								_myForeColor,
								TextFormatFlags.HorizontalCenter |
								TextFormatFlags.VerticalCenter |
								TextFormatFlags.WordBreak |
								TextFormatFlags.EndEllipsis |
								TextFormatFlags.PreserveGraphicsClipping |
								TextFormatFlags.NoPadding);
	}

	private readonly float _myHeight;
	private readonly Color _myForeColor;
	private readonly Color _myBackColor;
	private readonly Color _myLineColor;
	private readonly Font _myFont;
	private readonly Font? _myUnderlineFont;

	private bool isHover => ClientRectangle.Contains(PointToClient(Control.MousePosition));

	private IEnumerable<string>? _additionalWebFontFamilesToTakeIntoAccount;

	public void Initialize(IEnumerable<string> additionalWebFontFamilesToTakeIntoAccount)
	{
		_additionalWebFontFamilesToTakeIntoAccount = additionalWebFontFamilesToTakeIntoAccount;

		doCheckHandleDisplay();
	}

	private bool _connected;

	private void doCheckHandleDisplay()
	{
		if(DesignModeHelper.IsDesignMode)
		{
			return;
		}

		// Ensures the Load handler is attached at most once, even if Initialize runs again.
		if(_connected)
		{
			return;
		}

		// Too many fonts: the bar stays visible and nothing is hooked.
		if(FontSelectionTooManyInfoHelper.GetHasTooManyFonts(_additionalWebFontFamilesToTakeIntoAccount))
		{
			return;
		}

		Form? parentForm = FindForm();

		if(parentForm is not DevExpressXtraFormBase detail)
		{
			return; // Nothing to do here.
		}

		detail.Load += (_, _) =>
						{
							// The minimum height, if set, is lowered before the height, so the old
							// minimum does not block the shrink; then the form is re-centered on
							// the screen or on its parent.
							Parent?.Controls.Remove(this);

							if(detail.MinimumSize.Height > 0)
							{
								detail.MinimumSize = detail.MinimumSize with { Height = detail.MinimumSize.Height - Height };
							}

							detail.Height = detail.Height - Height;

							if(detail.TopLevel)
							{
								detail.PublicCenterToScreen();
							}
							else
							{
								detail.PublicCenterToParent();
							}
						};

		_connected = true;
	}
}
