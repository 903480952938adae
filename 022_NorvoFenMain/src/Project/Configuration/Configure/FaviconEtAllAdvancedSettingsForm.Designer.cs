#nullable disable

using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.FaviconsEtAl;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Project.Configuration.Configure;

public class FaviconEtAllAdvancedSettingsForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
{
	private System.ComponentModel.IContainer components;
	private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
	private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
	private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
	private ImageEnterUserControlWithPhysicalFile imageControl;
	private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
	private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl6;
	private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
	private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;

	public FaviconEtAllAdvancedSettingsForm()
	{
		InitializeComponent();
	}

	public object SelectedFilePath
	{
		get;
		set;
	}

	public void Initialize()
	{
	}

	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if (information.CanDoUpdateUI(UuiController))
		{
			base.DoUpdateUI(information);
		}
	}

	protected override async Task FillItemToControls()
	{
		await base.FillItemToControls();
		imageControl.ControlValue = SelectedFilePath;
	}

	protected override async Task FillControlsToItem()
	{
		await base.FillControlsToItem();
		SelectedFilePath = imageControl.ControlValue as string;
	}

	protected override async Task InitiallyFillLists()
	{
		imageControl.Initialize(new ImageEnterUserControlWithPhysicalFile.ImageEnterConfiguration
		{
			Only32x32Pngs = true
		});
		await base.InitiallyFillLists();
	}

	private async void FaviconEtAllAdvancedSettingsForm_Load(object sender, System.EventArgs e)
	{
		CenterToParent();
		await InitiallyFillLists();
		await FillItemToControls();
		PerformUpdateUI();
	}

	private async void buttonOK_Click(object sender, System.EventArgs e)
	{
		System.Windows.Forms.DialogResult before = DialogResult;
		DialogResult = System.Windows.Forms.DialogResult.None;
		await FillControlsToItem();
		DialogResult = before;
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
		formBottomPanel1 = new ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
		tablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
		CmdOK = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		CmdCancel = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		labelControl6 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		imageControl = new ImageEnterUserControlWithPhysicalFile();
		myLabelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
		myFormMainContentTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
		formBottomPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
		tablePanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
		myFormMainContentTablePanel1.SuspendLayout();
		SuspendLayout();
		//
		// formBottomPanel1
		//
		formBottomPanel1.Controls.Add(tablePanel1);
		formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13f);
		formBottomPanel1.Location = new System.Drawing.Point(0, 217);
		formBottomPanel1.Name = "formBottomPanel1";
		formBottomPanel1.Size = new System.Drawing.Size(497, 44);
		formBottomPanel1.TabIndex = 1;
		//
		// tablePanel1
		//
		tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
		tablePanel1.Appearance.Options.UseBackColor = true;
		tablePanel1.AutoSize = false;
		tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
		{
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98f),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93f)
		});
		tablePanel1.Controls.Add(CmdOK);
		tablePanel1.Controls.Add(CmdCancel);
		tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		tablePanel1.Location = new System.Drawing.Point(15, 9);
		tablePanel1.Name = "tablePanel1";
		tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
		{
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
		});
		tablePanel1.Size = new System.Drawing.Size(467, 26);
		tablePanel1.TabIndex = 0;
		//
		// CmdOK
		//
		CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
		CmdOK.Appearance.Options.UseFont = true;
		CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		CmdOK.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel1.SetColumn(CmdOK, 1);
		CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
		CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
		CmdOK.Location = new System.Drawing.Point(276, 0);
		CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		CmdOK.Name = "CmdOK";
		tablePanel1.SetRow(CmdOK, 0);
		CmdOK.Size = new System.Drawing.Size(93, 26);
		CmdOK.TabIndex = 0;
		CmdOK.Text = "OK";
		CmdOK.WantDrawFocusRectangle = true;
		CmdOK.Click += buttonOK_Click;
		//
		// CmdCancel
		//
		CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold);
		CmdCancel.Appearance.Options.UseFont = true;
		CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
		CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
		tablePanel1.SetColumn(CmdCancel, 2);
		CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
		CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		CmdCancel.Location = new System.Drawing.Point(374, 0);
		CmdCancel.Margin = new System.Windows.Forms.Padding(0);
		CmdCancel.Name = "CmdCancel";
		tablePanel1.SetRow(CmdCancel, 0);
		CmdCancel.Size = new System.Drawing.Size(93, 26);
		CmdCancel.TabIndex = 1;
		CmdCancel.Text = "ABBRECHEN";
		CmdCancel.WantDrawFocusRectangle = true;
		//
		// labelControl6
		//
		labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
		labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		labelControl6.Appearance.Options.UseFont = true;
		labelControl6.Appearance.Options.UseForeColor = true;
		myFormMainContentTablePanel1.SetColumn(labelControl6, 0);
		labelControl6.IsGrayed = false;
		labelControl6.Location = new System.Drawing.Point(16, 16);
		labelControl6.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
		labelControl6.Name = "labelControl6";
		myFormMainContentTablePanel1.SetRow(labelControl6, 0);
		labelControl6.Size = new System.Drawing.Size(174, 17);
		labelControl6.TabIndex = 0;
		labelControl6.Text = "Alternatives Bild 32 × 32 Pixel:";
		//
		// imageControl
		//
		imageControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
		imageControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
		imageControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
		imageControl.Appearance.Options.UseBackColor = true;
		imageControl.Appearance.Options.UseFont = true;
		imageControl.Appearance.Options.UseForeColor = true;
		imageControl.AutoScrollPositionX = 0;
		imageControl.AutoScrollPositionY = 0;
		myFormMainContentTablePanel1.SetColumn(imageControl, 0);
		imageControl.Dock = System.Windows.Forms.DockStyle.Fill;
		imageControl.IsModified = false;
		imageControl.Location = new System.Drawing.Point(19, 39);
		imageControl.Name = "imageControl";
		myFormMainContentTablePanel1.SetRow(imageControl, 1);
		imageControl.Size = new System.Drawing.Size(459, 133);
		imageControl.TabIndex = 1;
		//
		// myLabelControl1
		//
		myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10f);
		myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		myLabelControl1.Appearance.Options.UseFont = true;
		myLabelControl1.Appearance.Options.UseForeColor = true;
		myFormMainContentTablePanel1.SetColumn(myLabelControl1, 0);
		myLabelControl1.IsGrayed = true;
		myLabelControl1.Location = new System.Drawing.Point(16, 184);
		myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
		myLabelControl1.Name = "myLabelControl1";
		myFormMainContentTablePanel1.SetRow(myLabelControl1, 2);
		myLabelControl1.Size = new System.Drawing.Size(380, 17);
		myLabelControl1.TabIndex = 2;
		myLabelControl1.Text = "Falls Ihnen das automatisch generierte Bild 32 ×32 zu unscharf ist";
		//
		// myFormMainContentTablePanel1
		//
		myFormMainContentTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
		{
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f)
		});
		myFormMainContentTablePanel1.Controls.Add(imageControl);
		myFormMainContentTablePanel1.Controls.Add(labelControl6);
		myFormMainContentTablePanel1.Controls.Add(myLabelControl1);
		myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 0);
		myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
		myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
		{
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26f),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26f)
		});
		myFormMainContentTablePanel1.Size = new System.Drawing.Size(497, 217);
		myFormMainContentTablePanel1.TabIndex = 0;
		//
		// FaviconEtAllAdvancedSettingsForm
		//
		AcceptButton = CmdOK;
		Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
		Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		AutoScaleDimensions = new System.Drawing.SizeF(7f, 17f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = CmdCancel;
		ClientSize = new System.Drawing.Size(497, 261);
		Controls.Add(myFormMainContentTablePanel1);
		Controls.Add(formBottomPanel1);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "FaviconEtAllAdvancedSettingsForm";
		ShowInTaskbar = false;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Icons-Einstellungen";
		Load += FaviconEtAllAdvancedSettingsForm_Load;
		formBottomPanel1.ResumeLayout(false);
		formBottomPanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
		tablePanel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).EndInit();
		myFormMainContentTablePanel1.ResumeLayout(false);
		myFormMainContentTablePanel1.PerformLayout();
		ResumeLayout(false);
	}
}
