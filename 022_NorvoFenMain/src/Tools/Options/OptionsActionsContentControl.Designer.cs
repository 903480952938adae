namespace NorvoFen.Main.Tools.Options
{
	partial class OptionsActionsContentControl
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsActionsContentControl));
			this.okPictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
			this.buttonPerformSelectedAction = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.actionsListView = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal.ListBoxWithoutFocusRectangle();
			this.hideOKTimer = new System.Windows.Forms.Timer(this.components);
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.actionsListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// okPictureBox
			// 
			this.myNormalTablePanel1.SetColumn(this.okPictureBox, 1);
			this.okPictureBox.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.okPictureBox.ImageBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.okPictureBox.ImageForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
			this.okPictureBox.Location = new System.Drawing.Point(86, 246);
			this.okPictureBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.okPictureBox.Name = "okPictureBox";
			this.myNormalTablePanel1.SetRow(this.okPictureBox, 1);
			this.okPictureBox.Size = new System.Drawing.Size(21, 20);
			this.okPictureBox.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("okPictureBox.SvgImage")));
			this.okPictureBox.TabIndex = 14;
			this.okPictureBox.Visible = false;
			// 
			// buttonPerformSelectedAction
			// 
			this.buttonPerformSelectedAction.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.buttonPerformSelectedAction.Appearance.Options.UseFont = true;
			this.buttonPerformSelectedAction.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.buttonPerformSelectedAction.AppearanceDisabled.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.buttonPerformSelectedAction, 0);
			this.buttonPerformSelectedAction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonPerformSelectedAction.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonPerformSelectedAction.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonPerformSelectedAction.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonPerformSelectedAction.Location = new System.Drawing.Point(0, 243);
			this.buttonPerformSelectedAction.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.buttonPerformSelectedAction.MinimumSize = new System.Drawing.Size(0, 26);
			this.buttonPerformSelectedAction.Name = "buttonPerformSelectedAction";
			this.myNormalTablePanel1.SetRow(this.buttonPerformSelectedAction, 1);
			this.buttonPerformSelectedAction.Size = new System.Drawing.Size(82, 26);
			this.buttonPerformSelectedAction.TabIndex = 13;
			this.buttonPerformSelectedAction.Text = "AUSFÜHREN";
			this.buttonPerformSelectedAction.WantDrawFocusRectangle = true;
			this.buttonPerformSelectedAction.Click += new System.EventHandler(this.buttonPerformSelectedAction_Click);
			// 
			// actionsListView
			// 
			this.actionsListView.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.actionsListView.Appearance.Options.UseFont = true;
			this.actionsListView.AppearanceHighlight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
			this.actionsListView.AppearanceHighlight.Options.UseBackColor = true;
			this.actionsListView.AppearanceSelected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(242)))));
			this.actionsListView.AppearanceSelected.Options.UseBackColor = true;
			this.myNormalTablePanel1.SetColumn(this.actionsListView, 0);
			this.myNormalTablePanel1.SetColumnSpan(this.actionsListView, 3);
			this.actionsListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionsListView.Location = new System.Drawing.Point(0, 0);
			this.actionsListView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.actionsListView.Name = "actionsListView";
			this.myNormalTablePanel1.SetRow(this.actionsListView, 0);
			this.actionsListView.Size = new System.Drawing.Size(284, 237);
			this.actionsListView.TabIndex = 12;
			this.actionsListView.WantDisabledBorder = false;
			this.actionsListView.SelectedIndexChanged += new System.EventHandler(this.actionsListView_SelectedIndexChanged);
			this.actionsListView.DoubleClick += new System.EventHandler(this.actionsListView_DoubleClick);
			// 
			// hideOKTimer
			// 
			this.hideOKTimer.Interval = 3000;
			this.hideOKTimer.Tick += new System.EventHandler(this.hideOKTimer_Tick);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Controls.Add(this.okPictureBox);
			this.myNormalTablePanel1.Controls.Add(this.actionsListView);
			this.myNormalTablePanel1.Controls.Add(this.buttonPerformSelectedAction);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(284, 269);
			this.myNormalTablePanel1.TabIndex = 0;
			// 
			// OptionsActionsContentControl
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
			this.Name = "OptionsActionsContentControl";
			this.Size = new System.Drawing.Size(284, 269);
			((System.ComponentModel.ISupportInitialize)(this.actionsListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonPerformSelectedAction;
		private ExtendedControls.Core.Skinning.CustomListBox.Normal.ListBoxWithoutFocusRectangle actionsListView;
		private ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl okPictureBox;
		private System.Windows.Forms.Timer hideOKTimer;
		private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
	}
}
