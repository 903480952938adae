/*
 * Bundles the state that each field-creation step needs for one dialog or tab page: the owning web
 * project, page and article, the layout host, the owner and provider of dynamic dialog parts, and
 * the list of per-field combined information. FieldCreationController reads this list and adds
 * child entries to it while it builds controls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation
{
    public class AllControlsCreationContext
    {
        /// <summary>
        /// the main control (for example tab page), the value is not necessary, unless for container class type fields
        /// </summary>
        public Control? MainControl { get; set; }

        public WebProject WebProject { get; set; }

        public WebPage? Page { get; set; }

        public WebArticle? Article { get; set; }

        public FindControlDelegate FindControl { get; set; }
        public MySimpleSvgPictureColorMode InfoTextColorMode { get; set; }
        public IPseudoLayoutEngineHost LayoutEngineHost { get; set; }

        public IDynamicDialogPartOwner Owner { get; set; }

        public IDynamicDialogPartProvider Provider { get; set; }

        /// <summary>
        /// FieldCreationController iterates this list and appends the entries for table-panel
        /// children while creating controls, so it grows during creation, and its later
        /// post-processing loop also covers those children.
        /// </summary>
        public List<FieldCreationAndExchangeCombinedInformation> CombinedInformations { get; set; }
    }
}
