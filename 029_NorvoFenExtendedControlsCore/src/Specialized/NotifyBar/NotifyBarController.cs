/*
 * Creates, lays out and removes notification bars inside WinForms containers. ShowNotificationBar
 * inserts a GeneralNotifyBar into the given parent and shifts or shrinks the listed controls below
 * it. It then fills the bar with an icon, text, buttons and a link, laid out inward from both
 * edges, and can start a timer that closes the bar. CloseNotifyBar, HideBar and HideAll remove and
 * dispose a bar and undo the shift. Each bar keeps its own location and content information, which
 * RebuildBar, the close path and the image helpers read back. Positioning must run before filling,
 * because the right-hand layout starts from the bar's width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.RuntimeFlexible;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar.Internals;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using ZetaShortPaths;

namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;

/// <summary>
///     Toplevel für Steuerung der AdditionalInfoBars.
/// </summary>
public sealed class NotifyBarController
{
    private static readonly object Unique = new();

    /// <summary>
    /// Searches the whole form that holds the parent, not just the parent. It does nothing when the
    /// parent is null or not yet on a form.
    /// </summary>
    public static void HideBar(NotifyBarLocationInformation locationInformation, string barUniqueID)
    {
        var form = locationInformation.ParentControl?.FindForm();
        if (form != null) doHideBar(form, barUniqueID);
    }

    /// <summary>
    /// Closes every GeneralNotifyBar anywhere on the parent's form. It does nothing if the parent
    /// has no form.
    /// </summary>
    public static void HideAll(NotifyBarLocationInformation locationInformation)
    {
        var form = locationInformation.ParentControl?.FindForm();
        if (form != null) doHideAll(form);
    }

    /// <summary>
    /// Searches depth-first and compares IDs without regard to case. Any stops at the first match,
    /// so only one bar with a given ID is closed. It returns true when a bar was found.
    /// </summary>
    private static bool doHideBar(Control control, string uniqueBarID)
    {
        if (control is GeneralNotifyBar gnb && gnb.UniqueID.EqualsNoCase(uniqueBarID))
        {
            CloseNotifyBar(gnb);
            return true;
        }

        return control != null && control.Controls.Cast<Control>().Any(c => doHideBar(c, uniqueBarID));
    }

    private static void doHideAll(Control control)
    {
        control.DeepFindControlsOfType<GeneralNotifyBar>().ForEach(CloseNotifyBar);
    }

    /// <summary>
    /// Reuses a bar already under the parent whose ID matches, ignoring case, and returns it with
    /// its old content unchanged. A null or empty UniqueID always creates a new bar.
    /// </summary>
    public static GeneralNotifyBar CheckShowNotificationBar(NotifyBarLocationInformation locationInformation,
        NotifyBarContentInformation contentInformation)
    {
        if (!string.IsNullOrEmpty(contentInformation.UniqueID))
        {
            var found = locationInformation.ParentControl.DeepFindControlsOfType<GeneralNotifyBar>()
                .FirstOrDefault(x => x.UniqueID.EqualsNoCase(contentInformation.UniqueID));
            if (found != null) return found;
        }

        var bar = ShowNotificationBar(locationInformation, contentInformation);
        return bar;
    }

    /// <summary>
    /// Positioning comes first so the bar has a parent and its final width before fillBar lays out
    /// the right-hand controls.
    /// </summary>
    public static GeneralNotifyBar ShowNotificationBar(NotifyBarLocationInformation locationInformation,
        NotifyBarContentInformation contentInformation)
    {
        var bar = new GeneralNotifyBar
        {
            LocationInformation = locationInformation,
            ContentInformation = contentInformation
        };

        positionBar(bar, locationInformation);
        fillBar(bar, contentInformation);
        createTimer(bar, locationInformation);

        return bar;
    }

    /// <summary>
    /// Disposes the current child controls and undoes the shift of the controls below before
    /// positioning and filling again. Without that undo, each rebuild would push those controls
    /// down once more. No new auto-hide timer is created here.
    /// </summary>
    internal static void RebuildBar(GeneralNotifyBar bar)
    {
        clearBar(bar);
        unShiftControlsBelow(bar, bar.LocationInformation);
        positionBar(bar, bar.LocationInformation);
        fillBar(bar, bar.ContentInformation);
    }

    /// <summary>
    /// Reverses the shift by one DPI-scaled bar height. Top is moved up for every non-docked
    /// control, and Height is also restored for Resize. Controls docked Top or Fill are skipped
    /// because the layout engine moves them.
    /// </summary>
    private static void unShiftControlsBelow(GeneralNotifyBar bar, NotifyBarLocationInformation info)
    {
        if (info?.ControlsBelow == null) return;

        var height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar, DimensionInfos.FinalHeight);
        foreach (Control c in info.ControlsBelow)
            if (c.Dock != DockStyle.Top && c.Dock != DockStyle.Fill)
            {
                c.Top -= height;
                if (info.ControlBelowBehaviour == ControlBelowBehaviour.Resize) c.Height += height;
            }
    }

    /// <summary>
    /// Disposes each child and then clears the collection, leaving an empty bar for fillBar.
    /// </summary>
    private static void clearBar(GeneralNotifyBar bar)
    {
        foreach (var control in bar.Controls)
            ((Control)control).Dispose();
        bar.Controls.Clear();
    }

    /// <summary>
    /// A zero or negative HideAfterTime creates no timer. For example, 5 seconds gives an Interval
    /// of 5000 ms. The timer is stopped on its first tick, so the bar is closed only once.
    /// </summary>
    private static void createTimer(GeneralNotifyBar bar, NotifyBarLocationInformation info)
    {
        if (info.HideAfterTime > TimeSpan.Zero)
        {
            var timer = new Timer { Interval = (int)info.HideAfterTime.TotalMilliseconds };
            timer.Tick += (c, d) =>
            {
                timer.Stop();
                CloseNotifyBar(bar);
            };
            timer.Start();
        }
    }

    /// <summary>
    /// A missing parent throws before anything is added.
    /// </summary>
    private static void positionBar(GeneralNotifyBar bar, NotifyBarLocationInformation info)
    {
        if (info.ParentControl == null) throw new ArgumentNullException("ParentControl");

        Panel positioningPanel = null;

        info.ParentControl.Controls.Add(bar);
        // With no reference control, the bar goes to the last child index, the back of the
        // z-order. Otherwise it takes the reference control's index, which moves that control one
        // step back.
        var zIndex = (info.ZIndexBeforeControl == null
            ? info.ParentControl.Controls.Count - 1
            : info.ParentControl.Controls.GetChildIndex(info.ZIndexBeforeControl));
        info.ParentControl.Controls.SetChildIndex(bar, zIndex);

        bar.TabStop = false;
        bar.TabIndex = 0;

        // A docked bar takes its width from the parent's layout. An undocked bar is placed at the
        // top-left corner with the parent's client width.
        if (info.DockTop)
        {
            if (positioningPanel == null)
                bar.Dock = DockStyle.Top;
            else
                positioningPanel.Dock = DockStyle.Top;
        }
        else
        {
            if (positioningPanel == null)
            {
                bar.Dock = DockStyle.None;
                bar.Location = new Point(0, 0);
                bar.Width = info.ParentControl.ClientRectangle.Width;
            }
            else
            {
                positioningPanel.Dock = DockStyle.None;
                positioningPanel.Location = new Point(0, 0);
                positioningPanel.Width = info.ParentControl.ClientRectangle.Width;
            }
        }

        // The bar height and every shift below use the same DPI-scaled FinalHeight, so a later
        // close can reverse the offsets exactly.
        bar.Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            bar, DimensionInfos.FinalHeight);

        // Move and Resize require ControlsBelow to be non-null, because the loop enumerates it
        // directly. Move pushes each non-docked control down by the bar height. Resize also
        // shrinks that control's height by the same amount, so its bottom edge stays put. Any
        // other value throws after the bar is already added.
        switch (info.ControlBelowBehaviour)
        {
            case ControlBelowBehaviour.Move:
                foreach (Control c in info.ControlsBelow)
                    if (c.Dock != DockStyle.Top && c.Dock != DockStyle.Fill)
                        c.Top += HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar, DimensionInfos.FinalHeight);
                break;
            case ControlBelowBehaviour.Resize:
                foreach (Control c in info.ControlsBelow)
                    if (c.Dock != DockStyle.Top && c.Dock != DockStyle.Fill)
                    {
                        c.Top += HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar, DimensionInfos.FinalHeight);
                        c.Height -= HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar, DimensionInfos.FinalHeight);
                    }
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// When a guard fails, it returns without removing the bar or restoring the controls below. A
    /// second close request, such as timer plus click, therefore does nothing.
    /// </summary>
    private static void unPositionBar(GeneralNotifyBar bar, NotifyBarLocationInformation info)
    {
        // einmal ist Parent null, weil schon aus Auto-Hide entfernt
        // einmal isHandleCreated false, obwohl eigentlich vorhanden
        if (bar?.Parent == null || !bar.Parent.Controls.Contains(bar) || !bar.IsHandleCreated)
            return;

        doUnPositionBar(bar, info);
    }

    /// <summary>
    /// The bar is removed from its parent and disposed before the controls below are moved back.
    /// This mirrors positionBar: Move lifts Top again, and Resize also restores Height.
    /// </summary>
    private static void doUnPositionBar(GeneralNotifyBar bar, NotifyBarLocationInformation info)
    {
        bar.Parent?.Controls.Remove(bar);
        bar.Dispose();

        if (info != null)
            switch (info.ControlBelowBehaviour)
            {
                case ControlBelowBehaviour.Move:
                    foreach (Control c in info.ControlsBelow)
                        if (c.Dock != DockStyle.Top && c.Dock != DockStyle.Fill)
                            c.Top -= HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar, DimensionInfos.FinalHeight);
                    break;
                case ControlBelowBehaviour.Resize:
                    foreach (Control c in info.ControlsBelow)
                        if (c.Dock != DockStyle.Top && c.Dock != DockStyle.Fill)
                        {
                            c.Top -= HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar, DimensionInfos.FinalHeight);
                            c.Height += HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                                DimensionInfos.FinalHeight);
                        }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
    }

    /// <summary>
    /// Keeps two cursors. The left one starts at half the scaled bar height; with a FinalHeight of
    /// 40 px it starts at x = 20. It advances rightward through icon, text, button 1 and button 2.
    /// The right one starts the same distance in from the bar's right edge and moves leftward
    /// through the close button, the link and the right button. UniqueID is copied here so that a
    /// rebuilt bar keeps its identity.
    /// </summary>
    private static void fillBar(GeneralNotifyBar bar, NotifyBarContentInformation info)
    {
        var leftPosX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            bar, DimensionInfos.FinalHeight) / 2;

        var ci = ContextInfoDefaults.GetContextInfo(info.Icon);

        bar.UniqueID = info.UniqueID;

        fillBarIconLeft(ci, ref leftPosX, bar);
        fillBarText(ci, ref leftPosX, bar, info);

        fillBarButton1(ref leftPosX, bar, info, ci);
        fillBarButton2(ref leftPosX, bar, info, ci);

        var rightPosX = bar.Width -
                        HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                            bar, DimensionInfos.FinalHeight) / 2;

        fillBarCloseRight(ci, ref rightPosX, bar, info);
        fillBarRightLink(ci, ref rightPosX, bar, info);
        fillBarRightButton(ref rightPosX, bar, info, ci);
    }

    /// <summary>
    /// Also sets the bar's background from the context info. With AutoSize, the picture box takes
    /// the image's size. So a 40 px bar and a 16 px icon give Top = (40 - 16) / 2 = 12.
    /// </summary>
    private static void fillBarIconLeft(NotifyBarDiscreteContextInfo ci, ref int posX, GeneralNotifyBar bar)
    {
        bar.IntelligentBackgroundImage = ci.BackgroundImage;

        var pictureBox = new MySkinnedPictureBox();
        bar.Controls.Add(pictureBox);

        pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        pictureBox.Image = getIcon(bar);
        pictureBox.Left = posX;
        pictureBox.ImageColor = ci.IconColor;

        pictureBox.Top = (HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                              bar, DimensionInfos.FinalHeight) - pictureBox.Height) / 2;

        posX += pictureBox.Width + HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                    bar, DimensionInfos.Distance);
    }

    /// <summary>
    /// Text that is null, empty or only whitespace adds no label and leaves the cursor unchanged.
    /// </summary>
    private static void fillBarText(NotifyBarDiscreteContextInfo ci, ref int posX, GeneralNotifyBar bar,
        NotifyBarContentInformation info)
    {
        var text = info.Text?.Trim();

        if (!string.IsNullOrEmpty(text))
        {
            var labelText = new MyLabelControl();
            bar.Controls.Add(labelText);

            labelText.Text = text;
            labelText.AutoSizeMode = LabelAutoSizeMode.Default;
            labelText.ForeColor = ci.TextColor;
            labelText.MyForeColor = ci.TextColor;
            labelText.Tag = "TextTag4323408230948";
            labelText.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelText.Appearance.Options.UseTextOptions = true;
            labelText.Left = posX;

            // The vertical centre is computed in floating point and then truncated to whole
            // pixels.
            labelText.Top = (int)((HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(
                                       bar, DimensionInfos.FinalHeight, -2f) - labelText.Height) / 2);

            posX += labelText.Width + HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        bar, DimensionInfos.Distance);
        }
    }

    /// <summary>
    /// The button is only created when both a click handler and a non-empty title exist. Primary or
    /// secondary chooses the skin element and the text colours.
    /// </summary>
    private static void fillBarButton1(ref int posX, GeneralNotifyBar bar,
        NotifyBarContentInformation info, NotifyBarDiscreteContextInfo ci)
    {
        if (info.Button1Click != null && !string.IsNullOrEmpty(info.Button1Title))
        {
            var button = new MyRuntimeFlexibleButton(
                info.Button1IsPrimary ? ci.ButtonSkinElementNamePrimary : ci.ButtonSkinElementNameSecondary,
                info.Button1IsPrimary ? ci.ButtonPrimaryNormalTextColor : ci.ButtonSecondaryNormalTextColor,
                info.Button1IsPrimary ? ci.ButtonPrimaryHoverTextColor : ci.ButtonSecondaryHoverTextColor,
                info.Button1IsPrimary);
            bar.Controls.Add(button);

            button.UpperCase = true;
            button.Text = info.Button1Title.Trim();

            // Uses the skin's button height when one is configured and 32 px otherwise, scaled for
            // DPI.
            button.Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                bar, ProducerSkinManager.Instance.Common?.ButtonHeightPixel ?? 32);

            // Passes the bar as sender and the content info in the args. The bar closes only if
            // the handler sets WantCloseNotifyBar.
            button.Click += (c, d) =>
            {
                var args = new NotifyBarButtonClickEventArgs(info);
                info.Button1Click(bar, args);
                if (args.WantCloseNotifyBar) CloseNotifyBar(bar);
            };

            // Runs after Text and Height are set, because the width is measured from both.
            resizeButton(button);

            button.Left = posX;

            button.Top = (HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                              bar, DimensionInfos.FinalHeight) - button.Height) / 2;

            // Button 1 is followed by the small gap, while button 2 below is followed by the
            // normal gap.
            posX += button.Width + HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        bar, DimensionInfos.DistanceSmall);
        }
    }

    /// <summary>
    /// Same rules as the first button: it needs both a handler and a title, and it continues from
    /// the cursor that the first button left.
    /// </summary>
    private static void fillBarButton2(ref int posX, GeneralNotifyBar bar,
        NotifyBarContentInformation info, NotifyBarDiscreteContextInfo ci)
    {
        if (info.Button2Click != null && !string.IsNullOrEmpty(info.Button2Title))
        {
            var button = new MyRuntimeFlexibleButton(
                info.Button2IsPrimary ? ci.ButtonSkinElementNamePrimary : ci.ButtonSkinElementNameSecondary,
                info.Button2IsPrimary ? ci.ButtonPrimaryNormalTextColor : ci.ButtonSecondaryNormalTextColor,
                info.Button2IsPrimary ? ci.ButtonPrimaryHoverTextColor : ci.ButtonSecondaryHoverTextColor,
                info.Button2IsPrimary);
            bar.Controls.Add(button);

            button.UpperCase = true;
            button.Text = info.Button2Title.Trim();

            button.Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                bar, ProducerSkinManager.Instance.Common?.ButtonHeightPixel ?? 32);

            button.Click += (c, d) =>
            {
                var args = new NotifyBarButtonClickEventArgs(info);
                info.Button2Click(bar, args);
                if (args.WantCloseNotifyBar) CloseNotifyBar(bar);
            };

            resizeButton(button);

            button.Left = posX;

            button.Top = (HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                              bar, DimensionInfos.FinalHeight) - button.Height) / 2;

            posX += button.Width + HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        bar, DimensionInfos.Distance);
        }
    }

    /// <summary>
    /// The close box is anchored to the top and right so it stays at the right edge when the bar's
    /// width changes. Its left edge is placed so that its right side sits on the cursor.
    /// </summary>
    private static void fillBarCloseRight(NotifyBarDiscreteContextInfo ci, ref int rPosX,
        GeneralNotifyBar bar, NotifyBarContentInformation info)
    {
        if (info.ShowCloseButton)
        {
            var pictureBox = new MySkinnedPictureBox();
            bar.Controls.Add(pictureBox);

            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox.Image = getNormalCloseButton(bar);
            pictureBox.ImageColor = ci.CloseColor;
            pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Enter, move and leave all re-test the pointer position and swap between the normal
            // and hover images.
            pictureBox.MouseMove += (c, d) => { checkCloseButtonMouse(bar, pictureBox); };
            pictureBox.MouseEnter += (c, d) => { checkCloseButtonMouse(bar, pictureBox); };
            pictureBox.MouseLeave += (c, d) => { checkCloseButtonMouse(bar, pictureBox); };

            pictureBox.MouseClick += (c, d) =>
            {
                CloseNotifyBar(bar);
            };

            pictureBox.Left = rPosX - pictureBox.Width;

            pictureBox.Top = (HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                                  bar, DimensionInfos.FinalHeight) - pictureBox.Height) / 2;

            rPosX = pictureBox.Left - HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                DimensionInfos.Distance);
        }
    }

    /// <summary>
    /// Only added when both a handler and a non-empty title exist. The link auto-sizes its width,
    /// and its height is set to the editor's minimum height.
    /// </summary>
    private static void fillBarRightLink(NotifyBarDiscreteContextInfo ci, ref int rPosX,
        GeneralNotifyBar bar, NotifyBarContentInformation info)
    {
        if (info.RightLinkClick != null && !string.IsNullOrEmpty(info.RightLinkTitle))
        {
            var link = new MyColoredHyperLinkEdit();
            bar.Controls.Add(link);

            link.Text = info.RightLinkTitle.Trim();
            link.AllowAutoWidth = true;
            link.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            link.ForeColor = ci.LinkColor;
            link.Margin = new Padding(0);
            link.Padding = new Padding(0);
            link.Height = link.CalcMinHeight();

            link.Properties.Appearance.Options.UseTextOptions = true;
            link.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            // Marking the event as handled stops the editor from running its own link action, so
            // only the supplied callback runs.
            link.OpenLink += (_, e) =>
            {
                e.Handled = true;
                var args = new NotifyBarButtonClickEventArgs(info);
                info.RightLinkClick(bar, args);
                if (args.WantCloseNotifyBar) CloseNotifyBar(bar);
            };

            // The link width is already known from auto-width, so its right edge lands on the
            // cursor.
            link.Left = rPosX - link.Width;

            link.Top = (int)((HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(
                                  bar, DimensionInfos.FinalHeight, -2f) - link.Height) / 2f);

            rPosX = link.Left - HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                bar, DimensionInfos.DistanceSmall);
        }
    }

    /// <summary>
    /// Same creation rules as the left buttons. It is anchored top-right like the other right-hand
    /// items.
    /// </summary>
    private static void fillBarRightButton(ref int rPosX, GeneralNotifyBar bar,
        NotifyBarContentInformation info, NotifyBarDiscreteContextInfo ci)
    {
        if (info.RightButtonClick != null && !string.IsNullOrEmpty(info.RightButtonTitle))
        {
            var button = new MyRuntimeFlexibleButton(
                info.ButtonRightIsPrimary ? ci.ButtonSkinElementNamePrimary : ci.ButtonSkinElementNameSecondary,
                info.ButtonRightIsPrimary ? ci.ButtonPrimaryNormalTextColor : ci.ButtonSecondaryNormalTextColor,
                info.ButtonRightIsPrimary ? ci.ButtonPrimaryHoverTextColor : ci.ButtonSecondaryHoverTextColor,
                info.ButtonRightIsPrimary);
            bar.Controls.Add(button);

            button.UpperCase = true;
            button.Text = info.RightButtonTitle.Trim();

            button.Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                bar, ProducerSkinManager.Instance.Common?.ButtonHeightPixel ?? 32);

            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            button.Click += (c, d) =>
            {
                var args = new NotifyBarButtonClickEventArgs(info);
                info.RightButtonClick(bar, args);
                if (args.WantCloseNotifyBar) CloseNotifyBar(bar);
            };

            resizeButton(button);

            // Placed after resizeButton, so the final width is used when aligning the right edge
            // to the cursor.
            button.Left = rPosX - button.Width;

            button.Top = (HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar, DimensionInfos.FinalHeight) -
                          button.Height) / 2;

            rPosX = button.Left - HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                DimensionInfos.DistanceSmall);
        }
    }

    /// <summary>
    /// A hover shows the hover image and the hand cursor; otherwise the normal image is restored.
    /// </summary>
    private static void checkCloseButtonMouse(GeneralNotifyBar bar, MySkinnedPictureBox pictureBox)
    {
        if (isMouseOver(pictureBox))
        {
            pictureBox.Image = getHoverCloseButton(bar);
            pictureBox.Cursor = Cursors.Hand;
        }
        else
        {
            pictureBox.Image = getNormalCloseButton(bar);
        }
    }

    /// <summary>
    /// Only widens the button, never shrinks it, leaving half the button height as padding on each
    /// side. For example, height 32 gives 16 px per side. With 70 px of text, a width of 75 fails
    /// 75 - 32 - 70 &gt;= 0, so the width becomes 102. Visible also depends on the parents, so on a
    /// hidden form the width stays as it is.
    /// </summary>
    private static void resizeButton(Control button)
    {
        if (button.Visible)
        {
            using (var graphics = button.CreateGraphics())
            {
                var sizeF = graphics.MeasureString(button.Text,
                    ProducerSkinManager.Instance.Common?.DialogNormalControlFont);
                sizeF = HighDpiTools.CheckAdjustForDpiError(sizeF, graphics, button);

                var dist = button.Height * 0.5;

                if (button.Width - 2 * dist - sizeF.Width < 0)
                    button.Width = (int)(sizeF.Width + 2 * dist);
            }
        }
    }

    /// <summary>
    /// Converts the screen mouse position into the box's client coordinates and tests a 1×1
    /// rectangle there against the client area.
    /// </summary>
    private static bool isMouseOver(Control pictureBox)
    {
        var point = pictureBox.PointToClient(Control.MousePosition);
        return pictureBox.ClientRectangle.IntersectsWith(new Rectangle(point, new Size(1, 1)));
    }

    /// <summary>
    /// A null bar is ignored. Otherwise the bar is logged and removed using its own stored location
    /// information.
    /// </summary>
    public static void CloseNotifyBar(GeneralNotifyBar bar)
    {
        if (bar != null)
        {
            LogCentral.SafeLogInfo($"Schließe NotifyBar '{bar.Caption}', '{bar.Text}'.");
            unPositionBar(bar, bar.LocationInformation);
        }
    }

    /// <summary>
    /// The cache key combines the controller name, the role and the icon value, so each icon kind
    /// has its own entry. A missing SVG falls back to an empty byte array. The image is a square of
    /// the scaled close-icon height, tinted with the context's close colour.
    /// </summary>
    private static Image getNormalCloseButton(GeneralNotifyBar bar)
    {
        var oci = ContextInfoDefaults.GetOverallContextInfo();
        var ci = ContextInfoDefaults.GetContextInfo(bar.ContentInformation.Icon);

        return ProducerSkinManager.Instance.GetCachedSvgImage(
            $"{nameof(NotifyBarController)}.NormalCloseButton.{bar.ContentInformation.Icon}", () =>
                SvgHelper.RenderSvgToImage(oci.CloseButtonSvgNormal ?? [],
                    new SvgHelperRenderInformation
                    {
                        Size = new Size(
                            HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                                DimensionInfos.CloseIconHeight),
                            HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                                DimensionInfos.CloseIconHeight)),
                        Colorize = ci.CloseColor
                    }), InternalCacheUsage.Bypass);
    }

    /// <summary>
    /// Same as the normal close image, but it uses the hover SVG and the hover close colour under
    /// its own cache key.
    /// </summary>
    private static Image getHoverCloseButton(GeneralNotifyBar bar)
    {
        var oci = ContextInfoDefaults.GetOverallContextInfo();
        var ci = ContextInfoDefaults.GetContextInfo(bar.ContentInformation.Icon);

        return ProducerSkinManager.Instance.GetCachedSvgImage(
            $"{nameof(NotifyBarController)}.HoverCloseButton.{bar.ContentInformation.Icon}", () =>
                SvgHelper.RenderSvgToImage(oci.CloseButtonSvgHover ?? [],
                    new SvgHelperRenderInformation
                    {
                        Size = new Size(
                            HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                                DimensionInfos.CloseIconHeight),
                            HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                                DimensionInfos.CloseIconHeight)),
                        Colorize = ci.CloseColorHover
                    }), InternalCacheUsage.Bypass);
    }

    /// <summary>
    /// Renders the context's icon SVG as a square of the scaled icon height, tinted with the icon
    /// colour and cached per icon kind.
    /// </summary>
    private static Image getIcon(GeneralNotifyBar bar)
    {
        var ci = ContextInfoDefaults.GetContextInfo(bar.ContentInformation.Icon);

        return ProducerSkinManager.Instance.GetCachedSvgImage(
            $"{nameof(NotifyBarController)}.Icon.{bar.ContentInformation.Icon}", () =>
                SvgHelper.RenderSvgToImage(ci.IconSvg ?? [],
                    new SvgHelperRenderInformation
                    {
                        Size = new Size(
                            HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                                DimensionInfos.IconHeight),
                            HighDpiFormCalculationHelper.CalculateDpiAwareSize(bar,
                                DimensionInfos.IconHeight)),
                        Colorize = ci.IconColor
                    }), InternalCacheUsage.Bypass);
    }
}
