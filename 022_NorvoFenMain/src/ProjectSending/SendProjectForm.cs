/*
 * Collects a sender e-mail address and required remarks, optionally a different receiver and an
 * assets flag, and sends the project through ProjectSendingController inside a background progress
 * dialog. The caller passes the exception and upgrade result to Initialize, which also places a
 * SendProjectChangeReceiverControl into the drop-down popup; the receiver and assets values are
 * read back from that control. DoUpdateUI enables the send button from the current field values.
 * The sender address is restored on Load and saved on closing under the same key. Success reports
 * whether sending finished.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.InDialog;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.ProjectSending
{
	public class SendProjectForm : DevExpressXtraFormBase
	{
		private Exception? _exception;
		private WebProjectUpgradePerformResult? _upgradePerformResult;
		private bool _allowReceiverChange;
		/// <summary>
		/// Vertical gap between the bottom of the receiver drop-down and the bottom of the remarks
		/// box, measured once at construction so showHideControls can keep that gap when the
		/// drop-down is shown.
		/// </summary>
		private readonly int _initialDelta;
		/// <summary>
		/// Designer caption of the receiver drop-down, restored by updateReceiverLabel when no
		/// receiver address is entered.
		/// </summary>
		private readonly string _initialCaption;
		private readonly MyPopupControlContainer previewImagesDropDownContainer;

		public SendProjectForm()
		{
			InitializeComponent();

			// The popup container is created only at runtime; in the designer it stays null and
			// the fields below keep their defaults.
			if (!DesignModeHelper.IsDesignMode)
			{
				previewImagesDropDownContainer = new MyPopupControlContainer
				{
					BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
					Manager = barManager,
					Size = new System.Drawing.Size(22, 22),
					Visible = false
				};
				previewImagesDropDownContainer.CloseUp += previewImagesDropDownContainer_CloseUp;
				previewImagesDropDownContainer.Popup += previewImagesDropDownContainer_Popup;
				previewImagesDropDown.DropDownControl = previewImagesDropDownContainer;
				Controls.Add(previewImagesDropDownContainer);

				_allowReceiverChange = true;
				_initialCaption = previewImagesDropDown.Text;
				_initialDelta = previewImagesDropDown.Bottom - additionalRemarksTextBox.Bottom;
				// The setter always runs showHideControls, so this hides the receiver drop-down
				// and lets the remarks box take its space.
				AllowReceiverChange = false;
			}
		}

		public bool AllowReceiverChange
		{
			get => _allowReceiverChange;
			set
			{
				_allowReceiverChange = value;
				showHideControls();
			}
		}

		public bool IsFromManualAction { get; set; } = false;

		private void showHideControls()
		{
			if (_allowReceiverChange)
			{
				// With the designer positions the drop-down bottom is 176+26=202 and the remarks
				// bottom 53+116=169, so the delta is 33 and the shown height is 202-33-53=116;
				// when hidden the height becomes 202-53=149.
				additionalRemarksTextBox.Height = (previewImagesDropDown.Bottom - _initialDelta) - additionalRemarksTextBox.Top;
				previewImagesDropDown.Visible = true;
			}
			else
			{
				additionalRemarksTextBox.Height = previewImagesDropDown.Bottom - additionalRemarksTextBox.Top;
				previewImagesDropDown.Visible = false;
			}
		}

		public bool Success { get; private set; } = false;

		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (!information.CanDoUpdateUI(UuiController))
				return;
			base.DoUpdateUI(information);

			// Send is enabled only when the trimmed sender address is valid, the receiver is empty
			// or valid, and the remarks contain more than whitespace.
			buttonOK.Enabled = emailAddressTextBox.Text.Trim().IsValidEMailAddress()
				&& (string.IsNullOrEmpty(receiverEMail) || receiverEMail.IsValidEMailAddress())
				&& !string.IsNullOrWhiteSpace(additionalRemarksTextBox.Text);
		}

		/// <summary>
		/// Reads the control that Initialize adds to the popup; before Initialize it yields null,
		/// which DoUpdateUI and updateReceiverLabel treat as no receiver override.
		/// </summary>
		private string? receiverEMail
		{
			get
			{
				if (previewImagesDropDownContainer.Controls.Count > 0)
				{
					var control = (SendProjectChangeReceiverControl)previewImagesDropDownContainer.Controls[0];
					return control.EMailAddress;
				}
				return null;
			}
		}

		/// <summary>
		/// Defaults to including assets when no receiver control has been added yet.
		/// </summary>
		private bool includeAssets
		{
			get
			{
				if (previewImagesDropDownContainer.Controls.Count > 0)
				{
					var control = (SendProjectChangeReceiverControl)previewImagesDropDownContainer.Controls[0];
					return control.IncludeAssets;
				}
				return true;
			}
		}

		private async void SendProjectForm_Load(object sender, EventArgs e)
		{
			try
			{
				CenterToParent();
				await InitiallyFillLists();
				// The key must match the one used in SendProjectForm_FormClosing so the address
				// saved on closing comes back on the next Load.
				emailAddressTextBox.Text = PersistanceHelper.RestoreValue("ReportIssueForm.emailAddressTextBox.Text") as string ?? string.Empty;
				PerformUpdateUI();
			}
			catch (Exception exc)
			{
				MainHost.Instance.NotifyAboutException(exc);
			}
		}

		private void SendProjectForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			PersistanceHelper.SaveValue("ReportIssueForm.emailAddressTextBox.Text", emailAddressTextBox.Text.Trim());
		}

		public void Initialize(
			Exception? exception,
			WebProjectUpgradePerformResult? upgradePerformResult
		)
		{
			// Kept in fields so buttonOK_Click can pass them into ProjectSendInformation.
			_exception = exception;
			_upgradePerformResult = upgradePerformResult;

			var control = new SendProjectChangeReceiverControl();
			// The popup takes the control's size before the control is docked in, so the drop-down
			// opens at full size.
			previewImagesDropDownContainer.Size = control.Size;
			previewImagesDropDownContainer.Controls.Add(control);
			control.Dock = DockStyle.Fill;

			InitiallyFillLists();
			PerformUpdateUI();
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				using (new WaitCursor(this))
				{
					var senderEMail = emailAddressTextBox.Text.Trim();
					var additionalRemarks = additionalRemarksTextBox.Text.Trim();

					var success = false;
					var info = new ProjectSendInformation
					{
						SenderEMail = senderEMail,
						ReceiverEMail = receiverEMail,
						AdditionalRemarks = additionalRemarks,
						IsFromManualAction = IsFromManualAction,
						Exception = _exception,
						UpgradePerformResult = _upgradePerformResult,
						IncludeAssets = includeAssets,
					};

					var parameters = new BackgroundWorkerLongProgressGuiParameters()
					{
						Worker = async(sender, _) =>
						{
							BackgroundWorkerLongProgress bw = (BackgroundWorkerLongProgress)sender!;
							info.GuiNotifyLog = new ProjectSendingGuiNotifyInteractions
							{
								GuiNotifyLog = text =>
								{
									bw?.ReportProgress(0, text);
								},
								EnableCancelButton = enable =>
								{
									if (enable)
										bw?.EnableCancelButton();
									else
										bw?.DisableCancelButton();
								},
								CheckCancel = () => bw?.CancellationPending == true
							};
							await ProjectSendingController.Send(this, info);
							// Set only when Send returns without throwing; it is read after the
							// progress dialog's using block.
							success = true;
						},
						ProgressChanged = (sender, e) =>
						{
							string? progressMessage = e.UserState as string;
							// Empty or non-string progress states are ignored so the current
							// progress text stays in place.
							if (!string.IsNullOrEmpty(progressMessage))
							{
								var bw = (BackgroundWorkerLongProgress?)sender;
								bw?.SetProgressText(progressMessage);
							}
						},
						Text = "Bereite Senden vor…",
						CancellationMode = BackgroundWorkerLongProgressCancellationMode.EnabledAndHasToBeCheckedByWorker,
						OwnerForm = this,
					};

					using (new BackgroundWorkerLongProgressGui(parameters))
					{
					}

					// On failure no message is shown here and Success stays false; the form closes
					// either way, so callers check Success.
					if (success)
					{
						MainHost.Instance.MessageBoxShow
						(
							this,
							Properties.Resources.SendProjectForm_Success,
							RuntimeBaseConfiguration.ApplicationTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Information
						);
						Success = true;
					}

					Close();
				}
			}
			catch (Exception exc)
			{
				ExplicitelyHandleCatchedException(exc);
			}
		}

		private void ExplicitelyHandleCatchedException(Exception exception)
		{
			LogAndTraceHelper.LogWarn(exception);

			// Shows the unwound exception message, or an empty text when that is null; the Details
			// action opens the full trace message in a read-only text form.
			MainHost.Instance.MessageBoxShow(new ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation
			{
				Owner = this,
				Text = ExceptionHelper.CheckUnwindAutomatially(exception)?.Message ?? string.Empty,
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.OK,
				Icon = MessageBoxIcon.Error,
				DropDownActions = new[]
				{
					new ExtendedControls.Core.Specialized.MessageBox.MyMessageBoxInformation.DropDownAction
					{
						Name = "Details",
						Click = a =>
						{
							using (var frm = new TextBoxForm(Logger.MakeTraceMessage(exception), Properties.Resources.SR_ErrorMessage))
							{
								frm.Initialize(true);
								frm.ShowDialog(this);
							}
						}
					}
				}
			}
			);
		}

		private void emailAddressTextBox_EditValueChanged(object sender, EventArgs e)
		{
			PerformUpdateUI();
		}

		private void additionalRemarksTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// PerformUpdateUI runs first so buttonOK.Enabled reflects the current fields before
			// the Ctrl+Enter check triggers a send.
			PerformUpdateUI();
			if (e.KeyCode == Keys.Enter && e.Control && buttonOK.Enabled)
			{
				buttonOK.PerformClick();
			}
		}

		/// <summary>
		/// Aktualisiert das Empfänger-Label auf Basis der gewählten E-Mail-Adresse
		/// </summary>
		private void updateReceiverLabel()
		{
			// Three cases set the caption: an empty receiver restores the designer caption, a
			// valid one shows the address, an invalid one shows a warning; PerformUpdateUI then
			// refreshes the send button, which an invalid receiver disables.
			var email = receiverEMail;
			if (string.IsNullOrEmpty(email))
			{
				previewImagesDropDown.Text = _initialCaption ?? string.Empty;
			}
			else if (email.IsValidEMailAddress())
			{
				previewImagesDropDown.Text = $"Empfänger: {email}";
			}
			else
			{
				previewImagesDropDown.Text = "Ungültiger Empfänger";
			}

			PerformUpdateUI();
		}

		/// <summary>
		/// Runs on both popup open and close so the caption always matches what the receiver
		/// control holds.
		/// </summary>
		private void previewImagesDropDownContainer_CloseUp(object sender, EventArgs e)
		{
			updateReceiverLabel();
		}

		private void previewImagesDropDownContainer_Popup(object sender, EventArgs e)
		{
			updateReceiverLabel();
		}

		private void additionalRemarksTextBox_EditValueChanged(object sender, EventArgs e)
		{
			PerformUpdateUI();
		}

		#region IDisposable Member

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private IContainer? components = null;
		private MySimpleButton buttonOK;
		private MySimpleButton buttonCancel;
		private FormBottomPanel formBottomPanel1;
		private MyMemoEdit additionalRemarksTextBox;
		private MyTextEdit emailAddressTextBox;
		private MyBarManager barManager;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem buttonDelete2;
		private BarSubItem buttonView;
		private BarButtonItem buttonProperties;
		private BarCheckItem buttonShowDetails;
		private MyInDialogDropDownButton previewImagesDropDown;
		private FormTopHorizontalLine formTopHorizontalLine;
		private MyFooterTablePanel tablePanel1;
		private MyFormMainContentTablePanel myFormMainContentTablePanel1;

		/// <summary>
		/// Layout: the sender address is in row 0, the remarks fill row 1 and the receiver
		/// drop-down sits in row 2; buttonOK is the accept button and buttonCancel the cancel
		/// button, and the bar items are registered but not wired to handlers here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(SendProjectForm));
			buttonOK = new MySimpleButton();
			buttonCancel = new MySimpleButton();
			previewImagesDropDown = new MyInDialogDropDownButton();
			additionalRemarksTextBox = new MyMemoEdit();
			emailAddressTextBox = new MyTextEdit();
			barManager = new MyBarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			buttonDelete2 = new BarButtonItem();
			buttonView = new BarSubItem();
			buttonProperties = new BarButtonItem();
			buttonShowDetails = new BarCheckItem();
			formBottomPanel1 = new FormBottomPanel();
			tablePanel1 = new MyFooterTablePanel();
			formTopHorizontalLine = new FormTopHorizontalLine();
			myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
			((ISupportInitialize)additionalRemarksTextBox.Properties).BeginInit();
			((ISupportInitialize)emailAddressTextBox).BeginInit();
			((ISupportInitialize)emailAddressTextBox.Properties).BeginInit();
			((ISupportInitialize)barManager).BeginInit();
			formBottomPanel1.SuspendLayout();
			((ISupportInitialize)tablePanel1).BeginInit();
			tablePanel1.SuspendLayout();
			((ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
			myFormMainContentTablePanel1.SuspendLayout();
			SuspendLayout();
			// 
			// buttonOK
			// 
			buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			buttonOK.Appearance.Options.UseFont = true;
			buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn(buttonOK, 1);
			buttonOK.Dock = DockStyle.Fill;
			buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			buttonOK.Location = new System.Drawing.Point(103, 0);
			buttonOK.Margin = new Padding(0, 0, 5, 0);
			buttonOK.Name = "buttonOK";
			tablePanel1.SetRow(buttonOK, 0);
			buttonOK.Size = new System.Drawing.Size(93, 26);
			buttonOK.TabIndex = 0;
			buttonOK.Text = "SENDEN";
			buttonOK.WantDrawFocusRectangle = true;
			buttonOK.Click += buttonOK_Click;
			// 
			// buttonCancel
			// 
			buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			buttonCancel.Appearance.Options.UseFont = true;
			buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn(buttonCancel, 2);
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Dock = DockStyle.Fill;
			buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
			buttonCancel.Location = new System.Drawing.Point(201, 0);
			buttonCancel.Margin = new Padding(0);
			buttonCancel.Name = "buttonCancel";
			tablePanel1.SetRow(buttonCancel, 0);
			buttonCancel.Size = new System.Drawing.Size(93, 26);
			buttonCancel.TabIndex = 1;
			buttonCancel.Text = "ABBRECHEN";
			buttonCancel.WantDrawFocusRectangle = true;
			// 
			// previewImagesDropDown
			// 
			previewImagesDropDown.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			previewImagesDropDown.Appearance.Options.UseFont = true;
			previewImagesDropDown.Appearance.Options.UseTextOptions = true;
			previewImagesDropDown.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
			previewImagesDropDown.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			myFormMainContentTablePanel1.SetColumn(previewImagesDropDown, 0);
			previewImagesDropDown.Dock = DockStyle.Top;
			previewImagesDropDown.DropDownArrowStyle = DropDownArrowStyle.Show;
			previewImagesDropDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			previewImagesDropDown.ImageOptions.Location = ImageLocation.MiddleRight;
			previewImagesDropDown.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("previewImagesDropDown.ImageOptions.SvgImage");
			previewImagesDropDown.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			previewImagesDropDown.InternalImageOffset = new System.Drawing.Point(0, 0);
			previewImagesDropDown.Location = new System.Drawing.Point(16, 176);
			previewImagesDropDown.Margin = new Padding(0);
			previewImagesDropDown.Name = "previewImagesDropDown";
			myFormMainContentTablePanel1.SetRow(previewImagesDropDown, 2);
			previewImagesDropDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
			previewImagesDropDown.Size = new System.Drawing.Size(292, 26);
			previewImagesDropDown.TabIndex = 2;
			previewImagesDropDown.TabStop = false;
			previewImagesDropDown.Text = "EMPFÄNGER: NORVOFEN-SUPPORT";
			previewImagesDropDown.WantCenterDropDownArrow = true;
			previewImagesDropDown.WantDrawFocusRectangle = false;
			// 
			// additionalRemarksTextBox
			// 
			myFormMainContentTablePanel1.SetColumn(additionalRemarksTextBox, 0);
			additionalRemarksTextBox.Dock = DockStyle.Fill;
			additionalRemarksTextBox.Location = new System.Drawing.Point(16, 53);
			additionalRemarksTextBox.Name = "additionalRemarksTextBox";
			additionalRemarksTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			additionalRemarksTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			additionalRemarksTextBox.Properties.Appearance.Options.UseFont = true;
			additionalRemarksTextBox.Properties.Appearance.Options.UseForeColor = true;
			additionalRemarksTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			additionalRemarksTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			additionalRemarksTextBox.Properties.NullValuePrompt = "Bemerkungen";
			additionalRemarksTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
			myFormMainContentTablePanel1.SetRow(additionalRemarksTextBox, 1);
			additionalRemarksTextBox.Size = new System.Drawing.Size(292, 116);
			additionalRemarksTextBox.TabIndex = 1;
			additionalRemarksTextBox.EditValueChanged += additionalRemarksTextBox_EditValueChanged;
			additionalRemarksTextBox.KeyDown += additionalRemarksTextBox_KeyDown;
			// 
			// emailAddressTextBox
			// 
			myFormMainContentTablePanel1.SetColumn(emailAddressTextBox, 0);
			emailAddressTextBox.Dock = DockStyle.Top;
			emailAddressTextBox.Location = new System.Drawing.Point(16, 16);
			emailAddressTextBox.Name = "emailAddressTextBox";
			emailAddressTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			emailAddressTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			emailAddressTextBox.Properties.Appearance.Options.UseFont = true;
			emailAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
			emailAddressTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			emailAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			emailAddressTextBox.Properties.AutoHeight = false;
			emailAddressTextBox.Properties.NullValuePrompt = "Ihre E-Mail";
			emailAddressTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
			myFormMainContentTablePanel1.SetRow(emailAddressTextBox, 0);
			emailAddressTextBox.Size = new System.Drawing.Size(292, 30);
			emailAddressTextBox.TabIndex = 0;
			emailAddressTextBox.EditValueChanged += emailAddressTextBox_EditValueChanged;
			// 
			// barManager
			// 
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Items.AddRange(new BarItem[] { buttonDelete2, buttonView, buttonProperties, buttonShowDetails });
			barManager.MaxItemId = 13;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new System.Drawing.Size(324, 0);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 263);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new System.Drawing.Size(324, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new System.Drawing.Size(0, 263);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(324, 0);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new System.Drawing.Size(0, 263);
			// 
			// buttonDelete2
			// 
			buttonDelete2.Caption = "Löschen";
			buttonDelete2.Id = 1;
			buttonDelete2.Name = "buttonDelete2";
			// 
			// buttonView
			// 
			buttonView.Caption = "Ansicht";
			buttonView.Id = 4;
			buttonView.Name = "buttonView";
			// 
			// buttonProperties
			// 
			buttonProperties.Caption = "Eigenschaften";
			buttonProperties.Id = 11;
			buttonProperties.Name = "buttonProperties";
			// 
			// buttonShowDetails
			// 
			buttonShowDetails.Caption = "Details";
			buttonShowDetails.Id = 12;
			buttonShowDetails.Name = "buttonShowDetails";
			// 
			// formBottomPanel1
			// 
			formBottomPanel1.Controls.Add(tablePanel1);
			formBottomPanel1.Dock = DockStyle.Bottom;
			formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			formBottomPanel1.Location = new System.Drawing.Point(0, 219);
			formBottomPanel1.Name = "formBottomPanel1";
			formBottomPanel1.Size = new System.Drawing.Size(324, 44);
			formBottomPanel1.TabIndex = 1;
			// 
			// tablePanel1
			// 
			tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			tablePanel1.Appearance.Options.UseBackColor = true;
			tablePanel1.AutoSize = false;
			tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
			{
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)
			});
			tablePanel1.Controls.Add(buttonOK);
			tablePanel1.Controls.Add(buttonCancel);
			tablePanel1.Dock = DockStyle.Fill;
			tablePanel1.Location = new System.Drawing.Point(15, 9);
			tablePanel1.Name = "tablePanel1";
			tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
			{
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
			});
			tablePanel1.Size = new System.Drawing.Size(294, 26);
			tablePanel1.TabIndex = 0;
			// 
			// formTopHorizontalLine
			// 
			formTopHorizontalLine.Dock = DockStyle.Top;
			formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			formTopHorizontalLine.Name = "formTopHorizontalLine";
			formTopHorizontalLine.Size = new System.Drawing.Size(324, 1);
			formTopHorizontalLine.TabIndex = 6;
			// 
			// myFormMainContentTablePanel1
			// 
			myFormMainContentTablePanel1.AutoSize = true;
			myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
			{
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
			});
			myFormMainContentTablePanel1.Controls.Add(previewImagesDropDown);
			myFormMainContentTablePanel1.Controls.Add(additionalRemarksTextBox);
			myFormMainContentTablePanel1.Controls.Add(emailAddressTextBox);
			myFormMainContentTablePanel1.Dock = DockStyle.Fill;
			myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
			myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
			myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
			{
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F)
			});
			myFormMainContentTablePanel1.Size = new System.Drawing.Size(324, 218);
			myFormMainContentTablePanel1.TabIndex = 0;
			// 
			// SendProjectForm
			// 
			AcceptButton = buttonOK;
			Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new System.Drawing.Size(324, 263);
			Controls.Add(myFormMainContentTablePanel1);
			Controls.Add(formBottomPanel1);
			Controls.Add(formTopHorizontalLine);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SendProjectForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Projekt senden";
			FormClosing += SendProjectForm_FormClosing;
			Load += SendProjectForm_Load;
			((ISupportInitialize)additionalRemarksTextBox.Properties).EndInit();
			((ISupportInitialize)emailAddressTextBox.Properties).EndInit();
			((ISupportInitialize)emailAddressTextBox).EndInit();
			((ISupportInitialize)barManager).EndInit();
			formBottomPanel1.ResumeLayout(false);
			formBottomPanel1.PerformLayout();
			((ISupportInitialize)tablePanel1).EndInit();
			tablePanel1.ResumeLayout(false);
			((ISupportInitialize)myFormMainContentTablePanel1).EndInit();
			myFormMainContentTablePanel1.ResumeLayout(false);
			myFormMainContentTablePanel1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
