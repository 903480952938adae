/*
 * Puts a skin-colored gear icon at the right edge of a HeaderBoxPanel and turns clicks into two
 * events for a host to handle: a context-menu request carrying client and screen points, and a
 * default-action request on double-click. Attach stores the panel, subscribes the mouse, size and
 * DPI handlers once under the _hoverMenuAttached guard, then builds the icon. The icon, its normal
 * and hover images and the allowHoverMenu flag are shared state. A DPI change disposes the panel's
 * children and rebuilds all of them at the new scale, while EnableHoverFunctionality shows or
 * hides the icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree
{
    public sealed class MainHeaderBoxPanelEnabler
    {
        private PictureBox _infoLabel;
        private HeaderBoxPanel _panel;
        private Image _imageHover;
        private Image _imageNormal;
        /// <summary>
        /// Set once the panel handlers are subscribed. The handlers are lambdas that cannot be
        /// removed, so this flag is what keeps a rebuild from adding them a second time.
        /// </summary>
        private bool _hoverMenuAttached;

        private bool allowHoverMenu { get; set; }

        public void Attach(HeaderBoxPanel panel)
        {
            // _panel must be set before attachForHoverMenu runs, because that method does nothing
            // while _panel is null.
            _panel = panel;
            panel.DpiChangedAfterParent += PanelOnDpiChangedAfterParent;

            _hoverMenuAttached = false;
            attachForHoverMenu();

            allowHoverMenu = true;
            // Builds the icon right away so it shows before the mouse enters the panel. If no skin
            // is loaded yet, a later mouse move retries.
            startShowIconTipForNode();
        }

        private void PanelOnDpiChangedAfterParent(object sender, EventArgs e)
        {
            HighDpiLogger.LogOnDpiChangedAfterParent((Control)sender, e);

            recalculateAll();
        }

        private void recalculateAll()
        {
            // Every child control is disposed, not only the icon. The icon images were scaled for
            // the old DPI and are rebuilt further down.
            var controls = _panel?.Controls;
            if (controls != null)
            {
                foreach (Control control in controls)
                {
                    control.Dispose();
                }
            }

            _panel?.Controls.Clear();

            _infoLabel = null;
            _imageHover = null;
            _imageNormal = null;

            // The mouse and size handlers stay subscribed from Attach, so they are not added
            // again on a DPI change.
            attachForHoverMenu();

            allowHoverMenu = true;

            startShowIconTipForNode();

            _panel?.Refresh();
        }

        /// <summary>
        /// False hides the icon and stops mouse moves from bringing it back; true shows it again
        /// and repositions it for the current panel size. Before the icon exists, only the flag
        /// changes.
        /// </summary>
        public void EnableHoverFunctionality(bool enabled)
        {
            allowHoverMenu = enabled;

            if (_infoLabel != null)
            {
                _infoLabel.Visible = enabled;

                if (enabled)
                {
                    positionInfoLabel();
                }
            }
        }

        public event EventHandler<MainHeaderBoxPanelEnablerNeedShowContextMenuEventArgs> NeedShowContextMenu;

        public event EventHandler<MainHeaderBoxPanelEnablerNeedDoDefaultActionEventArgs> NeedDoDefaultAction;

        private void OnNeedShowContextMenu(MainHeaderBoxPanelEnablerNeedShowContextMenuEventArgs args)
        {
            NeedShowContextMenu?.Invoke(this, args);
        }

        private void OnNeedDoDefaultAction(MainHeaderBoxPanelEnablerNeedDoDefaultActionEventArgs args)
        {
            NeedDoDefaultAction?.Invoke(this, args);
        }

        private void attachForHoverMenu()
        {
            if (_panel != null && !_hoverMenuAttached)
            {
                _hoverMenuAttached = true;
                _panel.MouseMove += panel_MouseMove;
                _panel.MouseLeave += panel_MouseLeave;

                // A right click anywhere on the panel asks for a menu at the click point, given in
                // panel coordinates and also converted to screen coordinates.
                _panel.MouseClick += (_, e) =>
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        OnNeedShowContextMenu(new MainHeaderBoxPanelEnablerNeedShowContextMenuEventArgs(_panel, e.Location,
                                                                                                        _panel.PointToScreen(e.Location)));
                    }
                };

                _panel.DoubleClick += (c, d) =>
                {
                    OnNeedDoDefaultAction(new MainHeaderBoxPanelEnablerNeedDoDefaultActionEventArgs(_panel));
                };

                // Keeps the icon at the right edge while the panel resizes, but only while it is
                // visible and hovering is allowed.
                _panel.SizeChanged += (c, d) =>
                {
                    if (allowHoverMenu && _infoLabel is { Visible: true })
                    {
                        positionInfoLabel();
                    }
                };
            }
        }

        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
            // Rebuilds or re-shows the icon when the mouse moves while the icon is absent or
            // hidden. _infoLabel?.Visible is null when there is no icon, and null also counts as
            // not true.
            if (allowHoverMenu && _infoLabel?.Visible != true)
            {
                startShowIconTipForNode();
            }
        }

        private void panel_MouseLeave(object sender, EventArgs e)
        {
            if (allowHoverMenu)
            {
                // Entering the child icon also raises MouseLeave on the panel. The cursor position
                // is therefore checked, and only a real exit outside the client rectangle counts.
                Point screenPoint = Control.MousePosition;
                if (_panel != null)
                {
                    Point panelPoint = _panel.PointToClient(screenPoint);
                    if (!_panel.ClientRectangle.Contains(panelPoint))
                    {
                        hideIconTipForNode();
                        _panel?.Refresh();
                    }
                }
            }
        }

        private void hideIconTipForNode()
        {
        }

        private void startShowIconTipForNode()
        {
            if (_infoLabel == null)
            {
                // Without a current skin, the method returns with no icon and does no positioning;
                // the next qualifying mouse move tries again.
                ProducerSingleSkinInfoBase skin = ProducerSkinManager.Instance.CurrentSkin;
                if (skin == null)
                {
                    return;
                }

                // Both images come from the same gear resource, colorized with the normal or hover
                // color over the tab background color and scaled by the panel's DPI factor.
                _imageNormal = ImageColorizingHelper.ColorizeImage(skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown,
                                                                   skin.MainFormTabsAppearanceInfos.HeadlinePanelGearColorNormal,
                                                                   skin.MainFormTabsAppearanceInfos.BackgroundColor,
                                                                   HighDpiFormCalculationHelper.DpiScaleFactor(_panel));
                _imageHover = ImageColorizingHelper.ColorizeImage(skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown,
                                                                  skin.MainFormTabsAppearanceInfos.HeadlinePanelGearColorHover,
                                                                  skin.MainFormTabsAppearanceInfos.BackgroundColor,
                                                                  HighDpiFormCalculationHelper.DpiScaleFactor(_panel));

                // The picture box takes the normal image's size, so a DPI-scaled image gives a
                // DPI-scaled icon.
                _infoLabel = new()
                {
                    Image = _imageNormal,
                    Width = _imageNormal.Width,
                    Height = _imageNormal.Height,

                    BackColor = Color.Transparent,
                    Cursor = Cursors.Hand,
                    Padding = new Padding(0),
                    Margin = new Padding(0)
                };

                if (_panel != null)
                {
                    _panel.Controls.Add(_infoLabel);

                    // Places the menu just below the icon. For a panel 200 wide and 28 high with a
                    // 16-pixel icon, the bounds give Right 198 and Bottom 32, so the point is (198
                    // - 16 - 8, 32) = (174, 32).
                    void openMenu(object c)
                    {
                        Rectangle itemBounds = getNodeBounds(_panel);

                        var point = new Point(itemBounds.Right - _infoLabel.Width - _infoLabel.Width / 2,
                                              itemBounds.Bottom);
                        OnNeedShowContextMenu(new MainHeaderBoxPanelEnablerNeedShowContextMenuEventArgs(_panel, point,
                                                                                                        _panel.PointToScreen(point)));
                    }
                    _infoLabel.Click += (c, e) =>
                    {
                        openMenu(null);
                    };
                    _infoLabel.MouseMove += (c, h) =>
                    {
                        _infoLabel.Image = _imageHover;
                    };
                    // Moving from the icon straight out of the panel raises no further MouseLeave
                    // on the panel, so the panel's exit check runs here too.
                    _infoLabel.MouseLeave += (c, i) =>
                    {
                        _infoLabel.Image = _imageNormal;

                        panel_MouseLeave(null, EventArgs.Empty);
                    };
                    // Brought to the front so the icon sits above the panel's other children, then
                    // the panel is told the icon's size.
                    _infoLabel.BringToFront();

                    _panel.NotifyShowHoverIconVisible(_infoLabel.Size);
                }
            }

            // This runs on every call, so an existing icon is repositioned and made visible even
            // when nothing new was built.
            positionInfoLabel();
        }

        private void positionInfoLabel()
        {
            if (_panel != null && _infoLabel != null)
            {
                Rectangle itemBounds = getNodeBounds(_panel);

                // Centers the icon vertically and reuses that top gap as the right margin. A panel
                // 200 wide with client height 28 gives bounds height 32, so a 16-pixel icon gets
                // Top (32 - 16) / 2 = 8 and Left 200 - 16 - 8 + 2 = 178.
                _infoLabel.Top = itemBounds.Top + (itemBounds.Height - _infoLabel.Height) / 2;
                _infoLabel.Visible = true;

                _infoLabel.Left = _panel.Width - _infoLabel.Width - _infoLabel.Top + 2;
            }
        }

        /// <summary>
        /// X moves 2 to the left while the width stays the same, and subtracting -4 adds 4 to the
        /// height, so (0, 0, 200, 28) becomes (-2, 0, 200, 32).
        /// </summary>
        private static Rectangle getNodeBounds(HeaderBoxPanel panel)
        {
            var result = panel.ClientRectangle;
            result.X += -2;
            result.Height -= -4;

            //adjust for paddings
            return result;
        }
    }

    /// <summary>
    /// Raised on a double-click on the panel; it carries only the panel.
    /// </summary>
    public class MainHeaderBoxPanelEnablerNeedDoDefaultActionEventArgs : EventArgs
    {
        public MainHeaderBoxPanelEnablerNeedDoDefaultActionEventArgs(HeaderBoxPanel panel)
        {
            Panel = panel;
        }

        public HeaderBoxPanel Panel { get; }
    }

    /// <summary>
    /// ContextMenuClientLocation is in the panel's client coordinates, and
    /// ContextMenuScreenLocation is the same point converted to screen coordinates.
    /// </summary>
    public class MainHeaderBoxPanelEnablerNeedShowContextMenuEventArgs : EventArgs
    {
        public MainHeaderBoxPanelEnablerNeedShowContextMenuEventArgs(HeaderBoxPanel panel, Point contextMenuClientLocation, Point contextMenuScreenLocation)
        {
            Panel = panel;
            ContextMenuClientLocation = contextMenuClientLocation;
            ContextMenuScreenLocation = contextMenuScreenLocation;
        }

        public HeaderBoxPanel Panel { get; }
        public Point ContextMenuClientLocation { get; }
        public Point ContextMenuScreenLocation { get; }
    }
}
