/*
 * A modal dialog wraps a page-selection user control and forwards value, list-filling and
 * UI-update calls to it, each after the base form's own step. Callers pass the field definition
 * through Initialize. On load the dialog fills its lists once, copies the item into the controls
 * and refreshes the UI. Pressing OK writes the controls back to the item, and the dialog closes
 * only if that succeeds. GetValues also stores a computed SQL filter string next to the collected
 * values.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MultiplePageSelection
{
	public class MultiplePageSelectionForm : DevExpressXtraFormBase, IGetSetValueArray
	{
		/// <summary>
		/// Set on the first call, so Initialize and the Load handler together fill the lists only
		/// once.
		/// </summary>
		bool _listsInitiallyFilled;

		public MultiplePageSelectionForm()
		{
			InitializeComponent();
			if (!DesignModeHelper.IsDesignMode)
			{
				// When the inner control requests an update, the whole form refreshes, and
				// DoUpdateUI then passes the refresh back down to the control.
				mainContent.NeedUpdateUI += (a, b) => PerformUpdateUI(null);
				mainContent.Initialize(this);
			}
		}

		public WebStyleFieldDefinitionMultiplePageSelection FieldDef { get; private set; }

		public void SetValues(StringObjectDictionary valuesToReadFrom)
		{
			mainContent.SetValues(valuesToReadFrom);
		}

		public void GetValues(StringObjectDictionary valuesToWriteTo)
		{
			mainContent.GetValues(valuesToWriteTo);

			var code = new WebArticleOverviewFilterCalculator(MainHost.Instance.Project, FieldDef, valuesToWriteTo);
			code.ResetExtendedFieldDefinitions();
			var name = FieldDef?.Name;
			// If FieldDef is null, name is null and the key becomes just "Filter".
			valuesToWriteTo[name + "Filter"] = code.GetSqlFilterCode(null);
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(this.UuiController))
			{
				base.DoUpdateUI(information);
				mainContent.PerformUpdateUI(null);
			}
		}

		protected override async Task InitiallyFillLists()
		{
			if (!_listsInitiallyFilled)
			{
				_listsInitiallyFilled = true;
				await base.InitiallyFillLists();
				mainContent.InitiallyFillLists();
			}
		}

		protected override async Task FillControlsToItem()
		{
			await base.FillControlsToItem();
			mainContent.FillControlsToItem();
		}

		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();
			mainContent.FillItemToControls();
		}

		public async Task Initialize(WebStyleFieldDefinitionMultiplePageSelection fieldDef)
		{
			FieldDef = fieldDef;
			await InitiallyFillLists();
		}

		async void MultiplePageSelectionForm_Load(object sender, EventArgs e)
		{
			try
			{
				if (!DesignModeHelper.IsDesignMode)
				{
					this.CenterToParent();
					await InitiallyFillLists();
					await FillItemToControls();
					PerformUpdateUI(null);
				}
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		void MultiplePageSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		async void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				var result = DialogResult;
				DialogResult = DialogResult.None;
				try
				{
					await FillControlsToItem();
					DialogResult = result;
				}
				catch (ValidationException)
				{
					// A failed validation leaves the dialog open, and the exception is rethrown to
					// be reported below.
					DialogResult = DialogResult.None;
					throw;
				}
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.formBottomPanel1 = new FormBottomPanel();
			this.buttonCancel = new MySimpleButton();
			this.buttonOK = new MySimpleButton();
			this.panelControl1 = new MyPanelControl();
			this.mainContent = new MultiplePageSelectionMainUserControl();
			this.tablePanel1 = new MyFooterTablePanel();
			this.formBottomPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// formBottomPanel1
			// 
			this.formBottomPanel1.Controls.Add(this.tablePanel1);
			this.formBottomPanel1.Dock = DockStyle.Bottom;
			this.formBottomPanel1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.formBottomPanel1.Location = new Point(0, 474);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new Size(548, 44);
			this.formBottomPanel1.TabIndex = 2;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
			this.buttonCancel.Appearance.Options.UseFont = true;
			this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonCancel, 2);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Dock = DockStyle.Fill;
			this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
			this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
			this.buttonCancel.InternalImageOffset = new Point(0, 0);
			this.buttonCancel.Location = new Point(425, 0);
			this.buttonCancel.Margin = new Padding(0);
			this.buttonCancel.Name = "buttonCancel";
			this.tablePanel1.SetRow(this.buttonCancel, 0);
			this.buttonCancel.Size = new Size(93, 26);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "ABBRECHEN";
			this.buttonCancel.WantDrawFocusRectangle = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
			this.buttonOK.Appearance.Options.UseFont = true;
			this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonOK, 1);
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.Dock = DockStyle.Fill;
			this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
			this.buttonOK.InternalCaptionOffset = new Point(0, 0);
			this.buttonOK.InternalImageOffset = new Point(0, 0);
			this.buttonOK.Location = new Point(327, 0);
			this.buttonOK.Margin = new Padding(0, 0, 5, 0);
			this.buttonOK.Name = "buttonOK";
			this.tablePanel1.SetRow(this.buttonOK, 0);
			this.buttonOK.Size = new Size(93, 26);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.WantDrawFocusRectangle = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = Color.Transparent;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.mainContent);
			this.panelControl1.Dock = DockStyle.Fill;
			this.panelControl1.Location = new Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Padding = new Padding(16);
			this.panelControl1.Size = new Size(548, 474);
			this.panelControl1.TabIndex = 3;
			// 
			// mainContent
			// 
			this.mainContent.Appearance.BackColor = Color.FromArgb(250, 250, 250);
			this.mainContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			this.mainContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.mainContent.Appearance.Options.UseBackColor = true;
			this.mainContent.Appearance.Options.UseFont = true;
			this.mainContent.Appearance.Options.UseForeColor = true;
			this.mainContent.AutoScrollPositionX = 0;
			this.mainContent.AutoScrollPositionY = 0;
			this.mainContent.AutoSize = true;
			this.mainContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.mainContent.Dock = DockStyle.Fill;
			this.mainContent.Location = new Point(16, 16);
			this.mainContent.Margin = new Padding(0);
			this.mainContent.Name = "mainContent";
			this.mainContent.Size = new Size(516, 442);
			this.mainContent.TabIndex = 0;
			// 
			// tablePanel1
			// 
			this.tablePanel1.Appearance.BackColor = Color.Transparent;
			this.tablePanel1.Appearance.Options.UseBackColor = true;
			this.tablePanel1.AutoSize = false;
			this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)});
			this.tablePanel1.Controls.Add(this.buttonOK);
			this.tablePanel1.Controls.Add(this.buttonCancel);
			this.tablePanel1.Dock = DockStyle.Fill;
			this.tablePanel1.Location = new Point(15, 9);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
			this.tablePanel1.Size = new Size(518, 26);
			this.tablePanel1.TabIndex = 5;
			// 
			// MultiplePageSelectionForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
			this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(548, 518);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.formBottomPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultiplePageSelectionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Seiten auswählen";
			this.FormClosing += new FormClosingEventHandler(this.MultiplePageSelectionForm_FormClosing);
			this.Load += new EventHandler(this.MultiplePageSelectionForm_Load);
			this.formBottomPanel1.ResumeLayout(false);
			this.formBottomPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;
		private FormBottomPanel formBottomPanel1;
		private MySimpleButton buttonCancel;
		private MySimpleButton buttonOK;
		private MyPanelControl panelControl1;
		private MultiplePageSelectionMainUserControl mainContent;
		private MyFooterTablePanel tablePanel1;
	}
}
