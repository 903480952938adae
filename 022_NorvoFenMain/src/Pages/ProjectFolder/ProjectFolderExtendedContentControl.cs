/*
 * Edits a project folder's extra settings: its object ID prefix, a template page for new pages,
 * and whether a placeholder article is added to new pages. SetElementToEdit must run before
 * FillItemToControls or FillControlsToItem, because both read _elementToEdit without a null check.
 * The folder stores the template as a page ID, while the picker works with an object ID URI. Both
 * directions therefore convert through the project's PageManager.
 */
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.ProjectFolder
{
    public partial class ProjectFolderExtendedContentControl : MyUserControl
    {
        /// <summary>
        /// The folder read and written by the fill methods. It is set only through
        /// SetElementToEdit.
        /// </summary>
        private WebProjectFolder _elementToEdit;
        private ProjectFolderEditForm _owner;

        public ProjectFolderExtendedContentControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
                return;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
                base.DoUpdateUI(information);
        }

        public void Initialize(ProjectFolderEditForm owner)
        {
            _owner = owner;
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            var project = _elementToEdit.WebProject;
            // If GetPageByID finds no page for the stored ID, the picker gets an empty string
            // instead of a null URL.
            templatePageSelectControl.Initialize(new UrlEnterInformation
            {
                HasNoLinkButton = true,
                CanSelectPages = true,
                CanSelectArticles = false,
                CanSelectFileAssets = false,
                CanSelectImageAssets = false,
                CanSelectLinkAssets = false,
                CanEnterExternalUrl = false,
                CanEnterLinkTarget = false,
                CanEnterAdditionalQueryString = false,
                CanEnterMoreHtmlAttributes = false,
                CanEnterNoFollow = false,
                Url = project.PageManager.GetPageByID(_elementToEdit.ProjectFolderTemplatePageID)
                          ?.ObjectIDUri ?? string.Empty
            });

            objectIDPrefixComboBox.Text = _elementToEdit.ObjectID;
            addNewArticleCheckEdit.Checked = _elementToEdit.ProjectFolderAddNewArticleOnNewPage;
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // Surrounding whitespace is dropped, so " abc " is saved as "abc".
            _elementToEdit.ObjectID = objectIDPrefixComboBox.Text.Trim();
            _elementToEdit.ProjectFolderAddNewArticleOnNewPage = addNewArticleCheckEdit.Checked;

            var templatePageInfo = templatePageSelectControl.GetResult();


            // The `!` only silences the nullable warning. If no page matches the chosen URL, the
            // stored template ID falls back to 0.
            _elementToEdit.ProjectFolderTemplatePageID = _elementToEdit.WebProject.PageManager
                                                             .GetPageByObjectIDLazy(templatePageInfo.Url !)?.ID
                                                         ?? 0;
        }

        public void SetElementToEdit(WebProjectFolder value)
        {
            _elementToEdit = value;
        }

        public void NotifyRefillObjectIDPrefixComboBox(string name)
        {
            // The current text is kept before the item list is rebuilt and restored afterwards. A
            // prefix the user typed therefore survives even when it differs from name.
            string valueBefore = objectIDPrefixComboBox.Text;

            objectIDPrefixComboBox.Properties.Items.Clear();
            objectIDPrefixComboBox.Properties.Items.Add(name);
            objectIDPrefixComboBox.Text = valueBefore;
        }
    }
}
