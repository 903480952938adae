/*
 * Copies three import flags between the owner form's selected configuration object and the
 * checkboxes. Initialize must be called with the owning form before FillItemToControls or
 * FillControlsToItem, because both read _owner.SelectedObject; the first loads the flags into the
 * checkboxes and the second writes the checked states back.
 */
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.UserManagement.Import;

public partial class ActiveDirectoryImportOptionsContentControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
{
    /// <summary>
    /// Set only by Initialize and stays null until then.
    /// </summary>
    private ActiveDirectoryImportConfigurationEditForm _owner;

    public ActiveDirectoryImportOptionsContentControl()
    {
        this.InitializeComponent();

        var isDesignMode = ExtendedControls.Core.DesignModeHelper.IsDesignMode;
    }

    public void Initialize(ActiveDirectoryImportConfigurationEditForm owner)
    {
        _owner = owner;
    }

    public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
    {
        // The base update runs only when CanDoUpdateUI allows it for this control's UuiController;
        // otherwise this call does nothing.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        this.connectUsersWithGroupsCheckBox.Checked = _owner.SelectedObject.ConnectUsersWithGroups;
        this.disconnectUsersFromNonMemberGroupsCheckBox.Checked = _owner.SelectedObject.DisconnectUsersFromNonMemberGroups;
        this.deactivateNotFoundUsersCheckBox.Checked = _owner.SelectedObject.DeactivateNotFoundUsers;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        _owner.SelectedObject.ConnectUsersWithGroups = this.connectUsersWithGroupsCheckBox.Checked;
        _owner.SelectedObject.DisconnectUsersFromNonMemberGroups = this.disconnectUsersFromNonMemberGroupsCheckBox.Checked;
        _owner.SelectedObject.DeactivateNotFoundUsers = this.deactivateNotFoundUsersCheckBox.Checked;
    }
}
