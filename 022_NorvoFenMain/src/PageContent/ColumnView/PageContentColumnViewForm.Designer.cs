namespace NorvoFen.Main.PageContent.ColumnView
{
  partial class PageContentColumnViewForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.formBottomPanel1 = new ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
      this.tablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
      this.buttonCancel = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
      this.contentControl = new NorvoFen.Main.PageContent.ColumnView.PageContentColumnViewContentControl();
      this.myFormMainContentTablePanel2 = new ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
      this.formTopHorizontalLine = new ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
      this.formBottomPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
      this.tablePanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).BeginInit();
      this.myFormMainContentTablePanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // formBottomPanel1
      // 
      this.formBottomPanel1.Controls.Add(this.tablePanel1);
      this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
      this.formBottomPanel1.Location = new System.Drawing.Point(0, 469);
      this.formBottomPanel1.Name = "formBottomPanel1";
      this.formBottomPanel1.Size = new System.Drawing.Size(562, 44);
      this.formBottomPanel1.TabIndex = 1;
      // 
      // tablePanel1
      // 
      this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.tablePanel1.Appearance.Options.UseBackColor = true;
      this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
      this.tablePanel1.Controls.Add(this.buttonCancel);
      this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tablePanel1.Location = new System.Drawing.Point(15, 9);
      this.tablePanel1.Name = "tablePanel1";
      this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.tablePanel1.Size = new System.Drawing.Size(532, 26);
      this.tablePanel1.TabIndex = 0;
      // 
      // buttonCancel
      // 
      this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.buttonCancel.Appearance.Options.UseFont = true;
      this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
      this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
      this.tablePanel1.SetColumn(this.buttonCancel, 1);
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.buttonCancel.Location = new System.Drawing.Point(439, 0);
      this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
      this.buttonCancel.Name = "buttonCancel";
      this.tablePanel1.SetRow(this.buttonCancel, 0);
      this.buttonCancel.Size = new System.Drawing.Size(93, 26);
      this.buttonCancel.TabIndex = 0;
      this.buttonCancel.Text = "SCHLIESSEN";
      this.buttonCancel.WantDrawFocusRectangle = true;
      // 
      // contentControl
      // 
      this.contentControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        this.contentControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.contentControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
       this.contentControl.Appearance.Options.UseBackColor = true;
       this.contentControl.Appearance.Options.UseFont = true;
      this.contentControl.Appearance.Options.UseForeColor = true;
      this.contentControl.AutoScrollPositionX = 0;
      this.contentControl.AutoScrollPositionY = 0;
      this.myFormMainContentTablePanel2.SetColumn(this.contentControl, 0);
      this.contentControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.contentControl.Location = new System.Drawing.Point(16, 16);
      this.contentControl.Margin = new System.Windows.Forms.Padding(0);
      this.contentControl.Name = "contentControl";
      this.myFormMainContentTablePanel2.SetRow(this.contentControl, 0);
      this.contentControl.Size = new System.Drawing.Size(530, 436);
      this.contentControl.TabIndex = 0;
        this.contentControl.AllFilled += new System.EventHandler(this.contentControl_AllFilled);
      // 
      // myFormMainContentTablePanel2
      // 
      this.myFormMainContentTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myFormMainContentTablePanel2.Controls.Add(this.contentControl);
      this.myFormMainContentTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myFormMainContentTablePanel2.Location = new System.Drawing.Point(0, 1);
      this.myFormMainContentTablePanel2.Name = "myFormMainContentTablePanel2";
      this.myFormMainContentTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myFormMainContentTablePanel2.Size = new System.Drawing.Size(562, 468);
      this.myFormMainContentTablePanel2.TabIndex = 0;
      // 
      // formTopHorizontalLine
      // 
      this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
      this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
      this.formTopHorizontalLine.Name = "formTopHorizontalLine";
      this.formTopHorizontalLine.Size = new System.Drawing.Size(562, 1);
      this.formTopHorizontalLine.TabIndex = 4;
      // 
      // PageContentColumnViewForm
      // 
      this.AcceptButton = this.buttonCancel;
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(562, 513);
      this.Controls.Add(this.myFormMainContentTablePanel2);
      this.Controls.Add(this.formBottomPanel1);
      this.Controls.Add(this.formTopHorizontalLine);
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PageContentColumnViewForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Spaltenansicht";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PageContentColumnViewForm_FormClosing);
      this.Load += new System.EventHandler(this.PageContentColumnViewForm_Load);
      this.formBottomPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
      this.tablePanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel2)).EndInit();
      this.myFormMainContentTablePanel2.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
    private PageContentColumnViewContentControl contentControl;
    private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel2;
    private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
  }
}
