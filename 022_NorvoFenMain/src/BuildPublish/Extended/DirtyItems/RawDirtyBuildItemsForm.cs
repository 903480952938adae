/*
 * Shows a dialog with two tabs of dirty build items, one for pages and one for jobs, each run by
 * its own content control. Initialize selects the starting tab, stores the page and job dirty
 * managers on the form and passes the form to both content controls. Load zooms the form, fills
 * both controls and binds the side selector list to the tabs. A refresh request from either
 * control goes through the form's PerformUpdateUI, which refreshes both controls. Closing notifies
 * both controls.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Zeta.VoyagerLibrary.Core.WinForms;
using Zeta.VoyagerLibrary.Core.Components;
using Zeta.VoyagerLibrary.Core.Interfaces;
using Zeta.VoyagerLibrary.Core.DataModel;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.NamingConventionControllers;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.MainForms;
using NorvoFen.Main.Tools;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using Zeta.VoyagerLibrary.Core.DataModel.System.PredefinedValues;
using NorvoFen.Main.DataCacheHandling;
using NorvoFen.Main.BuildPublish.Cache;
using Zeta.VoyagerLibrary.Core.TreeListExtended.Items.Tasks;
using NorvoFen.Main.ConfigurationHandling.CustomObjects;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using System.Runtime.CompilerServices;

namespace NorvoFen.Main.BuildPublish.Extended.DirtyItems
{
    public partial class RawDirtyBuildItemsForm : DevExpressXtraFormBase
	{
		/// <summary>
		/// True only while the two content controls run their initial fill; the finally block
		/// resets it even if a fill throws.
		/// </summary>
		internal bool IsDuringFill { get; private set; }

        internal BuildJobDirtyInMemoryManager JobDirtyManager { get; private set; }
        internal BuildPageDirtyInMemoryManager PageDirtyManager { get; private set; }

        #region creation

        public RawDirtyBuildItemsForm()
        {
            InitializeComponent();
            AcceptButton = this.buttonClose;
            CancelButton = this.buttonClose;

            // The handlers are attached only at runtime, so the designer never triggers refreshes.
            if (!DesignModeHelper.IsDesignMode)
            {
                this.pagesContent.NeedUpdateUI += (a, b) => { PerformUpdateUI(null); };
                this.jobsContent.NeedUpdateUI += (a, b) => { PerformUpdateUI(null); };
            }

        }
        public void Initialize(int tabIndex, BuildPageDirtyInMemoryManager pageDirtyManager, BuildJobDirtyInMemoryManager jobDirtyManager)
        {
            this.xtraTabControl1.SelectedTabPageIndex = tabIndex;

            this.PageDirtyManager = pageDirtyManager;
            this.JobDirtyManager = jobDirtyManager;
            this.pagesContent.Initialize(this);
            this.jobsContent.Initialize(this);
        }
        #endregion

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // If the controller refuses the update, neither content control is refreshed either.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
                this.pagesContent.PerformUpdateUI(null);
                this.jobsContent.PerformUpdateUI(null);
            }
        }
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            this.IsDuringFill = true;
            try
            {
                this.pagesContent.InitiallyFillLists();
                this.jobsContent.InitiallyFillLists();
            }
            finally
            {
                this.IsDuringFill = false;
            }

            // These post-fill steps run only after IsDuringFill is false again, and they are
            // skipped if either fill throws, because the exception leaves the method first.
            this.pagesContent.PostInitiallyFillLists();
            this.jobsContent.PostInitiallyFillLists();
        }
        private async void rawDirtyBuildItemsForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    // Suggests an 80 percent zoom and then centres the form on its parent.
                    RestoreInformation information = new RestoreInformation() { SuggestZoomPercent = 80 };
                    WinFormsPersistanceHelper.ZoomForm(this, information);
                    CenterToParent();

                    // The lists are filled before the tab events are connected and the selector
                    // list is bound to the tab control.
                    await InitiallyFillLists();
                    ConnectTabControlInitializingEvents(this.xtraTabControl1);

                    this.webSettingsTabPageSelectorControl.EffectiveListBox.BindToTabControl(this.xtraTabControl1);

                    PerformUpdateUI(null);
                }
            }
            catch (Exception exc)
            {
                // Load is async void, so exceptions are caught here and reported instead of
                // escaping the event handler.
                MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private void rawDirtyBuildItemsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
            this.pagesContent.NotifyClosing();
            this.jobsContent.NotifyClosing();
        }
	}
}
