/*
 * A panel that paints itself from the skin manager: a skin-colored background, an optional image
 * stretched nine-slice style by IntelligentMargins over the client area, and a single line of
 * text. Outside design mode the constructor turns on double-buffered user painting and takes its
 * font and colors from the current skin, so it reads ProducerSkinManager.Instance and needs a
 * current skin. Painting runs OnPaintBackground, then OnPaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

namespace NorvoFen.ExtendedControls.Core.Specialized.Custom
{
	public class Custom9X9ImagePanel : Panel
	{
		private Image? _intelligentBackgroundImage;

		public Custom9X9ImagePanel()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				DoubleBuffered = true;
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.UserPaint, true);
				// ResizeRedraw repaints the whole panel on resize, since every nine-slice cell and
				// the centered text depend on the size.
				SetStyle(ControlStyles.ResizeRedraw, true);
				UpdateStyles();

				Font = ProducerSkinManager.Instance.Common.HeaderBoxFont;
				var skin = ProducerSkinManager.Instance.CurrentSkin;
				ForeColor = skin.DialogElementAppearanceInfos.DialogElementTextColor;
				BackColor = skin.DialogElementAppearanceInfos.DialogBackgroundColor;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual Image? IntelligentBackgroundImage
		{
			get { return _intelligentBackgroundImage; }
			set
			{
				this._intelligentBackgroundImage = value;
				// Raising BackgroundImageChanged lets listeners of the base event react to the
				// custom image too.
				OnBackgroundImageChanged(EventArgs.Empty);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public virtual Padding IntelligentMargins { get; set; }

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// The fill uses the skin's dialog background color rather than BackColor, and a
			// Transparent BackColor skips it.
			if (BackColor != Color.Transparent)
			{
				e.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor), Bounds);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// BackgroundImage
			if (IntelligentBackgroundImage != null)
				ScaledImageDrawHelper.DrawImage(e.Graphics, IntelligentBackgroundImage!, IntelligentMargins, ClientRectangle, null);
			// Text
			if (string.IsNullOrEmpty(Text))
				return;
			Rectangle clientRectangle = ClientRectangle;
			Rectangle rect = new Rectangle(clientRectangle.Left + Padding.Left, clientRectangle.Top + Padding.Top, clientRectangle.Width - Padding.Horizontal, clientRectangle.Height - Padding.Vertical);
			int fontHeight = Font.Height;
			// Vertically centers one font-height line: client height 40 with padding 5 top and
			// bottom gives rect height 30, and font height 13 puts the line at 5 + (30 - 13) / 2 =
			// 13.
			Rectangle layoutRectangle = new Rectangle(rect.Left, rect.Top + (rect.Height - fontHeight) / 2, rect.Width, fontHeight);
			StringFormat format = new StringFormat()
			{
				Trimming = StringTrimming.EllipsisCharacter
			};
			// Text is drawn with the skin's HeaderBoxFont through the high-DPI holder, not with
			// the Font property.
			using (var holder = HighDpiTools.CreateFontHighDpiFixerHolder(ProducerSkinManager.Instance.Common.HeaderBoxFont, e.Graphics, this))
			{
				e.Graphics.DrawString(Text, holder.Font, ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor), layoutRectangle, format);
			}
		}
	}
}
