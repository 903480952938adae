/*
 * Draws a fixed-height header bar for the layout designer variant area, in the skin's background
 * colour with separator lines. The DPI-scaled sizes are computed lazily and cached, and a DPI
 * change clears the cache and repaints. Height, MinimumSize and MaximumSize all read the cached
 * bar height, so the bar keeps that height at every width. BackColor always comes from the current
 * skin. DrawTopLine adds an optional top line to the bottom line, which is always drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner
{
    public class LayoutDesignerHeaderExpandCollapseWithVariantsPanel : Panel
    {
        /// <summary>
        /// Backs DrawTopLine; false until set, so by default only the bottom line is drawn.
        /// </summary>
        private bool _drawTopLine;
        private LayoutDesignerDimensionInfosScaled? _dimensionInfosScaled;
        /// <summary>
        /// Computed on first use and cached until recreateAll clears it. This lets the constructor
        /// run before the control has a handle or a final DPI.
        /// </summary>
        private LayoutDesignerDimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ??= LayoutDesignerDimensions.ScaleForDpi(this);

        public LayoutDesignerHeaderExpandCollapseWithVariantsPanel()
        {
            // In design mode the skin is not read and the custom paint styles are not set, so the
            // designer shows a plain Panel.
            if (!DesignModeHelper.IsDesignMode) {
                DoubleBuffered = true;
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                UpdateStyles();

                Font = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.ShowMoreLessFont;
                ForeColor = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.ShowMoreLessTextColorNormal;
            }

            // Panel text is never drawn here; clearing it keeps any designer-assigned text out of
            // the control.
            Text = string.Empty;
        }

        /// <summary>
        /// Clears the cached sizes so the next read of Height or the size limits recomputes them
        /// for the new DPI, then repaints at once.
        /// </summary>
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);

            HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

            recreateAll();
            Refresh();
        }

        private void recreateAll()
        {
            _dimensionInfosScaled = null;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DrawTopLine
        {
            get => _drawTopLine;
            set
            {
                // Only a real change repaints, and the repaint is skipped in design mode.
                if (_drawTopLine != value) {
                    _drawTopLine = value;
                    if (!DesignModeHelper.IsDesignMode) {
                        Refresh();
                    }
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // The getter ignores the stored colour and the setter ignores the value, so BackColor
            // always equals the skin's VariantsAreaBackgroundColor.
            get => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;
            set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int Height
        {
            // This hides Control.Height with new rather than overriding it, so code that sets
            // Height through a Control or Panel reference bypasses it. Through this type, both get
            // and set use the scaled bar height; for example, 48 at 100 percent scaling.
            get => (int)dimensionInfosScaled.VariantsBarHeight;
            set => base.Height = (int)dimensionInfosScaled.VariantsBarHeight;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            // The height is pinned to the bar height while the width can range from 10 to 16384,
            // so layout can stretch the bar horizontally but never vertically.
            get => new(10, (int)dimensionInfosScaled.VariantsBarHeight);
            set => base.MinimumSize = new Size(10, (int)dimensionInfosScaled.VariantsBarHeight);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MaximumSize
        {
            get => new(16384, (int)dimensionInfosScaled.VariantsBarHeight);
            set => base.MaximumSize = new Size(16384, (int)dimensionInfosScaled.VariantsBarHeight);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Fills with the skin colour after the base fill, so the result does not depend on the
            // stored BackColor.
            e.Graphics.Clear(ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            LayoutDesignerAppearanceInfos c = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos;

            Color backColor = c.VariantsAreaBackgroundColor;
            Color lineColor = c.VariantsAreaSeparatorLineColor;

            // OnPaint clears the whole surface again, because with AllPaintingInWmPaint both paint
            // steps run in the same pass.
            e.Graphics.Clear(backColor);

            Pen p = ProducerSkinManager.Instance.GetUntranslatedPen(lineColor, 1f);

            // The top line spans the full width at y 0.
            if (_drawTopLine) {
                e.Graphics.DrawLine(p, 0, 0, Width, 0);
            }

            // Height here is this type's property, the scaled bar height, not the base
            // Control.Height. At a height of 48 the line goes at y 47, the last pixel row inside
            // the client area.
            e.Graphics.DrawLine(p, 0, Height - 1, Width, Height - 1);
        }
    }
}
