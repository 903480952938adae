// ReSharper disable InconsistentNaming
#pragma warning disable CS1591
#pragma warning disable CS1572
#pragma warning disable CS1573

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.Add
{
    /// <summary>
    /// The add new page form.
    /// </summary>
    public partial class AddNewPageForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// The page being edited; assigning it through ElementToEdit also records its starting Name
        /// and Title.
        /// </summary>
        private WebPage? _elementToEdit;

        /// <summary>
        /// Baseline values for AnythingChanged, captured on each assignment of ElementToEdit and
        /// null when it is assigned null.
        /// </summary>
        private string? _initialName;
        private string? _initialTitle;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddNewPageForm" /> class.
        /// </summary>
        public AddNewPageForm()
        {
            InitializeComponent();
            // Only at runtime, each NeedUpdateUI from the content control is forwarded to
            // PerformUpdateUI(null) so the form's UI state is refreshed.
            if (!DesignModeHelper.IsDesignMode)
            {
                contentControl.NeedUpdateUI += (a, b) =>
                    {
                        PerformUpdateUI(null);
                    };
            }
        }

        /// <summary>
        /// Gets or sets the element to edit.
        /// </summary>
        /// <value>The element to edit.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPage? ElementToEdit
        {
            get { return _elementToEdit; }
            set
            {
                _elementToEdit = value;

                // Reassigning a page resets the baseline, so changes made before the reassignment
                // no longer count.
                _initialName = value?.Name;
                _initialTitle = value?.Title;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the name or title changed since the element was assigned.
        /// </summary>
        /// <value><c>true</c> if [anything changed]; otherwise, <c>false</c>.</value>
        public bool AnythingChanged
        {
            get
            {
                // Case is ignored, so renaming "Home" to "home" reports no change; null compared
                // with null is equal, while null compared with any string differs.
                if ((string.Compare(_elementToEdit?.Name, _initialName, StringComparison.InvariantCultureIgnoreCase) != 0) ||
                    (string.Compare(_elementToEdit?.Title, _initialTitle, StringComparison.InvariantCultureIgnoreCase) != 0))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets whether we allow empty input.
        /// </summary>
        /// <value><c>true</c> if [allow empty]; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowEmpty { get; set; }

        /// <summary>The do update UI.</summary>
        /// <param name="information">The update information</param>
        public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation? information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // With AllowEmpty set, OK stays enabled whatever the input; otherwise it depends on
            // contentControl.CanOK().
            buttonOK.Enabled = AllowEmpty || contentControl.CanOK();
        }

        #region Events

        private void EditNameForm_Load(object? sender, EventArgs e)
        {
            CenterToParent();

            // ElementToEdit must be set before the form loads, or the content control is never
            // initialized.
            if (ElementToEdit != null)
            {
                contentControl.Initialize(ElementToEdit);
            }
        }

        private void EditNameForm_FormClosing(object? sender, FormClosingEventArgs e)
        {
        }

        private void EditNameForm_Shown(object? sender, EventArgs e)
        {
            contentControl.NotifyShown();
        }

        private void buttonOK_Click(object? sender, EventArgs e)
        {
            try
            {
                // Without a page, OK closes with the button's DialogResult.OK and writes nothing.
                if (ElementToEdit != null)
                {
                    // For an empty page, the entered value becomes its Name; for any other page,
                    // it becomes its Title.
                    if (ElementToEdit.IsEmpty)
                    {
                        ElementToEdit.Name = contentControl.GetValue();
                    }
                    else
                    {
                        ElementToEdit.Title = contentControl.GetValue();
                    }

                    if (ElementToEdit.IsEmpty)
                    {
                        // The sitemap flag comes from the inherited attribute, with false as the
                        // fallback passed to ConvertHelper.ToBoolean.
                        var sitemapValue = ElementToEdit.GetInheritedAttributeValue("sitemap_article_default_checked");
                        ElementToEdit.SitemapFlag = ConvertHelper.ToBoolean(sitemapValue, false);
                    }

                    // Validation may throw ValidationException, which the catch below handles.
                    ElementToEdit.Validate(true);
                }
            }
            catch (ValidationException)
            {
                // Resetting DialogResult to None keeps the dialog open despite the button's
                // DialogResult.OK; the Name or Title already written stays on the page, and the
                // exception is rethrown.
                DialogResult = DialogResult.None;
                throw;
            }
        }

        #endregion Events
    }
}
#pragma warning restore CS1591
