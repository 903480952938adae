/*
 * A DevExpress WinForms user control that edits one article attribute model. It covers a
 * multi-language name, a type chosen from the ShopArticleAttribute enum, and settings that apply
 * only to some types: a multi-line row count, a numeric range with a float flag, and select-list
 * values with two options. Initialize stores the model and connects the language switch controls
 * to their text boxes. The overrides FillItemToControls and FillControlsToItem then copy values
 * between the controls and that model. Edits to the name text, the list-values text or the type
 * selection run DoUpdateUI at once, which shows only the settings panel for the selected type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor;
using NorvoFen.Main.Shop.PaymentMethods;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.ArticleAttributes
{
public class ShopArticleAttributeCoreEditControl : DevExpressXtraUserControlBase
	{
		#region Private Members

		/// <summary>
		/// Set by Initialize; while it is null, both fill methods skip copying and the controls
		/// keep their designer defaults.
		/// </summary>
		private ShopArticleAttributeModel _model = null;

		#endregion

		#region Constructors

		public ShopArticleAttributeCoreEditControl()
		{
			this.InitializeComponent();
			
			bool isInDesignMode = DesignModeHelper.IsDesignMode;
		}

		#endregion

		#region Public Methods

		public void Initialize(ShopArticleAttributeModel model)
		{
			_model = model;

			var context = MainHost.Instance.ShopContext;

			// Binds the name text box to the model's multi-language Name entry, so the switch
			// control can swap the box's text per language; its selection-changed callback does
			// nothing.
			nameLegalEntityControl.ConnectWith(new ConnectInformation
			{
				BindingInformation = new[]
				{
					new ConnectBindingInformation
					{
						BindedControl = this.nameTextBox,
						BindedText = _model.ToMultiLanguageText(context)[nameof(ShopArticleAttributeModel.Name)]
					},
				},
				OnSelectedLegalEntityChanged = () =>
				{
					return;
				},
				DisplayKind = DisplayKind.Language
			});

			// Same binding for the select-list values text box, keyed by the SelectListValues
			// property name.
			this.selectListValuesLegalEntitySwitchControl.ConnectWith(new ConnectInformation
			{
				BindingInformation = new[]
				{
					new ConnectBindingInformation
					{
						BindedControl = this.selectListValuesTextBox,
						BindedText = _model.ToMultiLanguageText(context)[nameof(ShopArticleAttributeModel.SelectListValues)]
					},
				},
				OnSelectedLegalEntityChanged = () =>
				{
					return;
				},
				DisplayKind = DisplayKind.Language
			});

			var shopController = new ShopSettingsController(context);

			// In simple-shop mode the language switch columns are hidden. The right margins of the
			// two text boxes and the combo are set to 0 (the designer gives them 4) so the editors
			// reach the panel edge.
			if ( shopController.CalculatedUseSimpleOnlineShop)
			{
				this.nameLegalEntityControl.SetParentTablePanelColumnVisibility(false, true);
				this.selectListValuesLegalEntitySwitchControl.SetParentTablePanelColumnVisibility(false, true);

				this.nameTextBox.Margin = new Padding(this.nameTextBox.Margin.Left, this.nameTextBox.Margin.Top, 0, this.nameTextBox.Margin.Bottom);
				this.selectListValuesTextBox.Margin = new Padding(this.selectListValuesTextBox.Margin.Left, this.selectListValuesTextBox.Margin.Top, 0, this.selectListValuesTextBox.Margin.Bottom);
				this.typeComboBox.Margin = new Padding(this.typeComboBox.Margin.Left, this.typeComboBox.Margin.Top, 0, this.typeComboBox.Margin.Bottom);

				// Runs the name switch control's selection-change path once after its column has
				// been hidden.
				this.nameLegalEntityControl.SimulateSelectedIndexChanged();
			}
		}

		#endregion

		public override void InitiallyFillLists()
		{
			base.InitiallyFillLists();

			// Loads the type combo with the ShopArticleAttribute enum values; this has to happen
			// before FillItemToControls can select the model's Type.
			this.typeComboBox.FillList<ShopArticleAttribute>(false);
		}

		/// <summary>
		/// Runs the base copy first and then the model fields; with no model only the base part
		/// runs.
		/// </summary>
		public override void FillItemToControls()
		{
			base.FillItemToControls();
			
			if (_model != null)
			{
				this.typeComboBox.SetValue(_model.Type);
				this.multiLineRowsControl.Value = _model.TextMultiLineRowCount;
				this.numericMinControl.Value = _model.NumericMinValue;
				this.numericMaxControl.Value = _model.NumericMaxValue;
				this.numericAllowFloatCheckBox.Checked = _model.NumericAllowFloat;
				this.selectAllowCustomValuesCheckBox.Checked = _model.SelectAllowOwnValues;
				this.showEmptyCheckBox.Checked = _model.SelectShowEmpty;
			}
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();
			
			if (_model != null)
			{
				// Only the name switch control's text group is handed to the model here.
				_model.FromMultiLanguageText(this.nameLegalEntityControl.GetBindedTextGroup(true), MainHost.Instance.ShopContext);

				// If the combo has no selection, Type falls back to the enum's default, its zero
				// value.
				_model.Type = this.typeComboBox.GetValue<ShopArticleAttribute>() ?? default;
				// The row spin edit is integer-only (IsFloatValue false, mask N00) and its
				// designer range is 2 to 20, so the cast keeps the value it shows.
				_model.TextMultiLineRowCount = (int)this.multiLineRowsControl.Value;
				_model.NumericMinValue = this.numericMinControl.Value;
				_model.NumericMaxValue = this.numericMaxControl.Value;
				_model.NumericAllowFloat = this.numericAllowFloatCheckBox.Checked;
				_model.SelectAllowOwnValues = this.selectAllowCustomValuesCheckBox.Checked;
				_model.SelectShowEmpty = this.showEmptyCheckBox.Checked;
			}

			// Validation runs even when there is no model.
			ValidateItem();
		}

		/// <summary>
		/// Returns true only when the name switch control reports that the default entry is not
		/// empty; the result is awaited from the control.
		/// </summary>
		public async Task<bool> CanStore()
		{
			var isEmpty = await this.nameLegalEntityControl.GetIsDefaultEmpty();
			var result = !isEmpty;
			return result;
		}

		#region Private Methods

		/// <summary>
		/// Marks the control as needing a UI update and then performs one right away, so the panel
		/// visibility follows each edit without waiting.
		/// </summary>
		private void notifyNeedUpdateUI()
		{
			NotifyNeedUpdateUI();
			PerformUpdateUI(null);
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			// The whole refresh is skipped when the update information refuses this control's
			// UuiController.
			if (information.CanDoUpdateUI(this.UuiController))
			{
				base.DoUpdateUI(information);

				var kind = this.typeComboBox.GetValue<ShopArticleAttribute>() ?? default;
				// Each settings panel's row in the outer table is visible only for its own type.
				// For example, with Numeric selected only numericTablePanel shows; any other enum
				// value hides all three.
				this.multiLineTablePanel.SetParentTablePanelRowVisibility(kind == ShopArticleAttribute.MultiLine, true);
				this.numericTablePanel.SetParentTablePanelRowVisibility(kind == ShopArticleAttribute.Numeric, true);
				this.selectTablePanel.SetParentTablePanelRowVisibility(kind == ShopArticleAttribute.Select, true);
			}
		}

		#endregion

		/// <summary>
		/// Also subscribed to the select-list switch control's TextHasChanged in
		/// InitializeComponent.
		/// </summary>
		private void nameLegalEntityControl_TextHasChanged(object sender, EventArgs e)
		{
			notifyNeedUpdateUI();
		}

		private void typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			notifyNeedUpdateUI();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label1;
		private NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl nameLegalEntityControl;
		private NorvoFen.Main.Shop.PaymentMethods.EnumComboBox typeComboBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl10;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl13;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit selectListValuesTextBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit multiLineRowsControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit numericMaxControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit numericMinControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit selectAllowCustomValuesCheckBox;
		private NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl selectListValuesLegalEntitySwitchControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit numericAllowFloatCheckBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit showEmptyCheckBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel multiLineTablePanel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel selectTablePanel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel numericTablePanel;

		/// <summary>
		/// Lays out the outer table as name (row 0), type (row 1), then the multi-line, numeric and
		/// select panels in rows 2 to 4. Each panel spans all three columns, which is what lets
		/// DoUpdateUI hide a whole row at a time.
		/// </summary>
		private void InitializeComponent()
		{
			this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.nameLegalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
			this.typeComboBox = new NorvoFen.Main.Shop.PaymentMethods.EnumComboBox();
			this.multiLineRowsControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
			this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.numericAllowFloatCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.numericMaxControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
			this.numericMinControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
			this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.myLabelControl10 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.showEmptyCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.selectAllowCustomValuesCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.myLabelControl13 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.selectListValuesLegalEntitySwitchControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
			this.selectListValuesTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			this.selectTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			this.numericTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			this.multiLineTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiLineRowsControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiLineRowsControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericAllowFloatCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMaxControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMaxControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMinControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMinControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.showEmptyCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectAllowCustomValuesCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectListValuesTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectListValuesTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectTablePanel)).BeginInit();
			this.selectTablePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericTablePanel)).BeginInit();
			this.numericTablePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.multiLineTablePanel)).BeginInit();
			this.multiLineTablePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// nameTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
			this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.nameTextBox.Location = new System.Drawing.Point(45, 0);
			this.nameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.nameTextBox.Properties.Appearance.Options.UseFont = true;
			this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.nameTextBox.Properties.AutoHeight = false;
			this.nameTextBox.Properties.NullValuePrompt = null;
			this.nameTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(7));
			this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
			this.nameTextBox.Size = new System.Drawing.Size(370, 30);
			this.nameTextBox.TabIndex = 1;
			// 
			// myLabelControl2
			// 
			this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl2.Appearance.Options.UseFont = true;
			this.myLabelControl2.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
			this.myLabelControl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl2.IsGrayed = false;
			this.myLabelControl2.Location = new System.Drawing.Point(0, 6);
			this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
			this.myLabelControl2.Name = "myLabelControl2";
			this.myNormalTablePanel1.SetRow(this.myLabelControl2, 0);
			this.myLabelControl2.Size = new System.Drawing.Size(38, 17);
			this.myLabelControl2.TabIndex = 0;
			this.myLabelControl2.Text = "Name:";
			// 
			// label1
			// 
			this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.label1.Appearance.Options.UseFont = true;
			this.label1.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.label1, 0);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.IsGrayed = false;
			this.label1.Location = new System.Drawing.Point(0, 42);
			this.label1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
			this.label1.Name = "label1";
			this.myNormalTablePanel1.SetRow(this.label1, 1);
			this.label1.Size = new System.Drawing.Size(24, 17);
			this.label1.TabIndex = 3;
			this.label1.Text = "Typ:";
			// 
			// nameLegalEntityControl
			// 
			this.nameLegalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.nameLegalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.nameLegalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.nameLegalEntityControl.Appearance.Options.UseBackColor = true;
			this.nameLegalEntityControl.Appearance.Options.UseFont = true;
			this.nameLegalEntityControl.Appearance.Options.UseForeColor = true;
			this.nameLegalEntityControl.AutoScrollPositionX = 0;
			this.nameLegalEntityControl.AutoScrollPositionY = 0;
			this.nameLegalEntityControl.AutoSize = true;
			this.myNormalTablePanel1.SetColumn(this.nameLegalEntityControl, 2);
			this.nameLegalEntityControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.nameLegalEntityControl.Location = new System.Drawing.Point(419, 0);
			this.nameLegalEntityControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.nameLegalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
			this.nameLegalEntityControl.MinimumSize = new System.Drawing.Size(70, 26);
			this.nameLegalEntityControl.Name = "nameLegalEntityControl";
			this.myNormalTablePanel1.SetRow(this.nameLegalEntityControl, 0);
			this.nameLegalEntityControl.Size = new System.Drawing.Size(70, 26);
			this.nameLegalEntityControl.TabIndex = 2;
			this.nameLegalEntityControl.TextHasChanged += new System.EventHandler(this.nameLegalEntityControl_TextHasChanged);
			// 
			// typeComboBox
			// 
			this.myNormalTablePanel1.SetColumn(this.typeComboBox, 1);
			this.typeComboBox.DisplayMember = null;
			this.typeComboBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.typeComboBox.Location = new System.Drawing.Point(45, 36);
			this.typeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 12);
			this.typeComboBox.MaxWidth = 0;
			this.typeComboBox.MinWidth = 0;
			this.typeComboBox.Name = "typeComboBox";
			this.typeComboBox.Properties.AllowFocused = false;
			this.typeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.typeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.typeComboBox.Properties.Appearance.Options.UseFont = true;
			this.typeComboBox.Properties.Appearance.Options.UseForeColor = true;
			this.typeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.typeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.typeComboBox.Properties.AutoHeight = false;
			this.typeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.typeComboBox.Properties.DropDownRows = 20;
			this.typeComboBox.Properties.NullValuePrompt = null;
			this.typeComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(7));
			this.typeComboBox.Properties.TextEditStyle = ((DevExpress.XtraEditors.Controls.TextEditStyles)(2));
			this.myNormalTablePanel1.SetRow(this.typeComboBox, 1);
			this.typeComboBox.Size = new System.Drawing.Size(370, 30);
			this.typeComboBox.TabIndex = 4;
			this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
			// 
			// multiLineRowsControl
			// 
			this.multiLineTablePanel.SetColumn(this.multiLineRowsControl, 1);
			this.multiLineRowsControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.multiLineRowsControl.EditValue = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.multiLineRowsControl.Location = new System.Drawing.Point(86, 0);
			this.multiLineRowsControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.multiLineRowsControl.MaxWidth = 0;
			this.multiLineRowsControl.MinWidth = 0;
			this.multiLineRowsControl.Name = "multiLineRowsControl";
			this.multiLineRowsControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.multiLineRowsControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.multiLineRowsControl.Properties.Appearance.Options.UseFont = true;
			this.multiLineRowsControl.Properties.Appearance.Options.UseForeColor = true;
			this.multiLineRowsControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.multiLineRowsControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.multiLineRowsControl.Properties.AutoHeight = false;
			this.multiLineRowsControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.multiLineRowsControl.Properties.IsFloatValue = false;
			this.multiLineRowsControl.Properties.Mask.EditMask = "N00";
			this.multiLineRowsControl.Properties.MaxValue = new decimal(new int[] {
			20,
			0,
			0,
			0});
			this.multiLineRowsControl.Properties.MinValue = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.multiLineTablePanel.SetRow(this.multiLineRowsControl, 0);
			this.multiLineRowsControl.Size = new System.Drawing.Size(76, 30);
			this.multiLineRowsControl.TabIndex = 6;
			// 
			// myLabelControl4
			// 
			this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl4.Appearance.Options.UseFont = true;
			this.myLabelControl4.Appearance.Options.UseForeColor = true;
			this.multiLineTablePanel.SetColumn(this.myLabelControl4, 0);
			this.myLabelControl4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl4.IsGrayed = false;
			this.myLabelControl4.Location = new System.Drawing.Point(0, 6);
			this.myLabelControl4.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
			this.myLabelControl4.Name = "myLabelControl4";
			this.multiLineTablePanel.SetRow(this.myLabelControl4, 0);
			this.myLabelControl4.Size = new System.Drawing.Size(79, 17);
			this.myLabelControl4.TabIndex = 5;
			this.myLabelControl4.Text = "Anzahl Zeilen:";
			// 
			// numericAllowFloatCheckBox
			// 
			this.numericTablePanel.SetColumn(this.numericAllowFloatCheckBox, 1);
			this.numericTablePanel.SetColumnSpan(this.numericAllowFloatCheckBox, 4);
			this.numericAllowFloatCheckBox.Location = new System.Drawing.Point(52, 36);
			this.numericAllowFloatCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.numericAllowFloatCheckBox.Name = "numericAllowFloatCheckBox";
			this.numericAllowFloatCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.numericAllowFloatCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.numericAllowFloatCheckBox.Properties.Appearance.Options.UseFont = true;
			this.numericAllowFloatCheckBox.Properties.Appearance.Options.UseForeColor = true;
			this.numericAllowFloatCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.numericAllowFloatCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.numericAllowFloatCheckBox.Properties.AutoWidth = true;
			this.numericAllowFloatCheckBox.Properties.Caption = "Fließkommazahlen erlauben";
			this.numericTablePanel.SetRow(this.numericAllowFloatCheckBox, 1);
			this.numericAllowFloatCheckBox.Size = new System.Drawing.Size(185, 17);
			this.numericAllowFloatCheckBox.TabIndex = 6;
			// 
			// numericMaxControl
			// 
			this.numericTablePanel.SetColumn(this.numericMaxControl, 3);
			this.numericMaxControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericMaxControl.EditValue = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericMaxControl.Location = new System.Drawing.Point(159, 0);
			this.numericMaxControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.numericMaxControl.MaxWidth = 0;
			this.numericMaxControl.MinWidth = 0;
			this.numericMaxControl.Name = "numericMaxControl";
			this.numericMaxControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.numericMaxControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.numericMaxControl.Properties.Appearance.Options.UseFont = true;
			this.numericMaxControl.Properties.Appearance.Options.UseForeColor = true;
			this.numericMaxControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.numericMaxControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.numericMaxControl.Properties.AutoHeight = false;
			this.numericMaxControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.numericMaxControl.Properties.IsFloatValue = false;
			this.numericMaxControl.Properties.Mask.EditMask = "N00";
			this.numericTablePanel.SetRow(this.numericMaxControl, 0);
			this.numericMaxControl.Size = new System.Drawing.Size(76, 30);
			this.numericMaxControl.TabIndex = 5;
			// 
			// numericMinControl
			// 
			this.numericTablePanel.SetColumn(this.numericMinControl, 1);
			this.numericMinControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.numericMinControl.EditValue = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numericMinControl.Location = new System.Drawing.Point(52, 0);
			this.numericMinControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
			this.numericMinControl.MaxWidth = 0;
			this.numericMinControl.MinWidth = 0;
			this.numericMinControl.Name = "numericMinControl";
			this.numericMinControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.numericMinControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.numericMinControl.Properties.Appearance.Options.UseFont = true;
			this.numericMinControl.Properties.Appearance.Options.UseForeColor = true;
			this.numericMinControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.numericMinControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.numericMinControl.Properties.AutoHeight = false;
			this.numericMinControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.numericMinControl.Properties.IsFloatValue = false;
			this.numericMinControl.Properties.Mask.EditMask = "N00";
			this.numericTablePanel.SetRow(this.numericMinControl, 0);
			this.numericMinControl.Size = new System.Drawing.Size(76, 30);
			this.numericMinControl.TabIndex = 3;
			// 
			// myLabelControl1
			// 
			this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl1.Appearance.Options.UseFont = true;
			this.myLabelControl1.Appearance.Options.UseForeColor = true;
			this.numericTablePanel.SetColumn(this.myLabelControl1, 2);
			this.myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl1.IsGrayed = false;
			this.myLabelControl1.Location = new System.Drawing.Point(135, 6);
			this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
			this.myLabelControl1.Name = "myLabelControl1";
			this.numericTablePanel.SetRow(this.myLabelControl1, 0);
			this.myLabelControl1.Size = new System.Drawing.Size(17, 17);
			this.myLabelControl1.TabIndex = 4;
			this.myLabelControl1.Text = "bis";
			// 
			// myLabelControl10
			// 
			this.myLabelControl10.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl10.Appearance.Options.UseFont = true;
			this.myLabelControl10.Appearance.Options.UseForeColor = true;
			this.numericTablePanel.SetColumn(this.myLabelControl10, 0);
			this.myLabelControl10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl10.IsGrayed = false;
			this.myLabelControl10.Location = new System.Drawing.Point(0, 6);
			this.myLabelControl10.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
			this.myLabelControl10.Name = "myLabelControl10";
			this.numericTablePanel.SetRow(this.myLabelControl10, 0);
			this.myLabelControl10.Size = new System.Drawing.Size(45, 17);
			this.myLabelControl10.TabIndex = 2;
			this.myLabelControl10.Text = "Bereich:";
			// 
			// showEmptyCheckBox
			// 
			this.selectTablePanel.SetColumn(this.showEmptyCheckBox, 1);
			this.selectTablePanel.SetColumnSpan(this.showEmptyCheckBox, 2);
			this.showEmptyCheckBox.Location = new System.Drawing.Point(75, 59);
			this.showEmptyCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.showEmptyCheckBox.Name = "showEmptyCheckBox";
			this.showEmptyCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.showEmptyCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.showEmptyCheckBox.Properties.Appearance.Options.UseFont = true;
			this.showEmptyCheckBox.Properties.Appearance.Options.UseForeColor = true;
			this.showEmptyCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.showEmptyCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.showEmptyCheckBox.Properties.AutoWidth = true;
			this.showEmptyCheckBox.Properties.Caption = "Leere Auswahl ermöglichen";
			this.selectTablePanel.SetRow(this.showEmptyCheckBox, 2);
			this.showEmptyCheckBox.Size = new System.Drawing.Size(183, 17);
			this.showEmptyCheckBox.TabIndex = 6;
			// 
			// selectAllowCustomValuesCheckBox
			// 
			this.selectTablePanel.SetColumn(this.selectAllowCustomValuesCheckBox, 1);
			this.selectTablePanel.SetColumnSpan(this.selectAllowCustomValuesCheckBox, 2);
			this.selectAllowCustomValuesCheckBox.Location = new System.Drawing.Point(75, 36);
			this.selectAllowCustomValuesCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.selectAllowCustomValuesCheckBox.Name = "selectAllowCustomValuesCheckBox";
			this.selectAllowCustomValuesCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.selectAllowCustomValuesCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.selectAllowCustomValuesCheckBox.Properties.Appearance.Options.UseFont = true;
			this.selectAllowCustomValuesCheckBox.Properties.Appearance.Options.UseForeColor = true;
			this.selectAllowCustomValuesCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.selectAllowCustomValuesCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.selectAllowCustomValuesCheckBox.Properties.AutoWidth = true;
			this.selectAllowCustomValuesCheckBox.Properties.Caption = "Eigene Werte erlauben";
			this.selectTablePanel.SetRow(this.selectAllowCustomValuesCheckBox, 1);
			this.selectAllowCustomValuesCheckBox.Size = new System.Drawing.Size(157, 17);
			this.selectAllowCustomValuesCheckBox.TabIndex = 5;
			// 
			// myLabelControl13
			// 
			this.myLabelControl13.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl13.Appearance.Options.UseFont = true;
			this.myLabelControl13.Appearance.Options.UseForeColor = true;
			this.selectTablePanel.SetColumn(this.myLabelControl13, 0);
			this.myLabelControl13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl13.IsGrayed = false;
			this.myLabelControl13.Location = new System.Drawing.Point(0, 6);
			this.myLabelControl13.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
			this.myLabelControl13.Name = "myLabelControl13";
			this.selectTablePanel.SetRow(this.myLabelControl13, 0);
			this.myLabelControl13.Size = new System.Drawing.Size(68, 17);
			this.myLabelControl13.TabIndex = 2;
			this.myLabelControl13.Text = "Listenwerte:";
			// 
			// selectListValuesLegalEntitySwitchControl
			// 
			this.selectListValuesLegalEntitySwitchControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.selectListValuesLegalEntitySwitchControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.selectListValuesLegalEntitySwitchControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.selectListValuesLegalEntitySwitchControl.Appearance.Options.UseBackColor = true;
			this.selectListValuesLegalEntitySwitchControl.Appearance.Options.UseFont = true;
			this.selectListValuesLegalEntitySwitchControl.Appearance.Options.UseForeColor = true;
			this.selectListValuesLegalEntitySwitchControl.AutoScrollPositionX = 0;
			this.selectListValuesLegalEntitySwitchControl.AutoScrollPositionY = 0;
			this.selectListValuesLegalEntitySwitchControl.AutoSize = true;
			this.selectTablePanel.SetColumn(this.selectListValuesLegalEntitySwitchControl, 2);
			this.selectListValuesLegalEntitySwitchControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.selectListValuesLegalEntitySwitchControl.Location = new System.Drawing.Point(419, 0);
			this.selectListValuesLegalEntitySwitchControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.selectListValuesLegalEntitySwitchControl.MaximumSize = new System.Drawing.Size(3584, 26);
			this.selectListValuesLegalEntitySwitchControl.MinimumSize = new System.Drawing.Size(70, 26);
			this.selectListValuesLegalEntitySwitchControl.Name = "selectListValuesLegalEntitySwitchControl";
			this.selectTablePanel.SetRow(this.selectListValuesLegalEntitySwitchControl, 0);
			this.selectListValuesLegalEntitySwitchControl.Size = new System.Drawing.Size(70, 26);
			this.selectListValuesLegalEntitySwitchControl.TabIndex = 4;
			this.selectListValuesLegalEntitySwitchControl.TextHasChanged += new System.EventHandler(this.nameLegalEntityControl_TextHasChanged);
			// 
			// selectListValuesTextBox
			// 
			this.selectTablePanel.SetColumn(this.selectListValuesTextBox, 1);
			this.selectListValuesTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.selectListValuesTextBox.Location = new System.Drawing.Point(75, 0);
			this.selectListValuesTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
			this.selectListValuesTextBox.Name = "selectListValuesTextBox";
			this.selectListValuesTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.selectListValuesTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.selectListValuesTextBox.Properties.Appearance.Options.UseFont = true;
			this.selectListValuesTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.selectListValuesTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.selectListValuesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.selectListValuesTextBox.Properties.AutoHeight = false;
			this.selectListValuesTextBox.Properties.NullValuePrompt = "Trennen mit Strichpunkt ;";
			this.selectListValuesTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(7));
			this.selectTablePanel.SetRow(this.selectListValuesTextBox, 0);
			this.selectListValuesTextBox.Size = new System.Drawing.Size(340, 30);
			this.selectListValuesTextBox.TabIndex = 3;
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
			this.myNormalTablePanel1.Controls.Add(this.selectTablePanel);
			this.myNormalTablePanel1.Controls.Add(this.numericTablePanel);
			this.myNormalTablePanel1.Controls.Add(this.multiLineTablePanel);
			this.myNormalTablePanel1.Controls.Add(this.nameLegalEntityControl);
			this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
			this.myNormalTablePanel1.Controls.Add(this.label1);
			this.myNormalTablePanel1.Controls.Add(this.typeComboBox);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(489, 264);
			this.myNormalTablePanel1.TabIndex = 12;
			// 
			// selectTablePanel
			// 
			this.selectTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myNormalTablePanel1.SetColumn(this.selectTablePanel, 0);
			this.selectTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
			this.myNormalTablePanel1.SetColumnSpan(this.selectTablePanel, 3);
			this.selectTablePanel.Controls.Add(this.myLabelControl13);
			this.selectTablePanel.Controls.Add(this.showEmptyCheckBox);
			this.selectTablePanel.Controls.Add(this.selectListValuesTextBox);
			this.selectTablePanel.Controls.Add(this.selectAllowCustomValuesCheckBox);
			this.selectTablePanel.Controls.Add(this.selectListValuesLegalEntitySwitchControl);
			this.selectTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectTablePanel.Location = new System.Drawing.Point(0, 173);
			this.selectTablePanel.Name = "selectTablePanel";
			this.myNormalTablePanel1.SetRow(this.selectTablePanel, 4);
			this.selectTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.selectTablePanel.Size = new System.Drawing.Size(489, 82);
			this.selectTablePanel.TabIndex = 7;
			// 
			// numericTablePanel
			// 
			this.numericTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myNormalTablePanel1.SetColumn(this.numericTablePanel, 0);
			this.numericTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.SetColumnSpan(this.numericTablePanel, 3);
			this.numericTablePanel.Controls.Add(this.numericAllowFloatCheckBox);
			this.numericTablePanel.Controls.Add(this.myLabelControl10);
			this.numericTablePanel.Controls.Add(this.numericMaxControl);
			this.numericTablePanel.Controls.Add(this.numericMinControl);
			this.numericTablePanel.Controls.Add(this.myLabelControl1);
			this.numericTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numericTablePanel.Location = new System.Drawing.Point(0, 114);
			this.numericTablePanel.Name = "numericTablePanel";
			this.myNormalTablePanel1.SetRow(this.numericTablePanel, 3);
			this.numericTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.numericTablePanel.Size = new System.Drawing.Size(489, 59);
			this.numericTablePanel.TabIndex = 6;
			// 
			// multiLineTablePanel
			// 
			this.multiLineTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myNormalTablePanel1.SetColumn(this.multiLineTablePanel, 0);
			this.multiLineTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.SetColumnSpan(this.multiLineTablePanel, 3);
			this.multiLineTablePanel.Controls.Add(this.multiLineRowsControl);
			this.multiLineTablePanel.Controls.Add(this.myLabelControl4);
			this.multiLineTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.multiLineTablePanel.Location = new System.Drawing.Point(0, 78);
			this.multiLineTablePanel.Name = "multiLineTablePanel";
			this.myNormalTablePanel1.SetRow(this.multiLineTablePanel, 2);
			this.multiLineTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.multiLineTablePanel.Size = new System.Drawing.Size(489, 36);
			this.multiLineTablePanel.TabIndex = 5;
			// 
			// ShopArticleAttributeCoreEditControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Name = "ShopArticleAttributeCoreEditControl";
			this.Size = new System.Drawing.Size(489, 264);
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiLineRowsControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiLineRowsControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericAllowFloatCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMaxControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMaxControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMinControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericMinControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.showEmptyCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectAllowCustomValuesCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectListValuesTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectListValuesTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectTablePanel)).EndInit();
			this.selectTablePanel.ResumeLayout(false);
			this.selectTablePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericTablePanel)).EndInit();
			this.numericTablePanel.ResumeLayout(false);
			this.numericTablePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.multiLineTablePanel)).EndInit();
			this.multiLineTablePanel.ResumeLayout(false);
			this.multiLineTablePanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
