/*
 * Edits a font size as a number in a spin editor (1 to 1000, two decimals) plus a CSS unit from a
 * combo box. Value reads and writes both editors as one string through CssComboBoxUnitHelper.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors
{
	public partial class FontSizeSelectionControl : DevExpressXtraUserControlBase
	{		
		public FontSizeSelectionControl()
		{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				CssComboBoxUnitHelper.FillCssUnits(unitComboBox, true);
                CssComboBoxUnitHelper.BindEnsureUnitHandler(valueControl, unitComboBox);
			}
		}

        public string Value
		{
			get
			{
				return CssComboBoxUnitHelper.GetValue(valueControl, unitComboBox);
			}
			set
			{
				CssComboBoxUnitHelper.SetValue(valueControl, unitComboBox, value);
			}
		}
	}
}
