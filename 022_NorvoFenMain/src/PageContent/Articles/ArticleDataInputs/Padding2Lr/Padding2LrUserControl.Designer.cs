namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Lr;

partial class Padding2LrUserControl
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        this.imageTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer.MyPopupContainerEdit();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.imageTextBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // imageTextBox
        // 
        this.myNormalTablePanel1.SetColumn(this.imageTextBox, 0);
        this.imageTextBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.imageTextBox.Location = new System.Drawing.Point(0, 0);
        this.imageTextBox.Margin = new System.Windows.Forms.Padding(0);
        this.imageTextBox.MinimumSize = new System.Drawing.Size(50, 30);
        this.imageTextBox.Name = "imageTextBox";
        this.imageTextBox.Properties.ActionButtonIndex = 1;
        this.imageTextBox.Properties.AllowFocused = false;
        this.imageTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.imageTextBox.Properties.Appearance.Options.UseFont = true;
        this.imageTextBox.Properties.AutoHeight = false;
        this.imageTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Zurücksetzen", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.imageTextBox.Properties.PopupSizeable = false;
        this.imageTextBox.Properties.ShowPopupCloseButton = false;
        this.imageTextBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        this.myNormalTablePanel1.SetRow(this.imageTextBox, 0);
        this.imageTextBox.Size = new System.Drawing.Size(97, 30);
        this.imageTextBox.TabIndex = 0;
        this.imageTextBox.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.popupContainerEdit1_Closed);
        this.imageTextBox.EditValueChanged += new System.EventHandler(this.imageTextBox_EditValueChanged);
        this.imageTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.imageTextBox_PreviewKeyDown);
        this.imageTextBox.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.imageTextBox_ButtonPressed);
        this.imageTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.imageTextBox_KeyDown);
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.imageTextBox);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(97, 30);
        this.myNormalTablePanel1.TabIndex = 12;
        // 
        // Padding2LrUserControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "Padding2LrUserControl";
        this.Size = new System.Drawing.Size(97, 30);
        ((System.ComponentModel.ISupportInitialize)(this.imageTextBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomPopupContainer.MyPopupContainerEdit imageTextBox;
    private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
