/*
 * Read-only panel that shows the edited user's ID and import-source GUID. The values sit in a
 * two-row table, with captions in column 0 and values in column 1. Initialize must supply the
 * owning form before FillItemToControls runs. Until then the value labels keep their designer
 * placeholder text.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

using System.ComponentModel;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using System.Drawing;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.Tools;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

namespace NorvoFen.Main.UserManagement.User
{
    public class UserEditInformationContentControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Null until Initialize runs; FillItemToControls reads User from it.
        /// </summary>
        private UserEditForm _owner;
        #region Designer

        private IContainer components = null;
        private MyLabelControl adGuidLabel;
        private MyLabelControl label5;
        private MyLabelControl idLabel;
        private MyLabelControl label9;
        /// <summary>
        /// Two fixed 26-pixel rows hold the caption and value pairs, and a relative third row takes
        /// the remaining height.
        /// </summary>
        private MyNormalTablePanel myNormalTablePanel1;
        #endregion

        public UserEditInformationContentControl()
        {
            InitializeComponent();

            // At runtime only, grid-line visibility comes from the same configuration the
            // field-creation table panel uses.
            if (!(DesignModeHelper.IsDesignMode))
            {
                this.myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }

        public void Initialize(UserEditForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Forwards to the base update only when CanDoUpdateUI permits it for this control's
            // controller.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        public override void FillItemToControls()
        {
            // After the base fill, each value label is overwritten. The ID is formatted with the
            // invariant culture, and the GUID uses its default string form.
            base.FillItemToControls();

            //common

            this.idLabel.Text = _owner.User.ID.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
            this.adGuidLabel.Text = _owner.User.ImportSourceGuid.ToString();
        }

        #region Designer-Part

        //generated/modified by designer
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, if one was created, before the base
            // disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //generated/modified by designer
        private void InitializeComponent()
        {
            this.adGuidLabel = new MyLabelControl();
            this.label5 = new MyLabelControl();
            this.idLabel = new MyLabelControl();
            this.label9 = new MyLabelControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize) this.myNormalTablePanel1).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // adGuidLabel
            // 
            this.adGuidLabel.Appearance.Font = new Font("Segoe UI", 10F);
            this.adGuidLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.adGuidLabel.Appearance.Options.UseFont = true;
            this.adGuidLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.adGuidLabel, 1);
            this.adGuidLabel.IsGrayed = false;
            this.adGuidLabel.Location = new global::System.Drawing.Point(63, 26);
            this.adGuidLabel.Name = "adGuidLabel";
            this.myNormalTablePanel1.SetRow(this.adGuidLabel, 1);
            this.adGuidLabel.Size = new global::System.Drawing.Size(103, 17);
            this.adGuidLabel.TabIndex = 2;
            this.adGuidLabel.Text = "<PLACEHOLDER>";
            // 
            // label5
            // 
            this.label5.Appearance.Font = new Font("Segoe UI", 10F);
            this.label5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label5.Appearance.Options.UseFont = true;
            this.label5.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label5, 0);
            this.label5.IsGrayed = false;
            this.label5.Location = new global::System.Drawing.Point(0, 3);
            this.label5.Name = "label5";
            this.myNormalTablePanel1.SetRow(this.label5, 0);
            this.label5.Size = new global::System.Drawing.Size(15, 17);
            this.label5.TabIndex = 3;
            this.label5.Text = "ID:";
            // 
            // idLabel
            // 
            this.idLabel.Appearance.Font = new Font("Segoe UI", 10F);
            this.idLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.idLabel.Appearance.Options.UseFont = true;
            this.idLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.idLabel, 1);
            this.idLabel.IsGrayed = false;
            this.idLabel.Location = new global::System.Drawing.Point(63, 3);
            this.idLabel.Name = "idLabel";
            this.myNormalTablePanel1.SetRow(this.idLabel, 0);
            this.idLabel.Size = new global::System.Drawing.Size(103, 17);
            this.idLabel.TabIndex = 4;
            this.idLabel.Text = "<PLACEHOLDER>";
            // 
            // label9
            // 
            this.label9.Appearance.Font = new Font("Segoe UI", 10F);
            this.label9.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.label9.Appearance.Options.UseFont = true;
            this.label9.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.label9, 0);
            this.label9.IsGrayed = false;
            this.label9.Location = new global::System.Drawing.Point(0, 26);
            this.label9.Name = "label9";
            this.myNormalTablePanel1.SetRow(this.label9, 1);
            this.label9.Size = new global::System.Drawing.Size(55, 17);
            this.label9.TabIndex = 5;
            this.label9.Text = "AD-GUID:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.label5);
            this.myNormalTablePanel1.Controls.Add(this.adGuidLabel);
            this.myNormalTablePanel1.Controls.Add(this.label9);
            this.myNormalTablePanel1.Controls.Add(this.idLabel);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new global::System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new global::System.Drawing.Size(201, 69);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // UserEditInformationContentControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "UserEditInformationContentControl";
            this.Size = new global::System.Drawing.Size(201, 69);
            ((System.ComponentModel.ISupportInitialize) this.myNormalTablePanel1).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
