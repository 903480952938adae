/*
 * Builds one layout field's WinForms control and then applies the field's size and placement
 * settings to it. CreateControl asks FieldCreationImplFactory for the implementation matching the
 * field definition and lets it build a new control or fetch an existing one. It then copies the
 * returned layout hints onto this object, parents the control and hands any non-visual item to the
 * creation host. PostProcess runs afterwards on the created control and writes each of the
 * definition's size limits, size, anchor, dock, padding, margin and auto-size settings that is
 * set. ResolveMagics turns special size values into pixel dimensions, and IntelligentGetFieldValue
 * returns one field's formatted value by name.
 */
using DevExpress.Utils.Layout;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.NonVisuals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using ZetaShortPaths;
#pragma warning disable UDO0001 // Unused delegate
#pragma warning disable CS8602 // Dereference of a possibly null reference.

namespace NorvoFen.Main.PageContent.Articles.Common.Creation
{
    /// <summary>
    /// Holds one field definition, the control made for it and the layout hints from its last
    /// creation. The owning control, tooltip controller and creation host are fixed at
    /// construction.
    /// </summary>
    public class FieldCreationInformation
    {
        /// <summary>
        /// Parent that CreateControl uses when no table panel is passed.
        /// </summary>
        private Control _owningControl;

        public FieldCreationInformation(WebStyleFieldDefinitionBase fieldDefinition, Control owningControl, MyToolTipController toolTipController,
            IControlsCreationHost creationHost)
        {
            this._owningControl = owningControl;
            this.FieldDefinition = fieldDefinition;
            this.ToolTipController = toolTipController;
            this.CreationHost = creationHost;
        }

        /// <summary>
        /// Set by CreateControl from its result; null until then or when the implementation
        /// returned no control.
        /// </summary>
        public Control? Control { get; private set; }
        /// <summary>
        /// Falls back to 0 when there is no field definition.
        /// </summary>
        public int StyleFieldID => FieldDefinition?.ID ?? 0;
        /// <summary>
        /// This value and the four after it are copied from the last creation result and keep their
        /// defaults until CreateControl runs.
        /// </summary>
        public int? OwnHeightInPixel { get; private set; }
        public int LabelAdditionalAlignTopYOffset { get; private set; }
        public int InfoTextAdditionalAlignTopYOffset { get; private set; }
        public bool ForceAlignLabelTop { get; private set; }
        public bool UseRealControlHeightInSmallLabelAboveMode { get; private set; }
        public WebStyleFieldDefinitionBase? FieldDefinition { get; }
        public SingleControlCreationResult? CreationResult { get; private set; }
        public MyToolTipController? ToolTipController { get; }
        public IControlsCreationHost? CreationHost { get; }

        /// <summary>
        /// The implementation is chosen again on every call from the field definition, which must
        /// not be null. The result's YPaddingAddTop is written onto the combined information's
        /// optimized field definition even when no control came back, so that object must be set.
        /// </summary>
        public SingleControlCreationResult CreateControl(bool create, ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel? tablePanelControl, FieldCreationAndExchangeCombinedInformation combinedInformation, AllControlsCreationContext allControlsCreationContext)
        {
            SingleControlCreationResult scr;
            var impl = FieldCreationImplFactory.FactorizeImplementation(this.FieldDefinition!);
            scr = impl.CreateControl(create, allControlsCreationContext, combinedInformation);
            this.Control = scr.Control;
            this.OwnHeightInPixel = scr.OwnHeightInPixel;
            this.LabelAdditionalAlignTopYOffset = scr.LabelAdditionalAlignTopYOffset;
            this.InfoTextAdditionalAlignTopYOffset = scr.InfoTextAdditionalAlignTopYOffset;
            this.ForceAlignLabelTop = scr.ForceAlignLabelTop;
            this.UseRealControlHeightInSmallLabelAboveMode = scr.UseRealControlHeightInSmallLabelAboveMode;
            // With a table panel the control is added and placed by the definition's row,
            // column and spans; without one it goes onto the owning control. Either way only when
            // the result carries a control.
            if (tablePanelControl != null && scr.Control != null)
            {
                tablePanelControl.Controls.Add(this.Control);
                tablePanelControl.SetColumn(this.Control, this.FieldDefinition!.ColumnIndex);
                tablePanelControl.SetRow(this.Control, this.FieldDefinition.RowIndex);
                tablePanelControl.SetColumnSpan(this.Control, this.FieldDefinition.ColumnSpan);
                tablePanelControl.SetRowSpan(this.Control, this.FieldDefinition.RowSpan);
            }
            else if (scr.Control != null)
            {
                this._owningControl.Controls.Add(this.Control);
            }
            // The creation host must be set whenever an implementation returns a non-visual item.
            if (scr.NonVisualPageItem != null)
                this.CreationHost!.RememberNonVisualArticle(scr.NonVisualPageItem);
            combinedInformation.UIOptimizedFieldDefinition!.YPaddingAddTop = scr.YPaddingAddTop;
            this.CreationResult = scr;
            return scr;
        }

