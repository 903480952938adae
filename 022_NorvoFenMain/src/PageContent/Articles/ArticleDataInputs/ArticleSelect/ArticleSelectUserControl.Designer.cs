namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleSelect
{
  partial class ArticleSelectUserControl
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleSelectUserControl));
      buttonSelect = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
      nameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
      tablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
      ((System.ComponentModel.ISupportInitialize)nameTextBox).BeginInit();
      ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
      tablePanel1.SuspendLayout();
      SuspendLayout();
      // 
      // buttonSelect
      // 
      buttonSelect.Appearance.Font = (System.Drawing.Font)resources.GetObject("buttonSelect.Appearance.Font");
      buttonSelect.Appearance.Options.UseFont = true;
      buttonSelect.AppearanceDisabled.ForeColor = (System.Drawing.Color)resources.GetObject("buttonSelect.AppearanceDisabled.ForeColor");
      buttonSelect.AppearanceDisabled.Options.UseForeColor = true;
      tablePanel1.SetColumn(buttonSelect, 1);
      resources.ApplyResources(buttonSelect, "buttonSelect");
      buttonSelect.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      buttonSelect.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      buttonSelect.InternalImageOffset = new System.Drawing.Point(0, 0);
      buttonSelect.Name = "buttonSelect";
      tablePanel1.SetRow(buttonSelect, 0);
      buttonSelect.WantDrawFocusRectangle = true;
      buttonSelect.Click += buttonSelect_Click;
      // 
      // nameTextBox
      // 
      tablePanel1.SetColumn(nameTextBox, 0);
      resources.ApplyResources(nameTextBox, "nameTextBox");
      nameTextBox.Name = "nameTextBox";
      nameTextBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("nameTextBox.Properties.Appearance.Font");
      nameTextBox.Properties.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("nameTextBox.Properties.Appearance.ForeColor");
      nameTextBox.Properties.Appearance.Options.UseFont = true;
      nameTextBox.Properties.Appearance.Options.UseForeColor = true;
      nameTextBox.Properties.AppearanceDisabled.ForeColor = (System.Drawing.Color)resources.GetObject("nameTextBox.Properties.AppearanceDisabled.ForeColor");
      nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      nameTextBox.Properties.AutoHeight = (bool)resources.GetObject("nameTextBox.Properties.AutoHeight");
      nameTextBox.Properties.NullValuePrompt = resources.GetString("nameTextBox.Properties.NullValuePrompt");
      nameTextBox.Properties.ReadOnly = true;
      nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorActive;
      tablePanel1.SetRow(nameTextBox, 0);
      nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
      // 
      // tablePanel1
      // 
      tablePanel1.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("tablePanel1.Appearance.BackColor");
      tablePanel1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(tablePanel1, "tablePanel1");
      tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93f) });
      tablePanel1.Controls.Add(nameTextBox);
      tablePanel1.Controls.Add(buttonSelect);
      tablePanel1.Name = "tablePanel1";
      tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100f) });
      // 
      // ArticleSelectUserControl
      // 
      Appearance.BackColor = (System.Drawing.Color)resources.GetObject("ArticleSelectUserControl.Appearance.BackColor");
      Appearance.Font = (System.Drawing.Font)resources.GetObject("ArticleSelectUserControl.Appearance.Font");
      Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("ArticleSelectUserControl.Appearance.ForeColor");
      Appearance.Options.UseBackColor = true;
      Appearance.Options.UseFont = true;
      Appearance.Options.UseForeColor = true;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tablePanel1);
      Name = "ArticleSelectUserControl";
      Load += ArticleSelectUserControl_Load;
      ((System.ComponentModel.ISupportInitialize)nameTextBox.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)nameTextBox).EndInit();
      ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
      tablePanel1.ResumeLayout(false);
      tablePanel1.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonSelect;
    private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
    private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
  }
}
