/*
 * A user control that edits one web attribute, with a name box above a syntax-coloring editor that
 * holds the attribute's value. Initialize clones the attribute into a working copy and records the
 * mode and the forbidden names. FillItemToControlsAsync loads the editor and the name box.
 * ShowOptionsForm collects more settings from a dialog into private fields.
 * FillControlsToItemAsync checks the name, writes those fields into the working copy and copies it
 * onto the original, so the calls run in that order.
 */
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZetaShortPaths;

namespace NorvoFen.Main.Attributes.SimpleEditing
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "LocalizableElement")]
    public class SimpleAttributeEditContentControl : DevExpressXtraUserControlBase
    {
        private bool _allowNameChange;
        private WebAttribute _attributeOriginal;
        /// <summary>
        /// Edits land on this clone, so the original attribute changes only when
        /// FillControlsToItemAsync calls CopyFrom.
        /// </summary>
        private WebAttribute _attributeToWork;
        private string _categoryControlText;
        private WebPage _elementToEdit;
        private bool _entailCheckBoxChecked;
        /// <summary>
        /// On save, every definition on the working copy's FieldStyle is removed and only this one
        /// is added back, so null leaves the style with no definitions.
        /// </summary>
        private WebStyleFieldDefinitionBase _fieldStyleDef;
        /// <summary>
        /// Names already taken; they are matched case-insensitively against the trimmed entry.
        /// </summary>
        private List<string> _forbiddenNames;
        private bool _isEntailedAttribute;
        private AttributeMode _mode;
        /// <summary>
        /// Set only when the options dialog reports NeedUpdateFirstTab; on save it turns on
        /// MustPropagateFieldToChildren on the original.
        /// </summary>
        private bool _needUpdateFirstTab;
        private string _uiNameText;
        private SimpleAttributeEditForm _owner;

        private IContainer components;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyTextEdit nameTextEdit;
        private BrowserBasedSyntaxColoringEditor globalCssEditor;

        public SimpleAttributeEditContentControl()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        public bool HasFieldStyleChanged { get; private set; }

        public WebProject WebProject => _attributeToWork?.WebProject;

        public WebAttribute AttributeToWork => _attributeToWork;

        public void Initialize(
            SimpleAttributeEditForm owner, WebAttribute attribute, List<string> forbiddenNames, bool allowNameChange, WebPage elementToEdit,
            bool isEntailedAttribute, bool allowMore)
        {
            _owner = owner;
            _attributeOriginal = attribute;
            _attributeToWork = (WebAttribute)attribute.Clone(StoreInformation.All);
            _fieldStyleDef = attribute.FieldStyle?.GetInnermostDefinitionAllFlatForAttributes();
            _allowNameChange = allowNameChange;
            // A null page means the attribute stands alone; otherwise it belongs to that page.
            _mode = elementToEdit == null ? AttributeMode.StandAlone : AttributeMode.WebPageAttribute;

            _forbiddenNames = forbiddenNames;
            _elementToEdit = elementToEdit;
            _isEntailedAttribute = isEntailedAttribute;

            if (!allowNameChange)
            {
                // With renaming off, the name row is hidden and the control's Text shows the
                // attribute's display name instead.
                nameTextEdit.SetParentTablePanelRowVisibility(false, true);
                Text = _attributeToWork.UINameIntelligent;
            }

            initializeDynamicPart();
        }

        public async Task FillItemToControlsAsync()
        {
            base.FillItemToControls();
            // The editor reads the original's Value while the name comes from the clone; both
            // match right after Initialize because the clone copies everything.
            await globalCssEditor.SetControlValueAsync(_attributeOriginal?.Value);
            nameTextEdit.Text = _attributeToWork?.Name ?? string.Empty;

            _uiNameText = _attributeToWork?.UIName;
            _categoryControlText = _attributeToWork?.CategoryName;
            _entailCheckBoxChecked = _attributeToWork?.Entail ?? false;

            checkFillNameLabel();
            _fieldStyleDef = _attributeToWork?.FieldStyle?.GetInnermostDefinitionAllFlatForAttributes();
        }

        public async Task FillControlsToItemAsync()
        {
            // The editor value is stored before the name checks, so a rejected name still leaves
            // the new value on the working copy.
            var css = await globalCssEditor.GetControlValueAsync();
            _attributeToWork.Value = css;

            if (string.IsNullOrEmpty(nameTextEdit.Text.Trim()))
            {
                throw new ValidationException(Resources.Str_UIAttributes_PleaseEnterAName, null);
            }

            var n = nameTextEdit.Text.Trim();

            if (_forbiddenNames != null)
            {
                // A name may match a forbidden entry only when it is the attribute's own current
                // name. Example: own name "Color", forbidden ["color", "Size"]; " color " trims to
                // "color" and passes, while "size" throws.
                if (_attributeToWork != null && !_attributeToWork.Name.EqualsNoCase(n) && _forbiddenNames.Any(fn => fn.EqualsNoCase(n)))
                {
                    throw new ValidationException(Resources.Str_UIAttributes_PleaseEnterAnotherName, null);
                }
            }

            if (_attributeToWork != null)
            {
                // Stores the untrimmed text, although the checks above used the trimmed value.
                _attributeToWork.Name = nameTextEdit.Text;
                _attributeToWork.UIName = _uiNameText;
                _attributeToWork.CategoryName = _categoryControlText;
                _attributeToWork.Entail = _entailCheckBoxChecked;

                var fieldStyle = _attributeToWork.FieldStyle;
                fieldStyle?.DeleteAllFieldDefinitions();

                if (_fieldStyleDef != null)
                {
                    fieldStyle?.AddFieldDefinition(_fieldStyleDef);
                }

                // Validation runs before CopyFrom, so the original receives the working copy only
                // after this call returns.
                _attributeToWork.Validate(true);
                _attributeOriginal?.CopyFrom(_attributeToWork);
            }

            if (_needUpdateFirstTab && _attributeOriginal != null)
            {
                _attributeOriginal.MustPropagateFieldToChildren = true;
            }
        }

        private Task recreateDynamicPart()
        {
            // Returns an already completed task, so the await in ShowOptionsForm finishes at once.
            return Task.CompletedTask;
        }


        private void initializeDynamicPart()
        {
        }

        public void NotifyShown()
        {
            // The name box is hidden when renaming is off, so focus then goes to the editor.
            if (nameTextEdit.Visible && nameTextEdit.Enabled)
            {
                nameTextEdit.Focus();
            }
            else
            {
                globalCssEditor.Focus();
            }
        }

        public async Task ShowOptionsForm()
        {
            using (var form = new AttributeEditExtendedForm())
            {
                form.Initialize(
                    _attributeToWork, _mode, _allowNameChange, _elementToEdit, _isEntailedAttribute);

                // On any result other than OK, none of the held values change.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    _uiNameText = form.UINameText;
                    _categoryControlText = form.CategoryControlText;
                    _entailCheckBoxChecked = form.EntailCheckBoxChecked;
                    HasFieldStyleChanged = form.HasFieldStyleChanged;
                    _fieldStyleDef = form.FieldStyleDef;

                    if (_attributeToWork != null)
                    {
                        // UIName goes to the working copy at once, while category and entail wait
                        // in fields until save.
                        _attributeToWork.UIName = form.UINameText;
                    }

                    if (form.NeedUpdateFirstTab)
                    {
                        _needUpdateFirstTab = true;

                        await recreateDynamicPart();
                    }

                    checkFillNameLabel();
                }
            }
        }

        private void checkFillNameLabel()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 is fixed at 26 pixels for the name box and row 1 takes the remaining height for
        /// the editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            this.nameTextEdit = new MyTextEdit();
            this.globalCssEditor = new BrowserBasedSyntaxColoringEditor();
            ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((ISupportInitialize)(this.nameTextEdit)).BeginInit();
            ((ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.globalCssEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.globalCssEditor);
            this.myNormalTablePanel1.Controls.Add(this.nameTextEdit);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new Size(338, 224);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // nameTextEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextEdit, 0);
            this.nameTextEdit.Dock = DockStyle.Top;
            this.nameTextEdit.Location = new Point(0, 0);
            this.nameTextEdit.Margin = new Padding(0, 0, 0, 6);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.nameTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.nameTextEdit.Properties.Appearance.Options.UseFont = true;
            this.nameTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.nameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextEdit.Properties.AutoHeight = false;
            this.nameTextEdit.Properties.NullValuePrompt = "Name";
            this.nameTextEdit.Properties.ShowNullValuePrompt =
                ShowNullValuePromptOptions.NullValue |
                ShowNullValuePromptOptions.EmptyValue |
                ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.nameTextEdit, 0);
            this.nameTextEdit.Size = new Size(338, 30);
            this.nameTextEdit.TabIndex = 0;
            // 
            // globalCssEditor
            // 
            this.myNormalTablePanel1.SetColumn(this.globalCssEditor, 0);
            this.globalCssEditor.Dock = DockStyle.Fill;
            this.globalCssEditor.Font = new Font("Segoe UI", 10F);
            this.globalCssEditor.IsFormMainWindow = false;
            this.globalCssEditor.Location = new Point(0, 36);
            this.globalCssEditor.Name = "globalCssEditor";
            this.globalCssEditor.Padding = new Padding(1);
            this.myNormalTablePanel1.SetRow(this.globalCssEditor, 1);
            this.globalCssEditor.Size = new Size(338, 188);
            this.globalCssEditor.TabIndex = 1;
            // 
            // SimpleAttributeEditContentControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.Name = "SimpleAttributeEditContentControl";
            this.Size = new Size(338, 224);
            ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.nameTextEdit)).EndInit();
            ((ISupportInitialize)(this.globalCssEditor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
