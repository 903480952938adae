/*
 * Provides a property-grid editor for color properties stored as HTML color strings. Because
 * _wantModal returns false, EditValue takes the drop-down path. It shows
 * FullColorEditDropDownContentControl through the grid's editor service, waits until the drop-down
 * closes, then reads the string back from the control. Before and after the edit, the color is
 * added to the owner's used colors, capped by the control's swatch limit. PaintValue draws the
 * parsed color as a swatch in the grid cell, or the window color if there is none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;

namespace NorvoFen.Main.ColorSelection.ForPropertyGrids
{
    public class ProducerColorEditor : UITypeEditorBase
    {
        #region privaTE

        /// <summary>
        /// Kept in a field so the event handlers attached in EditValue can close the drop-down.
        /// </summary>
        private IWindowsFormsEditorService _editService;

        private static bool _wantModal
        {
            get { return false; }
        }

        #endregion

        #region properties

        /// <summary>
        /// The drop-down control has equal minimum and maximum sizes, so resizing stays off.
        /// </summary>
        public override bool IsDropDownResizable { get { return false; } }

        #endregion

        #region Base

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (_wantModal)
            {
                object val = value ?? string.Empty;
                Color? color = EldaFen.ColorConvertingHelper.Instance.ConvertHtmlColorToColor(val.ToString());
                ColorSelectionDialogResult dialogResult = ColorSelectHelper.DoSelectColorWithDialog(MainHost.GetIntelligentActiveForm(), color);
                // The value changes only when the dialog closes with OK and a color was chosen.
                // Otherwise the original is returned.
                if (dialogResult != null && dialogResult.ClosedWithOK )
                {
                    if (dialogResult.SelectedColor.HasValue)
                    {
                        value = EldaFen.ColorConvertingHelper.Instance.ConvertColorToHtmlColor(dialogResult.SelectedColor.Value);
                        Application.DoEvents();
                    }
                }
                return value;
            }
            else
            {
                // Without the editor service nothing is shown, and the value is returned
                // unchanged.
                this._editService = provider?.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (this._editService != null)
                {
                    ISimpleEditControlOwner owner = GetOwner(context);
                    // A new control is built for each edit. Its owner must be set before addColor
                    // runs, because UpdateUsedColors binds to the owner.
                    FullColorEditDropDownContentControl selectionControl = new FullColorEditDropDownContentControl();
                    // Set the initial value.
                    ((ISimpleEditControl)selectionControl).SetOwner(owner);
                    ((IGetSetValue)selectionControl).ControlValue = ConvertHelper.ToString(value);
                    // Add the selected color to the list of colors, to make sure it contains the current color.

                    addColor(value, owner, selectionControl);
                    // Refreshes the scheme even when addColor added nothing because the value did
                    // not parse.
                    selectionControl.UpdateUsedColors();
                    // Picking from the user-defined colors closes the drop-down at once. Picker
                    // changes (origin ColorPicker) keep it open until OK is clicked.
                    selectionControl.EditControlValueChanged += (_, e) =>
                                                                {
                                                                    var valChangeArg = e as ColorEditControlValueChangedEventArgs;
                                                                    if (valChangeArg != null 
                                                                        && valChangeArg.Origin == ColorChangeOrigin.UserDefinedColors)
                                                                        this._editService.CloseDropDown();
                                                                };
                    selectionControl.OKClicked += (sender, args) => { this._editService.CloseDropDown(); };

                    // Blocks until CloseDropDown is called or the user dismisses the drop-down.
                    this._editService.DropDownControl(selectionControl);
                    // Read back even when nothing changed. An untouched value comes back as the
                    // input converted to a color and back to an HTML string.
                    value = ((IGetSetValue)selectionControl).ControlValue;

                    // Records the resulting color so it shows among the owner's used colors on the
                    // next edit.
                    addColor(value, owner, selectionControl);

                    Application.DoEvents();
                }
                // If no value is returned, the value of the property does not change.
                return value;
            }
        }

        /// <summary>
        /// A null value becomes an empty string, and a string that does not parse adds nothing. A
        /// parsed color goes to the owner with the control's MaxSwatches limit, and then the
        /// picker's scheme is refreshed.
        /// </summary>
        private static void addColor(
            object value,
            ISimpleEditControlOwner owner,
            FullColorEditDropDownContentControl selectionControl)
        {
            object val = value ?? string.Empty;
            Color? color = EldaFen.ColorConvertingHelper.Instance.ConvertHtmlColorToColor(val.ToString());
            if (color.HasValue)
            {
                owner.AddColorToUsedColors(color.Value, selectionControl.MaxSwatches);
                selectionControl.UpdateUsedColors();
            }
        }

        /// <summary>
        /// Kept in step with EditValue: drop-down style while _wantModal is false.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (_wantModal)
            {
                return UITypeEditorEditStyle.Modal; ;
            }
            else
            {
                return UITypeEditorEditStyle.DropDown;
            }
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Makes the grid call PaintValue to draw the swatch next to the value text.
            return true; // Enable custom painting
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            string val = ConvertHelper.ToString(e.Value);
            Color? color = 
                EldaFen.ColorConvertingHelper.Instance.ConvertHtmlColorToColor(val);
            // An unparsed value and one equal to Color.Transparent are both filled with the window
            // color, so they look alike.
            if (color.HasValue && color != Color.Transparent)
            {
                using (SolidBrush brush = new SolidBrush(color.Value))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(SystemColors.Window))
                {
                    e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                }
            }
        }

        #endregion
    }
}
