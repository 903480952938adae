/*
 * A borderless, topmost WinForms popup that draws a desktop notification itself, stacks with the
 * other open popups at the bottom-right of the primary screen's working area, and reports to the
 * caller how it was closed. Layout is computed lazily into one CalculatedInfos from the
 * information record and the Dimensions object. The form height comes from that layout, and
 * painting and mouse hit-testing read the same rectangles. Mouse moves set a hover state, which
 * decides the cursor, the underline and what a click does. Every close path runs through doClose,
 * which invokes the caller's close action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn {
    public class Notification : Form {
        /// <summary>
        /// Shared by every instance in Load order, newest last; the order drives how popups shift
        /// when one is shown or closed.
        /// </summary>
        private static readonly List<Notification> OpenNotifications = new();

        /// <summary>
        /// Layout rectangles in client coordinates. A section that is not shown keeps
        /// Rectangle.Empty, which has zero size, so Contains never matches it and its Bottom counts
        /// as 0.
        /// </summary>
        private sealed class CalculatedInfos {
            /// <summary>
            /// The same flags are passed to MeasureText and DrawText, so measured sizes match what
            /// is drawn. Caption and footer stay on one line with an ellipsis, while title and body
            /// wrap.
            /// </summary>
            public const TextFormatFlags TffCaptionText = TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            public const TextFormatFlags TffTitle       = TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak;
            public const TextFormatFlags TffBody        = TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak;
            public const TextFormatFlags TffFooter      = TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            
            public Rectangle FullRect           { get; set; }
            public Rectangle ZpLogoImageRect    { get; set; }
            public Rectangle CloseRect          { get; set; }
            public Rectangle CloseHitTestRect   { get; set; }
            public Rectangle CaptionTextRect    { get; set; }
            public Rectangle TeaserImageRect    { get; set; }
            public Rectangle TitleRect          { get; set; }
            public Rectangle TextRect           { get; set; }
            public Rectangle FooterRect         { get; set; }
        }

        /// <summary>
        /// Which region the mouse is over, as found by hitTest; OverImage means the logo rectangle,
        /// and the teaser image falls under OverWindow.
        /// </summary>
        private enum HoverState {
            Outside         = 0,
            OverWindow      = 1,
            OverImage       = 2,
            OverTitle       = 3,
            OverText        = 4,
            OverFooter      = 5,
            OverCloseButton = 6,
        }

        /// <summary>
        /// False until Shown has run; until then Activated hands the foreground back to the window
        /// captured in Show.
        /// </summary>
        private bool                m_AllowFocus;
        private readonly FormAnimator m_Animator;
        private IntPtr              m_CurrentForegroundWindow;
        private HoverState          m_HoverState;
        /// <summary>
        /// Set by handleMouseCursor and combined with hasUrl in OnPaint to pick the underlined
        /// fonts.
        /// </summary>
        private bool                m_IsUrlHover;
        /// <summary>
        /// Unscaled width from the designer; Load and Shown pass it through ScaleIt.
        /// </summary>
        private readonly int        m_InitialWidth;
        private readonly DesktopNotificationInformation m_Info;

        // Dimensions
        private Dimensions m_Dimensions;
        /// <summary>
        /// Built on first use from this form; Load and Shown set the field to null so it is rebuilt
        /// at that point.
        /// </summary>
        private Dimensions dimensions => m_Dimensions ??= new(this);

        // Calc stuff
        private CalculatedInfos m_CalculatedInfos;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer lifeTimer;

        public string UniqueID => m_Info.UniqueID;

        public Notification(
            DesktopNotificationInformation info,
            int duration,
            FormAnimator.AnimationMethod animation,
            FormAnimator.AnimationDirection direction)
        {
            InitializeComponent();

            // The border style is None, so this is the designer's client width of 364.
            m_InitialWidth = Width;

            // A negative or zero duration means the timer effectively never fires. Otherwise seconds
            // become milliseconds, e.g. 5 gives 5000.
            if (duration <= 0) {
                duration = int.MaxValue;
            } else {
                duration *= 1000;
            }
            lifeTimer.Interval = duration;

            m_Info = info;

            // Set text to notification title. This is not actually displayed anywhere, it possibly is just used for addressing anyway.
            Text = m_Info.Title;
       
            // UserPaint with AllPaintingInWmPaint and double buffering keeps all drawing in
            // OnPaintBackground and OnPaint without flicker, and ResizeRedraw repaints after a
            // size change.
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            SetStyle(ControlStyles.StandardClick, true);
            Enabled = true;
            Visible = true;
            // Not selectable and no tab stop, so keyboard focus does not land on the popup.
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            UpdateStyles();
        }

        /// <summary>
        /// This hides Control.Show rather than overriding it, so the foreground window is captured
        /// only when the call goes through a Notification-typed reference.
        /// </summary>
        public void Show()
        {
            // look up foreground window before showing notification
            // that way we could activate the window that was in the
            // foreground before, even though our app created the
            // notification
            //
            // the form itself can be activated, too
            // user32's window functions exist on Windows only (not under Mono's WinForms).
            if (IsWindows) m_CurrentForegroundWindow = NativeMethods.GetForegroundWindow();

            base.Show();
        }

        private void Notification_Load(object sender, EventArgs e)
        {
            // Drops cached dimensions and layout so both are computed for the form as it is now.
            m_Dimensions = null;
            m_CalculatedInfos = null;
            
            // calculateHeight runs before Size is assigned, so this layout uses the width the form
            // had before scaling; Shown computes it again with the scaled width.
            Size = new(dimensions.ScaleIt(m_InitialWidth), calculateHeight());
            Location = new(
                Screen.PrimaryScreen.WorkingArea.Width - Width - dimensions.FormOuterPadding.Right,
                Screen.PrimaryScreen.WorkingArea.Height - Height - dimensions.FormOuterPadding.Bottom
            );

            // Added at Load, so the list holds popups that have loaded and not yet closed.
            OpenNotifications.Add(this);

            lifeTimer.Start();
        }

        private void Notification_Activated(object sender, EventArgs e)
        {
            // Before Shown sets m_AllowFocus, an activation gives the foreground back to the
            // previous window.
            if (!m_AllowFocus && IsWindows) {
                // Don't accept focus by user
                NativeMethods.SetForegroundWindow(m_CurrentForegroundWindow);
            }
        }

        private void Notification_Shown(object sender, EventArgs e)
        {
            // Recomputed here because Width is now the scaled width set in Load.
            m_Dimensions = null;
            m_CalculatedInfos = null;

            Size = new(dimensions.ScaleIt(m_InitialWidth), calculateHeight());
            Location = new(
                Screen.PrimaryScreen.WorkingArea.Width - Width - dimensions.FormOuterPadding.Right,
                Screen.PrimaryScreen.WorkingArea.Height - Height - dimensions.FormOuterPadding.Bottom
            );

            // Every other open popup moves up by this height plus the top padding, so the newest
            // sits at the bottom; a height of 120 with top padding 10 moves the others up 130.
            foreach (var n in OpenNotifications) {
                if (n != this) {
                    n.Top -= Height + dimensions.FormOuterPadding.Top;
                }
            }
            m_AllowFocus = true;

            if (null != m_Animator) {
                m_Animator.Duration = 0;
                m_Animator.Direction = FormAnimator.AnimationDirection.Right;
            }
        }

        /// <summary>
        /// Guards the user32 calls in Show and Notification_Activated.
        /// </summary>
        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// A snapshot of the IDs of popups currently in the list.
        /// </summary>
        internal static string[] GetAllShowingUniqueIDs() {
            return OpenNotifications.Select((o) => o.UniqueID).ToArray();
        }

        /// <summary>
        /// Runs on every close, including closes started by doClose with another reason, so the
        /// close action is then invoked a second time with ProgramClosed.
        /// </summary>
        private void Notification_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Notify our customer that we've been closed
            doClose(DesktopNotificationCloseReason.ProgramClosed);

            // Popups earlier in the list were pushed up by this one in Shown, so they move back
            // down by the same amount; the loop stops on reaching this popup.
            foreach (var n in OpenNotifications) {
                if (n == this) {
                    break;
                }

                n.Top += Height + dimensions.FormOuterPadding.Top;
            }
            OpenNotifications.Remove(this);
        }

        private void lifeTimer_Tick(object sender, EventArgs e)
        {
            // User ignored us long enough, close window
            doClose(DesktopNotificationCloseReason.Timer);
        }

        private void Notification_Click(object sender, EventArgs e)
        {
            handleClick();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Fills the clip area with the theme background over the designer BackColor.
            using var c = new SolidBrush(ThemeColorChooser.GetColors().FormBgColor);
            e.Graphics.FillRectangle(c, e.ClipRectangle);
        }

        /// <summary>
        /// Computed once and cached; only Load and Shown clear it, so a later width change does not
        /// re-lay out.
        /// </summary>
        private CalculatedInfos calculatedInfos => m_CalculatedInfos ??= doCalculateInfos();

        /// <summary>
        /// Stacks sections top to bottom: an optional header row (logo, caption, close button),
        /// teaser image, title, body and footer. Each section is placed at top, and then top moves
        /// to its bottom plus the gap that follows it, with delta remembering that gap.
        /// </summary>
        private CalculatedInfos doCalculateInfos() {
            CalculatedInfos c = new();
            // Content width shared by title, body and footer.
            int w = Width - dimensions.MainPadding.Horizontal;
            int delta = 0;
            int top = dimensions.MainPadding.Top;

            // The header row exists if any of its three parts is shown.
            if (m_Info.ShowNorvoFenLogoImage || !string.IsNullOrWhiteSpace(dimensions.NorvoFenCaptionText) || m_Info.ShowCloseButton) {
                int captionLeft;
                if (m_Info.ShowNorvoFenLogoImage) {
                    c.ZpLogoImageRect = new(
                        dimensions.MainPadding.Left,
                        dimensions.MainPadding.Top,
                        dimensions.LogoImageWidth,
                        CalculationHelper.CalculateAspectRatioHeight(OwnerDrawnResourcesHolder.InformationNorvoFenLogoImage.Size, dimensions.LogoImageWidth)
                    );
                    captionLeft = c.ZpLogoImageRect.Right + dimensions.DistanceXLogoImageToCaptionText;
                } else {
                    captionLeft = dimensions.MainPadding.Left;
                }

                // The caption is measured in the room between captionLeft and the close-button
                // gap, with 1000 as a height limit that does not constrain.
                if (!string.IsNullOrWhiteSpace(dimensions.NorvoFenCaptionText)) {
                    // Calc height
                    var ts = TextRenderer.MeasureText(
                        dimensions.NorvoFenCaptionText.Trim(),
                        dimensions.CaptionFont,
                        new Size(Width - dimensions.MainPadding.Right - dimensions.DistanceXCaptionTextToCloseButton - captionLeft, 1000),
                        CalculatedInfos.TffCaptionText
                    );
                    c.CaptionTextRect = new(
                        captionLeft,
                        dimensions.MainPadding.Top + dimensions.AdditionalDistanceTopYCaptionText,
                        ts.Width,
                        ts.Height
                    );
                }

                if (m_Info.ShowCloseButton) {
                    // Right-aligned using ClosePadding and sized from the theme's normal close
                    // image.
                    c.CloseRect = new(
                        Width - dimensions.ClosePadding.Right - ThemeColorChooser.GetColors().CloseNormal.Width,
                        dimensions.ClosePadding.Top,
                        ThemeColorChooser.GetColors().CloseNormal.Width,
                        ThemeColorChooser.GetColors().CloseNormal.Height
                    );
                    // The click area grows by CloseHitTestDeltaAdd on each side; a 16x16 button
                    // with 4 becomes 24x24, starting 4 pixels up and left.
                    c.CloseHitTestRect = new(
                        c.CloseRect.Left - dimensions.CloseHitTestDeltaAdd,
                        c.CloseRect.Top - dimensions.CloseHitTestDeltaAdd,
                        c.CloseRect.Width + 2 * dimensions.CloseHitTestDeltaAdd,
                        c.CloseRect.Height + 2 * dimensions.CloseHitTestDeltaAdd
                    );
                }

                delta = dimensions.DistanceYAfterCaption;
                // The next section starts below the taller of logo and caption; the close button's
                // height is not counted.
                top = Math.Max(c.ZpLogoImageRect.Bottom, c.CaptionTextRect.Bottom) + delta;
            }

            if (null != m_Info.TeaserImage) {
                int ii = Width - dimensions.MainPadding.Horizontal;
                // Height is capped at width / 1.6; a width of 320 gives at most 200, otherwise the
                // aspect-ratio height is used.
                int maxHeight = (int)((ii) / 1.6f);
                int il = Math.Min(CalculationHelper.CalculateAspectRatioHeight(m_Info.TeaserImage.Size, ii), maxHeight);

                c.TeaserImageRect = new(
                    dimensions.MainPadding.Left,
                    top,
                    ii,
                    il
                );
                delta = dimensions.DistanceYAfterImage;
                top = c.TeaserImageRect.Bottom + delta;
            }

            if (!String.IsNullOrWhiteSpace(m_Info.Title)) {
                // Measured with the underlined font that OnPaint uses on hover. The rectangle
                // takes the measured width, so its hit area covers only the text, while body and
                // footer span the full width w.
                var ts = TextRenderer.MeasureText(
                    m_Info.Title?.Trim(),
                    dimensions.TitleFontUnderline,
                    new (w, 1000),
                    CalculatedInfos.TffTitle
                );
                c.TitleRect = new(
                    dimensions.MainPadding.Left,
                    top,
                    ts.Width,
                    ts.Height
                );
                delta = dimensions.DistanceYAfterTitle;
                top = c.TitleRect.Bottom + delta;
            }

            if (!String.IsNullOrWhiteSpace(m_Info.Text)) {
                var ts = TextRenderer.MeasureText(
                    m_Info.Text.Trim(),
                    dimensions.BodyFontUnderline,
                    new Size(w, 1000),
                    CalculatedInfos.TffBody
                );
                c.TextRect = new(
                    dimensions.MainPadding.Left,
                    top,
                    w,
                    ts.Height
                );
                delta = dimensions.DistanceYAfterBodyText;
                top = c.TextRect.Bottom + delta;
            }

            if (!String.IsNullOrWhiteSpace(m_Info.Footer)) {
                var ts = TextRenderer.MeasureText(
                    m_Info.Footer.Trim(),
                    dimensions.FooterFont,
                    new Size(w, 1000),
                    CalculatedInfos.TffFooter
                );
                c.FooterRect = new(
                    dimensions.MainPadding.Left,
                    top,
                    w,
                    ts.Height
                );
                // The footer adds no gap after itself, so the trim below does nothing.
                delta = 0;
                top = c.FooterRect.Bottom;
            }

            // Removes the gap after the last section so only MainPadding.Bottom follows it; a body
            // ending at 150 with gap 8 gives top 158, trimmed to 150, then the bottom padding is
            // added.
            if (delta > 0) {
                top -= delta;
            }
            top += dimensions.MainPadding.Bottom;

            // FullRect.Height becomes the form height through calculateHeight.
            c.FullRect = new(
                0,
                0,
                Width,
                top
            );

            return c;
        }

        private int calculateHeight() => calculatedInfos.FullRect.Height;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draw border around popup
            using (Pen p = new(ThemeColorChooser.GetColors().FormBorderColor, dimensions.FormBorderWidth)) {
                // Width and height shrink by half the border width using integer division; a width
                // of 2 takes off 1, and a width of 1 takes off nothing.
                e.Graphics.DrawRectangle(
                    p,
                    new(
                        calculatedInfos.FullRect.Left,
                        calculatedInfos.FullRect.Top,
                        calculatedInfos.FullRect.Width - dimensions.FormBorderWidth / 2,
                        calculatedInfos.FullRect.Height - dimensions.FormBorderWidth / 2)
                );
            }

            if (m_Info.ShowNorvoFenLogoImage || !string.IsNullOrWhiteSpace(dimensions.NorvoFenCaptionText) || m_Info.ShowCloseButton) {
                if (m_Info.ShowNorvoFenLogoImage) {
                    var i = OwnerDrawnResourcesHolder.InformationNorvoFenLogoImage;
                    
                    e.Graphics.DrawImage(i,
                        calculatedInfos.ZpLogoImageRect,
                        new(0, 0, i.Width, i.Height),
                        GraphicsUnit.Pixel
                    );
                }

                if (!string.IsNullOrWhiteSpace(dimensions.NorvoFenCaptionText)) {
                    TextRenderer.DrawText(
                        e.Graphics,
                        dimensions.NorvoFenCaptionText.Trim(),
                        dimensions.CaptionFont,
                        calculatedInfos.CaptionTextRect,
                        ThemeColorChooser.GetColors().CaptionColor,
                        CalculatedInfos.TffCaptionText
                    );
                }

                if (m_Info.ShowCloseButton) {
                    // The hover image is used only while the hover state is OverCloseButton.
                    var i = m_HoverState == HoverState.OverCloseButton ? ThemeColorChooser.GetColors().CloseHover : ThemeColorChooser.GetColors().CloseNormal;
                    e.Graphics.DrawImage(i,
                        calculatedInfos.CloseRect,
                        new(0, 0, i.Width, i.Height),
                        GraphicsUnit.Pixel
                    );
                }

            }

            if (null != m_Info.TeaserImage) {
                // A scaled and cropped copy is made on each paint and disposed once drawn.
                using var img = RuntimeBase.Images.ProducerImageScaler.ScaleAndCropImageBoundingBox(
                    m_Info.TeaserImage,
                    calculatedInfos.TeaserImageRect.Width,
                    calculatedInfos.TeaserImageRect.Height,
                    true, false, null);
                e.Graphics.DrawImage(img,
                    calculatedInfos.TeaserImageRect,
                    new(0, 0, img.Width, img.Height),
                    GraphicsUnit.Pixel
                );
            }

            // Draw title
            if (!String.IsNullOrWhiteSpace(m_Info.Title)) {
                // The title and body are underlined only while a link exists and the mouse is over
                // the content.
                TextRenderer.DrawText(
                    e.Graphics,
                    m_Info.Title.Trim(),
                    hasUrl() && isUrlHover() ? dimensions.TitleFontUnderline : dimensions.TitleFont,
                    calculatedInfos.TitleRect,
                    ThemeColorChooser.GetColors().TitleColor,
                    CalculatedInfos.TffTitle
                );
            }

            // Draw message text
            if (!String.IsNullOrWhiteSpace(m_Info.Text)) {
                TextRenderer.DrawText(
                    e.Graphics,
                    m_Info.Text.Trim(),
                    hasUrl() && isUrlHover() ? dimensions.BodyFontUnderline : dimensions.BodyFont,
                    calculatedInfos.TextRect,
                    ThemeColorChooser.GetColors().BodyColor,
                    CalculatedInfos.TffBody
                );
            }

            // Draw third line
            if (!String.IsNullOrWhiteSpace(m_Info.Footer)) {
                TextRenderer.DrawText(
                    e.Graphics,
                    m_Info.Footer.Trim(),
                    dimensions.FooterFont,
                    calculatedInfos.FooterRect,
                    ThemeColorChooser.GetColors().FooterColor,
                    CalculatedInfos.TffFooter
                );
            }
        }

        /// <summary>
        /// A whitespace-only Url counts here, but startUrl trims it and then launches nothing.
        /// </summary>
        private bool hasUrl() => !string.IsNullOrEmpty(m_Info.Url) || (null != m_Info.UrlClickAction);
        private bool isUrlHover() => m_IsUrlHover;

        /// <summary>
        /// Order matters: the enlarged close area is tested first because it overlaps the header
        /// and FullRect, and FullRect comes last to catch the remaining background.
        /// </summary>
        private HoverState hitTest(Point clientLocation) {
            if (calculatedInfos.CloseHitTestRect.Contains(clientLocation)) {
                return HoverState.OverCloseButton;
            }

            if (calculatedInfos.ZpLogoImageRect.Contains(clientLocation)) {
                return HoverState.OverImage;
            }

            if (calculatedInfos.TitleRect.Contains(clientLocation)) {
                return HoverState.OverTitle;
            }

            if (calculatedInfos.TextRect.Contains(clientLocation)) {
                return HoverState.OverText;
            }

            if (calculatedInfos.FooterRect.Contains(clientLocation)) {
                return HoverState.OverFooter;
            }

            if (calculatedInfos.FullRect.Contains(clientLocation)) {
                return HoverState.OverWindow;
            }

            return HoverState.Outside;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            var state = hitTest(new(e.X, e.Y));
            // Cursor and repaint are updated only when the region changes, not on every move.
            if (m_HoverState != state) {
                m_HoverState = state;

                handleMouseCursor();

                // Redraw
                redrawAll();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            if (m_HoverState != HoverState.Outside) {
                m_HoverState = HoverState.Outside;

                handleMouseCursor();

                // Redraw
                redrawAll();
            }
        }

        /// <summary>
        /// Sets the cursor and the underline flag for the current hover state; the flag is true
        /// over any content, even without a link, because OnPaint also checks hasUrl.
        /// </summary>
        private void handleMouseCursor()
        {
            switch (m_HoverState) {
                case HoverState.Outside:
                    this.Cursor = Cursors.Default;
                    m_IsUrlHover = false;
                    break;

                case HoverState.OverWindow:
                case HoverState.OverImage:
                case HoverState.OverTitle:
                case HoverState.OverText:
                case HoverState.OverFooter:
                    // Mouse over window
                    this.Cursor = hasUrl() ? Cursors.Hand : Cursors.Default;
                    m_IsUrlHover = true;
                    break;

                case HoverState.OverCloseButton:
                    this.Cursor = Cursors.Hand;
                    m_IsUrlHover = false;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("_hoverState", m_HoverState, null);
            }
        }

        // CLICK ON NOTIFICATION WINDOW!
        private void handleClick()
        {
            // Acts on the hover state from the last mouse move, not on the click position.
            switch (m_HoverState) {
                case HoverState.Outside:
                    break;

                case HoverState.OverWindow:
                case HoverState.OverImage:
                case HoverState.OverTitle:
                case HoverState.OverText:
                case HoverState.OverFooter:
                    if (hasUrl()) {
                        startUrl();
                    } else if (m_Info.ShowCloseButton) {
                        // a close button is shown, so a click beside a link does nothing
                    } else {
                        // With no link and no close button, clicking the content is how the user
                        // dismisses the popup.
                        doClose(DesktopNotificationCloseReason.UserClickedOnNonLinkText);
                    }
                    break;

                case HoverState.OverCloseButton:
                    doClose(DesktopNotificationCloseReason.UserClickedOnCloseButton);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("_hoverState", m_HoverState, null);
            }
        }

        /// <summary>
        /// Invokes the click action, then opens the trimmed Url through the shell, then closes; if
        /// either step throws, doClose is not reached.
        /// </summary>
        private void startUrl() {
            m_Info.UrlClickAction?.Invoke(m_Info);
            if (!string.IsNullOrEmpty(m_Info.Url?.Trim())) {
                System.Diagnostics.Process.Start(
                    new System.Diagnostics.ProcessStartInfo(m_Info.Url.Trim()) {
                        UseShellExecute = true
                    }
                );
            }
            doClose(DesktopNotificationCloseReason.UserClickedOnLink);
        }

        /// <summary>
        /// Errors from the close action are logged and dropped so closing goes ahead. ProgramClosed
        /// comes from FormClosed, where the form is already closing, so Close is called only for
        /// the other reasons.
        /// </summary>
        private void doClose(DesktopNotificationCloseReason closeReason) {
            try {
                m_Info.CloseAction?.Invoke(m_Info, closeReason);
            } catch (Exception ex) {
                NorvoFen.CommonInterfaces.LogAndTraceHelper.LogWarn(ex, "Ignoring error while closing desktop notification window.");
            }
            if (closeReason != DesktopNotificationCloseReason.ProgramClosed) {
                Close();
            }
        }


        private void redrawAll()
        {
            // Force a full repaint of the window
            Invalidate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns lifeTimer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Forms-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Notification));
            this.lifeTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lifeTimer
            // 
            this.lifeTimer.Tick += new System.EventHandler(this.lifeTimer_Tick);
            // 
            // Notification
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(62)))), ((int)(((byte)(66)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(364, 120);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Notification";
            this.Padding = new System.Windows.Forms.Padding(24);
            this.ShowInTaskbar = false;
            this.Text = "TITLE";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.Notification_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Notification_FormClosed);
            this.Load += new System.EventHandler(this.Notification_Load);
            this.Shown += new System.EventHandler(this.Notification_Shown);
            this.Click += new System.EventHandler(this.Notification_Click);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
