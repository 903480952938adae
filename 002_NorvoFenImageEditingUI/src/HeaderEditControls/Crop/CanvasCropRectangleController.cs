/*
 * Lets the user place, move and resize a crop frame over the canvas picture box, and darkens
 * everything outside it. The frame is kept as two points in picture-box pixels, _startPos and
 * _endPos. On mouse down the hit test picks the handle under the cursor. Each left-drag move then
 * passes its delta to a shape-specific adjust method and invalidates the box so Paint redraws it.
 * RealSelectionRectangle and PositionRectangle convert between picture-box pixels and
 * working-image pixels using the ratio of box size to image size, and painting reports image-pixel
 * size changes through RealSizeChanged. SetCropRatio selects the hit-test, adjust and paint paths,
 * and TranslateRatio computes a centred starting frame for a ratio.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.ImageEditing.UI.Canvas;
using NorvoFen.ImageEditing.UI.UIImageOperations;
using EngineCropType = NorvoFen.ImageEditing.Core.ImageOperations.CropImageOperation.CropType;


namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Crop
{
   /// <summary>
   /// Holds no frame until PositionRectangle or the RealSelectionRectangle setter stores one. Until
   /// then every hit test returns None, so no drag can begin.
   /// </summary>
   internal sealed class CanvasCropRectangleController
   {
      /// <summary>
      /// Subscribes to the canvas events right away through Attach, so the controller reacts to
      /// mouse and paint from construction until Detach is called.
      /// </summary>
      public CanvasCropRectangleController(ImageCanvasControl canvasControl)
      {
         _canvasControl = canvasControl;
         Attach();
      }

      // start position + end position to rectangle
      private RectangleF selectionRectangle
      {
         get
         {
            // With either point unset the frame is RectangleF.Empty. The hit tests treat Empty as
            // no frame, and a zero-size frame at (0,0) compares equal to Empty as well.
            if (!_startPos.HasValue || !_endPos.HasValue)
            {
               return RectangleF.Empty;
            }
            return getSelectionRectangle(_startPos.Value, _endPos.Value);
         }
      }

      /// <summary>
      /// Converts the frame from picture-box pixels to image pixels by dividing by the box-to-image
      /// factors. For example, an image of 2000×1000 shown in a 500×250 box gives factors of 0.25,
      /// so a frame at X 100 with width 50 becomes X 400 with width 200.
      /// </summary>
      public RectangleF RealSelectionRectangle
      {
         get
         {
            // display factors
            Size dim = _canvasControl.GetWorkingCopyImage()?.Size ?? default;
            Size canvasSize = _canvasControl.CanvasPictureBox.Size;
            float widthCanvasFactor = (float)canvasSize.Width / dim.Width;
            float heightCanvasFactor = (float) canvasSize.Height / dim.Height;
            RectangleF r = selectionRectangle;
            return new RectangleF(r.X / widthCanvasFactor, r.Y / heightCanvasFactor, r.Width/widthCanvasFactor,r.Height/heightCanvasFactor);
         }

         set
         {
            // Passes adjustFactor as true, so the assigned value is read as image pixels and
            // scaled into picture-box pixels.
            PositionRectangle(value, true);
         }
      }

      /// <summary>
      /// With adjustFactor the rectangle is taken as image pixels and multiplied by the
      /// box-to-image factors; without it the rectangle is used as picture-box pixels, as
      /// TranslateRatio returns. The top-left corner becomes _startPos and the bottom-right corner
      /// becomes _endPos.
      /// </summary>
      public void PositionRectangle(RectangleF rectangle, bool adjustFactor)
      {
         if (adjustFactor)
         {
            // display factors
            Size dim = _canvasControl.GetWorkingCopyImage()?.Size ?? default;
            Size canvasSize = _canvasControl.CanvasPictureBox.Size;
            var widthCanvasFactor = (float)canvasSize.Width / dim.Width;
            var heightCanvasFactor = (float) canvasSize.Height / dim.Height;
            rectangle =
               new RectangleF(rectangle.X * widthCanvasFactor, rectangle.Y * heightCanvasFactor, rectangle.Width * widthCanvasFactor,
                  rectangle.Height * heightCanvasFactor);
         }

         this._startPos = rectangle.Location;
         this._endPos = new PointF(rectangle.Right, rectangle.Bottom);
         // Repainting also runs the size check that may raise RealSizeChanged.
         _canvasControl.CanvasPictureBox.Invalidate();
      }


      /// <summary>
      /// Raised from inside the Paint handler, and only when the frame's size in image pixels
      /// differs from the size last reported.
      /// </summary>
      public event EventHandler<RealSizeChangedEventArgs> RealSizeChanged;

      /// <summary>
      /// Circle and Ellipse both map to the engine's ellipse crop; every other ratio maps to a
      /// rectangle crop.
      /// </summary>
      public EngineCropType CropType
      {
         get
         {
            switch (_ratio)
            {
               case CropRatio.Circle:
               case CropRatio.Ellipse:
                  return EngineCropType.Ellipse;
               default:
                  return EngineCropType.Rectangle;
            }
         }
      }


      public void Attach()
      {
         // Guards against a second subscription, which would run each handler twice per event.
         if (_attached)
         {
            return;
         }

         _canvasControl.CanvasPictureBox.MouseDown += CanvasPictureBox_MouseDown;
         _canvasControl.CanvasPictureBox.MouseMove += CanvasPictureBox_MouseMove;
         _canvasControl.CanvasPictureBox.Paint += CanvasPictureBox_Paint;
         // Scrolling the panel repaints the picture box so the overlay and frame are drawn again.
         _canvasControl.CanvasPanel.Scroll += CanvasPanel_Scroll;
         _attached = true;
      }

      public void Detach()
      {
         if (!_attached)
         {
            return;
         }
         _canvasControl.CanvasPictureBox.MouseDown -= CanvasPictureBox_MouseDown;
         _canvasControl.CanvasPictureBox.MouseMove -= CanvasPictureBox_MouseMove;
         _canvasControl.CanvasPictureBox.Paint -= CanvasPictureBox_Paint;
         _canvasControl.CanvasPanel.Scroll -= CanvasPanel_Scroll;
         _attached = false;
      }

      private void CanvasPanel_Scroll(object sender, ScrollEventArgs e)
      {
         _canvasControl.CanvasPictureBox.Invalidate();
      }

      /// <summary>
      /// Identifies the part of the frame under the cursor. It chooses the cursor shape and the
      /// adjust path used for a drag.
      /// </summary>
      private enum MouseHit
      {
         None,
         LeftTop, Top, RightTop,
         Right, RightBottom, Bottom,
         LeftBottom, Left,
         Inside
      }

      /// <summary>
      /// Circle and Ellipse frames are hit-tested at their four side midpoints and against the
      /// ellipse; all other ratios use the rectangle test.
      /// </summary>
      private MouseHit hitTest()
      {
         switch (_ratio)
         {
            case CropRatio.Circle:
            case CropRatio.Ellipse:
               return hitTestCircle();
            default:
               return hitTestRectangle();
         }
      }

      /// <summary>
      /// Reads the cursor from Control.MousePosition rather than from event arguments. It first
      /// tests 20×20 squares centred on the left, top, right and bottom handle points in that
      /// order, and the first match wins. Only after that does it test whether the cursor lies
      /// inside the ellipse.
      /// </summary>
      private MouseHit hitTestCircle()
      {
         Point p = _canvasControl.CanvasPictureBox.PointToClient(Control.MousePosition);
         RectangleF mouseRect = new RectangleF(p, new SizeF(1,1));
         
         RectangleF rr = selectionRectangle;
         if (rr == RectangleF.Empty)
         {
            return MouseHit.None;
         }
         SelectionCircle sc = rr;
         RectangleF rleft = new RectangleF(sc.A.X - 10, sc.A.Y - 10, 20, 20);
         if (rleft.IntersectsWith(mouseRect))
         {
            return MouseHit.Left;
         }
         RectangleF rtop = new RectangleF(sc.B.X - 10, sc.B.Y - 10, 20, 20);
         if (rtop.IntersectsWith(mouseRect))
         {
            return MouseHit.Top;
         }
         RectangleF rright = new RectangleF(sc.C.X - 10, sc.C.Y - 10, 20, 20);
         if (rright.IntersectsWith(mouseRect))
         {
            return MouseHit.Right;
         }
         RectangleF rbottom = new RectangleF(sc.D.X - 10, sc.D.Y - 10, 20, 20);
         if (rbottom.IntersectsWith(mouseRect))
         {
            return MouseHit.Bottom;
         }
         // Uses the ellipse equation with centre (cx, cy) and semi-axes a and b. For a frame at
         // (100,100) sized 200×100 the centre is (200,150), a is 100 and b is 50. The point
         // (250,170) gives 0.25 + 0.16 = 0.41, which is at most 1, so it counts as Inside.
         float x = p.X, y = p.Y;
         float cx = rr.Left + (rr.Right - rr.Left)/2;
         float cy = rr.Top + (rr.Bottom - rr.Top) / 2;
         float a = (rr.Right - rr.Left) / 2;
         float b = (rr.Bottom - rr.Top) / 2;
         if (Math.Pow(x - cx,2) / Math.Pow(a,2) + (Math.Pow(y-cy,2))/Math.Pow(b,2) <= 1)
         {
            return MouseHit.Inside;
         }
         return MouseHit.None;
      }

      /// <summary>
      /// Tests 20×20 squares centred on the corners first, then 10-pixel strips along each edge
      /// between those squares, and finally the interior. Because of this order, a corner wins
      /// where its square overlaps an edge strip.
      /// </summary>
      private MouseHit hitTestRectangle()
      {
         Point p = _canvasControl.CanvasPictureBox.PointToClient(Control.MousePosition);
         
         RectangleF mouseRect = new RectangleF(p, new SizeF(1,1));
         RectangleF r = selectionRectangle;
         if (r == RectangleF.Empty)
         {
            return MouseHit.None;
         }
         RectangleF rleftTop = new RectangleF(r.Left - 10, r.Top - 10, 20, 20);
         if (rleftTop.IntersectsWith(mouseRect))
         {
            return MouseHit.LeftTop;
         }
         RectangleF rrightTop = new RectangleF(r.Right - 10, r.Top - 10, 20, 20);
         if (rrightTop.IntersectsWith(mouseRect))
         {
            return MouseHit.RightTop;
         }
         RectangleF rrightBottom = new RectangleF(r.Right - 10, r.Bottom - 10, 20, 20);
         if (rrightBottom.IntersectsWith(mouseRect))
         {
            return MouseHit.RightBottom;
         }
         RectangleF rleftBottom = new RectangleF(r.Left - 10, r.Bottom - 10, 20, 20);
         if (rleftBottom.IntersectsWith(mouseRect))
         {
            return MouseHit.LeftBottom;
         }
         // Edge strips reach 5 pixels into the frame. For fixed ratios an edge hit returns None
         // instead of falling through to Inside, so pressing just inside an edge neither moves nor
         // resizes the frame.
         RectangleF rtop = new RectangleF(r.Left + 10, r.Top - 5, r.Width - 20, 10);
         if (rtop.IntersectsWith(mouseRect))
         {
            return limitBorderHitsToRatio(MouseHit.Top);
         }
         RectangleF rright = new RectangleF(r.Right - 5, r.Top + 10, 10, r.Height - 20);
         if (rright.IntersectsWith(mouseRect))
         {
            return limitBorderHitsToRatio(MouseHit.Right);
         }
         RectangleF rbottom = new RectangleF(r.Left + 10, r.Bottom - 5, r.Width - 20, 10);
         if (rbottom.IntersectsWith(mouseRect))
         {
            return limitBorderHitsToRatio(MouseHit.Bottom);
         }
         RectangleF rleft = new RectangleF(r.Left - 5, r.Top + 10, 10, r.Height - 20);
         if (rleft.IntersectsWith(mouseRect))
         {
            return limitBorderHitsToRatio(MouseHit.Left);
         }
         if (r.IntersectsWith(mouseRect))
         {
            return MouseHit.Inside;
         }
         return MouseHit.None;
      }

      /// <summary>
      /// Only the Custom ratio allows single-edge resizing. Every other ratio turns an edge hit
      /// into None.
      /// </summary>
      private MouseHit limitBorderHitsToRatio(MouseHit mouseHit)
      {
         if (_ratio != CropRatio.Custom)
         {
            return MouseHit.None;
         }
         return mouseHit;
      }

      /// <summary>
      /// Diagonal cursors follow the corner: LeftTop and RightBottom use NWSE, while RightTop and
      /// LeftBottom use NESW.
      /// </summary>
      private void changeMouseCursor()
      {
         MouseHit mouseHit = hitTest();
         switch (mouseHit)
         {
            case MouseHit.None:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.Default;
               break;
            case MouseHit.LeftTop:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeNWSE;
               break;
            case MouseHit.Top:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeNS;
               break;
            case MouseHit.RightTop:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeNESW;
               break;
            case MouseHit.Right:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeWE;
               break;
            case MouseHit.RightBottom:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeNWSE;
               break;
            case MouseHit.Bottom:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeNS;
               break;
            case MouseHit.LeftBottom:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeNESW;
               break;
            case MouseHit.Left:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeWE;
               break;
            case MouseHit.Inside:
               _canvasControl.CanvasPictureBox.Cursor = Cursors.SizeAll;
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }
      }
      
      private void CanvasPictureBox_MouseDown(object sender, MouseEventArgs e)
      {
         // A press that misses the frame clears the drag state, so the moves that follow change
         // nothing.
         if (hitTest() == MouseHit.None)
         {
            _tempStartPos = null;
            _startHit = MouseHit.None;
            return;
         }

         // The press point seeds the first move delta. The handle under the cursor stays fixed for
         // the whole drag, even if the cursor leaves it.
         _tempStartPos = e.Location;
         
         _startHit = hitTest();
      }

      private void CanvasPictureBox_MouseMove(object sender, MouseEventArgs e)
      {
         // The cursor shape is updated only while no button is held, so it keeps its shape during
         // a drag.
         if (e.Button == MouseButtons.None)
         {
            changeMouseCursor();
            return;
         }
         // _tempStartPos and _startHit are cleared by MouseDown when a press misses the frame, so
         // a left drag that did not start on the frame changes nothing.
         if (!e.Button.HasFlag(MouseButtons.Left) || _tempStartPos == null || _startHit == MouseHit.None)
         {
            return;
         }

         // The delta is measured from the previous move event, not from the press. For example, a
         // press at (50,50) followed by moves to (53,51) and (55,51) gives deltas of (3,1) and
         // then (2,0).
         var delta = new PointF(e.Location.X - _tempStartPos.Value.X,
            e.Location.Y - _tempStartPos.Value.Y);
         adjustSelectionRectangle(_startHit, delta);

         // Storing the current location makes the next delta incremental.
         _tempStartPos = e.Location;
         _canvasControl.CanvasPictureBox.Invalidate();
      }

      private void adjustSelectionRectangle(MouseHit mouseHit, PointF delta)
      {
         // Dragging the interior always moves the whole frame, whatever the ratio.
         if (mouseHit == MouseHit.Inside)
         {
            adjustSelectionRectangle_Move(delta);
            return;
         }
         switch (_ratio)
         {
            case CropRatio.Custom:
               adjustSelectionRectangle_Custom(mouseHit, delta);
               break;
            case CropRatio.Circle:
               adjustSelectionRectangle_Circle(mouseHit, delta);
               break;
            case CropRatio.Ellipse:
               adjustSelectionRectangle_Ellipse(mouseHit, delta);
               break;
            // Square and the fixed ratios take this default branch.
            default:
               adjustSelectionRectangle_FixRatio(mouseHit, delta);
               break;
         }
      }

      /// <summary>
      /// Any of the four handles grows or shrinks all sides by the same amount around the frame's
      /// centre, so width and height each change by twice the offset and their difference is kept.
      /// The drag is converted into an outward offset: dragging left on the Left handle or right on
      /// the Right handle gives a positive value.
      /// </summary>
      private void adjustSelectionRectangle_Circle(MouseHit mouseHit, PointF delta)
      {
         PointF sp = _startPos ?? new PointF();
         PointF ep = _endPos ?? new PointF();
         float maxHalfX = _canvasControl.CanvasPictureBox.Width - 1;
         float maxHalfY = _canvasControl.CanvasPictureBox.Height - 1;
         float left = sp.X;
         float top = sp.Y;
         float right = maxHalfX - ep.X;
         float bottom = maxHalfY - ep.Y;
         // Growth is limited by the smallest gap between the frame and the box edges, which lie
         // one pixel inside Width and Height. For example, with sp (30,40), ep (200,180) and a
         // 300×250 box, the gaps are 30, 40, 99 and 69. A Right drag of +50 is therefore cut to
         // 30, giving sp (0,10) and ep (230,210). Shrinking has no limit.
         var maxDeltaBeforProccessingImage = new[] {left, top, right, bottom }.Min();
         float offsetd;
         switch (mouseHit)
         {
            case MouseHit.Left:
               offsetd = -delta.X;
               break;
            case MouseHit.Top:
               offsetd = -delta.Y;
               break;
            case MouseHit.Right:
               offsetd = delta.X;
               break;
            case MouseHit.Bottom:
               offsetd = delta.Y;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(mouseHit));
         }

         if(offsetd > 0)
            offsetd = Math.Min(maxDeltaBeforProccessingImage, offsetd);
         sp.X -= offsetd;
         sp.Y -= offsetd;
         ep.X += offsetd;
         ep.Y += offsetd;

         // If shrinking makes the points cross, normalising through getSelectionRectangle turns
         // _startPos back into the top-left corner.
         RectangleF r = getSelectionRectangle(sp, ep);
         sp = r.Location;
         ep = new PointF(r.Right, r.Bottom);

         _startPos = sp;
         _endPos = ep;
      }

      /// <summary>
      /// Each handle moves only its own side, keeping the opposite side fixed. Every case then
      /// jumps to the shared clamp.
      /// </summary>
      private void adjustSelectionRectangle_Ellipse(MouseHit mouseHit, PointF delta)
      {
         switch (mouseHit)
         {
            case MouseHit.Top:
               _startPos = offset(_startPos ?? new PointF(), 0, delta.Y);
               goto case MouseHit.None;
            case MouseHit.Right:
               _endPos = offset(_endPos ?? new PointF(), delta.X, 0);
               goto case MouseHit.None;
            case MouseHit.Bottom:
               _endPos = offset(_endPos ?? new PointF(), 0, delta.Y);
               goto case MouseHit.None;
            case MouseHit.Left:
               _startPos = offset(_startPos ?? new PointF(), delta.X, 0);
               goto case MouseHit.None;
            // Clamps both points to the range 0 to Width and 0 to Height. Points are not reordered
            // here; selectionRectangle orders them whenever the frame is read.
            case MouseHit.None:
               _startPos = limitResizeRectancle(_startPos ?? new PointF());
               _endPos = limitResizeRectancle(_endPos ?? new PointF());
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(mouseHit));
         }
      }

      /// <summary>
      /// Keeps width divided by height equal to the ratio factor while one corner is dragged and
      /// the opposite corner stays fixed. Edge hits never reach this method because
      /// hitTestRectangle turns them into None for fixed ratios.
      /// </summary>
      private void adjustSelectionRectangle_FixRatio(MouseHit mouseHit, PointF delta)
      {
         PointF sp = _startPos ?? new PointF();
         PointF ep = _endPos ?? new PointF();
         float maxHalfX = _canvasControl.CanvasPictureBox.Width - 1;
         float maxHalfY = _canvasControl.CanvasPictureBox.Height - 1;
         float ratioFactor = getCropRatioFactor();
         // The axis with the larger movement drives the drag, and the other coordinate is derived
         // from the ratio. Ties go to Y, so a delta of (3,3) counts along Y.
         var countingDirection = (Math.Abs(delta.X) > Math.Abs(delta.Y)) ? 
            CountingDirection.X : CountingDirection.Y;
         switch (mouseHit)
         {
            case MouseHit.LeftTop:
               switch (countingDirection)
               {
                  case CountingDirection.X:
                     // For example, with ratio 3:2 (factor 1.5), sp (100,100), ep (400,300) and a
                     // delta of (-30,-5), X drives the drag. sp.X becomes 70 and sp.Y becomes 300
                     // - 330 / 1.5 = 80, which gives a frame of 330×220.
                     sp.X += delta.X;
                     sp.X = limit(sp.X, 0, maxHalfX);
                     
                     sp.Y = ep.Y - Math.Abs(ep.X - sp.X) / ratioFactor;
                     // If the derived coordinate leaves the range 0 to one less than the box size,
                     // it is pinned to that limit and the driving coordinate is recomputed from it
                     // to keep the ratio.
                     if (sp.Y > maxHalfY)
                     {
                        sp.Y = maxHalfY;
                        sp.X = ep.X - Math.Abs(ep.Y - sp.Y) * ratioFactor;
                     }
                     if (sp.Y < 0)
                     {
                        sp.Y = 0;
                        sp.X = ep.X - Math.Abs(ep.Y - sp.Y) * ratioFactor;
                     }
                     break;
                  case CountingDirection.Y:
                     sp.Y += delta.Y;
                     sp.Y = limit(sp.Y, 0, maxHalfY);
                     
                     sp.X = ep.X - Math.Abs(ep.Y - sp.Y) * ratioFactor;
                     if (sp.X > maxHalfX)
                     {
                        sp.X = maxHalfX;
                        sp.Y = ep.Y - Math.Abs(ep.X - sp.X) / ratioFactor;
                     }
                     if (sp.X < 0)
                     {
                        sp.X = 0;
                        sp.Y = ep.Y - Math.Abs(ep.X - sp.X) / ratioFactor;
                     }
                     break;
                  default:
                     throw new ArgumentOutOfRangeException();
               }

               break;
            // A RightTop drag keeps sp.X (the left side) and ep.Y (the bottom side) fixed, because
            // the frame is stored as its top-left and bottom-right points.
            case MouseHit.RightTop:
               switch (countingDirection)
               {
                  case CountingDirection.X:
                     ep.X += delta.X;
                     ep.X = limit(ep.X, 0, maxHalfX);
                     
                     sp.Y = ep.Y - Math.Abs(ep.X - sp.X) / ratioFactor;
                     if (sp.Y > maxHalfY)
                     {
                        sp.Y = maxHalfY;
                        ep.X = sp.X + Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     }
                     if (sp.Y < 0)
                     {
                        sp.Y = 0;
                        ep.X = sp.X + Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     }
                     break;
                  case CountingDirection.Y:
                     sp.Y += delta.Y;
                     sp.Y = limit(sp.Y, 0, maxHalfY);
                     
                     ep.X = sp.X + Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     if (ep.X > maxHalfX)
                     {
                        ep.X = maxHalfX;
                        sp.Y = ep.Y - Math.Abs(ep.X - sp.X) / ratioFactor;
                     }
                     if (ep.X < 0)
                     {
                        ep.X = 0;
                        sp.Y = ep.Y - Math.Abs(ep.X - sp.X) / ratioFactor;
                     }
                     break;
                  default:
                     throw new ArgumentOutOfRangeException();
               }

               break;
            // A RightBottom drag keeps sp, the top-left point, fixed.
            case MouseHit.RightBottom:
               switch (countingDirection)
               {
                  case CountingDirection.X:
                     ep.X += delta.X;
                     ep.X = limit(ep.X, 0, maxHalfX);
                     
                     ep.Y = sp.Y + Math.Abs(sp.X - ep.X) / ratioFactor;
                     if (ep.Y > maxHalfY)
                     {
                        ep.Y = maxHalfY;
                        ep.X = sp.X + Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     }
                     if (ep.Y < 0)
                     {
                        ep.Y = 0;
                        ep.X = sp.X + Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     }
                     break;
                  case CountingDirection.Y:
                     ep.Y += delta.Y;
                     ep.Y = limit(ep.Y, 0, maxHalfY);
                     
                     ep.X = sp.X + Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     if (ep.X > maxHalfX)
                     {
                        ep.X = maxHalfX;
                        ep.Y = sp.Y + Math.Abs(sp.X - ep.X) / ratioFactor;
                     }
                     if (ep.X < 0)
                     {
                        ep.X = 0;
                        ep.Y = sp.Y + Math.Abs(sp.X - ep.X) / ratioFactor;
                     }
                     break;
                  default:
                     throw new ArgumentOutOfRangeException();
               }

               break;
            // A LeftBottom drag keeps ep.X (the right side) and sp.Y (the top side) fixed.
            case MouseHit.LeftBottom:
               switch (countingDirection)
               {
                  case CountingDirection.X:
                     sp.X += delta.X;
                     sp.X = limit(sp.X, 0, maxHalfX);
                     
                     ep.Y = sp.Y + Math.Abs(ep.X - sp.X) / ratioFactor;
                     if (ep.Y > maxHalfY)
                     {
                        ep.Y = maxHalfY;
                        sp.X = ep.X - Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     }
                     if (ep.Y < 0)
                     {
                        ep.Y = 0;
                        sp.X = ep.X - Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     }
                     break;
                  case CountingDirection.Y:
                     ep.Y += delta.Y;
                     ep.Y = limit(ep.Y, 0, maxHalfY);
                     
                     sp.X = ep.X - Math.Abs(sp.Y - ep.Y) * ratioFactor;
                     if (sp.X > maxHalfX)
                     {
                        sp.X = maxHalfX;
                        ep.Y = sp.Y + Math.Abs(ep.X - sp.X) / ratioFactor;
                     }
                     if (sp.X < 0)
                     {
                        sp.X = 0;
                        ep.Y = sp.Y + Math.Abs(ep.X - sp.X) / ratioFactor;
                     }
                     break;
                  default:
                     throw new ArgumentOutOfRangeException();
               }

               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(mouseHit));
         }

         _startPos = sp;
         _endPos = ep;
      }

      /// <summary>
      /// Clamps valueToLimit to the range minValue to maxValue, checking the lower bound first.
      /// </summary>
      private static float limit(float valueToLimit, float minValue, float maxValue)
      {
         if (valueToLimit < minValue)
            return minValue;
         if (valueToLimit > maxValue)
            return maxValue;
         return valueToLimit;
      }

      /// <summary>
      /// Each handle moves only the stored coordinates that belong to it. The mixed corners
      /// RightTop and LeftBottom take one coordinate from each point. Every case then jumps to the
      /// shared clamp.
      /// </summary>
      private void adjustSelectionRectangle_Custom(MouseHit mouseHit, PointF delta)
      {
         switch (mouseHit)
         {
            case MouseHit.LeftTop:
               _startPos = offset(_startPos ?? new PointF(), delta.X, delta.Y);
               goto case MouseHit.None;
            case MouseHit.Top:
               _startPos = offset(_startPos ?? new PointF(), 0, delta.Y);
               goto case MouseHit.None;
            case MouseHit.RightTop:
               _startPos = offset(_startPos ?? new PointF(), 0, delta.Y);
               _endPos = offset(_endPos ?? new PointF(), delta.X, 0);
               goto case MouseHit.None;
            case MouseHit.Right:
               _endPos = offset(_endPos ?? new PointF(), delta.X, 0);
               goto case MouseHit.None;
            case MouseHit.RightBottom:
               _endPos = offset(_endPos ?? new PointF(), delta.X, delta.Y);
               goto case MouseHit.None;
            case MouseHit.Bottom:
               _endPos = offset(_endPos ?? new PointF(), 0, delta.Y);
               goto case MouseHit.None;
            case MouseHit.LeftBottom:
               _startPos = offset(_startPos ?? new PointF(), delta.X, 0);
               _endPos = offset(_endPos ?? new PointF(), 0, delta.Y);
               goto case MouseHit.None;
            case MouseHit.Left:
               _startPos = offset(_startPos ?? new PointF(), delta.X, 0);
               goto case MouseHit.None;
            case MouseHit.None:
               _startPos = limitResizeRectancle(_startPos ?? new PointF());
               _endPos = limitResizeRectancle(_endPos ?? new PointF());
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(mouseHit));
         }
      }

      /// <summary>
      /// Shifts both points by the delta and then pushes the frame back inside the box without
      /// changing its size.
      /// </summary>
      private void adjustSelectionRectangle_Move(PointF delta)
      {
         PointF sp = offset(_startPos ?? new PointF(), delta.X, delta.Y);
         PointF ep = offset(_endPos ?? new PointF(), delta.X, delta.Y);
         limitMoveRectancle(ref sp, ref ep);
         // Called a second time with the points swapped because limitMoveRectancle checks the
         // lower edges only on its first argument and the upper edges only on its second. The swap
         // also covers a frame whose stored points have crossed.
         limitMoveRectancle(ref ep, ref sp);
         _startPos = sp;
         _endPos = ep;
      }

      /// <summary>
      /// Returns width divided by height for the fixed ratios. Only ratios that the default branch
      /// of adjustSelectionRectangle sends to the fixed-ratio path reach this method; Custom and
      /// Ellipse would throw here.
      /// </summary>
      private float getCropRatioFactor()
      {
         switch (_ratio)
         {
            case CropRatio.Square:
               return 1;
            case CropRatio.Ratio3To2:
               return 1.5f;
            case CropRatio.Ratio4To3:
               return 4F/3;
            case CropRatio.Ratio16To9:
               return 16F/9;
            case CropRatio.Circle:
               return 1;
            default:
               throw new IndexOutOfRangeException();
         }
      }

      /// <summary>
      /// Translates both points together, so the frame keeps its size. For example, with a 300-wide
      /// box, sp.X 250 and ep.X 320, both points shift by -20, so the right side ends at 300. When
      /// the frame is larger than the box, the last correction applied wins.
      /// </summary>
      private void limitMoveRectancle(ref PointF sp, ref PointF ep)
      {
         var maxHalfX = _canvasControl.CanvasPictureBox.Width;
         var maxHalfY = _canvasControl.CanvasPictureBox.Height;
         if (sp.X < 0 || sp.Y < 0 || ep.X >= maxHalfX || ep.Y >= maxHalfY)
         {
            if (sp.X < 0)
            {
               ep = offset(ep, -sp.X, 0);
               sp = offset(sp, -sp.X, 0);
            }
            if (sp.Y < 0)
            {
               ep = offset(ep, 0, -sp.Y);
               sp = offset(sp, 0, -sp.Y);
            }
            if (ep.X >= maxHalfX)
            {
               sp = offset(sp, -(ep.X - maxHalfX), 0);
               ep = offset(ep, -(ep.X - maxHalfX), 0);
            }
            if (ep.Y >= maxHalfY)
            {
               sp = offset(sp, 0, -(ep.Y - maxHalfY));
               ep = offset(ep, 0, -(ep.Y - maxHalfY));
            }
         }
      }

      /// <summary>
      /// Clamps a single point to the range 0 to Width and 0 to Height. Used after resizing, so
      /// unlike a move it can change the frame's size.
      /// </summary>
      private PointF limitResizeRectancle(PointF pos)
      {
         pos = new PointF(Math.Max(pos.X, 0), Math.Max(pos.Y, 0));
         pos = new PointF(Math.Min(pos.X, _canvasControl.CanvasPictureBox.Width), Math.Min(pos.Y, _canvasControl.CanvasPictureBox.Height));
         return pos;
      }

      private static PointF offset(PointF value, float dx, float dy)
      {
         return new PointF(value.X + dx, value.Y + dy);
      }

      private void checkHandleRealSelectionRectangleSizeChanged()
      {
         // Compares sizes in image pixels. The stored size starts at zero, so the first frame with
         // a non-zero size raises the event.
         RectangleF rr = RealSelectionRectangle;
         if (rr.Size == _prevRealSelectionRectangleSize)
         {
            return;
         }

         _prevRealSelectionRectangleSize = rr.Size;
         // Handlers run inside the Paint handler, because this check is reached from painting.
         RealSizeChanged?.Invoke(this, new RealSizeChangedEventArgs(rr.Size));
      }

      private void CanvasPictureBox_Paint(object sender, PaintEventArgs e)
      {
         // Paints nothing until both points exist.
         if (!_startPos.HasValue || !_endPos.HasValue)
         {
            return;
         }
         switch (_ratio)
         {
            case CropRatio.Circle:
            case CropRatio.Ellipse:
               paintCircle(e.Graphics);
               break;
            default:
               paintRectangle(e.Graphics);
               break;
         }

         // The size label is drawn last so it appears above the overlay and the frame.
         paintDimensionsText(e.Graphics);
      }

      /// <summary>
      /// Shows the frame size in image pixels, rounded with Math.Round's default mode, which rounds
      /// halves to even, so 2.5 shows as 2. The label is centred horizontally on the frame and
      /// placed above it, with a gap of half the text height.
      /// </summary>
      private void paintDimensionsText(Graphics graphics)
      {
         RectangleF r = selectionRectangle;
         using (var b = new SolidBrush(Color.FromArgb(100, Color.White)))
         {
            using (var s = new SolidBrush(Color.FromArgb(200, Color.Black)))
            {
               RectangleF realSelectionRectangle = RealSelectionRectangle;
               checkHandleRealSelectionRectangleSizeChanged();

               string t = $"{Math.Round(realSelectionRectangle.Width)} × {Math.Round(realSelectionRectangle.Height)}";
               Font font = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogSmallControlFont;
               SizeF ss = graphics.MeasureString(t, font);
               var top = ss.Height/2;
               var left = (r.Left + (r.Width - ss.Width)/2);
               var y = r.Top - ss.Height - top;
               // If the label would rise above the top of the box, it moves inside the frame just
               // below its top edge. For example, with text 14 high and the frame top at 10, y
               // starts at 10 - 14 - 7 = -11 and becomes 17.
               if (y < 0)
               {
                  y = r.Top + top;
               }
               // If the label still does not fit inside the frame, it moves below the frame.
               if (y + ss.Height > r.Bottom)
               {
                  y = r.Bottom + top;
               }
               // A frame narrower than the label plus its side margins also sends an inside label
               // below the frame.
               if (r.Width <= ss.Width + 2 * top && Math.Abs(y - (r.Top +top)) < 0.001f)
               {
                  y = r.Bottom + top;
               }
               // The light copy is drawn first and the dark copy second, offset one pixel right
               // and down, so the light copy shows along the top and left edges of the text.
               graphics.DrawString(t, font, b, left, y);
               graphics.DrawString(t, font, s, (left + 1), (y + 1));
            }
         }
      }

      /// <summary>
      /// Darkens the outside with four bands that do not overlap: full width above the frame, left
      /// and right of it across the frame's rows, and full width below it.
      /// </summary>
      private void paintRectangle(Graphics graphics)
      {
         ImageExceptionProtector.Protect(() =>
         {
            using (var p = new Pen(Color.FromArgb(200, Color.Gray), 2.0F))
            {
               p.DashStyle = DashStyle.Solid;
               RectangleF r = selectionRectangle;
               var r1 = new RectangleF(0, 0, _canvasControl.CanvasPictureBox.Width, r.Top);
               var r2 = new RectangleF(0, r.Top, r.Left, r.Height);
               var r3 = new RectangleF(r.Right, r.Top, _canvasControl.CanvasPictureBox.Width - r.Right, r.Height);
               var r4 = new RectangleF(0, r.Bottom, _canvasControl.CanvasPictureBox.Width, _canvasControl.CanvasPictureBox.Height - r.Bottom);
               // The source rectangle leaves out the last two columns and rows of the overlay
               // image.
               var rs = new RectangleF(0, 0, UIImageEditingResourcesHolder.OverlayBlack.Width - 2,
                  UIImageEditingResourcesHolder.OverlayBlack.Height - 2);
               graphics.DrawImage(UIImageEditingResourcesHolder.OverlayBlack, r1, rs, GraphicsUnit.Pixel);
               graphics.DrawImage(UIImageEditingResourcesHolder.OverlayBlack, r2, rs, GraphicsUnit.Pixel);
               graphics.DrawImage(UIImageEditingResourcesHolder.OverlayBlack, r3, rs, GraphicsUnit.Pixel);
               graphics.DrawImage(UIImageEditingResourcesHolder.OverlayBlack, r4, rs, GraphicsUnit.Pixel);
               graphics.DrawRectangles(p, new[] { r });
               var image = UIImageEditingResourcesHolder.Bullet;
               // Corner bullets are drawn unscaled, but they are centred using the width and
               // height returned by CalculateDpiAwareSize.
               var w = HighDpiFormCalculationHelper.CalculateDpiAwareSize(_canvasControl, image.Width, 0);
               var h = HighDpiFormCalculationHelper.CalculateDpiAwareSize(_canvasControl, image.Height, 0);
               graphics.DrawImageUnscaled(image, r.X - w / 2f, r.Y - h / 2f);
               graphics.DrawImageUnscaled(image, r.Right - w / 2f, r.Y - h / 2f);
               graphics.DrawImageUnscaled(image, r.X - w / 2f, r.Bottom - h / 2f);
               graphics.DrawImageUnscaled(image, r.Right - w / 2f, r.Bottom - h / 2f);
            }
         });
      }

      /// <summary>
      /// Excludes the ellipse from the clip and then draws the overlay over the whole box, so only
      /// the area outside the ellipse is darkened.
      /// </summary>
      private void paintCircle(Graphics graphics)
      {
         ImageExceptionProtector.Protect(() =>
         {
            RectangleF rr = selectionRectangle;
            SelectionCircle sc = rr;
            using (var path = new GraphicsPath())
            {
               path.AddEllipse(rr);
               using (var region = new Region(path))
               {
                  graphics.ExcludeClip(region);
                  var rickey = new RectangleF(new PointF(0,0), _canvasControl.CanvasPictureBox.Size);
                  var rs = new RectangleF(0, 0, UIImageEditingResourcesHolder.OverlayBlack.Width - 2,
                     UIImageEditingResourcesHolder.OverlayBlack.Height - 2);
                  graphics.DrawImage(UIImageEditingResourcesHolder.OverlayBlack, rickey, rs, GraphicsUnit.Pixel);
                  // The clip is reset before the border and handles are drawn, so they are not cut
                  // off by the excluded ellipse.
                  graphics.ResetClip();
               }
            }

            using (var p = new Pen(Color.FromArgb(200, Color.Gray), 2.0F))
            {
               p.DashStyle = DashStyle.Solid;
               graphics.DrawEllipse(p, rr);
            }

            var image = UIImageEditingResourcesHolder.Bullet;
            int w = HighDpiFormCalculationHelper.CalculateDpiAwareSize(_canvasControl, image.Width, 0);
            int h = HighDpiFormCalculationHelper.CalculateDpiAwareSize(_canvasControl, image.Height, 0);
            // Handles sit on the same four midpoints that hitTestCircle tests.
            graphics.DrawImageUnscaled(image, sc.A.X - w / 2f, sc.A.Y - h / 2f);
            graphics.DrawImageUnscaled(image, sc.B.X - w / 2f, sc.B.Y - h / 2f);
            graphics.DrawImageUnscaled(image, sc.C.X - w / 2f, sc.C.Y - h / 2f);
            graphics.DrawImageUnscaled(image, sc.D.X - w / 2f, sc.D.Y - h / 2f);
         });
      }

      /// <summary>
      /// Holds the midpoints of the frame's sides: A is left, B is top, C is right and D is bottom.
      /// For example, the rectangle (100,100,200,100) gives A (100,150), B (200,100), C (300,150)
      /// and D (200,200).
      /// </summary>
      private struct SelectionCircle
      {
         public PointF A { get; private set; }

         public PointF B { get; private set; }

         public PointF C { get; private set; }

         public PointF D { get; private set; }

         public static implicit operator SelectionCircle(RectangleF r)
         {
            var a = new PointF(r.Left, r.Top + r.Height/2);
            var b = new PointF(r.Left + r.Width / 2, r.Top);
            var c = new PointF(r.Right, r.Top + r.Height / 2);
            var d = new PointF(r.Left + r.Width / 2, r.Bottom);

            return new SelectionCircle
            {
               A = a,
               B = b,
               C = c,
               D = d
            };
         }
      }

      /// <summary>
      /// Orders the two points so that width and height are never negative. For example, sp
      /// (300,50) and ep (100,200) give (100,50) sized 200×150.
      /// </summary>
      private static RectangleF getSelectionRectangle(PointF startPos, PointF endPos)
      {
         var xmin = new PointF(Math.Min(startPos.X, endPos.X),
            Math.Min(startPos.Y, endPos.Y));
         var xmax = new PointF(Math.Max(startPos.X, endPos.X),
            Math.Max(startPos.Y, endPos.Y));
         return new RectangleF(xmin.X, xmin.Y,
            xmax.X - xmin.X, xmax.Y - xmin.Y);
      }


      /// <summary>
      /// Returns a frame in picture-box pixels that fits the ratio inside 60% of the box and is
      /// centred. It does not change any state. For example, with a 500×300 box the viewport is
      /// 300×180; 16:9 gives 300×168.75 at (100, 65.625), while Square first gives a height of 300,
      /// which is cut down to 180×180 at (160,60).
      /// </summary>
      public RectangleF TranslateRatio(CropRatio ratio)
      {
         var viewportWidth = _canvasControl.CanvasPictureBox.Width*0.6f;
         var viewportHeight = _canvasControl.CanvasPictureBox.Height*0.6f;
         float currentRatio;
         switch (ratio)
         {
            case CropRatio.Custom:
               // For Custom and Ellipse the ratio equals the viewport's own, so the frame fills
               // exactly 60% in both directions.
               currentRatio = viewportWidth / viewportHeight;
               break;
            case CropRatio.Square:
               currentRatio = 1;
               break;
            case CropRatio.Ratio3To2:
               currentRatio = 1.5F;
               break;
            case CropRatio.Ratio4To3:
               currentRatio = 1.33333334F;
               break;
            case CropRatio.Ratio16To9:
               currentRatio = 1.77777779F;
               break;
            case CropRatio.Circle:
               currentRatio = 1;
               break;
            case CropRatio.Ellipse:
               currentRatio = viewportWidth / viewportHeight;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(ratio), ratio, null);
         }

         float selectionWidth = viewportWidth;
         float selectionHeight = selectionWidth/currentRatio;
         if (selectionHeight > viewportHeight)
         {
            // only one side of image is visible in canvasPictureBox element
            float realFactor = viewportHeight / selectionHeight;
            selectionHeight = viewportHeight;
            selectionWidth *= realFactor;
         }

         var xStart = (float)(_canvasControl.CanvasPictureBox.Width - selectionWidth) / 2;
         var yStart = (float) (_canvasControl.CanvasPictureBox.Height - selectionHeight)/2;
         return new RectangleF(xStart, yStart, selectionWidth, selectionHeight);
      }

      /// <summary>
      /// Takes a rectangle in image pixels and shifts it left or up so that its right and bottom
      /// sides do not pass the image edges, keeping its size. For example, with an image 1000 wide,
      /// X 900 with width 200 becomes X 800. Negative left or top values are not corrected.
      /// </summary>
      public void ExtendedPositionRectangle(RectangleF rectangle)
      {
         Size dim = _canvasControl.GetWorkingCopyImage()?.Size ?? default;
         int imageWidth = dim.Width;
         int imageHeight = dim.Height;
         if (rectangle.Right > imageWidth)
         {
            var x = rectangle.Right - imageWidth;
            rectangle.Offset(-x,0);
         }

         if (rectangle.Bottom > imageHeight)
         {
            var y = rectangle.Bottom - imageHeight;
            rectangle.Offset(0,-y);
         }
         PositionRectangle(rectangle, true);
      }

      /// <summary>
      /// Only stores the ratio. It neither reshapes the frame nor repaints it, so the new ratio
      /// first affects the next hit test, drag or paint.
      /// </summary>
      public void SetCropRatio(CropRatio ratio)
      {
         _ratio = ratio;
      }

      /// <summary>
      /// The axis whose movement drives a fixed-ratio corner drag.
      /// </summary>
      private enum CountingDirection
      {
         X,Y,
      }

      private CropRatio _ratio;
      /// <summary>
      /// The handle grabbed at mouse down. It is None when the press missed the frame.
      /// </summary>
      private MouseHit _startHit;
      /// <summary>
      /// The image-pixel size last reported through RealSizeChanged.
      /// </summary>
      private SizeF _prevRealSelectionRectangleSize;
      private readonly ImageCanvasControl _canvasControl;
      private bool _attached;
      /// <summary>
      /// Frame corners in picture-box pixels. After Ellipse or Custom resizing they may be stored
      /// in either order.
      /// </summary>
      private PointF? _startPos;
      /// <summary>
      /// The mouse position from the previous drag event. It is null when the last press missed the
      /// frame.
      /// </summary>
      private PointF? _tempStartPos;
      private PointF? _endPos;
   }
}
