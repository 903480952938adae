/*
 * A modal dialog for editing one WebUser, with four tab pages that each hold one content control:
 * user, options, groups and information. Each lifecycle step is passed to all four content
 * controls in turn: lists are filled and the item is copied into the controls on load, and the
 * controls are copied back to the item on OK. When any content control raises NeedUpdateUI, the
 * form re-runs DoUpdateUI, which refreshes all four and enables OK from the user content's CanOK.
 */
using System;
using System.Windows.Forms;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.ButtonTools;
using Zeta.VoyagerLibrary.Core.WinForms.Dialogs;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Printing;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;


using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.UserManagement.User
	{
	public class UserEditForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
		{
		private System.ComponentModel.IContainer components;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl xtraTabControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage userTabPage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage optionsTabPage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage groupsTabPage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage informationTabPage;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl optionsTabPageSelectorControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl4;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl3;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs myGroupControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
		private UserEditUserContentControl userContent;
		private UserEditOptionsContentControl optionsContent;
		private UserEditInformationContentControl informationContent;
		private UserEditGroupsContentControl groupsContent;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

		#region Constructors
		public UserEditForm()
			{
			InitializeComponent();

			AcceptButton = buttonOK;
			CancelButton = buttonCancel;

			if (!DesignModeHelper.IsDesignMode)
				{
				// Outside the designer the information page is taken off the tab control, yet its
				// content control still takes part in every fill and update step below.
				xtraTabControl1.TabPages.Remove(informationTabPage);
				optionsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				userContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				informationContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
				groupsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };

				// The handlers are attached before Initialize, so an update request raised while a
				// content control initializes already reaches the form.
				optionsContent.Initialize(this);
				userContent.Initialize(this);
				informationContent.Initialize(this);
				groupsContent.Initialize(this);
				}
			}
		#endregion

		/// <summary>
		/// The item being edited; FillControlsToItem validates it only when it is set.
		/// </summary>
		public NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement.WebUser User { get; set; }


		/// <summary>
		/// Does nothing unless CanDoUpdateUI allows it for this form's controller; otherwise each
		/// content control is refreshed and OK stays enabled only while the user content reports
		/// CanOK.
		/// </summary>
		public override void DoUpdateUI(UpdateUIInformation information)
			{
			if (information.CanDoUpdateUI(UuiController))
				{
				base.DoUpdateUI(information);


				optionsContent.PerformUpdateUI(null);
				userContent.PerformUpdateUI(null);
				informationContent.PerformUpdateUI(null);
				groupsContent.PerformUpdateUI(null);

				buttonOK.Enabled = userContent.CanOK();
				}
			}

		/// <summary>
		/// The base step is awaited first, then each content control fills its lists synchronously
		/// in a fixed order.
		/// </summary>
		protected override async System.Threading.Tasks.Task InitiallyFillLists()
			{
			await base.InitiallyFillLists();

			optionsContent.InitiallyFillLists();
			userContent.InitiallyFillLists();
			informationContent.InitiallyFillLists();
			groupsContent.InitiallyFillLists();

			}

		protected override async System.Threading.Tasks.Task FillItemToControls()
			{
			await base.FillItemToControls();

			optionsContent.FillItemToControls();
			userContent.FillItemToControls();
			informationContent.FillItemToControls();
			groupsContent.FillItemToControls();

			}

		protected override async System.Threading.Tasks.Task FillControlsToItem()
			 {
			await base.FillControlsToItem();

			optionsContent.FillControlsToItem();
			userContent.FillControlsToItem();
			informationContent.FillControlsToItem();
			
		  		// Validation runs before the groups content is written back, so a failing Validate
		  		// leaves the groups unwritten; with User null, validation is skipped.
		  		User?.Validate(true);

			groupsContent.FillControlsToItem();

			}

		/// <summary>
		/// Being async void, this handler must catch everything itself. Lists are filled before the
		/// item is copied into the controls, so selections can refer to list entries, and the UI is
		/// refreshed once at the end.
		/// </summary>
		private async void userEditForm_Load(object sender, EventArgs e)
			{
			try
				{
				if (!DesignModeHelper.IsDesignMode)
					{
					CenterToParent();
					await InitiallyFillLists();
					await FillItemToControls();

					// When EffectiveListBox is null, the page selector is simply not bound.
					optionsTabPageSelectorControl.EffectiveListBox?.BindToTabControl(xtraTabControl1);

					PerformUpdateUI(null);
					}
				}
			catch (Exception ex)
				{
				MainHost.Instance.NotifyAboutException(ex);
				}
			}

		private void userEditForm_FormClosing(object sender, FormClosingEventArgs e)
			{
			}

		/// <summary>
		/// buttonOK carries DialogResult.OK, which would close the dialog as soon as the handler
		/// returns.
		/// </summary>
		private async void buttonOK_Click(object sender, EventArgs e)
			{
			try
				{
				// Holds the result the button assigned; setting None keeps the dialog open while
				// the controls are written back asynchronously.
				var before = DialogResult;

				DialogResult = DialogResult.None;
				try
					{
					await FillControlsToItem();
					// Restoring the saved result only after a successful write-back is what closes
					// the dialog.
					DialogResult = before;
						
					}
				catch (NorvoFen.RuntimeBase.App.ValidationException)
					{
					// On a validation failure the dialog stays open and the exception is rethrown
					// to the outer catch, which reports it; any other failure also leaves the
					// result at None.
					DialogResult = DialogResult.None;
					throw;
					}

					
				}
			catch (Exception ex)
				{
				MainHost.Instance.NotifyAboutException(ex);
				}
			}

		private void UserEditForm_Shown(object sender, EventArgs e)
			{
			// Shown fires after Load has started, so the user content is told once the form is on
			// screen.
			userContent.NotifyShown();
			}

		public bool IsActiveDirectoryUser()
			{
			return optionsContent.IsActiveDirectoryUser();
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: each tab page holds a group control that wraps one docked content
		/// control, and OK and Cancel sit in columns 1 and 2 of the footer table.
		/// </summary>
		private void InitializeComponent()
			{
			this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.optionsTabPageSelectorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.MyArrowImageListBoxWithPaddingControl();
			this.xtraTabControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabControl();
			this.userTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
			this.myGroupControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
			this.userContent = new UserEditUserContentControl();
			this.optionsTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
			this.myGroupControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
			this.optionsContent = new UserEditOptionsContentControl();
			this.groupsTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
			this.myGroupControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
			this.groupsContent = new UserEditGroupsContentControl();
			this.informationTabPage = new NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl.MyHelperXtraTabPage();
			this.myGroupControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomGroup.MyGroupControlForArrowDialogs();
			this.informationContent = new UserEditInformationContentControl();
			this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
			this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
			this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.optionsTabPageSelectorControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.userTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl2)).BeginInit();
			this.myGroupControl2.SuspendLayout();
			this.optionsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl1)).BeginInit();
			this.myGroupControl1.SuspendLayout();
			this.groupsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl3)).BeginInit();
			this.myGroupControl3.SuspendLayout();
			this.informationTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl4)).BeginInit();
			this.myGroupControl4.SuspendLayout();
			this.formBottomPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.tablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonOK.Appearance.Options.UseFont = true;
			this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonOK, 1);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.Location = new System.Drawing.Point(360, 0);
			this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonOK.Name = "buttonOK";
			this.tablePanel1.SetRow(this.buttonOK, 0);
			this.buttonOK.Size = new System.Drawing.Size(93, 26);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.WantDrawFocusRectangle = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonCancel.Appearance.Options.UseFont = true;
			this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			this.tablePanel1.SetColumn(this.buttonCancel, 2);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonCancel.Location = new System.Drawing.Point(458, 0);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
			this.buttonCancel.Name = "buttonCancel";
			this.tablePanel1.SetRow(this.buttonCancel, 0);
			this.buttonCancel.Size = new System.Drawing.Size(93, 26);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "ABBRECHEN";
			this.buttonCancel.WantDrawFocusRectangle = true;
			// 
			// optionsTabPageSelectorControl
			// 
			this.optionsTabPageSelectorControl.Dock = System.Windows.Forms.DockStyle.Left;
			this.optionsTabPageSelectorControl.Location = new System.Drawing.Point(0, 1);
			this.optionsTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
			this.optionsTabPageSelectorControl.Name = "optionsTabPageSelectorControl";
			this.optionsTabPageSelectorControl.Size = new System.Drawing.Size(151, 381);
			this.optionsTabPageSelectorControl.TabIndex = 0;
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl1.Location = new System.Drawing.Point(151, 1);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.userTabPage;
			this.xtraTabControl1.Size = new System.Drawing.Size(430, 381);
			this.xtraTabControl1.TabIndex = 1;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.userTabPage,
			this.optionsTabPage,
			this.groupsTabPage,
			this.informationTabPage});
			// 
			// userTabPage
			// 
			this.userTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.userTabPage.Appearance.PageClient.Options.UseBackColor = true;
			this.userTabPage.Controls.Add(this.myGroupControl2);
			this.userTabPage.Margin = new System.Windows.Forms.Padding(0);
			this.userTabPage.Name = "userTabPage";
			this.userTabPage.Size = new System.Drawing.Size(428, 356);
			this.userTabPage.Text = "User";
			// 
			// myGroupControl2
			// 
			this.myGroupControl2.Controls.Add(this.userContent);
			this.myGroupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myGroupControl2.Location = new System.Drawing.Point(0, 0);
			this.myGroupControl2.Name = "myGroupControl2";
			this.myGroupControl2.Size = new System.Drawing.Size(428, 356);
			this.myGroupControl2.TabIndex = 22;
			this.myGroupControl2.Text = "Benutzer";
			// 
			// userContent
			// 
			this.userContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.userContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.userContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.userContent.Appearance.Options.UseBackColor = true;
			this.userContent.Appearance.Options.UseFont = true;
			this.userContent.Appearance.Options.UseForeColor = true;
			this.userContent.AutoScrollPositionX = 0;
			this.userContent.AutoScrollPositionY = 0;
			this.userContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userContent.Location = new System.Drawing.Point(40, 40);
			this.userContent.Name = "userContent";
			this.userContent.Size = new System.Drawing.Size(347, 275);
			this.userContent.TabIndex = 6;
			// 
			// optionsTabPage
			// 
			this.optionsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.optionsTabPage.Appearance.PageClient.Options.UseBackColor = true;
			this.optionsTabPage.Controls.Add(this.myGroupControl1);
			this.optionsTabPage.Margin = new System.Windows.Forms.Padding(0);
			this.optionsTabPage.Name = "optionsTabPage";
			this.optionsTabPage.Size = new System.Drawing.Size(428, 356);
			this.optionsTabPage.Text = "More options";
			// 
			// myGroupControl1
			// 
			this.myGroupControl1.Controls.Add(this.optionsContent);
			this.myGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myGroupControl1.Location = new System.Drawing.Point(0, 0);
			this.myGroupControl1.Name = "myGroupControl1";
			this.myGroupControl1.Size = new System.Drawing.Size(428, 356);
			this.myGroupControl1.TabIndex = 22;
			this.myGroupControl1.Text = "Optionen";
			// 
			// optionsContent
			// 
			this.optionsContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.optionsContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.optionsContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.optionsContent.Appearance.Options.UseBackColor = true;
			this.optionsContent.Appearance.Options.UseFont = true;
			this.optionsContent.Appearance.Options.UseForeColor = true;
			this.optionsContent.AutoScrollPositionX = 0;
			this.optionsContent.AutoScrollPositionY = 0;
			this.optionsContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsContent.Location = new System.Drawing.Point(40, 40);
			this.optionsContent.Name = "optionsContent";
			this.optionsContent.Size = new System.Drawing.Size(347, 275);
			this.optionsContent.TabIndex = 8;
			// 
			// groupsTabPage
			// 
			this.groupsTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.groupsTabPage.Appearance.PageClient.Options.UseBackColor = true;
			this.groupsTabPage.Controls.Add(this.myGroupControl3);
			this.groupsTabPage.Margin = new System.Windows.Forms.Padding(0);
			this.groupsTabPage.Name = "groupsTabPage";
			this.groupsTabPage.Size = new System.Drawing.Size(428, 356);
			this.groupsTabPage.Text = "Groups";
			// 
			// myGroupControl3
			// 
			this.myGroupControl3.Controls.Add(this.groupsContent);
			this.myGroupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myGroupControl3.Location = new System.Drawing.Point(0, 0);
			this.myGroupControl3.Name = "myGroupControl3";
			this.myGroupControl3.Size = new System.Drawing.Size(428, 356);
			this.myGroupControl3.TabIndex = 22;
			this.myGroupControl3.Text = "Gruppen";
			// 
			// groupsContent
			// 
			this.groupsContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.groupsContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.groupsContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.groupsContent.Appearance.Options.UseBackColor = true;
			this.groupsContent.Appearance.Options.UseFont = true;
			this.groupsContent.Appearance.Options.UseForeColor = true;
			this.groupsContent.AutoScrollPositionX = 0;
			this.groupsContent.AutoScrollPositionY = 0;
			this.groupsContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupsContent.Location = new System.Drawing.Point(40, 40);
			this.groupsContent.Name = "groupsContent";
			this.groupsContent.Size = new System.Drawing.Size(347, 275);
			this.groupsContent.TabIndex = 0;
			// 
			// informationTabPage
			// 
			this.informationTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.informationTabPage.Appearance.PageClient.Options.UseBackColor = true;
			this.informationTabPage.Controls.Add(this.myGroupControl4);
			this.informationTabPage.Margin = new System.Windows.Forms.Padding(0);
			this.informationTabPage.Name = "informationTabPage";
			this.informationTabPage.Size = new System.Drawing.Size(428, 356);
			this.informationTabPage.Text = "Information";
			// 
			// myGroupControl4
			// 
			this.myGroupControl4.Controls.Add(this.informationContent);
			this.myGroupControl4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myGroupControl4.Location = new System.Drawing.Point(0, 0);
			this.myGroupControl4.Name = "myGroupControl4";
			this.myGroupControl4.Size = new System.Drawing.Size(428, 356);
			this.myGroupControl4.TabIndex = 22;
			this.myGroupControl4.Text = "Infos";
			// 
			// informationContent
			// 
			this.informationContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.informationContent.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.informationContent.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.informationContent.Appearance.Options.UseBackColor = true;
			this.informationContent.Appearance.Options.UseFont = true;
			this.informationContent.Appearance.Options.UseForeColor = true;
			this.informationContent.AutoScrollPositionX = 0;
			this.informationContent.AutoScrollPositionY = 0;
			this.informationContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.informationContent.Location = new System.Drawing.Point(40, 40);
			this.informationContent.Name = "informationContent";
			this.informationContent.Size = new System.Drawing.Size(347, 275);
			this.informationContent.TabIndex = 0;
			// 
			// formBottomPanel1
			// 
			this.formBottomPanel1.Controls.Add(this.tablePanel1);
			this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formBottomPanel1.Location = new System.Drawing.Point(0, 382);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new System.Drawing.Size(581, 44);
			this.formBottomPanel1.TabIndex = 1;
			// 
			// formTopHorizontalLine
			// 
			this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			this.formTopHorizontalLine.Name = "formTopHorizontalLine";
			this.formTopHorizontalLine.Size = new System.Drawing.Size(581, 1);
			this.formTopHorizontalLine.TabIndex = 3;
			// 
			// tablePanel1
			// 
			this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tablePanel1.Appearance.Options.UseBackColor = true;
			this.tablePanel1.AutoSize = false;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
			this.tablePanel1.Controls.Add(this.buttonOK);
			this.tablePanel1.Controls.Add(this.buttonCancel);
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new System.Drawing.Point(15, 9);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.tablePanel1.Size = new System.Drawing.Size(551, 26);
			this.tablePanel1.TabIndex = 0;
			// 
			// UserEditForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(581, 426);
			this.Controls.Add(this.xtraTabControl1);
			this.Controls.Add(this.optionsTabPageSelectorControl);
			this.Controls.Add(this.formBottomPanel1);
			this.Controls.Add(this.formTopHorizontalLine);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserEditForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Benutzer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.userEditForm_FormClosing);
			this.Load += new System.EventHandler(this.userEditForm_Load);
			this.Shown += new System.EventHandler(this.UserEditForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.optionsTabPageSelectorControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.userTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl2)).EndInit();
			this.myGroupControl2.ResumeLayout(false);
			this.optionsTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl1)).EndInit();
			this.myGroupControl1.ResumeLayout(false);
			this.groupsTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl3)).EndInit();
			this.myGroupControl3.ResumeLayout(false);
			this.informationTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myGroupControl4)).EndInit();
			this.myGroupControl4.ResumeLayout(false);
			this.formBottomPanel1.ResumeLayout(false);
			this.formBottomPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.tablePanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			}
		#endregion
		}
	}
