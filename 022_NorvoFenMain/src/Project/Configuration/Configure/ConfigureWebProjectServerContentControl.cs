/*
 * Hosts a button that opens the server backend dashboard in backup mode, and an HTML label whose
 * link clicks go to a shared special-link handler. Initialize stores the owning form, and UI
 * updates reach the base class only when permitted.
 */
using System;
using DevExpress.Utils;

using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Project.Configuration.Configure
{
    public partial class ConfigureWebProjectServerContentControl : DevExpressXtraUserControlBase {

        private ConfigureWebProjectForm _owner;

        public ConfigureWebProjectServerContentControl() {
            InitializeComponent();
            if ( DesignModeHelper.IsDesignMode ) return;
        }

        public void Initialize(ConfigureWebProjectForm owner) {
            _owner = owner;
        }

        /// <summary>
        /// The base update runs only if the update information approves it for this control's
        /// UuiController; otherwise the call does nothing.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information) {
            if ( information.CanDoUpdateUI( UuiController ) ) {
                base.DoUpdateUI( information );
            }
        }

        /// <summary>
        /// Event handlers must return void, so this is async void; an exception from the awaited
        /// call surfaces on the UI context rather than being returned.
        /// </summary>
        private async void buttonServerBackup_Click(object sender, EventArgs e) {
            await ServerBackend.ServerBackendDashboardShower.ShowDashboardAsync(ServerBackend.ServerBackendDashboardShower.Mode.Backup);
        }

        private void ConfigureWebProjectServerContentControl_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// The label's single link carries the placeholder {online-command-ServerBackend}, which is
        /// forwarded unchanged, with null for both remaining arguments.
        /// </summary>
        private void extendedHtmlLabel2_HyperlinkClick(object sender, HyperlinkClickEventArgs e) {
            PageContent.Articles.Common.Creation.Impls.FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(e.Link, null, null);
        }

    } // class ConfigureWebProjectServerContentControl
} // namespace NorvoFen.Main.Project.Configuration.Configure
