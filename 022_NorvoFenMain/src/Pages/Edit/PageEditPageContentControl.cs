/*
 * Binds a page's name, redirect URL and template file between the owner's PageToEdit and this
 * control's inputs: FillItemToControls copies the page into the controls, FillControlsToItem
 * writes them back, and change handlers report edits to the owner through its Notify methods.
 * Initialize must run before the fill methods, since until then _owner is null and every owner
 * access is skipped by the null-conditional operators. Change events raised while the owner is
 * filling controls, or in design mode, are ignored, so loading stored values does not count as a
 * user edit.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.Pages.TemplateFileSelection;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

namespace NorvoFen.Main.Pages.Edit
{
    public partial class PageEditPageContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize; while null, every method skips all owner reads, writes and
        /// notifications.
        /// </summary>
        private PageEditForm _owner;

        public PageEditPageContentControl()
        {
            InitializeComponent();
        }

        public void Initialize(PageEditForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            var layout = _owner?.PageToEdit?.WebProject?.GetLayout();
            // A missing layout, or one without area CSS, hides the areas tab; otherwise the
            // template selection handler is attached, so area CSS controls only follow template
            // changes in that branch.
            if (layout == null || !layout.Configuration.CanAreaCss)
            {
                _owner?.NotifyHideAreasTab();
            }
            else
            {
                _owner?.NotifyShowHideAreaCssControls();
                templateFilesSelectControl.SelectedIndexChanged += templateFilesSelectControl_SelectedIndexChanged;
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            nameTextBox.Text = _owner?.PageToEdit?.Name ?? string.Empty;
            urlEnterControl.Initialize(new UrlEnterInformation
            {
                Url = _owner?.PageToEdit?.TargetUrl,
                Target = _owner?.PageToEdit?.TargetTarget,
                NoFollow = _owner?.PageToEdit?.TargetNoFollow ?? false,
                ForbiddenPageID = _owner?.PageToEdit?.ID ?? 0
            });
            // Passes a callback that hides the page type label.
            templateFilesSelectControl.Initialize(() => { templateFilesSelectionLabel.Visible = false; });
            // With no page or no stored template file, an empty string is selected.
            templateFilesSelectControl.SelectByTemplate(_owner?.PageToEdit?.TemplateFile ?? string.Empty);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // Without a page, nothing is written back.
            if (_owner?.PageToEdit != null)
            {
                _owner.PageToEdit.Name = nameTextBox.Text.Trim();
                var urlEnterResult = urlEnterControl.GetResult();
                // URL and target are trimmed by the helper, and the name by string.Trim, before
                // storing.
                _owner.PageToEdit.TargetUrl = ProducerStringHelper.Trim(urlEnterResult.Url);
                _owner.PageToEdit.TargetTarget = ProducerStringHelper.Trim(urlEnterResult.Target);
                _owner.PageToEdit.TargetNoFollow = urlEnterResult.NoFollow;
                _owner.PageToEdit.TemplateFile = templateFilesSelectControl.GetSelectedTemplate();
            }
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // The guard keeps the owner from hearing about the name it just loaded during
            // FillItemToControls.
            if (_owner != null && !DesignModeHelper.IsDesignMode && !_owner.DuringFillItemToControls)
            {
                _owner.NotifyNameChanged(nameTextBox.Text.Trim());
                PerformUpdateUI();
            }
        }

        public void NotifyLoad()
        {
            // Calls the handler directly so the owner receives the current name once after
            // loading, subject to the same guard.
            nameTextBox_TextChanged(null, EventArgs.Empty);
            nameTextBox.Focus();
        }

        public void NotifyShown()
        {
            nameTextBox.Focus();
        }

        private void templateFilesSelectControl_ItemSelected(object sender, PageTemplateFileSelectedEventArgs e)
        {
            // True only when the selected item has HTML file info with a PageStyle; a null item
            // gives false.
            bool hasPageStyle = e.SelectedItem?.TemplateHtmlFileInfo?.PageStyle != null;
            _owner?.NotifyTemplateSelected(hasPageStyle);
        }

        private void templateFilesSelectControl_ItemDoubleClicked(object sender, PageTemplateFileSelectedEventArgs e)
        {
            _owner?.NotifyOKWanted();
        }

        private void templateFilesSelectControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            _owner?.NotifyShowHideAreaCssControls();
        }

        private void urlEnterControl_ValueChanged(object sender, EventArgs e)
        {
            if (_owner != null && !DesignModeHelper.IsDesignMode && !_owner.DuringFillItemToControls)
            {
                // Only URL edits outside filling and design mode ask the owner to refresh its
                // preview.
                _owner.NotifyNeedFillGooglePreview();
            }
        }

        public PageTemplateInfo GetSelectedTemplateHtmlFileInfo()
        {
            return templateFilesSelectControl?.GetSelectedTemplateHtmlFileInfo();
        }
    }
}
