/*
 * A footer button that hides its focus rectangle once created and, outside design mode, passes
 * each visibility change to SetParentTablePanelColumnVisibility before applying it itself. A flag
 * blocks re-entry into that path, and size changes are traced together with the current DPI.
 */
using System;
using System.Diagnostics;

using DevExpress.Utils;

using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade
{
    public class MyWizardFooterPanelSimpleButton : MySimpleButton
    {
        /// <summary>
        /// True while SetVisibleCore runs; any nested call made during that time returns at once,
        /// without applying the base visibility change.
        /// </summary>
        private bool _insideSetVisibleCore;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            this.ShowFocusRectangle = DefaultBoolean.False;
        }

        protected override void SetVisibleCore(bool value)
        {
            if (_insideSetVisibleCore)
            {
                return;
            }

            _insideSetVisibleCore = true;
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    // Called before the base change, with the new visibility value and false.
                    this.SetParentTablePanelColumnVisibility(value, false);
                }

                base.SetVisibleCore(value);
            }
            finally
            {
                _insideSetVisibleCore = false;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                Trace.TraceInformation($"MyWizardFooterPanelSimpleButton.OnSizeChanged({this.Size}) DPI = {this.DeviceDpi}");
            }

            base.OnSizeChanged(e);
        }
    }
}
