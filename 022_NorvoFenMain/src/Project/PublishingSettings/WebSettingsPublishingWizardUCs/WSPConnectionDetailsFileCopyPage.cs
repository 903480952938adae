/*
 * Holds a wizard page that gathers settings for publishing by file copy: the site's public web
 * address, a destination folder and an optional user name and password. The host sets
 * PublishingServer and the WwwAddressHolder before calling Initialize, which loads the server's
 * values into the controls. FillControlsToItem writes them back through
 * storeToPublishingServerObject, which also takes the server name from the folder path.
 * ValidateContent checks the address and folder, and the test button runs a test dialog on a
 * separate server object built from the current inputs. DoUpdateUI recomputes which controls are
 * enabled whenever the folder text or the account check box changes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using System.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using Resources = NorvoFen.Main.Properties.Resources;
using UserControl = NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.MyUserControl;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    /// <summary>
    /// Implements IWspWizardPageContent so the wizard can drive the page through Initialize,
    /// OnWantNext, ValidateContent and the PublishingServer and WwwAddressHolder properties.
    /// </summary>
    public class WSPConnectionDetailsFileCopyPage : DevExpressXtraUserControlBase, IWspWizardPageContent
    {
        /// <summary>
        /// Result of the last test dialog; callers can also overwrite it through TestFailed.
        /// </summary>
        private bool _testFailed;
        /// <summary>
        /// Becomes true once the test dialog has closed and stays true after that.
        /// </summary>
        private bool _testPerformed;
        /// <summary>
        /// The server object being edited. It must be set before Initialize, FillControlsToItem or
        /// a test, because all of them dereference it.
        /// </summary>
        private WebPublishingServer _currentPublishingServer;

        // ReSharper disable once InconsistentNaming

        public WSPConnectionDetailsFileCopyPage()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasTestPerformed
        {
            get { return _testPerformed; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TestFailed
        {
            get { return _testFailed; }
            set { _testFailed = value; }
        }

        /// <summary>
        /// Loads the controls first so that the UI update sees the loaded folder text and check
        /// state when it sets which controls are enabled.
        /// </summary>
        public void Initialize()
        {
            FillItemToControls();
            PerformUpdateUI(null);
            textBoxFolder.Focus();
        }

        /// <summary>
        /// Returns true unconditionally; the input checks live in ValidateContent instead.
        /// </summary>
        public bool OnWantNext()
        {
            return true;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer
        {
            get { return _currentPublishingServer; }
            set { _currentPublishingServer = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

        /// <summary>
        /// The test button is enabled only if the folder text is not blank: "  " trims to length 0
        /// and disables it. The credential boxes follow the check box.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                buttonTestConnection.Enabled = textBoxFolder.Text.Trim().Length > 0;
                textBoxUserName.Enabled = checkEditUseOtherUserAccount.Checked;
                textBoxPassword.Enabled = checkEditUseOtherUserAccount.Checked;
            }
        }

        /// <summary>
        /// The body is skipped in design mode, so the designer never dereferences the server object
        /// or the address holder.
        /// </summary>
        public override void FillItemToControls()
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                base.FillItemToControls();
                wwwAddressTextBox.Text = WwwHelper.MakeDisplayableWwwAddress(((IWspWizardPageContent)this).WwwAddressHolder.WwwAddress);
                textBoxFolder.Text = _currentPublishingServer.ServerFolder;
                // Only a non-empty user name ticks the check box. An empty one leaves the check
                // box and both credential boxes as they were.
                if (!string.IsNullOrEmpty(_currentPublishingServer.UserName))
                {
                    checkEditUseOtherUserAccount.Checked = true;
                    textBoxUserName.Text = _currentPublishingServer.UserName;
                    textBoxPassword.Text = _currentPublishingServer.Password;
                }
            }
        }

        /// <summary>
        /// Writes the trimmed address back in its real form, then copies the folder and credentials
        /// into the edited server.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            ((IWspWizardPageContent)this).WwwAddressHolder.WwwAddress = WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim());
            storeToPublishingServerObject(_currentPublishingServer);
        }

        /// <summary>
        /// Both checks always run, so the user may see two warnings in a row. The method returns
        /// false if either check fails.
        /// </summary>
        public bool ValidateContent()
        {
            bool isDone = true;
            if (!WwwHelper.IsValidEnteredWwwAddress(wwwAddressTextBox.Text.Trim()))
            {
                isDone = false;
                notifyAboutValidationError(Resources.Str_WebSettingsForm_EnsureHttp);
            }
            if (string.IsNullOrEmpty(textBoxFolder.Text.Trim()))
            {
                isDone = false;
                notifyAboutValidationError(Resources.SR_WSPConnectionDetailsFileCopyPage_PleaseEnterDestinationFolder);
            }
            return isDone;
        }

        /// <summary>
        /// Unchecking clears both credential boxes, so the next store writes an empty user name and
        /// password.
        /// </summary>
        private void checkEditUseOtherUserAccount_CheckedChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                if (!checkEditUseOtherUserAccount.Checked)
                {
                    textBoxUserName.Text = string.Empty;
                    textBoxPassword.Text = string.Empty;
                }
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// The test uses a new server object, so the edited server is left unchanged, though the
        /// address holder is updated. The containing form must implement IWwwAddressHolder or the
        /// cast throws. If the dialog throws, _testPerformed stays false.
        /// </summary>
        private void buttonTestConnection_Click(object sender, EventArgs e)
        {
            using (TestConnectionForm form = new TestConnectionForm())
            {
                WebPublishingServer publishingServer = new WebPublishingServer(AppHost.MainHost.Instance.Project);
                ((IWspWizardPageContent)this).WwwAddressHolder.WwwAddress = WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim());
                storeToPublishingServerObject(publishingServer);
                form.Initialize(publishingServer, (IWwwAddressHolder)FindForm());
                form.ShowDialog(this);
                _testFailed = form.TestFailed;
            }
            _testPerformed = true;
        }

        private void textBoxFolder_TextChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Puts focus back on the folder box each time the page's visibility changes.
        /// </summary>
        private void WSPConnectionDetailsFileCopyPage_VisibleChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                textBoxFolder.Focus();
            }
        }

        /// <summary>
        /// Copies the trimmed inputs into the given server object. The protocol is always taken
        /// from _currentPublishingServer, even when the target is a different object. ServerName is
        /// set to the drive or share part of the folder path.
        /// </summary>
        private void storeToPublishingServerObject(WebPublishingServer publishingServer)
        {
            publishingServer.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.UploadSizeBlockOptimized;
            publishingServer.WebPublishingProtocol = _currentPublishingServer.WebPublishingProtocol;
            var destinationPath = textBoxFolder.Text.Trim();
            publishingServer.ServerName = ZetaShortPaths.ZspPathHelper.GetDriveOrShare(destinationPath);
            publishingServer.ServerFolder = destinationPath;
            publishingServer.UserName = textBoxUserName.Text.Trim();
            publishingServer.Password = textBoxPassword.Text.Trim();
        }

        #region save/validate

        /// <summary>
        /// Shows a modal warning with only an OK button and the application title as caption.
        /// </summary>
        private void notifyAboutValidationError(string message)
        {
            MainHost.Instance.MessageBoxShow(this, message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion

        /// <summary>
        /// The button that opens the site is visible only while the entry is a valid web address.
        /// </summary>
        private void wwwAddressTextBox_EditValueChanged(object sender, EventArgs e)
        {
            wwwAddressTextBox.Properties.Buttons[0].Visible = WwwHelper.IsValidEnteredWwwAddress(wwwAddressTextBox.Text.Trim());
        }

        /// <summary>
        /// Converts the entry to its real address form and hands it to the shell to open.
        /// </summary>
        private void wwwAddressTextBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            MainHost.Instance.ShellExecute(WwwHelper.MakeRealWwwAddress(wwwAddressTextBox.Text.Trim()));
        }

        /// <summary>
        /// The dialog starts at the current folder only if that folder exists. Cancelling keeps the
        /// text unchanged. Accepting sets the text, which raises TextChanged and refreshes the test
        /// button.
        /// </summary>
        private void textBoxFolder_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                folderDialog.Description = Resources.SR_WSPConnectionDetailsFileCopyPage_ChoosePublishingDestination;
                folderDialog.ShowNewFolderButton = true;
                if (!string.IsNullOrEmpty(textBoxFolder.Text.Trim()) && Directory.Exists(textBoxFolder.Text.Trim()))
                {
                    folderDialog.SelectedPath = textBoxFolder.Text.Trim();
                }
                if (folderDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFolder.Text = folderDialog.SelectedPath;
                }
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private MySimpleButton buttonTestConnection;
        private MyTextEdit textBoxPassword;
        private MyLabelControl label6;
        private MyTextEdit textBoxUserName;
        private MyLabelControl label5;
        private MyButtonEdit textBoxFolder;
        private MyLabelControl label2;
        private MyCheckEdit checkEditUseOtherUserAccount;
        private System.Windows.Forms.Panel panel2;
        private MyButtonEdit wwwAddressTextBox;
        private MyLabelControl myLabelControl1;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base class release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a nine-row table: the address label and box, the folder label and box, the
        /// account check box, the user name and password rows, and the test button, which sits in a
        /// nested table with a fixed 93-pixel column. It also wires each event handler.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSPConnectionDetailsFileCopyPage));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            buttonTestConnection = new MySimpleButton();
            textBoxPassword = new MyTextEdit();
            label6 = new MyLabelControl();
            textBoxUserName = new MyTextEdit();
            label5 = new MyLabelControl();
            textBoxFolder = new MyButtonEdit();
            label2 = new MyLabelControl();
            checkEditUseOtherUserAccount = new MyCheckEdit();
            panel2 = new System.Windows.Forms.Panel();
            myNormalTablePanel2 = new MyNormalTablePanel();
            myLabelControl1 = new MyLabelControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            wwwAddressTextBox = new MyButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(textBoxPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditUseOtherUserAccount.Properties)).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(wwwAddressTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(wwwAddressTextBox.Properties)).BeginInit();
            SuspendLayout();
            // 
            // buttonTestConnection
            // 
            buttonTestConnection.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonTestConnection.Appearance.Options.UseFont = true;
            buttonTestConnection.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonTestConnection.AppearanceDisabled.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(buttonTestConnection, 0);
            buttonTestConnection.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonTestConnection.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonTestConnection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonTestConnection.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonTestConnection.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonTestConnection.Location = new System.Drawing.Point(0, 0);
            buttonTestConnection.Margin = new System.Windows.Forms.Padding(0);
            buttonTestConnection.Name = "buttonTestConnection";
            myNormalTablePanel1.SetRow(buttonTestConnection, 0);
            buttonTestConnection.Size = new System.Drawing.Size(93, 26);
            buttonTestConnection.TabIndex = 13;
            buttonTestConnection.Text = "&TESTEN";
            buttonTestConnection.WantDrawFocusRectangle = true;
            buttonTestConnection.Click += new System.EventHandler(buttonTestConnection_Click);
            // 
            // textBoxPassword
            // 
            myNormalTablePanel2.SetColumn(textBoxPassword, 1);
            textBoxPassword.Dock = System.Windows.Forms.DockStyle.Top;
            textBoxPassword.Location = new System.Drawing.Point(114, 184);
            textBoxPassword.Margin = new System.Windows.Forms.Padding(0, 0, 0, 21);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textBoxPassword.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textBoxPassword.Properties.Appearance.Options.UseFont = true;
            textBoxPassword.Properties.Appearance.Options.UseForeColor = true;
            textBoxPassword.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textBoxPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textBoxPassword.Properties.AutoHeight = false;
            textBoxPassword.Properties.NullValuePrompt = null;
            textBoxPassword.Properties.PasswordChar = '●';
            textBoxPassword.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel2.SetRow(textBoxPassword, 6);
            textBoxPassword.Size = new System.Drawing.Size(302, 30);
            textBoxPassword.TabIndex = 10;
            // 
            // label6
            // 
            label6.Appearance.BackColor = System.Drawing.Color.Transparent;
            label6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label6.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label6.Appearance.Options.UseBackColor = true;
            label6.Appearance.Options.UseFont = true;
            label6.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(label6, 0);
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.IsGrayed = false;
            label6.Location = new System.Drawing.Point(21, 190);
            label6.Margin = new System.Windows.Forms.Padding(21, 0, 8, 21);
            label6.Name = "label6";
            myNormalTablePanel2.SetRow(label6, 6);
            label6.Size = new System.Drawing.Size(58, 17);
            label6.TabIndex = 9;
            label6.Text = "&Kennwort:";
            // 
            // textBoxUserName
            // 
            myNormalTablePanel2.SetColumn(textBoxUserName, 1);
            textBoxUserName.Dock = System.Windows.Forms.DockStyle.Top;
            textBoxUserName.Location = new System.Drawing.Point(114, 147);
            textBoxUserName.Name = "textBoxUserName";
            textBoxUserName.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textBoxUserName.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textBoxUserName.Properties.Appearance.Options.UseFont = true;
            textBoxUserName.Properties.Appearance.Options.UseForeColor = true;
            textBoxUserName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textBoxUserName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textBoxUserName.Properties.AutoHeight = false;
            textBoxUserName.Properties.NullValuePrompt = null;
            textBoxUserName.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel2.SetRow(textBoxUserName, 5);
            textBoxUserName.Size = new System.Drawing.Size(302, 30);
            textBoxUserName.TabIndex = 8;
            // 
            // label5
            // 
            label5.Appearance.BackColor = System.Drawing.Color.Transparent;
            label5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label5.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label5.Appearance.Options.UseBackColor = true;
            label5.Appearance.Options.UseFont = true;
            label5.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(label5, 0);
            label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label5.IsGrayed = false;
            label5.Location = new System.Drawing.Point(21, 153);
            label5.Margin = new System.Windows.Forms.Padding(21, 0, 8, 7);
            label5.Name = "label5";
            myNormalTablePanel2.SetRow(label5, 5);
            label5.Size = new System.Drawing.Size(85, 17);
            label5.TabIndex = 7;
            label5.Text = "&Benutzername:";
            // 
            // textBoxFolder
            // 
            myNormalTablePanel2.SetColumn(textBoxFolder, 0);
            myNormalTablePanel2.SetColumnSpan(textBoxFolder, 2);
            textBoxFolder.Dock = System.Windows.Forms.DockStyle.Top;
            textBoxFolder.Location = new System.Drawing.Point(0, 79);
            textBoxFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            textBoxFolder.Name = "textBoxFolder";
            textBoxFolder.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            textBoxFolder.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textBoxFolder.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textBoxFolder.Properties.Appearance.Options.UseFont = true;
            textBoxFolder.Properties.Appearance.Options.UseForeColor = true;
            textBoxFolder.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textBoxFolder.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textBoxFolder.Properties.AutoHeight = false;
            editorButtonImageOptions2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions2.SvgImage")));
            serializableAppearanceObject5.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject5.Options.UseForeColor = true;
            serializableAppearanceObject5.Options.UseTextOptions = true;
            serializableAppearanceObject6.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject6.Options.UseForeColor = true;
            serializableAppearanceObject6.Options.UseTextOptions = true;
            serializableAppearanceObject7.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject7.Options.UseForeColor = true;
            serializableAppearanceObject7.Options.UseTextOptions = true;
            serializableAppearanceObject8.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject8.Options.UseForeColor = true;
            serializableAppearanceObject8.Options.UseTextOptions = true;
            textBoxFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Auswählen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            textBoxFolder.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            textBoxFolder.Properties.NullValuePrompt = null;
            textBoxFolder.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel2.SetRow(textBoxFolder, 3);
            textBoxFolder.Size = new System.Drawing.Size(416, 30);
            textBoxFolder.TabIndex = 4;
            textBoxFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(textBoxFolder_ButtonClick);
            textBoxFolder.TextChanged += new System.EventHandler(textBoxFolder_TextChanged);
            // 
            // label2
            // 
            label2.Appearance.BackColor = System.Drawing.Color.Transparent;
            label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label2.Appearance.Options.UseBackColor = true;
            label2.Appearance.Options.UseFont = true;
            label2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(label2, 0);
            myNormalTablePanel2.SetColumnSpan(label2, 2);
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.IsGrayed = false;
            label2.Location = new System.Drawing.Point(0, 58);
            label2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            label2.Name = "label2";
            myNormalTablePanel2.SetRow(label2, 2);
            label2.Size = new System.Drawing.Size(63, 17);
            label2.TabIndex = 3;
            label2.Text = "&Zielordner:";
            // 
            // checkEditUseOtherUserAccount
            // 
            myNormalTablePanel2.SetColumn(checkEditUseOtherUserAccount, 0);
            myNormalTablePanel2.SetColumnSpan(checkEditUseOtherUserAccount, 2);
            checkEditUseOtherUserAccount.Dock = System.Windows.Forms.DockStyle.Top;
            checkEditUseOtherUserAccount.Location = new System.Drawing.Point(0, 123);
            checkEditUseOtherUserAccount.Name = "checkEditUseOtherUserAccount";
            checkEditUseOtherUserAccount.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            checkEditUseOtherUserAccount.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            checkEditUseOtherUserAccount.Properties.Appearance.Options.UseFont = true;
            checkEditUseOtherUserAccount.Properties.Appearance.Options.UseForeColor = true;
            checkEditUseOtherUserAccount.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            checkEditUseOtherUserAccount.Properties.AppearanceDisabled.Options.UseForeColor = true;
            checkEditUseOtherUserAccount.Properties.AutoWidth = true;
            checkEditUseOtherUserAccount.Properties.Caption = "Auf Zielordner mit folgendem Benutzer verbinden:";
            myNormalTablePanel2.SetRow(checkEditUseOtherUserAccount, 4);
            checkEditUseOtherUserAccount.Size = new System.Drawing.Size(416, 17);
            checkEditUseOtherUserAccount.TabIndex = 6;
            checkEditUseOtherUserAccount.CheckedChanged += new System.EventHandler(checkEditUseOtherUserAccount_CheckedChanged);
            // 
            // panel2
            // 
            panel2.AutoSize = true;
            panel2.Controls.Add(myNormalTablePanel2);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(416, 303);
            panel2.TabIndex = 0;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSize = false;
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel2.Controls.Add(myLabelControl1);
            myNormalTablePanel2.Controls.Add(myNormalTablePanel1);
            myNormalTablePanel2.Controls.Add(wwwAddressTextBox);
            myNormalTablePanel2.Controls.Add(label6);
            myNormalTablePanel2.Controls.Add(label2);
            myNormalTablePanel2.Controls.Add(textBoxFolder);
            myNormalTablePanel2.Controls.Add(label5);
            myNormalTablePanel2.Controls.Add(textBoxPassword);
            myNormalTablePanel2.Controls.Add(textBoxUserName);
            myNormalTablePanel2.Controls.Add(checkEditUseOtherUserAccount);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel2.Size = new System.Drawing.Size(416, 303);
            myNormalTablePanel2.TabIndex = 14;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl1, 0);
            myNormalTablePanel2.SetColumnSpan(myLabelControl1, 2);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(0, 0);
            myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel2.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new System.Drawing.Size(82, 17);
            myLabelControl1.TabIndex = 0;
            myLabelControl1.Text = "&Web-Adresse:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel2.SetColumn(myNormalTablePanel1, 0);
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel2.SetColumnSpan(myNormalTablePanel1, 2);
            myNormalTablePanel1.Controls.Add(buttonTestConnection);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 235);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel2.SetRow(myNormalTablePanel1, 7);
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Size = new System.Drawing.Size(416, 26);
            myNormalTablePanel1.TabIndex = 14;
            // 
            // wwwAddressTextBox
            // 
            myNormalTablePanel2.SetColumn(wwwAddressTextBox, 0);
            myNormalTablePanel2.SetColumnSpan(wwwAddressTextBox, 2);
            wwwAddressTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            wwwAddressTextBox.Location = new System.Drawing.Point(0, 21);
            wwwAddressTextBox.Name = "wwwAddressTextBox";
            wwwAddressTextBox.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            wwwAddressTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            wwwAddressTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            wwwAddressTextBox.Properties.Appearance.Options.UseFont = true;
            wwwAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
            wwwAddressTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            wwwAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            wwwAddressTextBox.Properties.AutoHeight = false;
            editorButtonImageOptions1.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("editorButtonImageOptions1.SvgImage")));
            serializableAppearanceObject1.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject1.Options.UseForeColor = true;
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject2.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject2.Options.UseForeColor = true;
            serializableAppearanceObject2.Options.UseTextOptions = true;
            serializableAppearanceObject3.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject3.Options.UseForeColor = true;
            serializableAppearanceObject3.Options.UseTextOptions = true;
            serializableAppearanceObject4.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            serializableAppearanceObject4.Options.UseForeColor = true;
            serializableAppearanceObject4.Options.UseTextOptions = true;
            wwwAddressTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Öffnen", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            wwwAddressTextBox.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            wwwAddressTextBox.Properties.NullValuePrompt = "Öffentliche Adresse Ihrer Website";
            wwwAddressTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel2.SetRow(wwwAddressTextBox, 1);
            wwwAddressTextBox.Size = new System.Drawing.Size(416, 30);
            wwwAddressTextBox.TabIndex = 2;
            wwwAddressTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(wwwAddressTextBox_ButtonClick);
            wwwAddressTextBox.EditValueChanged += new System.EventHandler(wwwAddressTextBox_EditValueChanged);
            // 
            // WSPConnectionDetailsFileCopyPage
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel2);
            Name = "WSPConnectionDetailsFileCopyPage";
            Size = new System.Drawing.Size(416, 303);
            VisibleChanged += new System.EventHandler(WSPConnectionDetailsFileCopyPage_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(textBoxPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textBoxFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditUseOtherUserAccount.Properties)).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(wwwAddressTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(wwwAddressTextBox)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
