/*
 * Edits a WebFileAsset through four content controls: name, file, output and advanced. Each
 * control gets the form through Initialize and passes its NeedUpdateUI events up to the form, and
 * the form's DoUpdateUI refreshes all four in turn. Load fills the lists and copies the asset into
 * the controls, then binds the tab events and the selector list. OK copies the controls back into
 * the asset and gives a new asset an ObjectID. Every fill step calls the base class first, then
 * the four controls in a fixed order.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraTab;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.Assets.Files.Edit;
#pragma warning disable

public partial class EditFilePropertiesForm : DevExpressXtraFormBase
{
  /// <summary>
  /// Set to true only around the initial fill in Load.
  /// </summary>
  internal bool _isDuringFill { get; set; } = false;

  public EditFilePropertiesForm()
  {
    InitializeComponent();

    // In the designer none of the wiring or control initialization runs.
    if (DesignModeHelper.IsDesignMode == false)
    {
      // A request from any content control starts a form-wide update, and DoUpdateUI then
      // refreshes all four controls.
      nameContent.NeedUpdateUI += (sender, e) =>
      {
        PerformUpdateUI(null);
      };

      fileContent.NeedUpdateUI += (sender, e) =>
      {
        PerformUpdateUI(null);
      };

      outputContent.NeedUpdateUI += (sender, e) =>
      {
        PerformUpdateUI(null);
      };

      advancedContent.NeedUpdateUI += (sender, e) =>
      {
        PerformUpdateUI(null);
      };

      // Each content control receives this form itself.
      nameContent.Initialize(this);
      fileContent.Initialize(this);
      outputContent.Initialize(this);
      advancedContent.Initialize(this);

      //
      // Ereignisverbindungen:
      //
      filePropertiesTabPageSelectorControl.EffectiveListBox.WantPutTabPageToNavigationListView
        += EditFilePropertiesFormNew_WantPutTabPageToNavigationListView;
    }
  }

  /// <summary>
  /// Starts as null, so it must be assigned before Load, which copies it into the controls, and
  /// before OK, which reads its ObjectID.
  /// </summary>
  public WebFileAsset FileAsset
  {
    get;
    set;
  } = null!;

  public override void DoUpdateUI(UpdateUIInformation information)
  {
    // When the UuiController refuses the update, neither the base nor any content control is
    // refreshed.
    if( ! information.CanDoUpdateUI(UuiController))
    {
      return;
    }

    base.DoUpdateUI(information);
    
    //
    // Inhalts-Steuerelemente aktualisieren:
    //
    nameContent.PerformUpdateUI(null);

    fileContent.PerformUpdateUI(null);
    outputContent.PerformUpdateUI(null);

    advancedContent.PerformUpdateUI(null);
  }

  private async void FilePropertiesForm_Load(object sender, EventArgs e)
  {
    try
    {
      base.CenterToParent();

      //
      // Listsources laden:
      //
      _isDuringFill = true;

      // Lists are filled before the item's values are copied into the controls.
      await InitiallyFillLists();
      await FillItemToControls();

      _isDuringFill = false;

      //
      // Ereignisverbindungen:
      //
      base.ConnectTabControlInitializingEvents(tabControl);

      //
      // TabSelectorControls initialisieren:
      //
      this.filePropertiesTabPageSelectorControl.EffectiveListBox.BindToTabControl(
            this.tabControl);

      // One final refresh after the selector list is bound to the tab control.
      PerformUpdateUI(null);
    }
    catch(Exception exc)
    {
      // The handler is async void, so exceptions are passed to the host here instead of escaping.
      MainHost.Instance.NotifyAboutException(exc);
    }
  }

  private void FilePropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
  {
  }

  private async void buttonOK_Click(object sender, EventArgs e)
  {
    try
    {
      // nicht diesen Dialog schließen, wenn eine Kontrolle ungültig ist.
      DialogResult before = DialogResult;
      // DialogResult stays None while FillControlsToItem runs, so if that call throws, the catch
      // leaves it as None and the dialog stays open. Only when the call succeeds is the saved
      // result (OK) put back, which closes the form.
      DialogResult = DialogResult.None;

      await FillControlsToItem();

      // jetzt den Wert wieder rausholen.
      DialogResult = before;
    }
    catch(Exception exc)
    {
      MainHost.Instance.NotifyAboutException(exc);
    }
  }

  protected override async Task InitiallyFillLists()
  {
    await base.InitiallyFillLists();

    nameContent.InitiallyFillLists();
    fileContent.InitiallyFillLists();
    outputContent.InitiallyFillLists();
    advancedContent.InitiallyFillLists();
  }

  protected override async Task FillControlsToItem()
  {
    await base.FillControlsToItem();

    nameContent.FillControlsToItem();
    fileContent.FillControlsToItem();
    outputContent.FillControlsToItem();
    advancedContent.FillControlsToItem();

    // Falls neu, generiere eindeutige ObjectID:
    if( String.IsNullOrEmpty(FileAsset.ObjectID) )
    {
      // Only an asset with a null or empty ObjectID gets a generated one, so existing assets keep
      // their ID.
      FileAsset.ObjectID = MainHost.Instance.Project.AssetManager.GenerateAssetObjectID(
        FileAsset);
    }
  }

  protected override async Task FillItemToControls()
  {
    await base.FillItemToControls();

    nameContent.FillItemToControls();
    fileContent.FillItemToControls();
    outputContent.FillItemToControls();
    advancedContent.FillItemToControls();
  }

  private void EditFilePropertiesFormNew_InitializeTabPage(
        object sender, InitializeTabPageEventArgs e)
  {
    // Only the status information tab does extra work on initialization: fileContent is notified
    // under a wait cursor, then the UI is refreshed.
    if( e.TabPage == statusInformationTabPage )
    {
      using(new WaitCursor(this))
      {
        this.fileContent.NotifyInitializeTabPage();

        PerformUpdateUI(null);
      }
    }
  }

  private void EditFilePropertiesFormNew_WantPutTabPageToNavigationListView(
    object sender,
    WantPutTabPageToNavigationListViewEventArgs e)
  {
  }

  public void NotifyOutputFileNameChanged()
  {
  }

  private void EditFilePropertiesFormNew_Shown(object sender, EventArgs e)
  {
    // Only the name content is told that the form has been shown.
    nameContent.NotifyShown();
  }
}

#pragma warning restore
