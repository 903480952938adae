/*
 * A one-line-high control that opens a modal configuration form for a web article overview field
 * when its button is clicked. Values passed to SetValues are cached and forwarded to the form.
 * GetValues reads only from the form, so it writes nothing until a first click has created it. The
 * form is built once on that first click, initialized asynchronously with the definition stored by
 * Initialize, and reused on later clicks. Initialize should therefore run before the first click.
 * Confirming the dialog with OK raises EditControlValueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using System.ComponentModel;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
  [Designer(typeof(MyButtonCustomerDesigner))]
  public partial class WebArticleOverviewConfigureUserControl : DevExpressXtraUserControlBase, IGetSetValueArray
  {
    /// <summary>
    /// Created on the first click and never reset, so edits made in the dialog are still there when
    /// it is opened again.
    /// </summary>
    private WebArticleOverviewForm _editForm;

    private WebStyleFieldDefinitionWebArticleOverview _fieldDef;

    /// <summary>
    /// Last dictionary given to SetValues, kept so that a form created later can be seeded with it.
    /// </summary>
    private StringObjectDictionary _valuesToReadFrom;

    protected override Padding DefaultMargin => MySimpleButton.ButtonDefaultMargin;

    public WebArticleOverviewConfigureUserControl()
    {
      InitializeComponent();
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
      get
      {
        // The height is pinned to one line and the width is capped at 4096; the getter ignores
        // whatever was passed to the setter.
        return new Size(4096, BasicDimensionsAccessor.OneLineHeight(this));
      }
      set
      {
        base.MaximumSize = value;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
      get
      {
        // Keeps the base width but always reports the one-line height.
        Size minimumSize = base.MinimumSize;
        minimumSize.Height = BasicDimensionsAccessor.OneLineHeight(this);
        return minimumSize;
      }
      set
      {
        // The setter forces the same height, so the stored minimum matches what the getter
        // returns.
        Size value2 = value;
        value2.Height = BasicDimensionsAccessor.OneLineHeight(this);
        base.MinimumSize = value2;
      }
    }

    public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

    public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

    private void notifyEditControlLiveValueChanged()
    {
      this.EditControlLiveValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    private void notifyEditControlValueChanged()
    {
      this.EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
    }

    public void SetValues(StringObjectDictionary valuesToReadFrom)
    {
      // Stored before forwarding, so a form that does not exist yet gets these values when it is
      // created.
      _valuesToReadFrom = valuesToReadFrom;
      _editForm?.SetValues(valuesToReadFrom);
    }

    public void GetValues(StringObjectDictionary valuesToWriteTo)
    {
      // Does nothing before the form exists, leaving valuesToWriteTo unchanged.
      _editForm?.GetValues(valuesToWriteTo);
    }

    public void Initialize(WebStyleFieldDefinitionWebArticleOverview fieldDef)
    {
      _fieldDef = fieldDef;
    }

    /// <summary>
    /// Async void event handler, so exceptions cannot reach a caller and are caught here.
    /// </summary>
    private async void buttonConfigure_Click(object sender, EventArgs e)
    {
      try
      {
        if (_editForm == null)
        {
          var editForm = new WebArticleOverviewForm();
          // Awaited before SetValues, so the values are applied to a fully initialized form.
          await editForm.Initialize(_fieldDef);
          if (_valuesToReadFrom != null)
          {
            editForm.SetValues(_valuesToReadFrom);
          }
          // Assigned only after initialization succeeds; if Initialize throws, _editForm stays
          // null and the next click tries again.
          _editForm = editForm;
        }
        // Modal and owned by the containing form; only OK raises the change event, Cancel raises
        // nothing.
        if (_editForm.ShowDialog(FindForm()) == DialogResult.OK)
        {
          notifyEditControlValueChanged();
        }
      }
      catch (Exception exc)
      {
        // Reported to the host rather than rethrown.
        MainHost.Instance.NotifyAboutException(exc);
      }
    }
  }
}
