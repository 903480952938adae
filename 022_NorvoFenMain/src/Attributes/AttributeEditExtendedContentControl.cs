/*
 * Edits one web attribute's display name, category, entail flag and field type inside a host form.
 * Initialize stores the attribute and mode, InitiallyFillLists fills the category and type lists,
 * FillItemToControls copies the attribute into the editors, and FillControlsToItem writes them
 * back. FillControlsToItem also mirrors the trimmed values into public properties and replaces the
 * attribute's field-style definitions with the working definition. Picking a type, or accepting
 * the field editor opened by the type box's extra button, rebuilds that definition and raises
 * flags the host reads through NeedUpdateFirstTab and HasFieldStyleChanged.
 */
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Styles.EditStyleField;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Processes.CacheUpdating;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Attributes;

public class AttributeEditExtendedContentControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Working field definition, taken as the innermost flattened definition of the attribute's
    /// field style; null when the attribute has no field style.
    /// </summary>
    private WebStyleFieldDefinitionBase _fieldStyleDef;
    /// <summary>
    /// Set together with _needUpdateFirstTab whenever a type change or an accepted field-editor
    /// dialog alters the definition; neither flag is ever reset here.
    /// </summary>
    private bool _hasFieldStyleChanged;
    /// <summary>
    /// True only while InitiallyFillLists fills the type list, so the selection handler does
    /// nothing during filling.
    /// </summary>
    private bool _ignoreTypeControlChanges;
    private bool _needUpdateFirstTab;
    private bool _allowNameChange;

    private WebAttribute _attributeToWork;
    private WebPage _elementToEdit;
    private bool _isEntailedAttribute;
    private AttributeMode _mode;

    private System.ComponentModel.IContainer components;
    private MyTextEdit uiNameTextEdit;
    private MyCheckEdit entailCheckBox;
    private MyComboBoxEdit typeControl;
    private MyLabelControl labelControl3;
    private MyComboBoxEdit categoryControl;
    private MyLabelControl labelControl1;
    private MyLabelControl labelControl2;
    private MyNormalTablePanel myNormalTablePanel1;

    public AttributeEditExtendedContentControl()
    {
        InitializeComponent();
        if (!DesignModeHelper.IsDesignMode)
        {
            myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        }
    }

    /// <summary>
    /// Must run before InitiallyFillLists and FillItemToControls, which read the mode, element and
    /// attribute stored here.
    /// </summary>
    public void Initialize(WebAttribute attributeToWork, AttributeMode mode, bool allowNameChange, WebPage elementToEdit,
        bool isEntailedAttribute)
    {
        _attributeToWork = attributeToWork;
        _fieldStyleDef = attributeToWork.FieldStyle?.GetInnermostDefinitionAllFlatForAttributes();
        _allowNameChange = allowNameChange;
        _mode = mode;
        _elementToEdit = elementToEdit;
        _isEntailedAttribute = isEntailedAttribute;
    }

    /// <summary>
    /// Type may change when name changes are allowed, on a manufacturer installation, or when
    /// EmptyHelper treats the attribute as empty.
    /// </summary>
    private bool canChangeType =>
        _allowNameChange || LicensingV17.LicenseManager.Instance.IsManufacturerInstallation || EmptyHelper.IsNullOrEmpty(_attributeToWork);

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        List<string> distinctNames = new();
        var prj = MainHost.Instance.Project;
        // In this mode categories come from the whole project; otherwise they come only from
        // _elementToEdit, and with no element the list stays empty.
        if (_mode == AttributeMode.ComplexelLy)
        {
            var names = prj.AttributeManager.GetDistinctCategories();
            if (names != null)
            {
                distinctNames.AddRange(names);
            }
        }
        else
        {
            if (_elementToEdit != null)
            {
                // A null result from the manager becomes an empty array, so AddRange always gets a
                // value.
                string[] names = prj.AttributeManager.GetDistinctCategories(_elementToEdit)?.ToArray() ?? [];
                distinctNames.AddRange(names);
            }
        }

        foreach (string distinctName in distinctNames) categoryControl.Properties.Items.Add(distinctName);
        // Any SelectedIndexChanged raised while items are added is ignored, so the working
        // definition is not rebuilt during setup.
        _ignoreTypeControlChanges = true;
        List<MyTuple<string, StyleFieldType>> fieldStyleTypes = new();
        foreach (StyleFieldType val in Enum.GetValues(typeof(StyleFieldType)))
        {
            if (val == StyleFieldType.Undefined)
            {
                continue;
            }

            // Only types whose information attribute marks them as usable in attributes are
            // offered; a missing title is shown as an empty string.
            var styleFieldTypeInformationAttribute = StyleFieldTypeInformationAttribute.Get(val);
            if (styleFieldTypeInformationAttribute?.IsUsableInAttributes == true)
            {
                fieldStyleTypes.Add(new MyTuple<string, StyleFieldType>(styleFieldTypeInformationAttribute.TypeTitle ?? string.Empty, val));
            }
        }
        // Sorted by title ignoring case, so "beta" comes before "Gamma".
        fieldStyleTypes.Sort((x, y) => string.Compare(x.Item1, y.Item1, StringComparison.OrdinalIgnoreCase));
        foreach (var current in fieldStyleTypes) typeControl.Properties.Items.Add(current);
        _ignoreTypeControlChanges = false;
        // Measured before the check box is hidden. With designer positions the check box bottom is
        // 111+17=128 and the type box bottom is 74+30=104, giving 24 pixels to shrink the form by.
        var num = entailCheckBox.Bottom - typeControl.Bottom;
        entailCheckBox.Checked = _mode == AttributeMode.Entail;
        entailCheckBox.Visible = _mode == AttributeMode.Entail;
        if (!entailCheckBox.Visible)
        {
            var form = FindForm();
            if (form != null)
            {
                form.Height -= num;
            }
        }

        labelControl2.Visible = false;
        typeControl.Visible = false;
    }

    public bool NeedUpdateFirstTab => _needUpdateFirstTab;

    public bool HasFieldStyleChanged => _hasFieldStyleChanged;

    public WebStyleFieldDefinitionBase FieldStyleDef => _fieldStyleDef;

    public bool EntailCheckBoxChecked { get; set; }

    public string CategoryControlText { get; set; }

    public string UINameText { get; set; }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // Skips all enabling when the update controller reports that no update may run now.
        if (!information.CanDoUpdateUI(UuiController)) return;
        base.DoUpdateUI(information);
        typeControl.Enabled = canChangeType;
        // An entailed attribute keeps its name and category locked; only the type's enabled state
        // depends on canChangeType.
        categoryControl.Enabled = !_isEntailedAttribute;
        uiNameTextEdit.Enabled = !_isEntailedAttribute;
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();
        uiNameTextEdit.Text = _attributeToWork?.UIName;
        categoryControl.Text = _attributeToWork?.CategoryName;
        entailCheckBox.Checked = _attributeToWork?.Entail ?? false;
        // Re-read from the attribute so the working definition matches what the controls now show.
        _fieldStyleDef = _attributeToWork?.FieldStyle?.GetInnermostDefinitionAllFlatForAttributes();
        // Selects the first item whose type equals the definition's type and stops; with no match,
        // or a null definition, the selection is left as it is.
        foreach (Tuple<string, StyleFieldType> t in typeControl.Properties.Items)
        {
            StyleFieldType styleFieldType = t.Item2;
            if (styleFieldType == _fieldStyleDef?.FieldType)
            {
                typeControl.SelectedItem = t;
                return;
            }
        }
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();
        // Values are trimmed, so "  Size " is stored as "Size", both in these properties and on
        // the attribute.
        UINameText = uiNameTextEdit.Text.Trim();
        CategoryControlText = categoryControl.Text.Trim();
        EntailCheckBoxChecked = entailCheckBox.Checked;
        if (_attributeToWork != null)
        {
            _attributeToWork.UIName = uiNameTextEdit.Text.Trim();
            _attributeToWork.CategoryName = categoryControl.Text.Trim();
            _attributeToWork.Entail = entailCheckBox.Checked;
        }

        // Clears the style's definitions and adds the working one, so the attribute ends with
        // exactly that single definition.
        if (_attributeToWork != null)
        {
            WebArticleStyle fieldStyle = _attributeToWork.FieldStyle;
            fieldStyle?.DeleteAllFieldDefinitions();
            fieldStyle?.AddFieldDefinition(_fieldStyleDef);
        }
    }

    private void typeControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (_ignoreTypeControlChanges) return;
        updateFieldStyleDefFromTypeControl();
        _needUpdateFirstTab = true;
        _hasFieldStyleChanged = true;
        PerformUpdateUI();
    }

    /// <summary>
    /// Button index 0 is the combo drop-down; only index 1, the image button added second, opens
    /// the field editor.
    /// </summary>
    private void typeControl_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        if (e.Button.Index != 1) return;
        using ArticleStyleFieldEditForm articleStyleFieldEditForm = new();
        // Keeps the definition from before any type switch so it can be put back when the dialog
        // is not confirmed.
        var hold = updateFieldStyleDefFromTypeControl();
        if (_fieldStyleDef != null) articleStyleFieldEditForm.Initialize(_fieldStyleDef, true);
        if (articleStyleFieldEditForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
        {
            _needUpdateFirstTab = true;
            _hasFieldStyleChanged = true;
            PerformUpdateUI();
            return;
        }

        _fieldStyleDef = hold;
    }

    /// <summary>
    /// Returns the definition held before the call, or null when nothing is selected.
    /// </summary>
    private WebStyleFieldDefinitionBase updateFieldStyleDefFromTypeControl()
    {
        var selectedType =
            ((Tuple<string, StyleFieldType>)typeControl.SelectedItem)?.Item2;
        if (selectedType == null) return null;
        var ret = _fieldStyleDef;
        // A new definition is created only when the selected type differs, so an unchanged type
        // keeps the current definition and its edits.
        if (_fieldStyleDef?.FieldType != selectedType)
        {
            var styleFieldTypeInformationAttribute =
                StyleFieldTypeInformationAttribute.Get(selectedType.Value);
            var webArticleStyle = _attributeToWork?.FieldStyle;
            _fieldStyleDef = styleFieldTypeInformationAttribute
                ?.CreateWebStyleFieldDefinitionInstance(webArticleStyle);
            // Each newly created definition is named "value".
            if (_fieldStyleDef != null) _fieldStyleDef.Name = "value";

            // The attribute's style is updated at once, so it already carries the new type before
            // FillControlsToItem runs.
            if (webArticleStyle != null)
            {
                webArticleStyle.DeleteAllFieldDefinitions();
                webArticleStyle.AddFieldDefinition(_fieldStyleDef);
            }
        }

        return ret;
    }

    /// <summary>
    /// Disposes the designer container only on explicit disposal, then lets the base class release
    /// the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a two-column table with labels in column 0 and editors in column 1, four fixed
    /// 26-pixel rows and a filler row, and wires the type box's SelectedIndexChanged and
    /// ButtonClick handlers.
    /// </summary>
    private void InitializeComponent()
    {
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeEditExtendedContentControl));
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        uiNameTextEdit = new MyTextEdit();
        entailCheckBox = new MyCheckEdit();
        typeControl = new MyComboBoxEdit();
        labelControl3 = new MyLabelControl();
        categoryControl = new MyComboBoxEdit();
        labelControl1 = new MyLabelControl();
        labelControl2 = new MyLabelControl();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)uiNameTextEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)uiNameTextEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)entailCheckBox.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)typeControl.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)categoryControl.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // uiNameTextEdit
        // 
        myNormalTablePanel1.SetColumn(uiNameTextEdit, 1);
        uiNameTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
        uiNameTextEdit.Location = new System.Drawing.Point(89, 0);
        uiNameTextEdit.Name = "uiNameTextEdit";
        uiNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        uiNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        uiNameTextEdit.Properties.Appearance.Options.UseFont = true;
        uiNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
        uiNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        uiNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        uiNameTextEdit.Properties.AutoHeight = false;
        uiNameTextEdit.Properties.NullValuePrompt = null;
        uiNameTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
        myNormalTablePanel1.SetRow(uiNameTextEdit, 0);
        uiNameTextEdit.Size = new System.Drawing.Size(499, 30);
        uiNameTextEdit.TabIndex = 9;
        // 
        // entailCheckBox
        // 
        entailCheckBox.AutoSizeInLayoutControl = true;
        myNormalTablePanel1.SetColumn(entailCheckBox, 1);
        entailCheckBox.Location = new System.Drawing.Point(89, 111);
        entailCheckBox.Name = "entailCheckBox";
        entailCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        entailCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        entailCheckBox.Properties.Appearance.Options.UseFont = true;
        entailCheckBox.Properties.Appearance.Options.UseForeColor = true;
        entailCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        entailCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        entailCheckBox.Properties.AutoWidth = true;
        entailCheckBox.Properties.Caption = "Attribut auf untergeordneten Seiten anzeigen";
        myNormalTablePanel1.SetRow(entailCheckBox, 3);
        entailCheckBox.Size = new System.Drawing.Size(286, 17);
        entailCheckBox.TabIndex = 14;
        // 
        // typeControl
        // 
        myNormalTablePanel1.SetColumn(typeControl, 1);
        typeControl.DisplayMember = null;
        typeControl.Dock = System.Windows.Forms.DockStyle.Fill;
        typeControl.Location = new System.Drawing.Point(89, 74);
        typeControl.Name = "typeControl";
        typeControl.Properties.AllowFocused = false;
        typeControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        typeControl.Properties.Appearance.Options.UseFont = true;
        typeControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        typeControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        typeControl.Properties.AutoHeight = false;
        editorButtonImageOptions1.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("editorButtonImageOptions1.SvgImage");
        typeControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
        typeControl.Properties.DropDownRows = 20;
        typeControl.Properties.NullValuePrompt = null;
        typeControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
        typeControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        myNormalTablePanel1.SetRow(typeControl, 2);
        typeControl.Size = new System.Drawing.Size(499, 30);
        typeControl.TabIndex = 13;
        typeControl.SelectedIndexChanged += typeControl_SelectedIndexChanged;
        typeControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(typeControl_ButtonClick);
        // 
        // labelControl3
        // 
        labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl3.Appearance.Options.UseFont = true;
        labelControl3.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl3, 0);
        labelControl3.IsGrayed = false;
        labelControl3.Location = new System.Drawing.Point(0, 6);
        labelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
        labelControl3.Name = "labelControl3";
        myNormalTablePanel1.SetRow(labelControl3, 0);
        labelControl3.Size = new System.Drawing.Size(81, 17);
        labelControl3.TabIndex = 8;
        labelControl3.Text = "&Anzeigename:";
        // 
        // categoryControl
        // 
        myNormalTablePanel1.SetColumn(categoryControl, 1);
        categoryControl.DisplayMember = null;
        categoryControl.Dock = System.Windows.Forms.DockStyle.Fill;
        categoryControl.Location = new System.Drawing.Point(89, 37);
        categoryControl.Name = "categoryControl";
        categoryControl.Properties.AllowFocused = false;
        categoryControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        categoryControl.Properties.Appearance.Options.UseFont = true;
        categoryControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        categoryControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        categoryControl.Properties.AutoHeight = false;
        categoryControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        categoryControl.Properties.DropDownRows = 20;
        categoryControl.Properties.NullValuePrompt = null;
        categoryControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
        myNormalTablePanel1.SetRow(categoryControl, 1);
        categoryControl.Size = new System.Drawing.Size(499, 30);
        categoryControl.TabIndex = 11;
        // 
        // labelControl1
        // 
        labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl1.Appearance.Options.UseFont = true;
        labelControl1.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl1, 0);
        labelControl1.IsGrayed = false;
        labelControl1.Location = new System.Drawing.Point(0, 43);
        labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
        labelControl1.Name = "labelControl1";
        myNormalTablePanel1.SetRow(labelControl1, 1);
        labelControl1.Size = new System.Drawing.Size(60, 17);
        labelControl1.TabIndex = 10;
        labelControl1.Text = "&Kategorie:";
        // 
        // labelControl2
        // 
        labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl2.Appearance.Options.UseFont = true;
        labelControl2.Appearance.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(labelControl2, 0);
        labelControl2.IsGrayed = false;
        labelControl2.Location = new System.Drawing.Point(0, 80);
        labelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
        labelControl2.Name = "labelControl2";
        myNormalTablePanel1.SetRow(labelControl2, 2);
        labelControl2.Size = new System.Drawing.Size(24, 17);
        labelControl2.TabIndex = 12;
        labelControl2.Text = "&Typ:";
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSize = false;
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Controls.Add(labelControl3);
        myNormalTablePanel1.Controls.Add(labelControl1);
        myNormalTablePanel1.Controls.Add(labelControl2);
        myNormalTablePanel1.Controls.Add(entailCheckBox);
        myNormalTablePanel1.Controls.Add(uiNameTextEdit);
        myNormalTablePanel1.Controls.Add(typeControl);
        myNormalTablePanel1.Controls.Add(categoryControl);
        myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Size = new System.Drawing.Size(588, 150);
        myNormalTablePanel1.TabIndex = 0;
        // 
        // AttributeEditExtendedContentControl
        // 
        Appearance.BackColor = System.Drawing.Color.Transparent;
        Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Name = "AttributeEditExtendedContentControl";
        Size = new System.Drawing.Size(588, 150);
        ((System.ComponentModel.ISupportInitialize)uiNameTextEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)uiNameTextEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)entailCheckBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)typeControl.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)categoryControl.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }
}
