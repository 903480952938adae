using NorvoFen.Main;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.RuntimeBusinessLogic;

namespace NorvoFen.Main.CommandRouting
{
    public sealed class AppCommandStateContext
    {
        public AppCommandStateContext()
        {
	        Recalc ( );
        }

        /// <summary>
        /// Recalculates the flags for enabling commands. When no main form or no project is loaded
        /// it returns early, and the role flags keep their last values.
        /// </summary>
        public void Recalc()
        {

            var mainApp = MainHost.Instance;
            var mainForm = (mainApp?.ApplicationContext.MainForm as System.Windows.Forms.Form) as MainForm;
            // Reset before any early return, so inline editing counts as allowed until a loaded
            // project says otherwise.
            InlineEditingAllowsChanges = true;
		if ( mainForm == null || mainForm.PageTreeControl == null || mainForm.AreaTabControl == null )
		{
			PageTreeSelectionInfo = null;
			return;
		}

		var currentProject = mainApp.Project;
		// A project counts as loaded only if it is loaded, has a data querier and is not empty.
		IsWebProjectLoaded = currentProject != null && currentProject.IsLoaded && currentProject.HasDataQuerier && !currentProject.IsEmpty;
		if ( !IsWebProjectLoaded )
		{
			PageTreeSelectionInfo = null;
			return;
		}

		PageTreeSelectionInfo = mainForm.PageTreeControl.TreeView.SelectionInfo;
		var user = currentProject.SettingsGeneral.CurrentUser;
		IsAdministrator = user != null && user.IsAdministrator;
		// Administrators always count as web master and shop master; having no current user gives
		// no roles.
		IsWebMaster = IsAdministrator || ( user != null && user.IsWebMaster );
		IsShopMaster = IsAdministrator || ( user != null && user.IsShopMaster );
		InlineEditingAllowsChanges = mainForm.UIContextChangePreventer.ChangeAllowed;
        }

        public bool IsWebProjectLoaded { get; private set; }
        public bool IsAdministrator { get; private set; }
        public bool IsWebMaster { get; private set; }
        public bool IsShopMaster { get; private set; }
        public bool InlineEditingAllowsChanges { get; private set; } = true;
        public ExtendedPageTreeSelectionInformation PageTreeSelectionInfo { get; private set; }
    }
}
