using NorvoFen.Main.MainMaui.MainWindow.WebView;

namespace NorvoFen.Main.MainMaui.MainWindow
{
  partial class MauiMainForm
  {
    /// <summary>
    /// Von Designer benötigte Variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MauiMainForm));
      this.blazorWebView = new MauiBlazorWebView();
      this.SuspendLayout();
      // 
      // blazorWebView
      // 
      this.blazorWebView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.blazorWebView.Location = new System.Drawing.Point(0, 0);
      this.blazorWebView.Margin = new System.Windows.Forms.Padding(0);
      this.blazorWebView.Name = "blazorWebView";
      this.blazorWebView.Size = new System.Drawing.Size(680, 620);
      this.blazorWebView.StartPath = "/";
      this.blazorWebView.TabIndex = 0;
      // 
      // Appearance
      // 
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(680, 620);
      this.Controls.Add(this.blazorWebView);
      this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("MauiMainForm.IconOptions.Icon")));
      this.Name = "MauiMainForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "NorvoFen";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MauiMainForm_FormClosing);
      this.Load += new System.EventHandler(this.MauiMainForm_Load);
      this.Shown += new System.EventHandler(this.MauiMainForm_Shown);
      this.Closed += new System.EventHandler(this.MauiMainForm_Closed);
      this.ResumeLayout(false);
    }

    #endregion

    private MauiBlazorWebView blazorWebView;
  }
}
