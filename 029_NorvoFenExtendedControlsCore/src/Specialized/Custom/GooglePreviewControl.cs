/*
 * Paints a fixed-height preview of a search result: a skin-colored box with a thin border and up
 * to three text blocks stacked from the top. The blocks are an underlined title, a link line and a
 * wrapping description. Height and the height limits are pinned to a DPI-aware value from
 * calcHeight, so assigned heights are ignored. Initialize stores the three texts and repaints; in
 * design mode built-in sample texts are drawn instead. drawLines hands one shared rectangle by
 * reference to drawLine, which draws one block and moves the rectangle's top below it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;


namespace NorvoFen.ExtendedControls.Core.Specialized.Custom
{
	/// <summary>
	/// Init-only color set; this control reads it through the current skin.
	/// </summary>
	public sealed class MyGoogleAppearanceInfos
	{
		public Color GoogleTitleColor { get; init; }
		public Color GoogleLinkColor { get; init; }
		public Color GoogleTextColor { get; init; }
		public Color GoogleBackgroundColor { get; init; }
	}


	public class GooglePreviewControl : Control
	{

		public GooglePreviewControl()
		{

			if (!DesignModeHelper.IsDesignMode)
			{

				// Enable high-performance painting
				this.DoubleBuffered = true;

				// Do all painting in WM_PAINT
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);

				// Force Painting Entire Control
				SetStyle(ControlStyles.ResizeRedraw, true);

				// Paint the control itself and enable Optimized Double Buffering
				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

				// Apply changes
				this.UpdateStyles();
			}

			// Set in design mode too, unlike the style setup above.
			this.BackColor = ProducerSkinManager.Instance.CurrentSkin.GoogleAppearanceInfos.GoogleBackgroundColor;

			// Goes through the hiding Height property, which stores calcHeight.
			this.Height = this.calcHeight();

		}


		/// <summary>
		/// Computed on every call from the two constants and this control; Height, MinimumSize and
		/// MaximumSize all use it.
		/// </summary>
		public int calcHeight()
		{
			const float dpiHeight = 88f;
			const float dpiBorderLine = 4f;
			return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, dpiHeight, dpiBorderLine);
		}


		/// <summary>
		/// Hides the base Height: reads give calcHeight, and writes store calcHeight and discard
		/// the value.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new int Height
		{
			get => this.calcHeight();
			set => base.Height = this.calcHeight();
		}


		/// <summary>
		/// Width may range from 10 to 16384, while both limits hold the height at calcHeight; the
		/// setters discard their argument.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get
			{
				return new Size(10, this.calcHeight());
			}
			set
			{
				base.MinimumSize = new Size(10, this.calcHeight());
			}
		}



		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MaximumSize
		{
			get
			{
				return new Size(16384, this.calcHeight());
			}
			set
			{
				base.MaximumSize = new Size(16384, this.calcHeight());
			}
		}



		protected override Padding DefaultPadding
		{
			get
			{
				return new Padding(0, 0, 0, 0);
			}
		}


		private const string DummyLine1 = "NorvoFen";
		private const string DummyLine2 = "www.example-cms.example";
		private const string DummyLine3And4 = "Mit NorvoFen, dem Desktop CMS für Windows, können Firmen und Agenturen professionelle Websites für sich oder andere erstellen.";


		/// <summary>
		/// Null until Initialize; blank lines are skipped when drawing.
		/// </summary>
		private string _line1 = null;
		private string _line2 = null;
		private string _line3And4 = null;


		/// <summary>
		/// Stores the texts and repaints at once; null or whitespace entries are left out of the
		/// preview.
		/// </summary>
		public void Initialize(string line1, string line2, string line3And4)
		{
			this._line1 = line1;
			this._line2 = line2;
			this._line3And4 = line3And4;
			this.Refresh();
		}


		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			e.Graphics.Clear(ProducerSkinManager.Instance.CurrentSkin.GoogleAppearanceInfos.GoogleBackgroundColor);
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Cleared again here, so the border and text always draw on a fresh fill.
			e.Graphics.Clear(ProducerSkinManager.Instance.CurrentSkin.GoogleAppearanceInfos.GoogleBackgroundColor);

			using (var penBorder = new Pen(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.FormElementThinBorderColor))
			{
				var rectBorder = this.ClientRectangle;
				// Width and height shrink by one because a one-pixel pen draws the right and
				// bottom edges at x + width and y + height. For a 300 x 88 control the frame lands
				// on pixel columns 0 and 299 and rows 0 and 87.
				rectBorder.Width -= 1;
				rectBorder.Height -= 1;
				e.Graphics.DrawRectangle(penBorder, rectBorder);
			}

			var bounds = this.ClientRectangle;
			// An 8-pixel inset on all sides: 300 x 88 becomes (8, 8, 284, 72).
			bounds.Inflate(-8, -8);

			if (DesignModeHelper.IsDesignMode)
			{
				this.drawLines(e.Graphics, bounds, GooglePreviewControl.DummyLine1, GooglePreviewControl.DummyLine2, GooglePreviewControl.DummyLine3And4);
			}
			else
			{
				this.drawLines(e.Graphics, bounds, this._line1, this._line2, this._line3And4);
			}

		}


		/// <summary>
		/// Each present line consumes space from bounds in order. A blank line takes none, so the
		/// next one moves up. Each call creates a new Font, which drawLine disposes.
		/// </summary>
		private void drawLines(Graphics graphics, Rectangle bounds, string line1, string line2, string line3And4)
		{
			if (!string.IsNullOrWhiteSpace(line1))
			{
				drawLine(graphics, ref bounds, line1, ProducerSkinManager.Instance.CurrentSkin.GoogleAppearanceInfos.GoogleTitleColor, new Font("Segoe UI", 13, FontStyle.Underline, System.Drawing.GraphicsUnit.Point), false, -5, -6);
			}
			if (!string.IsNullOrWhiteSpace(line2))
			{
				drawLine(graphics, ref bounds, line2, ProducerSkinManager.Instance.CurrentSkin.GoogleAppearanceInfos.GoogleLinkColor, new Font("Segoe UI", 11, System.Drawing.GraphicsUnit.Point), false, 0, 1);
			}
			if (!string.IsNullOrWhiteSpace(line3And4))
			{
				drawLine(graphics, ref bounds, line3And4, ProducerSkinManager.Instance.CurrentSkin.GoogleAppearanceInfos.GoogleTextColor, new Font("Segoe UI", 10, System.Drawing.GraphicsUnit.Point), true, 0, 0);
			}
		}


		/// <summary>
		/// Takes ownership of font and disposes it. distTop shifts only where this block is drawn,
		/// while distBottom changes how far below it the next block starts.
		/// </summary>
		private void drawLine(Graphics graphics, ref Rectangle bounds, string text, Color color, Font font, bool allowMultiLine, int distTop, int distBottom)
		{


			using (font)
			{

				TextFormatFlags flags;
				// Only the description wraps; the other lines stay single-line, and all of them
				// cut overflow with an ellipsis.
				if (allowMultiLine)
				{
					flags = TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
				}
				else
				{
					flags = TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
				}

				// The measured height drives the advance. MeasureText has no width limit here, so
				// for the wrapping description it covers one line; nothing is drawn after the
				// description.
				Size textSize = TextRenderer.MeasureText(text, font);
				textSize = HighDpiTools.CheckAdjustForDpiError(textSize, graphics, this);

				Rectangle boundsAdjusted = bounds;
				boundsAdjusted.Y = bounds.Y + distTop;
				// Height shrinks by distTop, so a negative shift like the title's -5 moves the top
				// up without moving the bottom edge.
				boundsAdjusted.Height = bounds.Height - distTop;

				using var fontFixerHolder = HighDpiTools.CreateFontHighDpiFixerHolder(font, graphics, this);
				TextRenderer.DrawText(graphics, text, fontFixerHolder.Font, boundsAdjusted, color, flags);
				// Example: bounds with Y 8 and height 72, a title measured 24 high and distBottom
				// -6 give Y 26 and height 54 for the link line.
				bounds.Y = bounds.Y + textSize.Height + distBottom;
				bounds.Height = bounds.Height - (textSize.Height + distBottom);

			}

		}


	}
}
