/*
 * Captures, at construction and on each Recalc call, the application state that commands are
 * checked against: whether a usable project is open, the current user's roles, the page tree
 * selection and whether inline editing may change content.
 */
using NorvoFen.Main;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Pages.UI;
using NorvoFen.RuntimeBusinessLogic;

namespace NorvoFen.Main.CommandRouting
{
    public sealed class AppCommandStateContext
    {
        public AppCommandStateContext()
        {
	        Recalc ( );
        }

        public void Recalc()
        {

            var mainApp = MainHost.Instance;
            var mainForm = mainApp?.ApplicationContext?.MainForm;
            // Reset first so that each early return below leaves editing allowed; only the fully
            // loaded path reads the real value from the main form.
            InlineEditingAllowsChanges = true;
		// The role flags are not reset on either early return, so they keep the values from the
		// previous Recalc, which are false on a new instance.
		if ( mainForm == null )
		{
			PageTreeSelectionInfo = null;
			return;
		}

		var currentProject = mainApp.Project;
		// All four conditions must hold; for example, a loaded project without a data querier
		// counts as not loaded.
		IsWebProjectLoaded = currentProject != null && currentProject.IsLoaded && currentProject.HasDataQuerier && !currentProject.IsEmpty;
		if ( !IsWebProjectLoaded )
		{
			PageTreeSelectionInfo = null;
			return;
		}

		PageTreeSelectionInfo = mainForm.Context.PagesAndPreview.TreeSelectionInformation;
		var user = currentProject.SettingsGeneral.CurrentUser;
		IsAdministrator = user != null && user.IsAdministrator;
		// Administrators count as web and shop masters too, even when the user's own flag is
		// false.
		IsWebMaster = IsAdministrator || ( user != null && user.IsWebMaster );
		IsShopMaster = IsAdministrator || ( user != null && user.IsShopMaster );
		InlineEditingAllowsChanges = mainForm.UIContextChangePreventer.ChangeAllowed;
        }

        public bool IsWebProjectLoaded { get; private set; }
        public bool IsAdministrator { get; private set; }
        public bool IsWebMaster { get; private set; }
        public bool IsShopMaster { get; private set; }
        public bool InlineEditingAllowsChanges { get; private set; } = true;
        public PageTreeSelectionInformation PageTreeSelectionInfo { get; private set; }
    }
}
