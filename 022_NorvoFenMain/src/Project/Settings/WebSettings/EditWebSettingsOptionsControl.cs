/*
 * Edits a web project's general options inside an EditWebSettingsForm: layout changing, online
 * shop, RSS feed, URL rewriting, project monitoring and auto-login without user management.
 * InitiallyFillLists loads admin users into the combo. FillItemToControls copies the project
 * settings into the controls and snapshots the RSS and monitoring states. FillControlsToItem
 * writes the controls back and acts only on the differences from those snapshots. DoUpdateUI keeps
 * the auto-login controls in line with the license and the checkbox. Initialize must run with the
 * owning form before saving, because FillControlsToItem reports shop changes and rebuild needs
 * through it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.LicensingV16;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.TimePlanning;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.RuntimeTaskBarBuddy;

#endregion

namespace NorvoFen.Main.Project.Settings.WebSettings
{
    public class EditWebSettingsOptionsControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// State captured by FillItemToControls; FillControlsToItem compares against it, so loading
        /// must happen before saving or both read as false.
        /// </summary>
        private bool _initialRssActive;
        private bool _initialMonitorProject;
        /// <summary>
        /// Set by Initialize; FillControlsToItem dereferences it without a check.
        /// </summary>
        private EditWebSettingsForm _owner;

        private IContainer components;
        private MySimpleSvgPictureControl myInfoSmallPictureBox1;
        private MyCheckEdit monitorProjectCheckEdit;
        private MyCheckEdit generateRssFeedCheckEdit;
        private MyCheckEdit useShopCheckEdit;
        private MyCheckEdit userCanChangeLayoutCheckEdit;
        private MyComboBoxEdit autoLoginUserComboBox;
        private MyCheckEdit autoLoginUserCheckBox;
        private MyCheckEdit urlRewriteCheckBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private MyNormalTablePanel myNormalTablePanel1;

        public EditWebSettingsOptionsControl()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                // The license lookup is skipped in design mode; without the Rss feature the
                // checkbox is hidden but still read on save, so it stays at its loaded value.
                if (!LicensingV16.LicenseManager.Instance.HasFeature(FeatureTypes.Rss))
                {
                    generateRssFeedCheckEdit.Visible = false;
                }
            }
        }

        public void Initialize(EditWebSettingsForm owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Read from MainHost on every access, so these always reflect the currently loaded project
        /// and shop context rather than a cached one.
        /// </summary>
        private static WebProject webProject
        {
            get { return MainHost.Instance.Project; }
        }

        private static RuntimeBusinessLogic.Shop.Infrastructure.ShopContext shopContext
        {
            get { return MainHost.Instance.ShopContext; }
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Enabled rules apply only with the Login feature; otherwise both auto-login
                // controls are hidden instead.
                if (LicensingV16.LicenseManager.Instance.HasFeature(FeatureTypes.Login))
                {
                    // The checkbox is usable only when the combo has entries; the next line then
                    // ties the combo to the checkbox, so an empty list (for example for a
                    // non-admin) disables both.
                    autoLoginUserCheckBox.Enabled =
                        autoLoginUserComboBox.Enabled = autoLoginUserComboBox.Properties.Items.Count > 0;

                    autoLoginUserComboBox.Enabled = autoLoginUserCheckBox.Checked;
                }
                else
                {
                    autoLoginUserCheckBox.Visible =
                        autoLoginUserComboBox.Visible = false;
                }
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // Only an admin current user gets a list, and it contains only admin users; otherwise
            // the combo stays empty.
            if (webProject.SettingsGeneral.CurrentUser.HasRole(UserRole.Admin))
            {
                IEnumerable<WebUser> users = webProject.UserManager.GetUsersByRole(UserRole.Admin, UserRetrieveActiveMode.Default);
                if (users != null)
                {
                    foreach (WebUser user in users)
                    {
                        autoLoginUserComboBox.Properties.Items.Add(new WebUserWrapper(user));

                        if (user.SamName == webProject.SettingsGeneral.AutoLogonUserName)
                        {
                            autoLoginUserComboBox.SelectedItem = user;
                        }
                    }

                    // When no user matched the stored auto-logon name, the first entry is
                    // preselected so a later save has a user to store.
                    if (autoLoginUserComboBox.SelectedItem == null &&
                        autoLoginUserComboBox.Properties.Items.Count > 0)
                    {
                        autoLoginUserComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // A checked auto-login box is stored as user management disabled.
            webProject.SettingsGeneral.UserManagementDisabled = autoLoginUserCheckBox.Checked;

            WebUserWrapper userWrapper = (WebUserWrapper)autoLoginUserComboBox.SelectedItem;

            // Stores null when nothing is selected or the wrapped user fails IsNullOrEmpty,
            // otherwise the user's SamName.
            webProject.SettingsGeneral.AutoLogonUserName = userWrapper == null ||
                                                           userWrapper.User.IsNullOrEmpty()
                                                               ? null
                                                               : userWrapper.User.SamName;

            webProject.SettingsGeneral.RssGenerationOption = generateRssFeedCheckEdit.Checked
                                                                 ? ProjectRssGenerationOption.All
                                                                 : ProjectRssGenerationOption.NoRss;
            // Trace: loaded on, now off, marks the RSS for deletion; now on clears that mark; off
            // before and after makes no call.
            if (_initialRssActive && !generateRssFeedCheckEdit.Checked)
            {
                RssHelper.SetWantDeleteRss(webProject, true);
            }
            else if (generateRssFeedCheckEdit.Checked)
            {
                RssHelper.SetWantDeleteRss(webProject, false);
            }

            // Monitoring is touched only when the checkbox differs from its loaded state. Enabling
            // may also start the task bar helper when auto-start is set. A null BaseFolderPath
            // passes a null path.
            if (_initialMonitorProject != monitorProjectCheckEdit.Checked)
            {
                if (monitorProjectCheckEdit.Checked)
                {
                    TbbWebProjectHelper.EnsureProjectMonitored(webProject.BaseFolderPath?.FullName);
                    if (Project.TaskBarBuddy.TbbMainHelper.AutoStartTaskBarBuddy)
                    {
                        TbbProcessHelper.EnsureStarted();
                    }
                }
                else
                {
                    TbbWebProjectHelper.EnsureProjectUnmonitored(webProject.BaseFolderPath?.FullName);
                }
            }

            var shopSettingsController = new ShopSettingsController(shopContext);
            // Compares the controller's current shop wish with the checkbox; e.g. shop off before
            // and box checked gives ShopWasActivated true and ShopWasDeactivated false, and the
            // owner reads these flags.
            _owner.ShopWasActivated = !shopSettingsController.WantOnlineShop && useShopCheckEdit.Checked;
            _owner.ShopWasDeactivated = shopSettingsController.WantOnlineShop && !useShopCheckEdit.Checked;

            string previousCodePage = string.Join(",", new []{shopSettingsController.WantOnlineShop});

            webProject.SettingsGeneral.AllowChangingOfLayout = userCanChangeLayoutCheckEdit.Checked;
            string codePage = string.Join(",", new[] { shopSettingsController.WantOnlineShop });
            if (previousCodePage != codePage)
            {
                _owner.MarkAsNeedRebuild("Kodierungs-Einstellungen wurden geändert.");
            }

            // A fresh settings object is built from the project, changed and persisted with Store.
            var urlRewritingSettings = new UrlRewritingSettings(webProject);
            urlRewritingSettings.IsActive = urlRewriteCheckBox.Checked;
            urlRewritingSettings.Store();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            autoLoginUserCheckBox.Checked = webProject.SettingsGeneral.UserManagementDisabled;

            // Matches the stored auto-logon name against each wrapper's SamName ordinally and
            // case-insensitively, so the combo must already hold its items for a match.
            autoLoginUserComboBox.SelectedIndex = MyXtraForm.FindListControlIndex(autoLoginUserComboBox,
                                                                                  o =>
                                                                                  {
                                                                                      var webUserWrapper = (WebUserWrapper)o;
                                                                                      return string.Compare(
                                                                                          webProject.SettingsGeneral
                                                                                              .AutoLogonUserName,
                                                                                          webUserWrapper.User.SamName,
                                                                                          StringComparison.
                                                                                              OrdinalIgnoreCase) == 0;
                                                                                  });

            generateRssFeedCheckEdit.Checked =
                webProject.SettingsGeneral.RssGenerationOption == ProjectRssGenerationOption.All;

            // Snapshots taken right after loading; FillControlsToItem uses them to detect changes.
            _initialRssActive = generateRssFeedCheckEdit.Checked;

            webProject.SettingsDynamic.Reload();
            monitorProjectCheckEdit.Checked = TbbWebProjectHelper.IsProjectMonitored(webProject.BaseFolderPath.FullName);
            _initialMonitorProject = monitorProjectCheckEdit.Checked;

            userCanChangeLayoutCheckEdit.Checked = webProject.SettingsGeneral.AllowChangingOfLayout;

            // Without the Shop license the checkbox is disabled and forced unchecked, whatever the
            // controller says.
            useShopCheckEdit.Enabled = LicensingV16.LicenseManager.Instance.HasFeature(FeatureTypes.Shop);
            useShopCheckEdit.Checked = useShopCheckEdit.Enabled && new ShopSettingsController(shopContext).WantOnlineShop;

            var urlRewritingSettings = new UrlRewritingSettings(webProject);
            urlRewriteCheckBox.Checked = urlRewritingSettings.IsActive;
        }

        /// <summary>
        /// Wired to Click. It refreshes enabled states first so the combo is enabled, then selects
        /// the first user when the box becomes checked.
        /// </summary>
        private void autoLoginUserCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                PerformUpdateUI(null);
                if (autoLoginUserCheckBox.Checked)
                {
                    // Select first entry:
                    autoLoginUserComboBox.SelectedIndex = 0;
                }
            }
        }

        private void myInfoSmallPictureBox1_Click(object sender, EventArgs e)
        {
            // The info icon next to the monitoring checkbox runs this online command.
            MainHost.Instance.ExecuteOnlineCommand("ProjectMonitorWithTaskBarBuddy", null);
        }

        /// <summary>
        /// Wired to CheckedChanged, so programmatic changes in FillItemToControls also refresh the
        /// enabled states.
        /// </summary>
        private void autoLoginUserCheckBox_CheckedChanged_1(object sender, EventArgs e)
        {
            PerformUpdateUI(null);  
        }

        /// <summary>
        /// Disposing the container releases the tooltip created with it.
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
        /// Builds an eight-row, two-column table panel. Rows 0 to 3 hold the layout, shop, RSS and
        /// URL rewrite checkboxes. Row 4 holds monitoring with the info icon in the narrow second
        /// column. Row 5 holds the auto-login checkbox, and row 6 holds the user combo spanning
        /// both columns. The properties are set between BeginInit and EndInit while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(EditWebSettingsOptionsControl));
            myInfoSmallPictureBox1 = new MySimpleSvgPictureControl();
            monitorProjectCheckEdit = new MyCheckEdit();
            generateRssFeedCheckEdit = new MyCheckEdit();
            useShopCheckEdit = new MyCheckEdit();
            userCanChangeLayoutCheckEdit = new MyCheckEdit();
            autoLoginUserComboBox = new MyComboBoxEdit();
            autoLoginUserCheckBox = new MyCheckEdit();
            urlRewriteCheckBox = new MyCheckEdit();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)monitorProjectCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)generateRssFeedCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)useShopCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)userCanChangeLayoutCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)autoLoginUserComboBox.Properties).BeginInit();
            ((ISupportInitialize)autoLoginUserCheckBox.Properties).BeginInit();
            ((ISupportInitialize)urlRewriteCheckBox.Properties).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // myInfoSmallPictureBox1
            // 
            myNormalTablePanel1.SetColumn(myInfoSmallPictureBox1, 1);
            myInfoSmallPictureBox1.Cursor = Cursors.Hand;
            myInfoSmallPictureBox1.Dock = DockStyle.Top;
            myInfoSmallPictureBox1.Font = new Font("Segoe UI", 10F);
            myInfoSmallPictureBox1.ImageBackColor = Color.FromArgb(250, 250, 250);
            myInfoSmallPictureBox1.ImageForeColor = Color.FromArgb(106, 106, 106);
            myInfoSmallPictureBox1.Location = new Point(283, 92);
            myInfoSmallPictureBox1.Margin = new Padding(0);
            myInfoSmallPictureBox1.Name = "myInfoSmallPictureBox1";
            myNormalTablePanel1.SetRow(myInfoSmallPictureBox1, 4);
            myInfoSmallPictureBox1.Size = new Size(14, 14);
            myInfoSmallPictureBox1.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("myInfoSmallPictureBox1.SvgImage");
            myInfoSmallPictureBox1.TabIndex = 5;
            myInfoSmallPictureBox1.Text = "mySimpleSvgPictureControl1";
            toolTip1.SetToolTip(myInfoSmallPictureBox1, "Weitere Informationen");
            myInfoSmallPictureBox1.Click += myInfoSmallPictureBox1_Click;
            // 
            // monitorProjectCheckEdit
            // 
            myNormalTablePanel1.SetColumn(monitorProjectCheckEdit, 0);
            monitorProjectCheckEdit.Location = new Point(0, 92);
            monitorProjectCheckEdit.Margin = new Padding(0, 0, 0, 6);
            monitorProjectCheckEdit.Name = "monitorProjectCheckEdit";
            monitorProjectCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            monitorProjectCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            monitorProjectCheckEdit.Properties.Appearance.Options.UseFont = true;
            monitorProjectCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            monitorProjectCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            monitorProjectCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            monitorProjectCheckEdit.Properties.AutoWidth = true;
            monitorProjectCheckEdit.Properties.Caption = "Projektzustand überwachen";
            myNormalTablePanel1.SetRow(monitorProjectCheckEdit, 4);
            monitorProjectCheckEdit.Size = new Size(183, 17);
            monitorProjectCheckEdit.TabIndex = 4;
            // 
            // generateRssFeedCheckEdit
            // 
            myNormalTablePanel1.SetColumn(generateRssFeedCheckEdit, 0);
            generateRssFeedCheckEdit.Location = new Point(0, 46);
            generateRssFeedCheckEdit.Margin = new Padding(0, 0, 0, 6);
            generateRssFeedCheckEdit.Name = "generateRssFeedCheckEdit";
            generateRssFeedCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            generateRssFeedCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            generateRssFeedCheckEdit.Properties.Appearance.Options.UseFont = true;
            generateRssFeedCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            generateRssFeedCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            generateRssFeedCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            generateRssFeedCheckEdit.Properties.AutoWidth = true;
            generateRssFeedCheckEdit.Properties.Caption = "RSS-Feed erstellen";
            myNormalTablePanel1.SetRow(generateRssFeedCheckEdit, 2);
            generateRssFeedCheckEdit.Size = new Size(132, 17);
            generateRssFeedCheckEdit.TabIndex = 2;
            // 
            // useShopCheckEdit
            // 
            myNormalTablePanel1.SetColumn(useShopCheckEdit, 0);
            useShopCheckEdit.Location = new Point(0, 23);
            useShopCheckEdit.Margin = new Padding(0, 0, 0, 6);
            useShopCheckEdit.Name = "useShopCheckEdit";
            useShopCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            useShopCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            useShopCheckEdit.Properties.Appearance.Options.UseFont = true;
            useShopCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            useShopCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            useShopCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            useShopCheckEdit.Properties.AutoWidth = true;
            useShopCheckEdit.Properties.Caption = "Onlineshop-Funktionen verwenden";
            myNormalTablePanel1.SetRow(useShopCheckEdit, 1);
            useShopCheckEdit.Size = new Size(224, 17);
            useShopCheckEdit.TabIndex = 1;
            // 
            // userCanChangeLayoutCheckEdit
            // 
            myNormalTablePanel1.SetColumn(userCanChangeLayoutCheckEdit, 0);
            userCanChangeLayoutCheckEdit.Location = new Point(0, 0);
            userCanChangeLayoutCheckEdit.Margin = new Padding(0, 0, 0, 6);
            userCanChangeLayoutCheckEdit.Name = "userCanChangeLayoutCheckEdit";
            userCanChangeLayoutCheckEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            userCanChangeLayoutCheckEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            userCanChangeLayoutCheckEdit.Properties.Appearance.Options.UseFont = true;
            userCanChangeLayoutCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            userCanChangeLayoutCheckEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            userCanChangeLayoutCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            userCanChangeLayoutCheckEdit.Properties.AutoWidth = true;
            userCanChangeLayoutCheckEdit.Properties.Caption = "Benutzer kann Layout wechseln und bearbeiten";
            myNormalTablePanel1.SetRow(userCanChangeLayoutCheckEdit, 0);
            userCanChangeLayoutCheckEdit.Size = new Size(296, 17);
            userCanChangeLayoutCheckEdit.TabIndex = 0;
            // 
            // autoLoginUserComboBox
            // 
            autoLoginUserComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            myNormalTablePanel1.SetColumn(autoLoginUserComboBox, 0);
            myNormalTablePanel1.SetColumnSpan(autoLoginUserComboBox, 2);
            autoLoginUserComboBox.DisplayMember = null;
            autoLoginUserComboBox.Location = new Point(18, 135);
            autoLoginUserComboBox.Margin = new Padding(18, 0, 0, 0);
            autoLoginUserComboBox.MaxWidth = 0;
            autoLoginUserComboBox.MinWidth = 0;
            autoLoginUserComboBox.Name = "autoLoginUserComboBox";
            autoLoginUserComboBox.Properties.AllowFocused = false;
            autoLoginUserComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            autoLoginUserComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            autoLoginUserComboBox.Properties.Appearance.Options.UseFont = true;
            autoLoginUserComboBox.Properties.Appearance.Options.UseForeColor = true;
            autoLoginUserComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            autoLoginUserComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            autoLoginUserComboBox.Properties.AutoHeight = false;
            autoLoginUserComboBox.Properties.Buttons.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            autoLoginUserComboBox.Properties.DropDownRows = 20;
            autoLoginUserComboBox.Properties.NullValuePrompt = null;
            autoLoginUserComboBox.Properties.ShowNullValuePrompt =
                DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue |
                DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue |
                DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            autoLoginUserComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditing;
            myNormalTablePanel1.SetRow(autoLoginUserComboBox, 6);
            autoLoginUserComboBox.Size = new Size(279, 30);
            autoLoginUserComboBox.TabIndex = 7;
            // 
            // autoLoginUserCheckBox
            // 
            myNormalTablePanel1.SetColumn(autoLoginUserCheckBox, 0);
            autoLoginUserCheckBox.Location = new Point(0, 115);
            autoLoginUserCheckBox.Margin = new Padding(0, 0, 0, 3);
            autoLoginUserCheckBox.Name = "autoLoginUserCheckBox";
            autoLoginUserCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            autoLoginUserCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            autoLoginUserCheckBox.Properties.Appearance.Options.UseFont = true;
            autoLoginUserCheckBox.Properties.Appearance.Options.UseForeColor = true;
            autoLoginUserCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            autoLoginUserCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            autoLoginUserCheckBox.Properties.AutoWidth = true;
            autoLoginUserCheckBox.Properties.Caption = "&Keine Benutzerverwaltung, anmelden als:";
            myNormalTablePanel1.SetRow(autoLoginUserCheckBox, 5);
            autoLoginUserCheckBox.Size = new Size(260, 17);
            autoLoginUserCheckBox.TabIndex = 6;
            autoLoginUserCheckBox.CheckedChanged += autoLoginUserCheckBox_CheckedChanged_1;
            autoLoginUserCheckBox.Click += autoLoginUserCheckBox_CheckedChanged;
            // 
            // urlRewriteCheckBox
            // 
            myNormalTablePanel1.SetColumn(urlRewriteCheckBox, 0);
            urlRewriteCheckBox.Location = new Point(0, 69);
            urlRewriteCheckBox.Margin = new Padding(0, 0, 0, 6);
            urlRewriteCheckBox.Name = "urlRewriteCheckBox";
            urlRewriteCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            urlRewriteCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            urlRewriteCheckBox.Properties.Appearance.Options.UseFont = true;
            urlRewriteCheckBox.Properties.Appearance.Options.UseForeColor = true;
            urlRewriteCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            urlRewriteCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            urlRewriteCheckBox.Properties.AutoWidth = true;
            urlRewriteCheckBox.Properties.Caption = "Apache-URL-Rewrite";
            myNormalTablePanel1.SetRow(urlRewriteCheckBox, 3);
            urlRewriteCheckBox.Size = new Size(143, 17);
            urlRewriteCheckBox.TabIndex = 3;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F)
            });
            myNormalTablePanel1.Controls.Add(userCanChangeLayoutCheckEdit);
            myNormalTablePanel1.Controls.Add(useShopCheckEdit);
            myNormalTablePanel1.Controls.Add(autoLoginUserComboBox);
            myNormalTablePanel1.Controls.Add(myInfoSmallPictureBox1);
            myNormalTablePanel1.Controls.Add(autoLoginUserCheckBox);
            myNormalTablePanel1.Controls.Add(generateRssFeedCheckEdit);
            myNormalTablePanel1.Controls.Add(monitorProjectCheckEdit);
            myNormalTablePanel1.Controls.Add(urlRewriteCheckBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new[]
            {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
            });
            myNormalTablePanel1.Size = new Size(297, 182);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // EditWebSettingsOptionsControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "EditWebSettingsOptionsControl";
            Size = new Size(297, 182);
            ((ISupportInitialize)monitorProjectCheckEdit.Properties).EndInit();
            ((ISupportInitialize)generateRssFeedCheckEdit.Properties).EndInit();
            ((ISupportInitialize)useShopCheckEdit.Properties).EndInit();
            ((ISupportInitialize)userCanChangeLayoutCheckEdit.Properties).EndInit();
            ((ISupportInitialize)autoLoginUserComboBox.Properties).EndInit();
            ((ISupportInitialize)autoLoginUserCheckBox.Properties).EndInit();
            ((ISupportInitialize)urlRewriteCheckBox.Properties).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
