/*
 * Builds a DevExpress table panel from a table-panel field definition, or looks up an existing
 * one. On creation it copies the grid, auto-size and scroll settings, then rebuilds the column and
 * row collections from the definition. Sizes of absolute-style entries are scaled for DPI. An
 * optional stuffing column or row can be appended, which takes up the remaining space. A persisted
 * setting can force the grid to show regardless of the definition.
 */
#region

using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using TablePanelColumn = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionTablePanel.TablePanelColumn;
using TablePanelRow = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionTablePanel.TablePanelRow;

#endregion

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public sealed class FieldCreationImplTablePanel(WebStyleFieldDefinitionBase fieldDefinition) : FieldCreationImplBase(fieldDefinition)
{
  public override SingleControlCreationResult CreateControl(bool create, AllControlsCreationContext allControlsCreationContext, FieldCreationAndExchangeCombinedInformation combinedInformation)
  {
    ArticleSurfaceTablePanel control = null;
    if (create)
    {
      control = new ArticleSurfaceTablePanel();
      WebStyleFieldDefinitionTablePanel def = (WebStyleFieldDefinitionTablePanel)FieldDefinition;
      // Initialize gets the definition and the context's combined informations before any layout
      // properties are set.
      control.Initialize (def, allControlsCreationContext.CombinedInformations);

      control.UseSkinIndents = def.UseSkinIndents;
      // The grid is shown if either the definition asks for it or the persisted force setting is
      // true.
      control.ShowGrid = def.ShowGrid || configShowGrid() ? DefaultBoolean.True : DefaultBoolean.False;
      control.AutoSizeMode = def.AutoSizeMode.ToAutoSizeMode();

      // A null AutoScroll leaves the panel's own default unchanged.
      if (def.AutoScroll != null) control.AutoScroll = (bool)def.AutoScroll;

      // Columns are cleared first so that only the definition's columns, plus any stuffing column,
      // end up in the panel.
      control.Columns.Clear();
      foreach (TablePanelColumn col in def.Columns)
      {
        control.Columns.Add (new DevExpress.Utils.Layout.TablePanelColumn
                             {
                               Style = translateColRowStyle (col.Style),
                               Width = col.Style == TablePanelColumnOrRowStyle.Absolute ? control.CalculateDpiAwareSize (col.Width) : col.Width
                             });
      }

      // With AddStuffing.Always, a relative column is always appended. With WhenNeeded, one is
      // appended only if no column is already relative.
      if (def.WantAddStuffingColumn == AddStuffing.Always || (def.WantAddStuffingColumn == AddStuffing.WhenNeeded && control.Columns.None (c => c.Style == TablePanelEntityStyle.Relative)))
      {
        // Under WhenNeeded this count is always 0, so the width becomes 100. Under Always with 3
        // relative columns, integer division gives 100 / 3 = 33.
        int numAutoSizes = control.Columns.Count (c => c.Style == TablePanelEntityStyle.Relative);
        control.Columns.Add (new DevExpress.Utils.Layout.TablePanelColumn
                             {
                               Style = TablePanelEntityStyle.Relative,
                               Width = numAutoSizes <= 0 ? 100 : 100 / numAutoSizes
                             });
      }

      // The rows follow the same clear-then-rebuild scheme as the columns. Absolute heights are
      // scaled for DPI.
      control.Rows.Clear();
      foreach (TablePanelRow row in def.Rows)
      {
        control.Rows.Add (new DevExpress.Utils.Layout.TablePanelRow
                          {
                            Style = translateColRowStyle (row.Style),
                            Height = row.Style == TablePanelColumnOrRowStyle.Absolute ? control.CalculateDpiAwareSize (row.Height) : row.Height
                          });
      }

      // The same stuffing rule as for columns: under Always with 2 relative rows the height is 100
      // / 2 = 50, and under WhenNeeded it is 100.
      if (def.WantAddStuffingRow == AddStuffing.Always || (def.WantAddStuffingRow == AddStuffing.WhenNeeded && control.Rows.None (c => c.Style == TablePanelEntityStyle.Relative)))
      {
        int numAutoSize = control.Rows.Count (c => c.Style == TablePanelEntityStyle.Relative);
        control.Rows.Add (new DevExpress.Utils.Layout.TablePanelRow
                          {
                            Style = TablePanelEntityStyle.Relative,
                            Height = numAutoSize <= 0 ? 100 : 100 / numAutoSize
                          });
      }
    }
    else
    {
      // The null-conditional call returns null if no lookup delegate is set, and the result then
      // carries a null control.
      control = (ArticleSurfaceTablePanel)allControlsCreationContext.FindControl?.Invoke(FieldDefinition.ID);
    }

    return new SingleControlCreationResult { Control = control };
  }

  /// <summary>
  /// Reads the persisted key and converts the value to a bool through ConvertHelper.
  /// </summary>
  private static bool configShowGrid()
  {
    return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue ("widgets.tablePanel.forceShowGrid"));
  }

  /// <summary>
  /// Public form of the same check, in the DefaultBoolean type that ShowGrid expects.
  /// </summary>
  public static DefaultBoolean ConfigShowGridTyped()
  {
    return configShowGrid() ? DefaultBoolean.True : DefaultBoolean.False;
  }

  /// <summary>
  /// Maps the definition's style to the DevExpress style; Proportional becomes Relative. Any
  /// unmapped value throws ArgumentOutOfRangeException.
  /// </summary>
  private static TablePanelEntityStyle translateColRowStyle (TablePanelColumnOrRowStyle style)
  {
    return style switch
           {
             TablePanelColumnOrRowStyle.Absolute => TablePanelEntityStyle.Absolute,
             TablePanelColumnOrRowStyle.Proportional => TablePanelEntityStyle.Relative,
             TablePanelColumnOrRowStyle.Auto => TablePanelEntityStyle.AutoSize,
             TablePanelColumnOrRowStyle.AbsoluteMinSize => TablePanelEntityStyle.AbsoluteMinSize,
             _ => throw new ArgumentOutOfRangeException(nameof(style), style, null)
           };
  }
}
