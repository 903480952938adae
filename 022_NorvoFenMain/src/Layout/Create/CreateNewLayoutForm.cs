/*
 * A modal dialog that asks for a new layout's name and the storage root to save it in. On load it
 * fills the scope combo with two wrapped scopes, selects the first, loads the item into the
 * controls and centres itself over its parent. Each edit to the name box or change of combo
 * selection re-runs DoUpdateUI, which enables the OK button only while a scope is selected and the
 * name is not blank. After the dialog closes with OK, callers read the result through
 * GetSelectedScope and GeEnteredName.
 */
namespace NorvoFen.Main.Layout.Create;

using ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.PageContent.Articles.Styles.Storing;
using NorvoFen.Main.Tools;
using RuntimeBusinessLogic.Layouts.Scopes;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

public partial class CreateNewLayoutForm : DevExpressXtraFormBase
{
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
    private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl nameLabel;
    private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
    private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit folderScopeComboBox;
    private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel2;

    public CreateNewLayoutForm()
        => InitializeComponent();

    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();
        this.folderScopeComboBox.Properties.Items.Add(new FolderScopeWrapper(FolderScope.GlobalStorageRoot));
        _ = this.folderScopeComboBox.Properties.Items.Add(new FolderScopeWrapper(FolderScope.StateStorageRoot));
        // Index 0 makes GlobalStorageRoot the default choice.
        _ = this.folderScopeComboBox.SelectedIndex = 0;
    }

    /// <summary>
    /// Falls back to StateStorageRoot when no item is selected; the explicit cast throws if the
    /// selected item is not a FolderScopeWrapper.
    /// </summary>
    public FolderScope GetSelectedScope()
        => ((FolderScopeWrapper)this.folderScopeComboBox.SelectedItem)?.Value ?? FolderScope.StateStorageRoot;

    /// <summary>
    /// Only surrounding whitespace is removed, so "  Report A " yields "Report A".
    /// </summary>
    public string GeEnteredName()
        => this.nameTextBox.Text.Trim();

    public override void DoUpdateUI(
        ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        if (!information.CanDoUpdateUI(this.UuiController)) return;
        base.DoUpdateUI(information);
        this.buttonOK.Enabled =
            this.folderScopeComboBox.SelectedItem is FolderScopeWrapper
            && !string.IsNullOrWhiteSpace(this.nameTextBox.Text);
    }

    private async void CreateNewLayoutForm_Load(object sender, EventArgs e)
    {
        try
        {
            // Skips loading in the designer, where the lists and item data are not needed.
            if (!ExtendedControls.Core.DesignModeHelper.IsDesignMode)
            {
                await this.InitiallyFillLists();
                await this.FillItemToControls();
                this.CenterToParent();
                this.PerformUpdateUI();
            }
        }
        catch (Exception exp)
        {
            // Exceptions leaving an async void handler cannot be awaited by a caller, so they are
            // reported here instead.
            NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(exp);
        }
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            // The button has already set the form's result to OK. Clearing it keeps the modal form
            // open while FillControlsToItem is awaited, and restoring it afterwards closes the
            // dialog. If FillControlsToItem throws, the result stays None and the dialog stays
            // open.
            DialogResult before = this.DialogResult
                ;
            this.DialogResult = DialogResult.None;
            await this.FillControlsToItem();
            this.DialogResult = before;
        }
        catch (Exception exp)
        {
            NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(exp);
        }
    }

    private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        => this.PerformUpdateUI();

    private void folderScopeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        => this.PerformUpdateUI();
}
