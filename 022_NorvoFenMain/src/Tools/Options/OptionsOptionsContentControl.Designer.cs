#nullable enable
namespace NorvoFen.Main.Tools.Options
{
    partial class OptionsOptionsContentControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsOptionsContentControl));
            this.myInfoSmallPictureBox3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.projectsToIncludeCheckedListBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked.MyCheckedListBoxControl();
            this.useTaskBarBuddyCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.projectsToIncludeCheckedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useTaskBarBuddyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myInfoSmallPictureBox3
            // 
            this.myInfoSmallPictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.myNormalTablePanel1.SetColumn(this.myInfoSmallPictureBox3, 1);
            this.myInfoSmallPictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myInfoSmallPictureBox3.ImageBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.myInfoSmallPictureBox3.ImageForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
            this.myInfoSmallPictureBox3.Location = new System.Drawing.Point(317, 0);
            this.myInfoSmallPictureBox3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.myInfoSmallPictureBox3.Name = "myInfoSmallPictureBox3";
            this.myNormalTablePanel1.SetRow(this.myInfoSmallPictureBox3, 0);
            this.myInfoSmallPictureBox3.Size = new System.Drawing.Size(16, 16);
            this.myInfoSmallPictureBox3.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("myInfoSmallPictureBox3.SvgImage")));
            this.myInfoSmallPictureBox3.TabIndex = 101;
            this.myInfoSmallPictureBox3.Text = "mySimpleSvgPictureControl1";
            this.myInfoSmallPictureBox3.Click += new System.EventHandler(this.myInfoSmallPictureBox3_Click);
            // 
            // projectsToIncludeCheckedListBox
            // 
            this.projectsToIncludeCheckedListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.projectsToIncludeCheckedListBox.Appearance.Options.UseFont = true;
            this.projectsToIncludeCheckedListBox.CheckOnClick = true;
            this.myNormalTablePanel1.SetColumn(this.projectsToIncludeCheckedListBox, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.projectsToIncludeCheckedListBox, 2);
            this.projectsToIncludeCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectsToIncludeCheckedListBox.Location = new System.Drawing.Point(21, 24);
            this.projectsToIncludeCheckedListBox.Margin = new System.Windows.Forms.Padding(21, 0, 0, 0);
            this.projectsToIncludeCheckedListBox.Name = "projectsToIncludeCheckedListBox";
            this.projectsToIncludeCheckedListBox.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.myNormalTablePanel1.SetRow(this.projectsToIncludeCheckedListBox, 1);
            this.projectsToIncludeCheckedListBox.ShowFocusRect = false;
            this.projectsToIncludeCheckedListBox.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
            this.projectsToIncludeCheckedListBox.Size = new System.Drawing.Size(312, 277);
            this.projectsToIncludeCheckedListBox.TabIndex = 100;
            // 
            // useTaskBarBuddyCheckEdit
            // 
            this.myNormalTablePanel1.SetColumn(this.useTaskBarBuddyCheckEdit, 0);
            this.useTaskBarBuddyCheckEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.useTaskBarBuddyCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.useTaskBarBuddyCheckEdit.Name = "useTaskBarBuddyCheckEdit";
            this.useTaskBarBuddyCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.useTaskBarBuddyCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.useTaskBarBuddyCheckEdit.Properties.Appearance.Options.UseFont = true;
            this.useTaskBarBuddyCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            this.useTaskBarBuddyCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.useTaskBarBuddyCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.useTaskBarBuddyCheckEdit.Properties.AutoWidth = true;
            this.useTaskBarBuddyCheckEdit.Properties.Caption = "&Zustand folgender Projekte überwachen:";
            this.myNormalTablePanel1.SetRow(this.useTaskBarBuddyCheckEdit, 0);
            this.useTaskBarBuddyCheckEdit.Size = new System.Drawing.Size(259, 17);
            this.useTaskBarBuddyCheckEdit.TabIndex = 99;
            this.useTaskBarBuddyCheckEdit.CheckedChanged += new System.EventHandler(this.useTaskBarBuddyCheckEdit_CheckedChanged);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 16F)});
            this.myNormalTablePanel1.Controls.Add(this.useTaskBarBuddyCheckEdit);
            this.myNormalTablePanel1.Controls.Add(this.projectsToIncludeCheckedListBox);
            this.myNormalTablePanel1.Controls.Add(this.myInfoSmallPictureBox3);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(333, 301);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // OptionsOptionsContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "OptionsOptionsContentControl";
            this.Size = new System.Drawing.Size(333, 301);
            ((System.ComponentModel.ISupportInitialize)(this.projectsToIncludeCheckedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useTaskBarBuddyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked.MyCheckedListBoxControl projectsToIncludeCheckedListBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit useTaskBarBuddyCheckEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl myInfoSmallPictureBox3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
