/*
 * Lets the user edit the project's global "additional_css" attribute in a syntax-coloring editor
 * inside the project configuration form. The owning form hands itself over through Initialize.
 * FillItemToControlsAsync loads the stored CSS into the editor, and FillControlsToItemAsync writes
 * the edited text back through the project's AttributeManager. NotifyShown moves keyboard focus to
 * the editor once the dialog is visible. Hyperlinks clicked in the explanatory label go to a
 * shared link handler.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Utils;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Common;
using NorvoFen.RuntimeBusinessLogic.Rendering.AddIn;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Project.Specification;
using NorvoFen.RuntimeBusinessLogic.Webbing.Project.WebProject;
using NorvoFen.RuntimeGui.ExtendedControls;
using NorvoFen.Main.Wizard;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Licensing;
using NorvoFen.Main.Licensing;
using NorvoFen.Main.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.DataContracts;
using NorvoFen.Main.Tools.Dialogs.SelectExternalResourceOperation;

namespace NorvoFen.Main.Project.Configuration.Configure
{
    public partial class ConfigureWebProjectCssContentControl : DevExpressXtraUserControlBase
    {
        private ConfigureWebProjectForm _owner;

        #region Construction

        public ConfigureWebProjectCssContentControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
            {
            }
        }

        #endregion

        #region Initialization

        public void Initialize(ConfigureWebProjectForm owner)
        {
            _owner = owner;
        }

        #endregion

        #region Implementation

        #region Update UI

        /// <summary>
        /// Runs the base update only when the information object allows an update for this
        /// control's UuiController; otherwise the call does nothing.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        #endregion

        #region Transfer Item <-> Control

        public async Task FillItemToControlsAsync()
        {
            // The base fill runs first, then the editor is loaded. The editor is filled through an
            // awaited call, so callers must await this method before relying on the editor's
            // content.
            base.FillItemToControls();

            var webAttrCnt = MainHost.Instance.Project.AttributeManager;
            // An empty string is the default value, so the editor gets text even when the project
            // has no additional CSS yet.
            await globalCssEditor.SetControlValueAsync(webAttrCnt.GetGlobalAttribute("additional_css", "", true,true));
        }

        public async Task FillControlsToItemAsync()
        {
            base.FillControlsToItem();

            // The editor returns its text asynchronously, so the value is only available after the
            // await.
            var helpGlb = await globalCssEditor.GetControlValueAsync();

            // The text is trimmed before it is handed to the attribute manager, so leading and
            // trailing whitespace is never stored.
            MainHost.Instance.Project.AttributeManager.SetGlobalAttributeIfModified(
                "additional_css",
                helpGlb.Trim(),
                Resources.SR_ConfigureExtraMenuForm_FillControlsToItem_ExtraMenu, null);
        }

        #endregion

        #region Externals

        public void NotifyShown()
        {
            globalCssEditor.Focus();                  // So keyboard focus in dialog is somewhere useful
            globalCssEditor.Select();
        }

        #endregion

        #endregion
        #region Events

        private void ConfigureWebProjectCssContentControl_Load(object sender, EventArgs e)
        {
        }

        private void extendedHtmlLabel1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // The clicked link is passed to the shared article-field annotation handler, so links
            // in this label are handled the same way as links in field annotations.
            FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(e.Link);
        }

        #endregion
    }
}
