/*
 * Base class for the column editors. It keeps a type combo box from switching the column type
 * while the combo is being filled from code. ElementTypeFillProtect raises a flag around the fill,
 * and ElementTypeChangeProtect skips its action while that flag is set. SelfSwitchToType hands a
 * type change up to the enclosing TabularDataColumnsEditUserControl.
 */
using System;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements
{
    public class TabularDataElementBaseControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// True only while a fill action runs, and cleared in a finally block even if that action
        /// throws.
        /// </summary>
        private bool _isDuringFill = false;

        /// <summary>
        /// Does nothing when no TabularDataColumnsEditUserControl is found above the control. A
        /// null type becomes the enum's default value.
        /// </summary>
        internal void SelfSwitchToType(Control control, TabularDataColumnType? type)
        {
            var hcell = FormHelper.FindParentOfType<TabularDataColumnsEditUserControl>(control, true);
            if (hcell == null)
                return;

            var theType = type.GetValueOrDefault();
            hcell.SwitchCurrentTypeTo(theType);
        }

        protected void ElementTypeFillProtect(Action fillCode)
        {
            _isDuringFill = true;
            try
            {
                if (fillCode == null)
                    return;

                fillCode();
            }
            finally
            {
                _isDuringFill = false;
            }
        }

        protected void ElementTypeChangeProtect(Action changeCode)
        {
            if (_isDuringFill)
                return;

            if (changeCode == null)
                return;

            changeCode();
        }
    }
}
