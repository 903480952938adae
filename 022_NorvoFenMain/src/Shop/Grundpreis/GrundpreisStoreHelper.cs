/*
 * Copies base-price settings between a shop item and a base-price editor group in both directions.
 * Loading fills the editors and then runs GrundpreisControlHelper.RecalcEverything, so the
 * basis-unit list and label match the loaded values. Saving writes the raw editor values and a
 * freshly computed result onto the item.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.Grundpreis
{
   public static class GrundpreisStoreHelper
   {
		public static void FillItemToControls(IShopGrundpreisCapable item, IGrundpreisControl control)
		{
			if (item == null)
				return;
			if (control == null)
				return;

			// Null nullables become false or 0, so an item with no stored base price loads as
			// unchecked with zero values.
			control.GrundpreisCheckEdit.Checked = item.UseGrundpreis.GetValueOrDefault();
			control.GrundpreisMasseinheitValueControl.Value = item.GrundpreisMasseinheitValue.GetValueOrDefault();
			control.GrundpreisMasseinheitUnitControl.Text = item.GrundpreisMasseinheitUnit;
			control.GrundpreisBasiseinheitValueControl.Value = item.GrundpreisBasiseinheitValue.GetValueOrDefault();
			control.GrundpreisBasiseinheitUnitControl.Text = item.GrundpreisBasiseinheitUnit;
			// The basis unit set just above survives only if it belongs to the group of the loaded
			// measure unit.
			GrundpreisControlHelper.RecalcEverything(control);
		}
		
      public static void FillControlsToItem(IGrundpreisControl control, IShopGrundpreisCapable item)
      {
         if (item == null)
            return;
         if (control == null)
            return;

         // Values are copied even when the check box is unchecked.
         item.UseGrundpreis = control.GrundpreisCheckEdit.Checked;
         item.GrundpreisMasseinheitValue = control.GrundpreisMasseinheitValueControl.Value;
         item.GrundpreisMasseinheitUnit = control.GrundpreisMasseinheitUnitControl.Text;
         item.GrundpreisBasiseinheitValue = control.GrundpreisBasiseinheitValueControl.Value;
         item.GrundpreisBasiseinheitUnit = control.GrundpreisBasiseinheitUnitControl.Text;

         // Calculated afresh rather than taken from LatestCalculationResult; if it returns null,
         // the item's previous result fields stay as they were.
         var calc = ShopGrundpreisCalculator.CalculateGrundpreis(control.Preis, control.CurrencyCode, control.GrundpreisMasseinheitValueControl.Value, control.GrundpreisMasseinheitUnitControl.Text,
                                                                 control.GrundpreisBasiseinheitValueControl.Value, control.GrundpreisBasiseinheitUnitControl.Text);
         if (calc != null)
         {
            item.LatestCalculationResultValue1 = calc.Value1;
            item.LatestCalculationResultUnit1 = calc.Unit1;
            item.LatestCalculationResultValue2 = calc.Value2;
            item.LatestCalculationResultUnit2 = calc.Unit2;
         }
      }
   }
}
