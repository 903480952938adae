/*
 * Lets the user choose where a project is sent, either to the support option or to a typed e-mail
 * address, and whether images and files go along. Callers read the choice through EMailAddress and
 * IncludeAssets. Each checkbox change, text edit and the load event requests a UI update, and
 * DoUpdateUI enables the address box only while the e-mail option is checked.
 */
namespace NorvoFen.Main.ProjectSending
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils.Layout;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
    using NorvoFen.Main.Tools;

    /// <summary>
    /// Das Control für die Auswahl des Empfängers beim Senden eines Projekts.
    /// </summary>
    public class SendProjectChangeReceiverControl
        : DevExpressXtraUserControlBase
    {
        private IContainer components;
        /// <summary>
        /// Shares RadioGroupIndex 1 with sendToEMailControl, so the two behave as mutually
        /// exclusive options; this one starts checked.
        /// </summary>
        private MyCheckEdit sendToNorvoFenSupportControl;
        private MyCheckEdit sendToEMailControl;
        private MyTextEdit emailAddressTextBox;
        private MyCheckEdit includeAssetsCheckBox;
        private MyToolTipController toolTipController;
        private MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private MyNormalTablePanel myNormalTablePanel1;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SendProjectChangeReceiverControl"/>-Klasse.
        /// </summary>
        public SendProjectChangeReceiverControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns null when the support option is chosen; otherwise the box text with surrounding
        /// spaces removed, which can be an empty string.
        /// </summary>
        public string EMailAddress
        {
            get
            {
               if (this.sendToNorvoFenSupportControl.Checked)
                {
                    return null;
                }

               return this.emailAddressTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// Starts as true because the checkbox's EditValue is set to true at initialization.
        /// </summary>
        public bool IncludeAssets => this.includeAssetsCheckBox.Checked;

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            // When the controller refuses the update, neither the base update nor the enable state
            // of the address box is touched.
            if (!information.CanDoUpdateUI(this.UuiController))
            {
                return;
            }
            base.DoUpdateUI(information);
            this.emailAddressTextBox.Enabled = this.sendToEMailControl.Checked;
        }

        private void sendToNorvoFenSupportControl_CheckedChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void sendToEMailControl_CheckedChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);
            if (this.sendToEMailControl.Checked)
            {
                this.emailAddressTextBox.Focus();
            }
        }

        private void emailAddressTextBox_EditValueChanged(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        /// <summary>
        /// One update at load brings the address box's enabled state in line with the default
        /// support selection.
        /// </summary>
        private void SendProjectChangeReceiverControl_Load(object sender, System.EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip controller, so disposing it releases that as well.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(SendProjectChangeReceiverControl));
            this.sendToNorvoFenSupportControl = new MyCheckEdit();
            this.sendToEMailControl = new MyCheckEdit();
            this.emailAddressTextBox = new MyTextEdit();
            this.includeAssetsCheckBox = new MyCheckEdit();
            this.toolTipController = new MyToolTipController(this.components);
            this.mySimpleSvgPictureControl2 = new MySimpleSvgPictureControl();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)this.sendToNorvoFenSupportControl.Properties).BeginInit();
            ((ISupportInitialize)this.sendToEMailControl.Properties).BeginInit();
            ((ISupportInitialize)this.emailAddressTextBox).BeginInit();
            ((ISupportInitialize)this.emailAddressTextBox.Properties).BeginInit();
            ((ISupportInitialize)this.includeAssetsCheckBox.Properties).BeginInit();
            ((ISupportInitialize)this.myNormalTablePanel1).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sendToNorvoFenSupportControl
            // 
            this.myNormalTablePanel1.SetColumn(this.sendToNorvoFenSupportControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.sendToNorvoFenSupportControl, 2);
            this.sendToNorvoFenSupportControl.Dock = DockStyle.Top;
            this.sendToNorvoFenSupportControl.EditValue = true;
            this.sendToNorvoFenSupportControl.Location = new Point(0, 0);
            this.sendToNorvoFenSupportControl.Name = "sendToNorvoFenSupportControl";
            this.sendToNorvoFenSupportControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.sendToNorvoFenSupportControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.sendToNorvoFenSupportControl.Properties.Appearance.Options.UseFont = true;
            this.sendToNorvoFenSupportControl.Properties.Appearance.Options.UseForeColor = true;
            this.sendToNorvoFenSupportControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.sendToNorvoFenSupportControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sendToNorvoFenSupportControl.Properties.AutoWidth = true;
            this.sendToNorvoFenSupportControl.Properties.Caption = "NorvoFen-Support";
            this.sendToNorvoFenSupportControl.Properties.CheckStyle = CheckStyles.Default;
            this.sendToNorvoFenSupportControl.Properties.RadioGroupIndex = 1;
            this.myNormalTablePanel1.SetRow(this.sendToNorvoFenSupportControl, 0);
            this.sendToNorvoFenSupportControl.Size = new Size(265, 17);
            this.sendToNorvoFenSupportControl.TabIndex = 0;
            this.sendToNorvoFenSupportControl.CheckedChanged += new System.EventHandler(this.sendToNorvoFenSupportControl_CheckedChanged);
            // 
            // sendToEMailControl
            // 
            this.myNormalTablePanel1.SetColumn(this.sendToEMailControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.sendToEMailControl, 2);
            this.sendToEMailControl.Dock = DockStyle.Top;
            this.sendToEMailControl.Location = new Point(0, 24);
            this.sendToEMailControl.Margin = new Padding(0, 0, 0, 4);
            this.sendToEMailControl.Name = "sendToEMailControl";
            this.sendToEMailControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.sendToEMailControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.sendToEMailControl.Properties.Appearance.Options.UseFont = true;
            this.sendToEMailControl.Properties.Appearance.Options.UseForeColor = true;
            this.sendToEMailControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.sendToEMailControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.sendToEMailControl.Properties.AutoWidth = true;
            this.sendToEMailControl.Properties.Caption = "Anderer Empfänger:";
            this.sendToEMailControl.Properties.CheckStyle = CheckStyles.Default;
            this.sendToEMailControl.Properties.RadioGroupIndex = 1;
            this.myNormalTablePanel1.SetRow(this.sendToEMailControl, 1);
            this.sendToEMailControl.Size = new Size(265, 17);
            this.sendToEMailControl.TabIndex = 1;
            this.sendToEMailControl.TabStop = false;
            this.sendToEMailControl.CheckedChanged += new System.EventHandler(this.sendToEMailControl_CheckedChanged);
            // 
            // emailAddressTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.emailAddressTextBox, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.emailAddressTextBox, 2);
            this.emailAddressTextBox.Dock = DockStyle.Top;
            this.emailAddressTextBox.Location = new Point(21, 45);
            this.emailAddressTextBox.Margin = new Padding(21, 0, 0, 14);
            this.emailAddressTextBox.Name = "emailAddressTextBox";
            this.emailAddressTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.emailAddressTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.emailAddressTextBox.Properties.Appearance.Options.UseFont = true;
            this.emailAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.emailAddressTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.emailAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.emailAddressTextBox.Properties.AutoHeight = false;
            this.emailAddressTextBox.Properties.NullValuePrompt = "E-Mail";
            this.emailAddressTextBox.Properties.ShowNullValuePrompt =
                ShowNullValuePromptOptions.EmptyValue |
                ShowNullValuePromptOptions.EditorFocused |
                ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.emailAddressTextBox, 2);
            this.emailAddressTextBox.Size = new Size(244, 30);
            this.emailAddressTextBox.TabIndex = 2;
            this.emailAddressTextBox.EditValueChanged += new System.EventHandler(this.emailAddressTextBox_EditValueChanged);
            // 
            // includeAssetsCheckBox
            // 
            this.myNormalTablePanel1.SetColumn(this.includeAssetsCheckBox, 0);
            this.includeAssetsCheckBox.Dock = DockStyle.Top;
            this.includeAssetsCheckBox.EditValue = true;
            this.includeAssetsCheckBox.Location = new Point(0, 89);
            this.includeAssetsCheckBox.Margin = new Padding(0);
            this.includeAssetsCheckBox.Name = "includeAssetsCheckBox";
            this.includeAssetsCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.includeAssetsCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.includeAssetsCheckBox.Properties.Appearance.Options.UseFont = true;
            this.includeAssetsCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.includeAssetsCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.includeAssetsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.includeAssetsCheckBox.Properties.AutoWidth = true;
            this.includeAssetsCheckBox.Properties.Caption = "Bilder und Dateien auch senden";
            this.myNormalTablePanel1.SetRow(this.includeAssetsCheckBox, 3);
            this.includeAssetsCheckBox.Size = new Size(249, 17);
            this.includeAssetsCheckBox.TabIndex = 3;
            // 
            // mySimpleSvgPictureControl2
            // 
            this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl2, 1);
            this.mySimpleSvgPictureControl2.Dock = DockStyle.Top;
            this.mySimpleSvgPictureControl2.Font = new Font("Segoe UI", 10F);
            this.mySimpleSvgPictureControl2.ImageBackColor = Color.FromArgb(250, 250, 250);
            this.mySimpleSvgPictureControl2.ImageForeColor = Color.FromArgb(106, 106, 106);
            this.mySimpleSvgPictureControl2.Location = new Point(249, 89);
            this.mySimpleSvgPictureControl2.Margin = new Padding(0);
            this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl2, 3);
            this.mySimpleSvgPictureControl2.Size = new Size(16, 16);
            this.mySimpleSvgPictureControl2.SvgImage = (SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            this.mySimpleSvgPictureControl2.TabIndex = 4;
            this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            this.toolTipController.SetTitle(this.mySimpleSvgPictureControl2, "Deaktivieren Sie diese Option bei vielen Bildern und/oder einer langsamen Internetanbindung");
            this.mySimpleSvgPictureControl2.TryFixHighDpiErrors = true;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F)
            });
            this.myNormalTablePanel1.Controls.Add(this.sendToNorvoFenSupportControl);
            this.myNormalTablePanel1.Controls.Add(this.sendToEMailControl);
            this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl2);
            this.myNormalTablePanel1.Controls.Add(this.emailAddressTextBox);
            this.myNormalTablePanel1.Controls.Add(this.includeAssetsCheckBox);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(16, 16);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.myNormalTablePanel1.Size = new Size(265, 106);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // SendProjectChangeReceiverControl
            // 
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(297, 138);
            this.Name = "SendProjectChangeReceiverControl";
            this.Padding = new Padding(16);
            this.Size = new Size(297, 138);
            this.Load += new System.EventHandler(this.SendProjectChangeReceiverControl_Load);
            ((ISupportInitialize)this.sendToNorvoFenSupportControl.Properties).EndInit();
            ((ISupportInitialize)this.sendToEMailControl.Properties).EndInit();
            ((ISupportInitialize)this.emailAddressTextBox.Properties).EndInit();
            ((ISupportInitialize)this.emailAddressTextBox).EndInit();
            ((ISupportInitialize)this.includeAssetsCheckBox.Properties).EndInit();
            ((ISupportInitialize)this.myNormalTablePanel1).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
