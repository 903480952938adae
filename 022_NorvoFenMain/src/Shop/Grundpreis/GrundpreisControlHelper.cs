/*
 * Keeps a base-price editor group in sync: a check box, a measure value and unit, a basis value
 * and unit, and a result label. Initialize fills the measure-unit list from ShopGrundpreisHelper's
 * groups and attaches the change handlers. Each edit then runs doRecalcEverything, which narrows
 * the basis-unit list to the measured unit's group and keeps or resets the basis unit. Once all
 * four inputs are usable, it calls ShopGrundpreisCalculator and stores the result on the control.
 * The control itself carries all of the state; this static class keeps none.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.Grundpreis
{
   public static class GrundpreisControlHelper
   {
      /// <summary>
      /// Shown in the label when the inputs are incomplete or the calculator returns blank
      /// formatted text.
      /// </summary>
      private const string NoGrundpreis = "–";
      /// <summary>
      /// A formatted result "X" is shown as "Grundpreis: X".
      /// </summary>
      private const string GrundpreisPlaceholder = "Grundpreis: {0}";

      /// <summary>
      /// Each call attaches another full set of handlers to the owner and the editors, so repeated
      /// calls on one control multiply every update.
      /// </summary>
      public static void Initialize(IGrundpreisControl control, DevExpressXtraUserControlBase owner)
      {
         control.Owner = owner;

         // The four value and unit editors are enabled only while the check box is checked; the
         // label and the calculation do not depend on it.
         owner.NeedUpdateUI += (ow, e) =>
         {
            var check = control.GrundpreisCheckEdit.Checked;
            control.GrundpreisMasseinheitValueControl.Enabled = check;
            control.GrundpreisMasseinheitUnitControl.Enabled = check;
            control.GrundpreisBasiseinheitValueControl.Enabled = check;
            control.GrundpreisBasiseinheitUnitControl.Enabled = check;
         };

         control.GrundpreisLabel.Text = NoGrundpreis;

         // fill grundpreis-einheiten.
         var groups = ShopGrundpreisHelper.GetGroups();
         // Flattens every group so the measure-unit list offers all units; the basis-unit list is
         // built later, one group at a time, in doRecalcEverything.
         var units = groups.SelectMany(g => g.Units).ToArray();

         control.GrundpreisMasseinheitUnitControl.Properties.Items.Clear();
         units.ForEach(u => control.GrundpreisMasseinheitUnitControl.Properties.Items.Add(u.Unit));

         // event ssetup.
         control.GrundpreisCheckEdit.CheckedChanged += (ow, e) =>
         {
            owner.PerformUpdateUI();
         };
         // Each handler passes its own editor as originator, so doRecalcEverything can tell a
         // measure-unit change apart from every other edit.
         control.GrundpreisMasseinheitValueControl.EditValueChanged += (ow, e) =>
         {
            owner.PerformUpdateUI();
            doRecalcEverything(control.GrundpreisMasseinheitValueControl, control);
         };
         control.GrundpreisMasseinheitUnitControl.SelectedIndexChanged += (ow, e) =>
         {
            owner.PerformUpdateUI();
            doRecalcEverything(control.GrundpreisMasseinheitUnitControl, control);
         };
         control.GrundpreisBasiseinheitValueControl.EditValueChanged += (ow, e) =>
         {
            owner.PerformUpdateUI();
            doRecalcEverything(control.GrundpreisBasiseinheitValueControl, control);
         };
         control.GrundpreisBasiseinheitUnitControl.SelectedIndexChanged += (ow, e) =>
         {
            owner.PerformUpdateUI();
            doRecalcEverything(control.GrundpreisBasiseinheitUnitControl, control);
         };
      }

      /// <summary>
      /// With no originator, the current basis unit is kept if the rebuilt list still holds it and
      /// is never replaced by a group default.
      /// </summary>
      public static void RecalcEverything(IGrundpreisControl control)
      {
         doRecalcEverything(null, control);
      }

      private static void doRecalcEverything(System.Windows.Forms.Control originator, IGrundpreisControl control)
      {
         // Read before the basis-unit list is rebuilt so that it can be restored below.
         var oldBasisUnit = control.GrundpreisBasiseinheitUnitControl.Text;
         control.GrundpreisBasiseinheitUnitControl.Properties.Items.Clear();

         if (!string.IsNullOrEmpty(control.GrundpreisMasseinheitUnitControl.Text))
         {
            var groups = ShopGrundpreisHelper.GetGroups();
            // Finds the first group whose units match the measure unit via EqualsNoCase; if none
            // matches, the basis list stays empty.
            var masseGroup = groups.FirstOrDefault(g => g.Units.Any(u => u.Unit.EqualsNoCase(control.GrundpreisMasseinheitUnitControl.Text)));
            if (masseGroup != null)
            {
               masseGroup.Units.ForEach(u => control.GrundpreisBasiseinheitUnitControl.Properties.Items.Add(u.Unit));
            }
         }

         // keep basis unit or set to default.
         var newBasisUnitSet = false;
         // Only a change of the measure unit resets the basis; picking a unit from another group
         // sets that group's default basis unit and value.
         if (originator == control.GrundpreisMasseinheitUnitControl)
         {
            var groups = ShopGrundpreisHelper.GetGroups();
            var masseGroup = groups.FirstOrDefault(g => g.Units.Any(u => u.Unit.EqualsNoCase(control.GrundpreisMasseinheitUnitControl.Text)));
            if (masseGroup != null)
            {
               control.GrundpreisBasiseinheitUnitControl.Text = masseGroup.DefaultSelectBasiseinheitUnit;
               control.GrundpreisBasiseinheitValueControl.Value = masseGroup.DefaultSelectBasiseinheitValue;
               newBasisUnitSet = true;
            }
         }
         if (!newBasisUnitSet)
         {
            // Otherwise the old basis unit survives only if the new list contains it; if not, it
            // is cleared, which makes CanCalcGrundpreis false.
            if (!string.IsNullOrEmpty(oldBasisUnit) && control.GrundpreisBasiseinheitUnitControl.Properties.Items.Contains(oldBasisUnit))
               control.GrundpreisBasiseinheitUnitControl.Text = oldBasisUnit;
            else
               control.GrundpreisBasiseinheitUnitControl.Text = null;
         }

         // calculate and fill labels.
         var canDo = CanCalcGrundpreis(control);
         if (canDo)
         {
            // The calculation runs whenever the inputs allow it, even with the check box
            // unchecked.
            var calc = ShopGrundpreisCalculator.CalculateGrundpreis(control.Preis, control.CurrencyCode, control.GrundpreisMasseinheitValueControl.Value, control.GrundpreisMasseinheitUnitControl.Text,
                                                                    control.GrundpreisBasiseinheitValueControl.Value, control.GrundpreisBasiseinheitUnitControl.Text);
            control.GrundpreisLabel.Text = string.IsNullOrWhiteSpace(calc.Formatted) ? NoGrundpreis : string.Format(GrundpreisPlaceholder, calc.Formatted);
            control.LatestCalculationResult = calc;
         }
         else
         {
            control.GrundpreisLabel.Text = NoGrundpreis;
            // Clearing the result keeps a stale value from outliving inputs that are no longer
            // complete.
            control.LatestCalculationResult = null;
         }
      }

      /// <summary>
      /// A missing control or an unchecked box never blocks saving; otherwise all four inputs must
      /// be usable.
      /// </summary>
      public static bool CanStore(IGrundpreisControl control)
      {
         if (control == null)
            return true;
         if (!control.GrundpreisCheckEdit.Checked)
            return true;
         return CanCalcGrundpreis(control);
      }

      /// <summary>
      /// Both values must be above zero and both units non-blank; for example, a measure value of 0
      /// gives false whatever the units are.
      /// </summary>
      public static bool CanCalcGrundpreis(IGrundpreisControl control)
      {
         return
            control.GrundpreisMasseinheitValueControl.Value > decimal.Zero
            && !string.IsNullOrWhiteSpace(control.GrundpreisMasseinheitUnitControl.Text)
            && control.GrundpreisBasiseinheitValueControl.Value > decimal.Zero
            && !string.IsNullOrWhiteSpace(control.GrundpreisBasiseinheitUnitControl.Text);
      }
   }
}
