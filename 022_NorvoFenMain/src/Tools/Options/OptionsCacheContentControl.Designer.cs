namespace NorvoFen.Main.Tools.Options
{
	partial class OptionsCacheContentControl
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
			this.buttonGac = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonClearMemoryCache = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonGac
			// 
			this.buttonGac.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.buttonGac.Appearance.Options.UseFont = true;
			this.buttonGac.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.buttonGac.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonGac, 0);
			this.buttonGac.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonGac.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonGac.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonGac.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonGac.Location = new System.Drawing.Point(0, 30);
			this.buttonGac.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonGac.Name = "buttonGac";
			this.myNormalTablePanel1.SetRow(this.buttonGac, 1);
			this.buttonGac.Size = new System.Drawing.Size(157, 26);
			this.buttonGac.TabIndex = 6;
			this.buttonGac.Text = "GARBAGE COLLECTION";
			this.buttonGac.WantDrawFocusRectangle = true;
			this.buttonGac.Click += new System.EventHandler(this.buttonGac_Click);
			// 
			// buttonClearMemoryCache
			// 
			this.buttonClearMemoryCache.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.buttonClearMemoryCache.Appearance.Options.UseFont = true;
			this.buttonClearMemoryCache.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.buttonClearMemoryCache.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonClearMemoryCache, 0);
			this.buttonClearMemoryCache.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonClearMemoryCache.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonClearMemoryCache.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonClearMemoryCache.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonClearMemoryCache.Location = new System.Drawing.Point(0, 0);
			this.buttonClearMemoryCache.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.buttonClearMemoryCache.Name = "buttonClearMemoryCache";
			this.myNormalTablePanel1.SetRow(this.buttonClearMemoryCache, 0);
			this.buttonClearMemoryCache.Size = new System.Drawing.Size(157, 26);
			this.buttonClearMemoryCache.TabIndex = 5;
			this.buttonClearMemoryCache.Text = "&CACHE LEEREN";
			this.buttonClearMemoryCache.WantDrawFocusRectangle = true;
			this.buttonClearMemoryCache.Click += new System.EventHandler(this.buttonClearMemoryCache_Click);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Controls.Add(this.buttonClearMemoryCache);
			this.myNormalTablePanel1.Controls.Add(this.buttonGac);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(239, 104);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// OptionsCacheContentControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Name = "OptionsCacheContentControl";
			this.Size = new System.Drawing.Size(239, 104);
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonGac;
		private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonClearMemoryCache;
		private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
	}
}
