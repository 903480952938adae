/*
 * A read-only one-line text field shows the selected article, and a button next to it opens
 * ArticleSelectForm to choose one. The control stores the bare article ID. ArticleObjectID returns
 * it as a typed object ID string built by WebHelper, and its setter accepts either the typed or
 * the bare form. DoUpdateUI looks up the ID in the project's ArticleManager and shows one of three
 * texts: no article, an invalid article, or the article and page names. ControlValue maps onto
 * ArticleObjectID for the generic value interface. A selection made in the dialog is stored,
 * shown, and reported through both change events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange.EditControlInterfaces;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleSelect
{
  [Designer(typeof(MyButtonCustomerDesigner))]
  public partial class ArticleSelectUserControl : DevExpressXtraUserControlBase, IGetSetValue, IModifyAware
  {
    /// <summary>
    /// Bare ID without the article type marker that BuildObjectIDString adds; null or empty means
    /// no article is selected.
    /// </summary>
    private string _articleItemObjectID;

    /// <summary>
    /// Makes the first assignment refresh the UI even when the ID does not change, for example null
    /// to null.
    /// </summary>
    private bool _articleObjectIDSet;

    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    public ArticleSelectUserControl()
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
        // The height is pinned to one line and the width is capped at 16384; the value passed to
        // the setter is ignored by the getter.
        return new Size(16384, BasicDimensionsAccessor.OneLineHeight(this));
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
        Size minimumSize = base.MinimumSize;
        minimumSize.Height = BasicDimensionsAccessor.OneLineHeight(this);
        return minimumSize;
      }
      set
      {
        Size value2 = value;
        value2.Height = BasicDimensionsAccessor.OneLineHeight(this);
        base.MinimumSize = value2;
      }
    }

    public string ArticleObjectID
    {
      get
      {
        // In design mode it returns null, so the designer never builds an ID string.
        if (!base.DesignMode)
        {
          return GetArticleObjectID(full: true);
        }
        return null;
      }
      set
      {
        if (!DesignModeHelper.IsDesignMode)
        {
          string id;
          // If value parses as an article object ID, id receives its bare part. If it parses as
          // another object type with a non-empty id, an exception is thrown. Otherwise value
          // itself, including null or empty, is taken as the bare ID.
          ObjectType objectType = WebHelper.DetectObjectType(value, out id);
          if (objectType != ObjectType.Article)
          {
            if (!string.IsNullOrEmpty(id))
            {
              throw new ZpMainException();
            }
            id = value;
          }
          // The UI is refreshed only on the first assignment or when the ID actually changes.
          if (_articleItemObjectID != id || !_articleObjectIDSet)
          {
            _articleObjectIDSet = true;
            _articleItemObjectID = id;
            PerformUpdateUI();
          }
          // Set on every assignment outside design mode, even when the ID is unchanged.
          IsModified = true;
        }
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    private WebArticle SelectedArticle
    {
      get
      {
        if (DesignModeHelper.IsDesignMode)
        {
          return null;
        }
        if (!string.IsNullOrEmpty(_articleItemObjectID))
        {
          // The lookup result may be null or empty; DoUpdateUI handles both as "no valid article".
          return MainHost.Instance.Project.ArticleManager.GetArticleByObjectID(_articleItemObjectID);
        }
        return null;
      }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object ControlValue
    {
      get
      {
        return ArticleObjectID;
      }
      set
      {
        ArticleObjectID = ConvertHelper.ToString(value);
      }
    }

    public bool IsModified { get; set; }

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

    public override void DoUpdateUI(UpdateUIInformation information)
    {
      // The update runs only when the UuiController allows it.
      if (information.CanDoUpdateUI(base.UuiController))
      {
        base.DoUpdateUI(information);
        WebArticle selectedArticle = SelectedArticle;
        // No resolvable article: an empty ID shows the "none selected" text in the default colour,
        // while a non-empty ID that fails to resolve shows the "invalid" text in red. In both
        // cases the text box is disabled.
        if (EmptyHelper.IsNullOrEmpty(selectedArticle))
        {
          nameTextBox.Enabled = false;
          if (string.IsNullOrEmpty(_articleItemObjectID))
          {
            nameTextBox.Text = Resources.NoArticleSelected;
            nameTextBox.ForeColor = Color.Empty;
          }
          else
          {
            nameTextBox.Text = Resources.InvalidArticleSelected;
            nameTextBox.ForeColor = Color.Red;
          }
        }
        else
        {
          nameTextBox.Enabled = true;
          WebPage page = selectedArticle.Page;
          string text;
          // Example: an article named "home" on page "Home" matches ignoring case, so only the
          // page name is shown; an article named "News" on page "Home" shows both names. If the
          // page is null, a null name is passed to the format.
          if (string.IsNullOrEmpty(selectedArticle.Name) || ZspExtensions.EqualsNoCase(selectedArticle.Name, page?.Name))
          {
            text = string.Format(Resources.ArticleSelectedSimple, page?.Name);
          }
          else
          {
            text = string.Format(Resources.ArticleSelected, selectedArticle.Name, page?.Name);
          }
          nameTextBox.Text = text;
          nameTextBox.ForeColor = Color.Empty;
        }
      }
    }

    /// <summary>
    /// With full set to false it returns the bare ID; with true it adds the article type marker.
    /// Both return null when no ID is set.
    /// </summary>
    private string GetArticleObjectID(bool full)
    {
      if (string.IsNullOrEmpty(_articleItemObjectID))
      {
        return null;
      }
      if (!full)
      {
        return _articleItemObjectID;
      }
      return WebHelper.BuildObjectIDString(_articleItemObjectID, ObjectType.Article);
    }

    private void ArticleSelectUserControl_Load(object sender, EventArgs e)
    {
      // Refreshes when the control loads, so the text reflects any ID assigned before then.
      if (!DesignModeHelper.IsDesignMode)
      {
        PerformUpdateUI();
      }
    }

    private void buttonSelect_Click(object sender, EventArgs e)
    {
      using ArticleSelectForm articleSelectForm = new ArticleSelectForm();
      // The dialog receives the bare ID extracted for the article type.
      articleSelectForm.ArticleObjectID = WebHelper.ExtractObjectIDString(_articleItemObjectID, ObjectType.Article);
      if (articleSelectForm.ShowDialog(this) == DialogResult.OK)
      {
        // Stored directly rather than through ArticleObjectID, so IsModified and
        // _articleObjectIDSet are not changed on this path.
        _articleItemObjectID = articleSelectForm.ArticleObjectID;
        PerformUpdateUI();
        // Both the committed and the live change events are raised for a confirmed selection.
        notifyEditControlValueChanged();
        notifyEditControlLiveValueChanged();
      }
    }

    private void nameTextBox_EditValueChanged(object sender, EventArgs e)
    {
      // Any change to the text box's value triggers a refresh of the display.
      PerformUpdateUI();
    }
  }
}
