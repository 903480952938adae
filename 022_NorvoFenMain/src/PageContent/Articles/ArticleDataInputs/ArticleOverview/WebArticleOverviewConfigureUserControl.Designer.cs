namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
  partial class WebArticleOverviewConfigureUserControl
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
      buttonConfigure = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
      tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
      ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
      tablePanel1.SuspendLayout();
      SuspendLayout();
      // 
      // buttonConfigure
      // 
      buttonConfigure.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      buttonConfigure.Appearance.Options.UseFont = true;
      buttonConfigure.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
      buttonConfigure.AppearanceDisabled.Options.UseForeColor = true;
      tablePanel1.SetColumn(buttonConfigure, 0);
      buttonConfigure.Dock = System.Windows.Forms.DockStyle.Fill;
      buttonConfigure.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      buttonConfigure.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      buttonConfigure.InternalImageOffset = new System.Drawing.Point(0, 0);
      buttonConfigure.Location = new System.Drawing.Point(0, 0);
      buttonConfigure.Margin = new System.Windows.Forms.Padding(0);
      buttonConfigure.Name = "buttonConfigure";
      tablePanel1.SetRow(buttonConfigure, 0);
      buttonConfigure.Size = new System.Drawing.Size(93, 26);
      buttonConfigure.TabIndex = 1;
      buttonConfigure.Text = "AUSWÄHLEN";
      buttonConfigure.ToolTip = "Select URL";
      buttonConfigure.WantDrawFocusRectangle = true;
      buttonConfigure.Click += buttonConfigure_Click;
      // 
      // tablePanel1
      // 
      tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
      tablePanel1.Appearance.Options.UseBackColor = true;
      tablePanel1.AutoSize = false;
      tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
      tablePanel1.Controls.Add(buttonConfigure);
      tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      tablePanel1.Location = new System.Drawing.Point(0, 0);
      tablePanel1.Name = "tablePanel1";
      tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
      tablePanel1.Size = new System.Drawing.Size(483, 28);
      tablePanel1.TabIndex = 5;
      // 
      // WebArticleOverviewConfigureUserControl
      // 
      Appearance.BackColor = System.Drawing.Color.Transparent;
      Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
      Appearance.Options.UseBackColor = true;
      Appearance.Options.UseFont = true;
      Appearance.Options.UseForeColor = true;
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(tablePanel1);
      Margin = new System.Windows.Forms.Padding(0);
      MaximumSize = new System.Drawing.Size(4096, 28);
      MinimumSize = new System.Drawing.Size(93, 28);
      Name = "WebArticleOverviewConfigureUserControl";
      Size = new System.Drawing.Size(483, 28);
      ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
      tablePanel1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonConfigure;
    private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
  }
}
