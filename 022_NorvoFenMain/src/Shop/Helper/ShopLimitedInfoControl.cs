/*
 * A fixed-height clickable bar that invites the user to upgrade for the online shop. It takes its
 * colours, font and height from the current skin. A click starts an online command chosen by
 * license type. When the license already includes the shop feature, the bar removes itself when
 * its form loads and shrinks the form by its own height. The Size, Height, MinimumSize,
 * MaximumSize and Padding members pin its height and width range.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Specialized;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.Sys;
using LicenseManager = NorvoFen.LicensingV17.LicenseManager;

namespace NorvoFen.Main.Shop.Helper
{
   public class ShopLimitedInfoControl : Control
   {
      private readonly int _myHeight;
      private readonly Color _myForeColor;
      private readonly Color _myBackColor;
      private readonly Color _myLineColor;
      private readonly Font _myFont;
      private readonly Font _myUnderlineFont;
      /// <summary>
      /// Set once the form's Load handler is attached, so later parent changes do not attach it
      /// again.
      /// </summary>
      private bool _connected;

      public ShopLimitedInfoControl()
      {
         if (!DesignModeHelper.IsDesignMode)
         {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.StandardClick, true);
            this.UpdateStyles();
         }

         var topDialogInfoBarAppearanceInfos = ProducerSkinManager.Instance.CurrentSkin.TopDialogInfoBarAppearanceInfos;
         // Font height plus 16 pixels of spacing plus 1 for the bottom line; a 13-pixel font gives
         // 30.
         this._myHeight = topDialogInfoBarAppearanceInfos.Font.Height + 16 + 1;
         this._myForeColor = topDialogInfoBarAppearanceInfos.TextColor;
         this._myBackColor = topDialogInfoBarAppearanceInfos.BackgroundColor;
         this._myLineColor = topDialogInfoBarAppearanceInfos.LineColor;
         this._myFont = topDialogInfoBarAppearanceInfos.Font;
         // Owned by this control and disposed with it; the skin font is not disposed here.
         this._myUnderlineFont = new Font(topDialogInfoBarAppearanceInfos.Font, FontStyle.Underline);
         this.BackColor = Color.White;
         this.Height = this._myHeight;
         this.Cursor = Cursors.Hand;
         this.TabStop = false;
      }

      protected override void OnClick(EventArgs e)
      {
         base.OnClick(e);
         // The online command is one of two, chosen by whether the license is freeware.
         MainHost.Instance.ExecuteOnlineCommand(LicenseManager.Instance.IsFreeware ? "want-unlimited-onlineshop-from-freeware" : "want-unlimited-onlineshop-from-express");
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            _myUnderlineFont.CheckDispose();
         }

         base.Dispose(disposing);
      }

      protected override void OnParentChanged(EventArgs e)
      {
         base.OnParentChanged(e);

         // The shop feature is licensed, so the bar is not needed; if no DevExpressXtraFormBase is
         // found yet, a later parent change can try again.
         if (!DesignModeHelper.IsDesignMode && ShopLimitedInfoHelper.IsUnlimited && !_connected)
         {
            var form = FindForm() as DevExpressXtraFormBase;
            if (form != null)
            {
               form.Load += (a, b) =>
               {
                  Parent.Controls.Remove(this);

                  // A zero minimum height means no minimum, so subtracting there would produce a
                  // negative value.
                  if (form.MinimumSize.Height > 0)
                     form.MinimumSize = form.MinimumSize with { Height = form.MinimumSize.Height - this.Height };
                     
                  // this.Height still returns the fixed bar height after removal, so the form
                  // loses exactly the space the bar took.
                  form.Height -= this.Height;

                  if (form.TopLevel)
                     form.PublicCenterToScreen();
                  else
                     form.PublicCenterToParent();
               };

               this._connected = true;
            }
         }
      }

      public new Size Size
      {
         // These members hide the base ones with new, so the height is enforced only through this
         // type; the Size setter keeps the width and forces the fixed height.
         get => new(base.Size.Width, this._myHeight);
         set
         {
            var temp = value;
            temp.Height = this._myHeight;
            base.Size = temp;
         }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public new int Height
      {
         get => this._myHeight;
         set => base.Height = this._myHeight;
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override Size MaximumSize
      {
         // Width may range from 340 to 4096 pixels, and height is always the fixed bar height.
         get => new(4096, this._myHeight);
         set => base.MaximumSize = new Size(4096, this._myHeight);
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public override Size MinimumSize
      {
         get => new(340, this._myHeight);
         set => base.MinimumSize = new Size(340, this._myHeight);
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
         // A repaint on every move and on leave lets OnPaint switch between the normal and
         // underlined fonts.
         this.Invalidate();
      }

      protected override void OnMouseLeave(EventArgs e)
      {
         base.OnMouseLeave(e);
         this.Invalidate();
      }

      protected override void OnPaintBackground(PaintEventArgs e)
      {
         base.OnPaintBackground(e);
         // The skin background replaces the White BackColor set in the constructor unless
         // BackColor is Transparent.
         if (this.BackColor != Color.Transparent)
            e.Graphics.Clear(this._myBackColor);
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         base.OnPaint(e);

         if (DesignModeHelper.IsDesignMode)
         {
            e.Graphics.Clear(Color.DarkOrange);
            return;
         }

         e.Graphics.Clear(this._myBackColor);

         using (var linePen = new Pen(this._myLineColor))
         {
            var tempRect = ClientRectangle;
            // Shrinking by one pixel puts the line on the last visible row of pixels rather than
            // just outside the client area.
            tempRect.Width--;
            tempRect.Height--;
            e.Graphics.DrawLine(linePen, new Point(tempRect.Left, tempRect.Bottom), new Point(tempRect.Right, tempRect.Bottom));
         }

         var middleRect = ClientRectangle;
         // With a 30-pixel height, a 4-pixel inset leaves 22; a 13-pixel font gives an offset of
         // (22-13)/2 = 4, so the text starts at Y = 8 with a height of 18.
         middleRect.Inflate(-4, -4);

         var text = string.IsNullOrWhiteSpace(this.Text) ? "Onlineshop ab Business-Version. Klick für Infos!" : this.Text.Trim();
         var font = this.isHover && this._myUnderlineFont != null
                    ? this._myUnderlineFont
                    : this._myFont;
         var textTopOffset = (middleRect.Height - font.Height) / 2;

         var textRect = middleRect with { Y = middleRect.Y + textTopOffset, Height = middleRect.Height - textTopOffset };
         TextRenderer.DrawText(e.Graphics, text, font, textRect, this._myForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding);
      }

      /// <summary>
      /// Hover is worked out from the current mouse position at paint time instead of being tracked
      /// through events.
      /// </summary>
      private bool isHover => ClientRectangle.Contains(PointToClient(MousePosition));
   }
}
