/*
 * Edits the project's LDAP authentication server and base DN, and manages the list of Active
 * Directory import configurations. FillItemToControls copies the two settings into the text boxes,
 * and FillControlsToItem trims them, writes them back and stores the general settings.
 * InitiallyFillLists loads the configuration list, and each selection change runs PerformUpdateUI,
 * whose DoUpdateUI override enables the buttons by selection count. The new, edit, clone and
 * delete handlers change the shared configuration collection, then rebuild the list and refresh
 * the buttons. Import runs in a background worker shown with progress, then asks the owning form
 * to refill if Initialize supplied one.
 */
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UserManagement.Import;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.Main.Properties;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

namespace NorvoFen.Main.UserManagement.Main;
#pragma warning disable 612

/// <summary>
/// Control for LDAP configuration
/// </summary>
public partial class UserManagementLdapContentControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Stays null until Initialize is called; in that case the import handler skips the refill
    /// step.
    /// </summary>
    private UserManagementForm? _owner;

    public UserManagementLdapContentControl()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            // Reads the grid setting only at runtime, so the designer can build the control
            // without that configuration lookup.
            myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        }
    }

    public void Initialize(UserManagementForm owner)
    {
        _owner = owner;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
            // Import, edit and clone are enabled only when exactly one item is selected, because
            // their handlers cast SelectedItem; delete needs at least one selection.
            var atLeastOneConfigurationSelected = ldapConfigurationListBox.SelectedItems.Count == 1;
            buttonImport.Enabled = buttonEditConfiguration.Enabled = buttonCloneConfiguration.Enabled =
                atLeastOneConfigurationSelected;
            buttonDeleteConfiguration.Enabled = ldapConfigurationListBox.SelectedItems.Count > 0;
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();

        fillLdapConfigurations();
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        ldapServerTextBox.Text = MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryUserAuthenticationLdapServer;
        ldapBaseDNTextBox.Text = MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryUserAuthenticationLdapBaseDn;
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        // Values are trimmed before saving, so surrounding spaces never reach the settings, and
        // Store is called straight after both assignments.
        MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryUserAuthenticationLdapServer =
            ldapServerTextBox.Text.Trim();
        MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryUserAuthenticationLdapBaseDn =
            ldapBaseDNTextBox.Text.Trim();
        MainHost.Instance.Project.SettingsGeneral.Store();
    }

    private void fillLdapConfigurations()
    {
        ActiveDirectoryImportConfigurationCollection configurations =
            MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryImportConfigurations;

        // Clearing first lets every handler call this method again after a change without
        // duplicating entries; a null collection leaves the list empty.
        ldapConfigurationListBox.Items.Clear();

        if (configurations != null)
        {
            foreach (ActiveDirectoryImportConfiguration configuration in configurations)
            {
                ldapConfigurationListBox.Items.Add(configuration);
            }
        }
    }

    #region events

    private void configurationsListView_DoubleClick(object sender, EventArgs e)
    {
        // Button state is refreshed first so the Enabled check below reflects the current
        // selection; a double-click opens the editor only when exactly one item is selected.
        PerformUpdateUI(null);
        if (buttonEditConfiguration.Enabled)
        {
            buttonEditConfiguration.PerformClick();
        }
    }

    private void ldapConfigurationListBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void buttonNewConfiguration_Click(object sender, EventArgs e)
    {
        using (ActiveDirectoryImportConfigurationEditForm form = new())
        {
            // This code adds the freshly created configuration to its owning collection only after
            // the dialog returns OK, and stores the settings only in that case.
            form.SelectedObject = MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryImportConfigurations.
                FactoryNewConfiguration();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                form.SelectedObject.OwningCollection.Add(form.SelectedObject);
                form.SelectedObject.OwningCollection.WebProject.SettingsGeneral.Store();

                fillLdapConfigurations();
                PerformUpdateUI(null);
            }
        }
    }

    private void buttonEditConfiguration_Click(object sender, EventArgs e)
    {
        // The cast works because fillLdapConfigurations puts ActiveDirectoryImportConfiguration
        // objects into the list.
        ActiveDirectoryImportConfiguration configuration =
            (ActiveDirectoryImportConfiguration)ldapConfigurationListBox.SelectedItem;

        using (ActiveDirectoryImportConfigurationEditForm form = new())
        {
            form.SelectedObject = configuration;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog was given the listed instance itself, so on OK the code only stores
                // the settings and does not add the configuration again.
                configuration.OwningCollection.WebProject.SettingsGeneral.Store();

                fillLdapConfigurations();
                PerformUpdateUI(null);
            }
        }
    }

    private void buttonCloneConfiguration_Click(object sender, EventArgs e)
    {
        ActiveDirectoryImportConfiguration configuration =
            (ActiveDirectoryImportConfiguration)ldapConfigurationListBox.SelectedItem;
        ActiveDirectoryImportConfiguration configurationNew =
            (ActiveDirectoryImportConfiguration)configuration.Clone();

        // Resources.CopyOf is used as a format string with the old name as its single argument;
        // the clone then joins the same collection as its source.
        configurationNew.Name = string.Format(Resources.CopyOf, configurationNew.Name);
        configuration.OwningCollection.Add(configurationNew);
        configurationNew.OwningCollection.WebProject.SettingsGeneral.Store();

        fillLdapConfigurations();
        PerformUpdateUI(null);
    }

    private void buttonDeleteConfiguration_Click(object sender, EventArgs e)
    {
        ActiveDirectoryImportConfiguration configuration =
            (ActiveDirectoryImportConfiguration)ldapConfigurationListBox.SelectedItem;
        // The second button, No, is the default, so pressing Enter cancels the delete.
        DialogResult result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
        {
            Owner = this,
            Text = Resources.SR_UserManagementForm_buttonDeleteConfigurationClick_ConfirmDelete,
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText(DialogResult.Yes, Resources.SR_DeleteConfiguration).
            SetButtonText(DialogResult.No, Resources.SR_Cancel));
        if (result == DialogResult.Yes)
        {
            configuration.Delete();

            fillLdapConfigurations();
            PerformUpdateUI(null);
        }
    }

    private async void buttonImport_Click(object sender, EventArgs e)
    {
        try
        {
            ActiveDirectoryImportConfiguration configuration = (ActiveDirectoryImportConfiguration)ldapConfigurationListBox.SelectedItem;

            BackgroundWorkerLongProgressGuiParameters parameters = new();
            // The worker runs the import synchronously inside the lambda and then returns an
            // already completed task; the worker's cancelable is passed in so the user can stop
            // the import.
            parameters.Worker = (s, _) =>
            {
                BackgroundWorkerLongProgress worker = (BackgroundWorkerLongProgress)s;

                MainHost.Instance.Project.UserManager.
                    ImportFromActiveDirectory(configuration, worker.GetCancelable(), StoreInformation.All);
                return Task.CompletedTask;
            };
            parameters.RunWorkerCompleted = (_, args) =>
            {
                // The success message is shown only when the import neither failed nor was
                // cancelled.
                if (args.Error == null && !args.Cancelled)
                {
                    MainHost.Instance.MessageBoxShow(this, Resources.Str_UIUserManagement_SuccessfullyImported,
                        RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            };
            parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.Allow;

            // The progress object is constructed and disposed with an empty block; the refill
            // below comes after both.
            using (new BackgroundWorkerLongProgressGui(parameters))
            {
            }

            if (_owner != null)
            {
                // Awaiting the refill means its exceptions reach the catch below.
                await _owner.Refill();
            }
        }
        catch (Exception exception)
        {
            // An async void handler cannot hand exceptions to a caller, so every failure in the
            // handler is reported here.
            MainHost.Instance.NotifyAboutException(exception);
        }
    }

    #endregion
}
