using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Internal;
using DevExpress.XtraVerticalGrid.Rows;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPropertyGrid;
using NorvoFen.Main;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyleField
{
	public class GenericPropertyGridEditForm : DevExpressXtraFormBase
	{
		private object _selectedObject;
		private IContainer components;
		private MyPanelControl panel1;
		private MyPropertyGridControl propertyGrid1;
		private FormBottomPanel formBottomPanel1;
		private FormTopHorizontalLine formTopHorizontalLine;
		private MyFooterTablePanel tablePanel2;
		private MySimpleButton CmdOK;
		private MySimpleButton CmdCancel;

		public GenericPropertyGridEditForm()
		{
			InitializeComponent();
		}

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(base.UuiController))
			{
				base.DoUpdateUI(information);
			}
		}

		protected override async Task FillItemToControls()
		{
			await base.FillItemToControls();
			// The object must be in the grid before sizing, because the row heights are measured
			// from its rows.
			propertyGrid1.SelectedObject = _selectedObject;
			setBestSize();
			base.CenterToParent();
		}

		/// <summary>
		/// Call this before the form loads, since Load hands _selectedObject to the grid. An empty
		/// title keeps the default caption.
		/// </summary>
		public void Initialize(object selectedObject, string title)
		{
			_selectedObject = selectedObject;
			if (!string.IsNullOrEmpty(title))
			{
				base.Text = title;
			}
		}

		private async void StyleFieldEditForm_Load(object sender, EventArgs e)
		{
			try
			{
				if (!DesignModeHelper.IsDesignMode)
				{
					base.CenterToParent();
					// Lists are filled before the item, and the UI update runs last so it sees the
					// loaded values.
					await InitiallyFillLists();
					await FillItemToControls();
					PerformUpdateUI();
				}
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
		}

		private void propertyGrid1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			PerformUpdateUI();
		}

		private void setBestSize()
		{
			int height = propertyGrid1.Height;
			int gridBestSize = getGridBestSize(propertyGrid1);
			// Grid height minus the rows' total height; this is negative when the rows need more
			// room than the grid has.
			int num = height - gridBestSize;
			// The form shrinks by the excess less 4 px. For example, a 491 px grid with 300 px of
			// rows gives 191, so the form shrinks by 187; a negative excess makes the form grow
			// instead.
			base.Height -= num + -4;
		}

		private static int getGridBestSize(VGridControlBase control)
		{
			// Reads the grid's non-public "AutoHeights" store and its "autoHeights" field by name,
			// so a grid version that renames either breaks sizing at run time.
			AutoHeightsStore property = control.GetProperty<AutoHeightsStore>("AutoHeights");
			Dictionary<BaseRow, int?> field = property.GetField<Dictionary<BaseRow, int?>>("autoHeights");
			Dictionary<BaseRow, int?>.KeyCollection keys = field.Keys;
			// Each row adds its stored height plus 1; a row without a height counts as 1, and a
			// grid with no rows gives 0.
			return keys.Sum((BaseRow baseRow) => property[baseRow].GetValueOrDefault() + 1);
		}

		private void propertyGrid1_CustomPropertyDescriptors(object sender, CustomPropertyDescriptorsEventArgs e)
		{
			Trace.TraceInformation(e.Source.ToString());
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
			propertyGrid1 = new MyPropertyGridControl();
			panel1 = new MyPanelControl();
			formBottomPanel1 = new FormBottomPanel();
			formTopHorizontalLine = new FormTopHorizontalLine();
			CmdCancel = new MySimpleButton();
			CmdOK = new MySimpleButton();
			tablePanel2 = new MyFooterTablePanel();
			((ISupportInitialize)propertyGrid1).BeginInit();
			((ISupportInitialize)panel1).BeginInit();
			panel1.SuspendLayout();
			formBottomPanel1.SuspendLayout();
			((ISupportInitialize)tablePanel2).BeginInit();
			tablePanel2.SuspendLayout();
			SuspendLayout();
			// 
			// propertyGrid1
			// 
			propertyGrid1.Dock = DockStyle.Fill;
			propertyGrid1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
			propertyGrid1.Location = new Point(16, 16);
			propertyGrid1.Name = "propertyGrid1";
			propertyGrid1.OptionsBehavior.ResizeRowHeaders = false;
			propertyGrid1.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
			propertyGrid1.OptionsView.ShowCollapseButtons = false;
			propertyGrid1.RecordWidth = 80;
			propertyGrid1.RowHeaderWidth = 120;
			propertyGrid1.Size = new Size(462, 491);
			propertyGrid1.TabIndex = 2;
			propertyGrid1.CustomPropertyDescriptors += new CustomPropertyDescriptorsEventHandler(propertyGrid1_CustomPropertyDescriptors);
			propertyGrid1.CellValueChanged += new CellValueChangedEventHandler(propertyGrid1_CellValueChanged);
			// 
			// panel1
			// 
			panel1.Appearance.BackColor = Color.Transparent;
			panel1.Appearance.Options.UseBackColor = true;
			panel1.BorderStyle = BorderStyles.NoBorder;
			panel1.Controls.Add(propertyGrid1);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(0, 1);
			panel1.Name = "panel1";
			panel1.Padding = new System.Windows.Forms.Padding(16);
			panel1.Size = new Size(494, 523);
			panel1.TabIndex = 0;
			// 
			// formBottomPanel1
			// 
			formBottomPanel1.Controls.Add(tablePanel2);
			formBottomPanel1.Dock = DockStyle.Bottom;
			formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
			formBottomPanel1.Location = new Point(0, 524);
			formBottomPanel1.Name = "formBottomPanel1";
			formBottomPanel1.Size = new Size(494, 44);
			formBottomPanel1.TabIndex = 6;
			// 
			// formTopHorizontalLine
			// 
			formTopHorizontalLine.Dock = DockStyle.Top;
			formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
			formTopHorizontalLine.Location = new Point(0, 0);
			formTopHorizontalLine.Name = "formTopHorizontalLine";
			formTopHorizontalLine.Size = new Size(494, 1);
			formTopHorizontalLine.TabIndex = 7;
			// 
			// CmdCancel
			// 
			CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
			CmdCancel.Appearance.Options.UseFont = true;
			CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel2.SetColumn(CmdCancel, 2);
			CmdCancel.DialogResult = DialogResult.Cancel;
			CmdCancel.Dock = DockStyle.Fill;
			CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			CmdCancel.ImeMode = ImeMode.NoControl;
			CmdCancel.InternalCaptionOffset = new Point(0, 0);
			CmdCancel.InternalImageOffset = new Point(0, 0);
			CmdCancel.Location = new Point(371, 0);
			CmdCancel.Margin = new System.Windows.Forms.Padding(0);
			CmdCancel.Name = "CmdCancel";
			tablePanel2.SetRow(CmdCancel, 0);
			CmdCancel.Size = new Size(93, 26);
			CmdCancel.TabIndex = 4;
			CmdCancel.Text = "ABBRECHEN";
			CmdCancel.WantDrawFocusRectangle = true;
			// 
			// CmdOK
			// 
			CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
			CmdOK.Appearance.Options.UseFont = true;
			CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			CmdOK.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel2.SetColumn(CmdOK, 1);
			CmdOK.DialogResult = DialogResult.OK;
			CmdOK.Dock = DockStyle.Fill;
			CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			CmdOK.ImeMode = ImeMode.NoControl;
			CmdOK.InternalCaptionOffset = new Point(0, 0);
			CmdOK.InternalImageOffset = new Point(0, 0);
			CmdOK.Location = new Point(273, 0);
			CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			CmdOK.Name = "CmdOK";
			tablePanel2.SetRow(CmdOK, 0);
			CmdOK.Size = new Size(93, 26);
			CmdOK.TabIndex = 3;
			CmdOK.Text = "OK";
			CmdOK.WantDrawFocusRectangle = true;
			CmdOK.Click += new EventHandler(cmdOK_Click);
			// 
			// tablePanel2
			// 
			tablePanel2.Appearance.BackColor = Color.Transparent;
			tablePanel2.Appearance.Options.UseBackColor = true;
			tablePanel2.AutoSize = false;
			tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
			{
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)
			});
			tablePanel2.Controls.Add(CmdOK);
			tablePanel2.Controls.Add(CmdCancel);
			tablePanel2.Dock = DockStyle.Fill;
			tablePanel2.Location = new Point(15, 9);
			tablePanel2.Name = "tablePanel2";
			tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
			{
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
			});
			tablePanel2.Size = new Size(464, 26);
			tablePanel2.TabIndex = 0;
			// 
			// GenericPropertyGridEditForm
			// 
			AcceptButton = CmdOK;
			Appearance.BackColor = Color.FromArgb(250, 250, 250);
			Appearance.ForeColor = Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = CmdCancel;
			ClientSize = new Size(494, 568);
			Controls.Add(panel1);
			Controls.Add(formBottomPanel1);
			Controls.Add(formTopHorizontalLine);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "GenericPropertyGridEditForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Eigenschaften";
			Load += new EventHandler(StyleFieldEditForm_Load);
			((ISupportInitialize)propertyGrid1).EndInit();
			((ISupportInitialize)panel1).EndInit();
			panel1.ResumeLayout(false);
			formBottomPanel1.ResumeLayout(false);
			formBottomPanel1.PerformLayout();
			((ISupportInitialize)tablePanel2).EndInit();
			tablePanel2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
