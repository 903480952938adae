using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Project.Moving
{
    public class ConfigureSqlServerConnectionUserControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase,
        IMoveConfigurationControl
    {
        private bool _serversFilled;

        private System.ComponentModel.IContainer components = null;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit userNameTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelForName;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit passwordTextBox;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit databaseComboBox;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit authenticationComboBox;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit serverNameComboBox;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNewDB;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonRefresh;
        private ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl3;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl4;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        public ConfigureSqlServerConnectionUserControl()
        {
            InitializeComponent();
        }


        #region IMoveConfigurationControl Member

        public bool IsSameAs(IMoveConfigurationControl other)
        {
            ConfigureSqlServerConnectionUserControl myOther = other as ConfigureSqlServerConnectionUserControl;
            if (myOther == null)
                return false;

            return string.Compare(serverNameComboBox.Text.Trim(), myOther.serverNameComboBox.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
                && string.Compare(databaseComboBox.Text.Trim(), myOther.databaseComboBox.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        public bool IsValid(bool ignoreDB)
        {
            return serverNameComboBox.Text.Trim().Length > 0 && (ignoreDB || databaseComboBox.SelectedIndex >= 0 || databaseComboBox.Text.Trim().Length > 0);
        }

        public NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving.IMoveConfiguration Configuration
        {
            get
            {
                if (!IsValid(true))
                    return null;


                Microsoft.Data.SqlClient.SqlConnectionStringBuilder c = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder()
                {
                    TrustServerCertificate = true,
                    DataSource = serverNameComboBox.Text.Trim(),
                    InitialCatalog = string.IsNullOrEmpty(databaseComboBox.Text.Trim()) ? string.Empty : databaseComboBox.Text.Trim(),
                };

                if (authenticationComboBox.SelectedIndex == 0)
                {
                    c.IntegratedSecurity = true;
                }
                else
                {
                    c.IntegratedSecurity = false;
                    c.UserID = userNameTextBox.Text.Trim();
                    c.Password = passwordTextBox.Text.Trim();
                }

                RuntimeBusinessLogic.Webbing.Projects.Moving.SqlServerMoveConfiguration config = new RuntimeBusinessLogic.Webbing.Projects.Moving.SqlServerMoveConfiguration();
                config.Initialize(c);

                return config;
            }
            set
            {
                if (value == null)
                {
                    serverNameComboBox.Text = null;
                    databaseComboBox.SelectedIndex = -1;
                }
                else
                {
                    Microsoft.Data.SqlClient.SqlConnectionStringBuilder c = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(value.DataQuerier?.ConnectionString?.ConnectionString)
                    {
                        TrustServerCertificate = true
                    };

                    serverNameComboBox.Text = c.DataSource;
                    databaseComboBox.Text = c.InitialCatalog;

                    if (c.IntegratedSecurity)
                    {
                        authenticationComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        authenticationComboBox.SelectedIndex = 1;
                        userNameTextBox.Text = c.UserID;
                        passwordTextBox.Text = c.Password;
                    }
                }

                PerformUpdateUI();
            }
        }

        public void SaveSettings()
        {
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(Parent?.Name + "MoveWizard.Sql.ServerName", serverNameComboBox.Text);
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(Parent?.Name + "MoveWizard.Sql.Authentication", authenticationComboBox.SelectedIndex);
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(Parent?.Name + "MoveWizard.Sql.UserName", userNameTextBox.Text);
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(Parent?.Name + "MoveWizard.Sql.Password", Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.EncryptString(passwordTextBox.Text));
            Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(Parent?.Name + "MoveWizard.Sql.Database", databaseComboBox.SelectedIndex);
        }

        public void RestoreSettings()
        {
            serverNameComboBox.Text = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(Parent?.Name + "MoveWizard.Sql.ServerName", serverNameComboBox.Text) as string;
            authenticationComboBox.SelectedIndex = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(Parent?.Name + "MoveWizard.Sql.Authentication", 0));
            userNameTextBox.Text = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(Parent?.Name + "MoveWizard.Sql.UserName", userNameTextBox.Text) as string;
            passwordTextBox.Text = Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.DecryptString(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(Parent?.Name + "MoveWizard.Sql.Password", Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.EncryptString(passwordTextBox.Text)) as string, false);
            PerformUpdateUI();

            if (databaseComboBox.Enabled)
                databaseComboBox_DropDown(null, EventArgs.Empty);

            int selectedIndex = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(Parent?.Name + "MoveWizard.Sql.Database", databaseComboBox.SelectedIndex));
            if (selectedIndex < databaseComboBox.Properties.Items.Count)
                databaseComboBox.SelectedIndex = selectedIndex;
        }

        public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
                return;

            base.DoUpdateUI(information);

            userNameTextBox.Enabled = passwordTextBox.Enabled = authenticationComboBox.SelectedIndex == 1;
            databaseComboBox.Enabled = buttonNewDB.Enabled = authenticationComboBox.SelectedIndex == 0 || userNameTextBox.Text.Trim().Length > 0;
        }

        #endregion


        private void serverNameTextBox_TextChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
            databaseComboBox.Properties.Items.Clear();
        }

        private void authenticationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void userNameTextBox_TextChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void databaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void databaseComboBox_DropDown(object sender, EventArgs e)
        {
            if (databaseComboBox.Properties.Items.Count > 0 || string.IsNullOrEmpty(serverNameComboBox.Text.Trim()))
                return;

            using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this))
            {
                Microsoft.Data.SqlClient.SqlConnectionStringBuilder c = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder()
                {
                    TrustServerCertificate = true,
                    DataSource = serverNameComboBox.Text.Trim(),
                };

                if (authenticationComboBox.SelectedIndex == 0)
                {
                    c.IntegratedSecurity = true;
                }
                else
                {
                    c.IntegratedSecurity = false;
                    c.UserID = userNameTextBox.Text.Trim();
                    c.Password = passwordTextBox.Text.Trim();
                }

                try
                {
                    using (Microsoft.Data.SqlClient.SqlConnection connection = new Microsoft.Data.SqlClient.SqlConnection(c.ConnectionString))
                    {
                        connection.Open();
                        System.Data.DataTable table = connection.GetSchema("Databases");
                        connection.Close();

                        List<string> list = new List<string>();
                        foreach (System.Data.DataRow row in table.Rows)
                        {
                            string database = (string)row["database_name"];

                            if (string.Equals(database, "master", StringComparison.InvariantCultureIgnoreCase))
                                continue;
                            if (string.Equals(database, "model", StringComparison.InvariantCultureIgnoreCase))
                                continue;
                            if (string.Equals(database, "msdb", StringComparison.InvariantCultureIgnoreCase))
                                continue;
                            if (string.Equals(database, "tempdb", StringComparison.InvariantCultureIgnoreCase))
                                continue;

                            list.Add(database);
                        }

                        list.Sort();
                        foreach (string s in list)
                            databaseComboBox.Properties.Items.Add(s);
                    }
                }
                catch (Microsoft.Data.SqlClient.SqlException ex)
                {
                    NorvoFen.CommonInterfaces.LogAndTraceHelper.LogWarn(ex, $"Ignoring SQL exception when accessing server „{serverNameComboBox.Text.Trim()}“.");
                }
            }
        }

        private void configureSqlServerConnectionUserControl_Load(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void buttonNewDB_Click(object sender, EventArgs e)
        {
            using (NewSqlServerDatabaseForm frm = new NewSqlServerDatabaseForm())
            {
                List<string> list = new List<string>()
                {
                    "master",
                    "model",
                    "msdb",
                    "tempdb",
                };

                foreach (string s in databaseComboBox.Properties.Items)
                {
                    list.Add(s);
                }

                frm.Initialize(list.ToArray());

                if (frm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;

                Configuration?.DataQuerier?.ExecuteNonQuery(@"CREATE DATABASE [" + frm.NewDatabaseName?.Replace("]", "]]") + "]");

                databaseComboBox.Properties.Items.Clear();
                databaseComboBox_DropDown(null, EventArgs.Empty);
                databaseComboBox.Text = frm.NewDatabaseName;
                PerformUpdateUI();
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            databaseComboBox.Properties.Items.Clear();
            databaseComboBox_DropDown(null, EventArgs.Empty);
            PerformUpdateUI();
        }

        private void serverNameComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void serverNameComboBox_DropDown(object sender, EventArgs e)
        {
            checkFillServers();
        }

        private void checkFillServers()
        {
            if (_serversFilled)
                return;

            using (new Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursor(this, Zeta.VoyagerLibrary.Core.WinForms.Common.WaitCursorOption.UseHourglassCursor))
            {
                _serversFilled = true;

                var sqlBrowserClient = new Tools.SqlBrowserClient.SqlBrowserClient();
                List<Tools.SqlBrowserClient.SqlInstance> instances = sqlBrowserClient.GetInstances();

                List<string> list = new List<string>();
                foreach (var (MachineName, InstanceName, IsClustered, Version,stcpPort, Np) in instances)
                {
                    list.Add(string.IsNullOrEmpty(InstanceName) ? MachineName : MachineName + "\\" + InstanceName);
                }

                list.Sort();
                serverNameComboBox.Properties.Items.AddRange(list.Cast<object>().ToArray());
            }
        }

        private void serverNameComboBox_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            checkFillServers();
        }

        private void databaseComboBox_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            databaseComboBox_DropDown(null, EventArgs.Empty);
        }

        #region Vom Komponenten-Designer generierter Code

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

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureSqlServerConnectionUserControl));
            this.userNameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.labelForName = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl2 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.passwordTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.databaseComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.authenticationComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.serverNameComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.buttonNewDB = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonRefresh = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.toolTipController1 = new ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(this.components);
            this.labelControl3 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl4 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.myNormalTablePanel1.SetColumn(this.userNameTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.userNameTextBox, 3);
            this.userNameTextBox.Location = new System.Drawing.Point(114, 74);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.userNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.userNameTextBox.Properties.Appearance.Options.UseFont = true;
            this.userNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.userNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.userNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.userNameTextBox.Properties.AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.userNameTextBox.Properties)).NullValuePrompt = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.userNameTextBox.Properties)).ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.userNameTextBox, 2);
            this.userNameTextBox.Size = new System.Drawing.Size(282, 30);
            this.userNameTextBox.TabIndex = 5;
            this.userNameTextBox.EditValueChanged += new System.EventHandler(this.userNameTextBox_TextChanged);
            // 
            // labelForName
            // 
            this.labelForName.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelForName.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelForName.Appearance.Options.UseFont = true;
            this.labelForName.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelForName, 0);
            this.labelForName.IsGrayed = false;
            this.labelForName.Location = new System.Drawing.Point(21, 80);
            this.labelForName.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            this.labelForName.Name = "labelForName";
            this.myNormalTablePanel1.SetRow(this.labelForName, 2);
            this.labelForName.Size = new System.Drawing.Size(85, 17);
            this.labelForName.TabIndex = 4;
            this.labelForName.Text = "&Benutzername:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(21, 117);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(21, 3, 8, 3);
            this.labelControl1.Name = "labelControl1";
            this.myNormalTablePanel1.SetRow(this.labelControl1, 3);
            this.labelControl1.Size = new System.Drawing.Size(58, 17);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "&Kennwort:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
            this.labelControl2.IsGrayed = false;
            this.labelControl2.Location = new System.Drawing.Point(0, 6);
            this.labelControl2.Name = "labelControl2";
            this.myNormalTablePanel1.SetRow(this.labelControl2, 0);
            this.labelControl2.Size = new System.Drawing.Size(72, 17);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "&Servername:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.myNormalTablePanel1.SetColumn(this.passwordTextBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.passwordTextBox, 3);
            this.passwordTextBox.EditValue = "";
            this.passwordTextBox.Location = new System.Drawing.Point(114, 111);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.passwordTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.passwordTextBox.Properties.Appearance.Options.UseFont = true;
            this.passwordTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.passwordTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.passwordTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.passwordTextBox.Properties.AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.passwordTextBox.Properties)).NullValuePrompt = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.passwordTextBox.Properties)).PasswordChar = '●';
            ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)(this.passwordTextBox.Properties)).ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.passwordTextBox, 3);
            this.passwordTextBox.Size = new System.Drawing.Size(282, 30);
            this.passwordTextBox.TabIndex = 7;
            this.passwordTextBox.EditValueChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // databaseComboBox
            // 
            this.databaseComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.myNormalTablePanel1.SetColumn(this.databaseComboBox, 1);
            this.databaseComboBox.DisplayMember = null;
            this.databaseComboBox.Location = new System.Drawing.Point(114, 148);
            this.databaseComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.databaseComboBox.Name = "databaseComboBox";
            this.databaseComboBox.Properties.AllowFocused = false;
            this.databaseComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.databaseComboBox.Properties.Appearance.Options.UseFont = true;
            this.databaseComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.databaseComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.databaseComboBox.Properties.AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.databaseComboBox.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.databaseComboBox.Properties)).DropDownRows = 20;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.databaseComboBox.Properties)).NullValuePrompt = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.databaseComboBox.Properties)).ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.databaseComboBox.Properties)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.databaseComboBox, 4);
            this.databaseComboBox.Size = new System.Drawing.Size(220, 30);
            this.databaseComboBox.TabIndex = 9;
            this.databaseComboBox.SelectedIndexChanged += new System.EventHandler(this.databaseComboBox_SelectedIndexChanged);
            this.databaseComboBox.Popup += new System.EventHandler(this.databaseComboBox_DropDown);
            this.databaseComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.databaseComboBox_QueryPopUp);
            // 
            // authenticationComboBox
            // 
            this.authenticationComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.myNormalTablePanel1.SetColumn(this.authenticationComboBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.authenticationComboBox, 3);
            this.authenticationComboBox.DisplayMember = null;
            this.authenticationComboBox.Location = new System.Drawing.Point(114, 37);
            this.authenticationComboBox.Name = "authenticationComboBox";
            this.authenticationComboBox.Properties.AllowFocused = false;
            this.authenticationComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.authenticationComboBox.Properties.Appearance.Options.UseFont = true;
            this.authenticationComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.authenticationComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.authenticationComboBox.Properties.AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.authenticationComboBox.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.authenticationComboBox.Properties)).DropDownRows = 20;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.authenticationComboBox.Properties)).Items.AddRange(new object[] {
            "Windows-Authentifizierung",
            "SQL-Server-Authentifizierung"});
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.authenticationComboBox.Properties)).NullValuePrompt = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.authenticationComboBox.Properties)).ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.authenticationComboBox.Properties)).TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.authenticationComboBox, 1);
            this.authenticationComboBox.Size = new System.Drawing.Size(282, 30);
            this.authenticationComboBox.TabIndex = 3;
            this.authenticationComboBox.SelectedIndexChanged += new System.EventHandler(this.authenticationComboBox_SelectedIndexChanged);
            // 
            // serverNameComboBox
            // 
            this.serverNameComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.myNormalTablePanel1.SetColumn(this.serverNameComboBox, 1);
            this.myNormalTablePanel1.SetColumnSpan(this.serverNameComboBox, 3);
            this.serverNameComboBox.DisplayMember = null;
            this.serverNameComboBox.Location = new System.Drawing.Point(114, 0);
            this.serverNameComboBox.Name = "serverNameComboBox";
            this.serverNameComboBox.Properties.AllowFocused = false;
            this.serverNameComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.serverNameComboBox.Properties.Appearance.Options.UseFont = true;
            this.serverNameComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.serverNameComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.serverNameComboBox.Properties.AutoHeight = false;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.serverNameComboBox.Properties)).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.serverNameComboBox.Properties)).DropDownRows = 20;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.serverNameComboBox.Properties)).NullValuePrompt = null;
            ((DevExpress.XtraEditors.Repository.RepositoryItemComboBox)(this.serverNameComboBox.Properties)).ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.myNormalTablePanel1.SetRow(this.serverNameComboBox, 0);
            this.serverNameComboBox.Size = new System.Drawing.Size(282, 30);
            this.serverNameComboBox.TabIndex = 1;
            this.serverNameComboBox.SelectedIndexChanged += new System.EventHandler(this.serverNameComboBox_SelectedIndexChanged);
            this.serverNameComboBox.Popup += new System.EventHandler(this.serverNameComboBox_DropDown);
            this.serverNameComboBox.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.serverNameComboBox_QueryPopUp);
            this.serverNameComboBox.TextChanged += new System.EventHandler(this.serverNameTextBox_TextChanged);
            // 
            // buttonNewDB
            // 
            this.buttonNewDB.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonNewDB.Appearance.Options.UseFont = true;
            this.buttonNewDB.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonNewDB.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonNewDB, 2);
            this.buttonNewDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNewDB.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNewDB.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonNewDB.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNewDB.ImageOptions.SvgImage")));
            this.buttonNewDB.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNewDB.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNewDB.Location = new System.Drawing.Point(339, 150);
            this.buttonNewDB.Margin = new System.Windows.Forms.Padding(0, 2, 5, 2);
            this.buttonNewDB.Name = "buttonNewDB";
            this.myNormalTablePanel1.SetRow(this.buttonNewDB, 4);
            this.buttonNewDB.Size = new System.Drawing.Size(26, 26);
            this.buttonNewDB.TabIndex = 10;
            this.buttonNewDB.ToolTip = "Neue Datenbank erstellen";
            this.buttonNewDB.WantDrawFocusRectangle = true;
            this.buttonNewDB.Click += new System.EventHandler(this.buttonNewDB_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonRefresh.Appearance.Options.UseFont = true;
            this.buttonRefresh.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonRefresh.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonRefresh, 3);
            this.buttonRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRefresh.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonRefresh.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRefresh.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonRefresh.ImageOptions.SvgImage")));
            this.buttonRefresh.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonRefresh.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonRefresh.Location = new System.Drawing.Point(370, 150);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.buttonRefresh.Name = "buttonRefresh";
            this.myNormalTablePanel1.SetRow(this.buttonRefresh, 4);
            this.buttonRefresh.Size = new System.Drawing.Size(26, 26);
            this.buttonRefresh.TabIndex = 11;
            this.buttonRefresh.ToolTip = "Datenbankliste aktualisieren";
            this.buttonRefresh.WantDrawFocusRectangle = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl3, 0);
            this.labelControl3.IsGrayed = false;
            this.labelControl3.Location = new System.Drawing.Point(0, 154);
            this.labelControl3.Name = "labelControl3";
            this.myNormalTablePanel1.SetRow(this.labelControl3, 4);
            this.labelControl3.Size = new System.Drawing.Size(65, 17);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "&Datenbank:";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelControl4, 0);
            this.labelControl4.IsGrayed = false;
            this.labelControl4.Location = new System.Drawing.Point(0, 43);
            this.labelControl4.Name = "labelControl4";
            this.myNormalTablePanel1.SetRow(this.labelControl4, 1);
            this.labelControl4.Size = new System.Drawing.Size(100, 17);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "&Authentifizierung:";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonNewDB);
            this.myNormalTablePanel1.Controls.Add(this.buttonRefresh);
            this.myNormalTablePanel1.Controls.Add(this.databaseComboBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl3);
            this.myNormalTablePanel1.Controls.Add(this.labelForName);
            this.myNormalTablePanel1.Controls.Add(this.labelControl1);
            this.myNormalTablePanel1.Controls.Add(this.serverNameComboBox);
            this.myNormalTablePanel1.Controls.Add(this.labelControl4);
            this.myNormalTablePanel1.Controls.Add(this.labelControl2);
            this.myNormalTablePanel1.Controls.Add(this.passwordTextBox);
            this.myNormalTablePanel1.Controls.Add(this.authenticationComboBox);
            this.myNormalTablePanel1.Controls.Add(this.userNameTextBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 30F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(396, 193);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ConfigureSqlServerConnectionUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ConfigureSqlServerConnectionUserControl";
            this.Size = new System.Drawing.Size(396, 193);
            this.Load += new System.EventHandler(this.configureSqlServerConnectionUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