        /// <summary>
        /// Takes the definition and control from combinedInformation, not from this instance, and
        /// the control must exist. Each setting is evaluated through expressionEvaluator, and a
        /// null result leaves that property untouched. A plain value is scaled for the control's
        /// DPI and a magic one is passed through unscaled. ResolveMagics then turns the value into
        /// pixels, and the cast to int truncates it.
        /// </summary>
        public void PostProcess(Control owner, FieldCreationAndExchangeCombinedInformation combinedInformation, IFieldLayoutSimpleExpressionEvaluator expressionEvaluator)
        {
            var fd = combinedInformation.FieldCreationInformation!.FieldDefinition!;
            var contr = combinedInformation.CreationResult?.Control!;
            double? minWidth = fd.GetMinWidth(expressionEvaluator);
            double? minHeight = fd.GetMinHeight(expressionEvaluator);
            // For minimum size, the auto value is the current MinimumSize dimension. The full-size
            // value is the parent's client size, or the control's own size when it has no parent.
            if (minWidth != null || minHeight != null)
            {
                if (minWidth != null && minHeight != null)
                {
                    var sz = new System.Drawing.Size(
                        (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(minWidth.Value) ? minWidth.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, minWidth.Value), contr.MinimumSize.Width, contr.Parent?.ClientSize.Width ?? contr.Width),
                            (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(minHeight.Value) ? minHeight.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, minHeight.Value), contr.MinimumSize.Height, contr.Parent?.ClientSize.Height ?? contr.Height));
                    // The pair is written unless both resolved values are 0, so (0, 40) still
                    // replaces the whole MinimumSize.
                    if (sz != System.Drawing.Size.Empty)
                        contr.MinimumSize = sz;
                }
                else if (minWidth != null)
                {
                    int nv = (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(minWidth.Value) ? minWidth.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, minWidth.Value), contr.MinimumSize.Width, contr.Parent?.ClientSize.Width ?? contr.Width);
                    // A lone value of 0 changes nothing; a non-zero one replaces just that
                    // dimension.
                    if (nv != 0) contr.MinimumSize = contr.MinimumSize with { Width = nv };
                }
                else
                {
                    int nv = (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(minHeight!.Value) ? minHeight.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, minHeight.Value), contr.MinimumSize.Height, contr.Parent?.ClientSize.Height ?? contr.Height);
                    if (nv != 0) contr.MinimumSize = contr.MinimumSize with { Height = nv };
                }
            }

            double? maxWidth = fd.GetMaxWidth(expressionEvaluator);
            double? maxHeight = fd.GetMaxHeight(expressionEvaluator);
            // Maximum size follows the same rules, with the current MaximumSize dimension as the
            // auto value.
            if (maxWidth != null || maxHeight != null)
            {
                if (maxWidth != null && maxHeight != null)
                {
                    var sz = new System.Drawing.Size(
                        (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(maxWidth.Value) ? maxWidth.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, maxWidth.Value), contr.MaximumSize.Width, contr.Parent?.ClientSize.Width ?? contr.Width),
                            (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(maxHeight.Value) ? maxHeight.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, maxHeight.Value), contr.MaximumSize.Height, contr.Parent?.ClientSize.Height ?? contr.Height));
                    if (sz != System.Drawing.Size.Empty)
                        contr.MaximumSize = sz;
                }
                else if (maxWidth != null)
                {
                    int nv = (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(maxWidth.Value) ? maxWidth.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, maxWidth.Value), contr.MaximumSize.Width, contr.Parent?.ClientSize.Width ?? contr.Width);
                    if (nv != 0) contr.MaximumSize = contr.MaximumSize with { Width = nv };
                }
                else
                {
                    int nv = (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(maxHeight!.Value) ? maxHeight.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, maxHeight.Value), contr.MaximumSize.Height, contr.Parent?.ClientSize.Height ?? contr.Height);
                    if (nv != 0) contr.MaximumSize = contr.MaximumSize with { Height = nv };
                }
            }

            // The explicit size is set after both limits, so WinForms keeps it within the minimum
            // and maximum just written. Here the auto value is the control's current width or
            // height.
            double? Width = fd.GetWidth(expressionEvaluator);
            double? Height = fd.GetHeight(expressionEvaluator);
            if (Width != null || Height != null)
            {
                if (Width != null && Height != null)
                {
                    var sz = new System.Drawing.Size(
                        (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(Width.Value) ? Width.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, Width.Value), contr.Width, contr.Parent?.ClientSize.Width ?? contr.Width),
                            (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(Height.Value) ? Height.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, Height.Value), contr.Height, contr.Parent?.ClientSize.Height ?? contr.Height));
                    if (sz != System.Drawing.Size.Empty)
                        contr.Size = sz;
                }
                else if (Width != null)
                {
                    int nv = (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(Width.Value) ? Width.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, Width.Value), contr.Width, contr.Parent?.ClientSize.Width ?? contr.Width);
                    if (nv != 0) contr.Width = nv;
                }
                else
                {
                    int nv = (int)ResolveMagics(owner, FieldLayoutMagicValues.IsMagic(Height!.Value) ? Height.Value : HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(contr, Height.Value), contr.Height, contr.Parent?.ClientSize.Height ?? contr.Height);
                    if (nv != 0) contr.Height = nv;
                }
            }

            // A null anchor leaves the control's anchor as it is.
            var anchor = fd.Anchor;
            if (anchor != null)
            {
                contr.Anchor = TranslateAnchor(anchor.Value);
            }

            var dock = fd.Dock.ToDockStyle();
            if (dock != null)
                contr.Dock = dock.Value;

            // Padding and margin are scaled for DPI against the owner, not the control.
            var padding = fd.Padding.ToPadding();
            if (padding != null)
                contr.Padding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(owner, padding.Value);

            var margin = fd.Margin.ToPadding();
            if (margin != null)
                contr.Margin = HighDpiFormCalculationHelper.CalculateDpiAwareSize(owner, margin.Value);

            var autoSize = fd.AutoSize;
            if (autoSize != null)
                contr.AutoSize = autoSize.Value;

            // A DevExpress TablePanel is laid out at once so its children reflect the settings
            // just written.
            if (contr is TablePanel tab)
                tab.PerformLayout();
        }

        /// <summary>
        /// Returns rawValue unchanged unless FieldLayoutMagicValues.IsMagic accepts it. A magic
        /// value is cast to int: -4 gives autoValue and -5 gives oneHunderedPercentValue. -3, -2,
        /// -1 and -6 give the dimensions that BasicDimensionsAccessor measures for owner, and any
        /// other magic value is returned as it is. For example, rawValue -4 with autoValue 120
        /// returns 120.
        /// </summary>
        public static double ResolveMagics(Control owner, double rawValue, double autoValue, double oneHunderedPercentValue)
        {
            if (!FieldLayoutMagicValues.IsMagic(rawValue))
                return rawValue;
            return (int)rawValue switch
            {
                -4 => autoValue,
                -5 => oneHunderedPercentValue,
                -3 => BasicDimensionsAccessor.LabelToControlDistanceX(owner),
                -2 => BasicDimensionsAccessor.ControlToControlDistanceY(owner),
                -1 => BasicDimensionsAccessor.OneLineHeight(owner),
                -6 => BasicDimensionsAccessor.LabelYOffsetForOneRow(owner),
                _ => rawValue,
            };
        }

        /// <summary>
        /// Builds the anchor flag by flag, so only Top, Bottom, Left and Right carry over. Any
        /// other bits of the layout anchor are dropped, and with none of the four set the result is
        /// 0.
        /// </summary>
        internal static AnchorStyles TranslateAnchor(FieldLayoutAnchorStyles anchor)
        {
            AnchorStyles r = 0;
            if (anchor.HasFlag(FieldLayoutAnchorStyles.Top)) r |= AnchorStyles.Top;
            if (anchor.HasFlag(FieldLayoutAnchorStyles.Bottom)) r |= AnchorStyles.Bottom;
            if (anchor.HasFlag(FieldLayoutAnchorStyles.Left)) r |= AnchorStyles.Left;
            if (anchor.HasFlag(FieldLayoutAnchorStyles.Right)) r |= AnchorStyles.Right;
            return r;
        }

        /// <summary>
        /// Answers only when the definition's name matches name through EqualsNoCase. In that case
        /// the field's implementation formats the value from the control or the provider, and true
        /// is returned. Otherwise, including when there is no definition, value is the empty string
        /// and false is returned.
        /// </summary>
        public bool IntelligentGetFieldValue(string name, bool isCreated, out string value, RuntimeBusinessLogic.Webbing.Misc.IDynamicDialogPartProvider provider)
        {
            if (this.FieldDefinition?.Name.EqualsNoCase(name) == true)
            {
                var impl = FieldCreationImplFactory.FactorizeImplementation(this.FieldDefinition);
                value = impl.IntelligentGetFieldValue(name, isCreated, this.Control!, provider);
                return true;
            }
            value = string.Empty;
            return false;
        }
    }

    /// <summary>
    /// Carries what one implementation produced for a field; FieldCreationInformation.CreateControl
    /// parents Control and copies the layout values.
    /// </summary>
    public sealed class SingleControlCreationResult
    {
        /// <summary>
        /// CreateControl copies this onto the combined information's optimized field definition.
        /// </summary>
        public int YPaddingAddTop { get; set; }

        /// <summary>
        /// Kontrol ro zobrazeni. NULL v pripade, ze se nema pridavat na formular.
        /// </summary>
        public Control? Control { get; set; }

        public Control? ControlForSizeMeasurement { get; set; }

        /// <summary>
        /// When set, it is passed to the creation host's RememberNonVisualArticle.
        /// </summary>
        public NonVisualArticleBase? NonVisualPageItem { get; set; }

        public int? OwnHeightInPixel { get; set; }

        public int LabelAdditionalAlignTopYOffset { get; set; }

        public int InfoTextAdditionalAlignTopYOffset { get; set; }

        public bool ForceAlignLabelTop { get; set; }

        public bool UseRealControlHeightInSmallLabelAboveMode { get; set; }
    }
}
