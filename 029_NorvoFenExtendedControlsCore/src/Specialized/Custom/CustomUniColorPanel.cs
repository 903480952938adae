/*
 * Panel that paints a flat background and an optional single line of text, with font, text color
 * and background all taken from the skin manager rather than from stored values. The Font,
 * ForeColor and BackColor getters read the skin each time, and their setters write the skin value
 * to the base, so assigned values are discarded. OnPaintBackground fills with that color, and
 * OnPaint centers the text vertically inside the padding and trims it with an ellipsis. Text
 * changes and DPI changes trigger an immediate repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;


namespace NorvoFen.ExtendedControls.Core.Specialized.Custom
{
	public class CustomUniColorPanel : Panel
	{

		public CustomUniColorPanel()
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

				// Set font and color
				this.Font = ProducerSkinManager.Instance.Common.HeaderBoxFont;
				this.ForeColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.MainFormHeaderBoxTextColor;

			}
		}




		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				// Refresh repaints synchronously, so the new text shows at once instead of waiting
				// for a later invalidation.
				this.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Font Font
		{
			get
			{
				return ProducerSkinManager.Instance.Common.HeaderBoxFont;
			}
			set
			{
				base.Font = ProducerSkinManager.Instance.Common.HeaderBoxFont;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Color ForeColor
		{
			get
			{
				return ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.MainFormHeaderBoxTextColor;
			}
			set
			{
				base.ForeColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.MainFormHeaderBoxTextColor;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Color BackColor
		{
			get
			{
				return ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.BackgroundColor;
			}
			set
			{
				base.BackColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.BackgroundColor;
			}
		}




		protected override void OnPaintBackground(PaintEventArgs e)
		{

			// Just do background color
			base.OnPaintBackground(e);

			// Because the getter returns the skin's background, the fill is only skipped when the
			// skin itself uses Transparent; in that case whatever the base painted stays.
			if (this.BackColor != Color.Transparent)
			{
				e.Graphics.Clear(this.BackColor);
			}

		}





		protected override void OnPaint(PaintEventArgs e)
		{

			base.OnPaint(e);

			if (!string.IsNullOrEmpty(this.Text))
			{
				Rectangle prect = this.ClientRectangle;
				// Example: a 200 x 30 client area with padding 5 on each side gives (5, 5, 190,
				// 20).
				Rectangle prectPadded = new Rectangle(prect.Left + this.Padding.Left, prect.Top + this.Padding.Top, prect.Width - this.Padding.Horizontal, prect.Height - this.Padding.Vertical);

				StringFormat frm = new StringFormat { Trimming = StringTrimming.EllipsisCharacter };

				// The holder wraps the font for this graphics and control, and it is disposed once
				// the text is drawn.
				using (HighDpiFontFixerHolder font = HighDpiTools.CreateFontHighDpiFixerHolder(this.Font, e.Graphics, this))
				{
					int fontHeight = font.Font.Height;
					// The text box is one font-height tall and is centered with integer division:
					// a padded height of 20 and a font height of 16 put its top at 5 + 2 = 7.
					Rectangle prectText = new Rectangle(prectPadded.Left, prectPadded.Top + (prectPadded.Height - fontHeight) / 2, prectPadded.Width, fontHeight);

					Brush foreBrush = ProducerSkinManager.Instance.GetUntranslatedBrush(this.ForeColor);
					e.Graphics.DrawString(this.Text, font.Font, foreBrush, prectText, frm);
				}
			}

		}



		/// <summary>
		/// After a DPI change the panel is repainted so the text is laid out again with the new
		/// scaling.
		/// </summary>
		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			base.OnDpiChangedAfterParent(e);
			HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
			this.Refresh();
		}


	}
}
