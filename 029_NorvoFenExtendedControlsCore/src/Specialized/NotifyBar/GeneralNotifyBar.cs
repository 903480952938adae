/*
 * A skinned notify bar panel whose visible text lives in a tagged child label rather than in Text,
 * and whose height is pinned through its size limits to a skin height passed through the DPI
 * helper. Caption reads from the ContentInformation record given when the bar is created, and
 * writes to both that record and the tagged label. After a DPI change the bar is handed to
 * NotifyBarController.RebuildBar and then repainted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar.Internals;

namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar
{
  public class GeneralNotifyBar : Custom9X9ImagePanel
  {
    public GeneralNotifyBar()
    {
      this.IntelligentMargins = new Padding(4, 4, 4, 4);
      this.BackColor = Color.Transparent;
    }

    /// <summary>
    /// Text always reads as empty and only ever stores empty, so the control's own text stays blank
    /// and shown text goes through Caption instead.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string Text
    {
      get
      {
        return string.Empty;
      }

      set
      {
        base.Text = string.Empty;
      }
    }

    /// <summary>
    /// Marks the child label that holds the caption; Caption finds the label by comparing each
    /// label's Tag string with this value.
    /// </summary>
    internal const string TextTagValue = "TextTag4323408230948";

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Caption
    {
      get
      {
        // Falls back to empty when ContentInformation or its Text is null.
        return this.ContentInformation?.Text ?? string.Empty;
      }

      // Ignored until ContentInformation is set or when no tagged label exists. The value is
      // trimmed, and null becomes empty; ContentInformation keeps it too, so a rebuild shows it.
      set
      {
        if(this.ContentInformation != null)
        {
          // Takes the first MyLabelControl whose Tag string equals TextTagValue; a null Tag
          // compares as empty and so never matches.
          var ctrl = this.Controls.OfType<MyLabelControl>().FirstOrDefault(l => (l.Tag?.ToString() ?? string.Empty) == TextTagValue);
          if(ctrl != null)
          {
            ctrl.Text = this.ContentInformation.Text = (value ?? string.Empty).Trim();
          }
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string UniqueID
    {
      get; set;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Size MinimumSize
    {
      get
      {
        // Minimum and maximum both use calcHeight, so the bar can only take that one height, while
        // width may range from 0 to 16384. The setters store into the base, but these getters
        // never read that value back.
        return new Size(0, calcHeight());
      }

      set
      {
        base.MinimumSize = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Size MaximumSize
    {
      get
      {
        // Same height as MinimumSize, so the two limits always agree.
        return new Size(
          16384,
          this.calcHeight());
      }

      set
      {
        base.MaximumSize = value;
      }
    }

    /// <summary>
    /// Recomputed on every call, so the limits follow the current skin value and the control's DPI
    /// without any caching.
    /// </summary>
    private int calcHeight()
    {
      int value = DimensionInfos.FinalHeight;
      return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, value);
    }

    /// <summary>
    /// Only settable in an object initializer when the bar is created, and kept out of designer
    /// serialization.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal NotifyBarLocationInformation LocationInformation
    {
      get; init;
    }

    /// <summary>
    /// Only settable in an object initializer; Caption reads its Text, and the Caption setter
    /// writes the trimmed value back into it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal NotifyBarContentInformation ContentInformation
    {
      get; init;
    }

    protected override void OnDpiChangedBeforeParent(EventArgs e)
    {
      base.OnDpiChangedBeforeParent(e);
      HighDpiLogger.LogOnDpiChangedBeforeParent(this, e);
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
      base.OnDpiChangedAfterParent(e);
      HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
      // Runs after the base handler and the logging; the rebuilt bar is then repainted at once by
      // Refresh.
      NotifyBarController.RebuildBar(this);
      this.Refresh();
    }
  }
}
