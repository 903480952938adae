/*
 * Edits an attribute through a cloned working copy, using a name box plus a surface editor
 * connected to that clone. Initialize must run first: it clones the attribute, picks the mode and
 * connects the surface editor. FillItemToControlsAsync then loads the clone into the controls and
 * into the private fields. ShowOptionsForm changes those fields through a modal dialog, and can
 * rebuild the surface editor. FillControlsToItemAsync checks the name, writes the fields and the
 * field style back into the clone, validates it, and only then copies it onto the original.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Main;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

#endregion

namespace NorvoFen.Main.Attributes.FullEditing;

public class AttributeEditContentControl : DevExpressXtraUserControlBase {
	private bool _allowNameChange;

	/// <summary>
	/// The caller's attribute, changed only by the CopyFrom at the end of FillControlsToItemAsync.
	/// </summary>
	private WebAttribute? _attributeOriginal;

	/// <summary>
	/// Clone that all controls and the options dialog edit.
	/// </summary>
	private WebAttribute? _attributeToWork;

	/// <summary>
	/// Values from the options dialog, held here until FillControlsToItemAsync writes them into the
	/// clone.
	/// </summary>
	private string? _categoryControlText;

	/// <summary>
	/// Null selects AttributeMode.General; it is only passed on to the options dialog.
	/// </summary>
	private WebPage _elementToEdit;

	private bool _entailCheckBoxChecked;
	/// <summary>
	/// Flattened field definition that replaces every definition in the clone's field style, both
	/// when the surface editor connects and at commit.
	/// </summary>
	private WebStyleFieldDefinitionBase? _fieldStyleDef;

	/// <summary>
	/// Checked case-insensitively against the trimmed name entered by the user.
	/// </summary>
	private List<string>? _forbiddenNames;

	private bool _isEntailedAttribute;

	private AttributeMode _mode;

	/// <summary>
	/// Set when the options dialog asks for a first-tab update; at commit it sets
	/// MustPropagateFieldToChildren on the original.
	/// </summary>
	private bool _needUpdateFirstTab;

	private string? _uiNameText;

	/// <summary>
	///     The owner form.
	/// </summary>
	private AttributeEditForm? _owner;

	private IContainer? components;

	private MyTextEdit nameTextEdit;

	private ArticleSurfaceEditorUserControl dynamicDialogPartControl;

	private MyNormalTablePanel myNormalTablePanel1;

	/// <summary>
	///     Creates a new instance of <see cref="AttributeEditContentControl" />.
	/// </summary>
	public AttributeEditContentControl() {
		InitializeComponent();
		// The grid setting is read only at run time, not in the designer.
		if (!DesignModeHelper.IsDesignMode) {
			myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
		}
	}

	/// <summary>
	///     True when the field style has changed.
	/// </summary>
	public bool HasFieldStyleChanged { get; private set; }

	/// <summary>
	///     The project.
	/// </summary>
	public WebProject? WebProject => _attributeToWork?.WebProject;

	/// <summary>
	///     The attribute to work on.
	/// </summary>
	public WebAttribute? AttributeToWork
		=> _attributeToWork;

	/// <summary>
	///     Initializes the control.
	/// </summary>
	/// <param name="owner">Owning form.</param>
	/// <param name="attribute">Attribute to edit.</param>
	/// <param name="forbiddenNames">Forbidden names.</param>
	/// <param name="allowNameChange">True to allow name changes.</param>
	/// <param name="elementToEdit">Element associated with the attribute.</param>
	/// <param name="isEntailedAttribute">True when the attribute is entailed by another one.</param>
	/// <param name="allowMore">Not used anymore.</param>
	public void Initialize(
		AttributeEditForm? owner,
		WebAttribute attribute,
		List<string>? forbiddenNames,
		bool allowNameChange,
		WebPage? elementToEdit,
		bool isEntailedAttribute,
		bool allowMore) {
		_owner = owner;
		_attributeOriginal = attribute;
		// The clone includes all stored information, so edits stay off the original until commit.
		_attributeToWork = (WebAttribute)attribute.Clone(StoreInformation.All);
		_fieldStyleDef = attribute.FieldStyle?.GetInnermostDefinitionAllFlatForAttributes();
		_allowNameChange = allowNameChange;
		_mode = elementToEdit == null ? AttributeMode.General : AttributeMode.Specific;
		_forbiddenNames = forbiddenNames;
		_elementToEdit = elementToEdit;
		_isEntailedAttribute = isEntailedAttribute;
		// With renaming disabled, the name row is hidden and the caption shows the attribute's UI
		// name instead.
		if (!allowNameChange) {
			nameTextEdit.SetParentTablePanelRowVisibility(false);
			Text = _attributeToWork.UINameIntelligent;
		}

		// Must come after the fields above, which it reads; with a null owner the surface editor
		// is not connected.
		initializeDynamicPart();
	}

	/// <summary>
	///     Fills the item to the controls.
	/// </summary>
	public async Task FillItemToControlsAsync() {
		base.FillItemToControls();
		// The surface editor loads from the clone before the fields below are copied from it.
		await dynamicDialogPartControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem);
		nameTextEdit.Text = _attributeToWork?.Name ?? string.Empty;
		_uiNameText = _attributeToWork?.UIName;
		_categoryControlText = _attributeToWork?.CategoryName;
		_entailCheckBoxChecked = _attributeToWork?.Entail ?? false;
		checkFillNameLabel();
		var styleToWork = _attributeToWork?.FieldStyle;
		_fieldStyleDef = styleToWork?.GetInnermostDefinitionAllFlatForAttributes();
	}

	/// <summary>
	///     Fills the controls to the item.
	/// </summary>
	public async Task FillControlsToItemAsync() {
		await dynamicDialogPartControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem);

		// A name made only of whitespace counts as empty.
		if (string.IsNullOrEmpty(nameTextEdit.Text.Trim())) {
			throw new ValidationException(Properties.Resources.Str_UIAttributes_PleaseEnterAName);
		}

		var name = nameTextEdit.Text.Trim();

		// The attribute's own name is allowed even if listed. For example, with own name "Color"
		// and forbidden ["color","size"], "COLOR" passes and "Size" throws. With no clone, the
		// comparison yields null, which is not false, so the check is skipped.
		if (_forbiddenNames != null
		&&  _attributeToWork?.Name.EqualsNoCase(name) == false
		&&  _forbiddenNames.Any(fn => fn.EqualsNoCase(name))) {
			throw new ValidationException(Properties.Resources.Str_UIAttributes_PleaseEnterAnotherName);
		}

		if (_attributeToWork != null) {
			_attributeToWork.Name = nameTextEdit.Text;
			_attributeToWork.UIName = _uiNameText;
			_attributeToWork.CategoryName = _categoryControlText;
			_attributeToWork.Entail = _entailCheckBoxChecked;
			var styleToWork = _attributeToWork.FieldStyle;
			// Clears the field style so it ends up holding only _fieldStyleDef, or nothing.
			styleToWork?.DeleteAllFieldDefinitions();
			// even when _fieldStyleDef is null, because the field style could have been adopted as such from outside.
			if (_fieldStyleDef != null) {
				styleToWork?.AddFieldDefinition(_fieldStyleDef);
			}

			// Runs before the copy, so if it throws the original keeps its old values.
			_attributeToWork.Validate();

			_attributeOriginal?.CopyFrom(_attributeToWork);
		}

		if (_needUpdateFirstTab) {
			if (_attributeOriginal != null) {
				_attributeOriginal.MustPropagateFieldToChildren = true;
			}
		}
	}

	/// <summary>
	/// Re-creates the dynamic UserControl
	/// </summary>
	private async Task recreateDynamicPart() {
		// Flushes pending edits into the clone first, because the old control is discarded.
		await dynamicDialogPartControl.ExchangeControlsData(DataExchangeDirection.FromControlToItem);
		Controls.Remove(dynamicDialogPartControl);
		var old = dynamicDialogPartControl;
		// Remembers the old control's table cell so the new one takes the same place.
		var c  = myNormalTablePanel1.GetColumn(old);
		var r  = myNormalTablePanel1.GetRow(old);
		dynamicDialogPartControl =
			new ArticleSurfaceEditorUserControl {
				Size = old.Size, Location = old.Location, Anchor = old.Anchor, Padding = old.Padding, Dock = old.Dock
			};
		// The new control has never connected, so this resets the field style and connects it to
		// the clone.
		initializeDynamicPart();
		myNormalTablePanel1.Controls.Add(dynamicDialogPartControl);
		myNormalTablePanel1.SetColumn(dynamicDialogPartControl, c);
		myNormalTablePanel1.SetRow(dynamicDialogPartControl, r);
		await dynamicDialogPartControl.ExchangeControlsData(DataExchangeDirection.ToControlFromItem);
		// The old control is hidden and disposed only after its replacement is placed and loaded.
		old.Hide();
		old.Dispose();
	}

	/// <summary>
	/// HideLabels is set every time, but connecting happens at most once per control: after a
	/// control has connected, the rest is skipped.
	/// </summary>
	private void initializeDynamicPart() {
		dynamicDialogPartControl.HideLabels = true;
		if (dynamicDialogPartControl.HasEverConnected) {
			return;
		}

		{
			var styleToWork = _attributeToWork?.FieldStyle;
			styleToWork?.DeleteAllFieldDefinitions();
			// even when _fieldStyleDef is null, because the field style could have been adopted as such from outside.
			if (_fieldStyleDef != null) {
				styleToWork?.AddFieldDefinition(_fieldStyleDef);
			}

			if (_owner != null && _attributeToWork != null) {
				dynamicDialogPartControl.Connect(_owner, _attributeToWork);
			}
		}
	}

	/// <summary>
	/// Called by the owning Dialog, when it has ... basically been shown to the user.
	/// </summary>
	public void NotifyShown() {
		// Focuses the name box when it can take input, otherwise the surface editor, for example
		// when renaming is disabled.
		if (nameTextEdit.Visible && nameTextEdit.Enabled) {
			nameTextEdit.Focus();
		} else {
			dynamicDialogPartControl.Focus();
		}
	}

	/// <summary>
	///     Shows the options form.
	/// </summary>
	public async Task ShowOptionsForm() {
		using var form = new AttributeEditExtendedForm();
		form.Initialize(_attributeToWork, _mode, _allowNameChange, _elementToEdit, _isEntailedAttribute);
		// Only OK takes the dialog's values; any other result leaves every field as it was.
		if (form.ShowDialog(this) == DialogResult.OK) {
			_uiNameText = form.UINameText;
			_categoryControlText = form.CategoryControlText;
			_entailCheckBoxChecked = form.EntailCheckBoxChecked;
			HasFieldStyleChanged = form.HasFieldStyleChanged;
			_fieldStyleDef = form.FieldStyleDef;
			if (_attributeToWork != null) {
				// Unlike the other values, UIName goes into the clone immediately rather than at
				// commit.
				_attributeToWork.UIName = form.UINameText;
			}

			// Rebuilds the surface editor so it reflects the changed first tab.
			if (form.NeedUpdateFirstTab) {
				_needUpdateFirstTab = true;
				await recreateDynamicPart();
			}

			checkFillNameLabel();
		}
	}

	private void checkFillNameLabel() {
	}

	protected override void Dispose(bool disposing) {
		// Disposes the designer components container, if one exists, before the base class cleans
		// up.
		if (disposing && components != null) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout with one full-width column: the name box sits in row 0, which auto-sizes,
	/// and the surface editor fills row 1.
	/// </summary>
	private void InitializeComponent() {
		nameTextEdit = new MyTextEdit();
		dynamicDialogPartControl = new ArticleSurfaceEditorUserControl();
		myNormalTablePanel1 = new MyNormalTablePanel();
		((ISupportInitialize)nameTextEdit).BeginInit();
		((ISupportInitialize)nameTextEdit.Properties).BeginInit();
		((ISupportInitialize)myNormalTablePanel1).BeginInit();
		myNormalTablePanel1.SuspendLayout();
		SuspendLayout();
		// 
		// nameTextEdit
		// 
		myNormalTablePanel1.SetColumn(nameTextEdit, 0);
		nameTextEdit.Dock = DockStyle.Top;
		nameTextEdit.Location = new Point(0, 0);
		nameTextEdit.Margin = new Padding(0, 0, 0, 6);
		nameTextEdit.Name = "nameTextEdit";
		nameTextEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
		nameTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
		nameTextEdit.Properties.Appearance.Options.UseFont = true;
		nameTextEdit.Properties.Appearance.Options.UseForeColor = true;
		nameTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
		nameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
		nameTextEdit.Properties.AutoHeight = false;
		nameTextEdit.Properties.NullValuePrompt = "Name";
		nameTextEdit.Properties.ShowNullValuePrompt =
			ShowNullValuePromptOptions.NullValue
			| ShowNullValuePromptOptions.EmptyValue
			| ShowNullValuePromptOptions.EditorFocused;
		myNormalTablePanel1.SetRow(nameTextEdit, 0);
		nameTextEdit.Size = new Size(205, 30);
		nameTextEdit.TabIndex = 0;
		// 
		// dynamicDialogPartControl
		// 
		dynamicDialogPartControl.Appearance.BackColor = Color.Transparent;
		dynamicDialogPartControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
		dynamicDialogPartControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
		dynamicDialogPartControl.Appearance.Options.UseBackColor = true;
		dynamicDialogPartControl.Appearance.Options.UseFont = true;
		dynamicDialogPartControl.Appearance.Options.UseForeColor = true;
		dynamicDialogPartControl.AutoScrollPositionX = 0;
		dynamicDialogPartControl.AutoScrollPositionY = 0;
		dynamicDialogPartControl.AutoSize = true;
		myNormalTablePanel1.SetColumn(dynamicDialogPartControl, 0);
		dynamicDialogPartControl.Dock = DockStyle.Fill;
		dynamicDialogPartControl.FontsChanged = false;
		dynamicDialogPartControl.Location = new Point(0, 36);
		dynamicDialogPartControl.Margin = new Padding(0);
		dynamicDialogPartControl.Name = "dynamicDialogPartControl";
		myNormalTablePanel1.SetRow(dynamicDialogPartControl, 1);
		dynamicDialogPartControl.Size = new Size(205, 96);
		dynamicDialogPartControl.TabIndex = 1;
		// 
		// myNormalTablePanel1
		// 
		myNormalTablePanel1.AutoSize = false;
		myNormalTablePanel1.Columns.AddRange(new[] {
			new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
		});
		myNormalTablePanel1.Controls.Add(nameTextEdit);
		myNormalTablePanel1.Controls.Add(dynamicDialogPartControl);
		myNormalTablePanel1.Dock = DockStyle.Fill;
		myNormalTablePanel1.Location = new Point(0, 0);
		myNormalTablePanel1.Name = "myNormalTablePanel1";
		myNormalTablePanel1.Rows.AddRange(new[] {
			new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
			new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
		});
		myNormalTablePanel1.Size = new Size(205, 132);
		myNormalTablePanel1.TabIndex = 0;
		// 
		// AttributeEditContentControl
		// 
		Appearance.BackColor = Color.Transparent;
		Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
		Appearance.ForeColor = Color.FromArgb(79, 79, 79);
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		AutoScaleDimensions = new SizeF(7F, 17F);
		AutoScaleMode = AutoScaleMode.Font;
		AutoSize = false;
		Controls.Add(myNormalTablePanel1);
		Margin = new Padding(0);
		Name = "AttributeEditContentControl";
		Size = new Size(205, 132);
		((ISupportInitialize)nameTextEdit.Properties).EndInit();
		((ISupportInitialize)nameTextEdit).EndInit();
		((ISupportInitialize)myNormalTablePanel1).EndInit();
		myNormalTablePanel1.ResumeLayout(false);
		myNormalTablePanel1.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
}
