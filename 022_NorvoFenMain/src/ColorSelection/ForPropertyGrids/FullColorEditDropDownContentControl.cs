/*
 * Wraps a color picker as drop-down content that exchanges its color as an HTML color string.
 * Setting ControlValue converts the string into the picker's selected color and clears the
 * modified flag. Each picker change sets the flag and raises EditControlValueChanged with the
 * picker as origin. The picker's OK click is re-raised as OKClicked from this control. SetOwner
 * must be called before UpdateUsedColors, which binds the owner's GetUsedColors method.
 */
using System;
using System.Drawing;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Frontend;
using TellaRa.ColorSelectionNewControlsWithAlpha.Swatches.Frontend;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.ColorSelection.ForPropertyGrids
{
    public partial class FullColorEditDropDownContentControl
        : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
            , IGetSetValue
            , IModifyAware
            , ISimpleEditControl
    {
        #region private variables

        private bool _isModified;
        private LayoutConfigurationItem _item;
        private ISimpleEditControlOwner _owner;

        #endregion

        #region ctor

        public FullColorEditDropDownContentControl()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                // Re-raises the inner picker's OK click with this control as sender, so hosts
                // subscribe here.
                this.colorPickerControl.OKClicked += (sender, args) =>
                                                     {
                                                         if (OKClicked != null)
                                                             OKClicked(this, EventArgs.Empty);
                                                     };
                // Only OK stays visible, and it takes over the hidden Cancel button's position.
                this.colorPickerControl.MyCancelButton.Visible = false;
                this.colorPickerControl.AdditionalButton.Visible = false;
                this.colorPickerControl.MyOKButton.Location = this.colorPickerControl.MyCancelButton.Location;
            }
        }

        #endregion

        #region interface IGetSetValue

        object IGetSetValue.ControlValue
        {
            get
            {
                Color val = this.colorPickerControl.SelectedColor;
                // Returns an HTML color string, the same format the setter accepts.
                return EldaFen.ColorConvertingHelper.Instance.ConvertColorToHtmlColor(val);
            }
            set
            {
                string val = ConvertHelper.ToString(value);
                // When the helper cannot produce a color, the picker falls back to Color.Empty.
                Color? convertedVal = EldaFen.ColorConvertingHelper.Instance.ConvertHtmlColorToColor(val);
                this.colorPickerControl.SelectedColor = convertedVal ?? Color.Empty;
                // Loading a value is not an edit, so the flag is cleared after SelectedColor is
                // assigned. If that assignment raises SelectedColorChanged, this also undoes the
                // flag the handler just set.
                this._isModified = false;
            }
        }

        #endregion

        #region interface IModifyAware

        bool IModifyAware.IsModified
        {
            get
            {
                return this._isModified;
            }
            set
            {
                this._isModified = value;
            }
        }

        #endregion

        #region ISimpleEditControl

        public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

        /// <summary>
        /// The swatch limit that the editor passes to the owner when it records used colors.
        /// </summary>
        public int MaxSwatches { get { return this.colorPickerControl.MaxSwatches; } }

        void ISimpleEditControl.SetOwner(ISimpleEditControlOwner owner)
        {
            this._owner = owner;
        }

        void ISimpleEditControl.SetItem(LayoutConfigurationItem item)
        {
            this._item = item;
        }

        public event EventHandler OKClicked;

        #endregion

        #region private Methods

        /// <summary>
        /// Wired to the picker's SelectedColorChanged event in InitializeComponent.
        /// </summary>
        private void colorPickerControl_NeedUpdateUI(object sender, EventArgs e)
        {
            this._isModified = true;
            if (this.EditControlValueChanged != null)
            {
                this.EditControlValueChanged(this, new ColorEditControlValueChangedEventArgs(ColorChangeOrigin.ColorPicker));
            }
        }

        public void UpdateUsedColors()
        {
            // Hands the picker a delegate bound to the owner, not a color list, so SetOwner must
            // have run first.
            this.colorPickerControl.SetColorScheme(new Func<IColorScheme>(this._owner.GetUsedColors));
        }

        #endregion
    }
}
