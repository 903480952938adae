/*
 * Edits the project's favicon source image and an alternative 32x32 PNG path. FillItemToControls
 * reads both paths through FaviconsEtAlHelper, puts the source path in the image control and keeps
 * the alternative path in a field. That field changes only through the advanced-settings dialog.
 * FillControlsToItem imports both images only if the control has ever been visible. Initialize
 * must run first because it sets the owner form and the first-time flag that saving relies on.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.FaviconsEtAl;
using NorvoFen.RuntimeGui.ExtendedControls;

namespace NorvoFen.Main.Project.Configuration.Configure
{
    public partial class ConfigureWebProjectFaviconsEtAlContentControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        private ConfigureWebProjectForm _owner;
        /// <summary>
        /// Set once the control has been shown. While it stays false, FillControlsToItem imports
        /// nothing, so a page that was never opened leaves the stored images as they are.
        /// </summary>
        private bool _everVisible;
        /// <summary>
        /// Held here between load and save because no control on the page shows it.
        /// </summary>
        private string? _altImage32x32FilePath;
        /// <summary>
        /// Read in Initialize, before any import, so the first-time check on save reflects the
        /// state before this save.
        /// </summary>
        private bool _didEver;

        public ConfigureWebProjectFaviconsEtAlContentControl()
        {
            InitializeComponent();

            bool isDesignMode = DesignModeHelper.IsDesignMode;
        }

        public void Initialize(ConfigureWebProjectForm owner)
        {
            _owner = owner;
            var controller = new NorvoFen.RuntimeBusinessLogic.Rendering.FaviconsEtAl.FaviconsEtAlController(MainHost.Instance.Project);
            _didEver = controller.DidEverSetNewFavicons;
        }

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            string? sourceImageFilePath = new FaviconsEtAlHelper(MainHost.Instance.Project).GetSourceImageFilePath();
            _altImage32x32FilePath = new FaviconsEtAlHelper(MainHost.Instance.Project).GetAlt32x32SourcePngImageFilePath();

            imageControl.ControlValue = sourceImageFilePath;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (_everVisible)
            {
                string? sourceImageFilePath = imageControl.ControlValue as string;

                new FaviconsEtAlHelper(MainHost.Instance.Project).ImportSourceImage(sourceImageFilePath);
                new FaviconsEtAlHelper(MainHost.Instance.Project).ImportAlt32x32SourcePngImage(_altImage32x32FilePath);

                // Only the first save that sets favicons asks the owner form for a rebuild.
                if (!_didEver)
                {
                    _owner.markAsNeedRebuild("Zum ersten Mal die Favicons gesetzt.");
                }
            }
        }

        public void NotifyLoad()
        {
        }

        public void NotifyAfterOKClick()
        {
        }

        public void NotifyNameChanged(string? name)
        {
        }

        private void ConfigureWebProjectFaviconsEtAlContentControl_Load(object sender, EventArgs e)
        {
        }

        private void ConfigureWebProjectFaviconsEtAlContentControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                _everVisible = true;
            }
        }

        private void advancedOptionsLink_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Stops the link editor's own link handling, so only the dialog below opens.
            e.Handled = true;
            using (FaviconEtAllAdvancedSettingsForm form = new())
            {
                form.Initialize();
                form.SelectedFilePath = _altImage32x32FilePath;
                DialogResult result = form.ShowDialog(this);
                // On cancel the previous path stays. Nothing is imported here; that waits for
                // FillControlsToItem.
                if (result == DialogResult.OK)
                {
                    _altImage32x32FilePath = form.SelectedFilePath as string;
                }
            }
            // Refreshes the UI after the dialog closes, whether or not the path changed.
            this.PerformUpdateUI(null);
        }

        private void extendedHtmlLabel2_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // Passes the clicked link, such as the placeholder href in the label text, to the
            // shared special-link check.
            FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(e.Link, null);
        }
    }
}
