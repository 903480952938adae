/*
 * Hosts three content panes for publishing items, the render queue and pages, one per tab, with a
 * side list that picks the tab. The form sends UI updates and the first list fill on to each pane,
 * and it restores its window state when it loads and saves it when it closes. Ctrl+A clears all
 * three lists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Project.Settings.InternalLists
{
    public partial class InternalListsAndQueuesForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        public InternalListsAndQueuesForm()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                // A NeedUpdateUI request from any pane updates the whole form, so all three panes
                // refresh together through DoUpdateUI. Handlers are attached before Initialize, so
                // requests raised during Initialize still arrive.
                publishingContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
                renderingContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
                pagesContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
                publishingContent.Initialize(this);
                renderingContent.Initialize(this);
                pagesContent.Initialize(this);
            }
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Updates go to the panes only when the information object allows it for this form's
            // controller.
            if (information.CanDoUpdateUI(UuiController))
            {
                publishingContent.PerformUpdateUI();
                renderingContent.PerformUpdateUI();
                pagesContent.PerformUpdateUI();
            }
        }

        protected override async System.Threading.Tasks.Task InitiallyFillLists()
        {
            // The base lists are filled first, then each pane fills its own lists in a fixed
            // order.
            await base.InitiallyFillLists();
            publishingContent.InitiallyFillLists();
            renderingContent.InitiallyFillLists();
            pagesContent.InitiallyFillLists();
        }

        private async void AdvancedWebSettingsForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    RestoreInformation restoreInformation = new RestoreInformation()
                    {
                        SuggestZoomPercent = 80
                    };
                    RestoreResult restoreResult = WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this, restoreInformation);
                    // The restore uses a suggested zoom of 80 percent. If restoring did not move
                    // the form, it is centred on its parent.
                    if (!restoreResult.DidMoveForm)
                    {
                        CenterToParent();
                    }
                    // Selecting an item in the side list switches the bound tab control to the
                    // matching page.
                    webSettingsTabPageSelectorControl.EffectiveListBox.BindToTabControl(tabControl);
                    PerformUpdateUI();
                    await InitiallyFillLists();
                    // The UI is updated before the lists are filled and again after, so the panes
                    // show both the empty and the loaded state.
                    PerformUpdateUI();
                }
            }
            catch (Exception ex)
            {
                // This handler is async void, so an error not caught here would escape to the
                // message loop; it is reported instead.
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void AdvancedWebSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // RunSync blocks until the key is handled. Base processing then runs for every key,
            // Ctrl+A included.
            AsyncHelper.RunSync(async () =>
            {
                await HandleKey(keyData);
            });
            return base.ProcessDialogKey(keyData);
        }

        System.Threading.Tasks.Task HandleKey(Keys keyData)
        {
            if (keyData == (Keys.A | Keys.Control))
            {
                using (new WaitCursor(this))
                {
                    // All three lists are cleared under a wait cursor, followed by a single UI
                    // update.
                    pagesContent.CoreRemoveAllPages();
                    renderingContent.CoreRemoveAllRenderQueueItems();
                    publishingContent.CoreRemoveAllPublishItems();
                    PerformUpdateUI();
                }
            }
            return System.Threading.Tasks.Task.CompletedTask;
        }

        private void InternalListsAndQueuesForm_Shown(object sender, EventArgs e)
        {
            webSettingsTabPageSelectorControl.Select();
            webSettingsTabPageSelectorControl.Focus();
        }
    }
}
