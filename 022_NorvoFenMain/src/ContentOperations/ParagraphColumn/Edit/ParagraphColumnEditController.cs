/*
 * Opens the edit dialog for one paragraph column. The column must have something to edit and the
 * user must have edit rights. If both hold, the dialog is shown through the owner's modal service
 * under a page access check; otherwise an information message appears. Whether the dialog was
 * cancelled decides the bool result.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ParagraphColumns.Edit;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Edit
    {
    /// <summary>
    /// Enthält den Code zur Bearbeitung von einer oder mehreren <see cref="WebParagraphColumn"/>-Instanzen.
    /// </summary>
    internal sealed class ParagraphColumnEditController
        {
        /// <summary>
        /// Supplies the modal service that the edit component is shown with.
        /// </summary>
        private readonly MainIndex _owner;

        public ParagraphColumnEditController(MainIndex owner)
            {
            this._owner = owner;
            }

        /// <summary>
        /// Bearbeitet eine <see cref="WebParagraphColumn"/>.
        /// </summary>
        public async Task<bool> EditParagraphColumn(WebParagraphColumn paragraphColumn)
            {
            // This path always checks the ACL. Only a dialog that was not cancelled (mapped to OK)
            // gives true.
            DialogResult dr = await doEditParagraphColumn(paragraphColumn, true);
            return dr == DialogResult.OK;
            }
        
        public static bool CanEditParagraphColumn(WebParagraphColumn paragraphColumn, bool checkAcl)
            {
            if (paragraphColumn == null)
                {
                return false;
                }

            // The column is editable when it has an article style or when the project's layout
            // allows column CSS. A missing project or layout makes the second part false through
            // the == true comparison.
            bool can = ((IDynamicDialogPartProvider)paragraphColumn).ArticleStyle != null || paragraphColumn.WebProject?.GetLayout()?.Configuration.CanParagraphColumnCss == true;
            if (can && checkAcl)
                {
                // Rights are checked against the host's current project, not against the column's
                // own project.
                can = MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, paragraphColumn);
                }

            return can;
            }

        private async Task<DialogResult> doEditParagraphColumn(WebParagraphColumn paragraphColumn, bool checkAcl)
            {
            if (CanEditParagraphColumn(paragraphColumn, checkAcl))
                {
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, paragraphColumn.Page))
                    {
                    var x = await ParagraphColumnEditComponentHelper.ShowParagraphColumnEditComponent(_owner.Modal, paragraphColumn);
                    return x.Cancelled ? DialogResult.Cancel : DialogResult.OK;
                    }
                }

            // A null column, a column without editable parts and a column without rights all end
            // here with the same message and return Cancel.
            MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Diese Spalte kann nicht bearbeitet werden.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return DialogResult.Cancel;
            }
        }
    }
