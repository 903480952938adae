/*
 * Shows a dialog where the user enters an e-mail address and optional remarks, then uploads a file
 * built by the caller's callback to a web upload service. The constructor stores the exception,
 * the SendInfo factory and optional overrides for the caption, the watermark and the end message.
 * Load applies those overrides and restores the last-used address, and FormClosing saves it back
 * under the same key. DoUpdateUI enables the send button only while the address is valid, and both
 * editors' events re-run it. The send handler runs the upload in a cancellable progress window,
 * then shows a message and closes the form.
 */
using QuickUploader.WebApiAccessor;
using QuickUploader.WebApiAccessor.Models;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Base;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ProjectSending;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Builder.Classes.Engine.E_Mail;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

namespace NorvoFen.Main.ErrorHandling;

public class ReportItemsForm : DevExpressXtraFormBase
{
	/// <summary>
	/// Adapts the upload library's logging interface to LogAndTraceHelper, prefixing warnings and
	/// errors with a symbol so they stand out in the log.
	/// </summary>
	internal sealed class MyLoggingSink : QuickUploader.WebApiAccessor.Models.ISimpleLoggingSink
	{
		public void LogInfo(string message)
		{
			// Only info maps null to an empty string; the warn and error concatenations already
			// turn null into empty.
			LogAndTraceHelper.LogInfo(message ?? "");
		}

		public void LogWarn(string message)
		{
			LogAndTraceHelper.LogWarn("⚠️ " + message);
		}

		public void LogError(string message)
		{
			LogAndTraceHelper.LogError("🛑 " + message);
		}
	}

	private readonly Exception _exception;

	/// <summary>
	/// Invoked on the worker with the progress object, so the caller can build the package and
	/// report progress before the upload begins.
	/// </summary>
	private readonly Func<BackgroundWorkerLongProgress, SendInfo> _sendInfo;

	private readonly string _alternativeCaption;

	private readonly string _alternativeMemoWatermark;

	private readonly string _alternativeEndMessage;

	private IContainer components;

	private MySimpleButton buttonOK;

	private MySimpleButton buttonCancel;

	private MyMemoEdit additionalRemarksTextBox;

	private MyTextEdit emailAddressTextBox;

	private FormBottomPanel formBottomPanel1;

	private FormTopHorizontalLine formTopHorizontalLine;

	private MyFooterTablePanel tablePanel1;

	private MyFormMainContentTablePanel myFormMainContentTablePanel1;

	public ReportItemsForm(Exception exception, Func<BackgroundWorkerLongProgress, SendInfo> sendInfo, string alternativeCaption = null, string alternativeMemoWatermark = null, string alternativeEndMessage = null)
	{
		InitializeComponent();
		_exception = exception;
		_sendInfo = sendInfo;
		_alternativeCaption = alternativeCaption;
		_alternativeMemoWatermark = alternativeMemoWatermark;
		_alternativeEndMessage = alternativeEndMessage;
	}

	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if (information.CanDoUpdateUI(base.UuiController))
		{
			base.DoUpdateUI(information);
			buttonOK.Enabled = emailAddressTextBox.Text.Trim().IsValidEMailAddress();
		}
	}

	private void ReportItemsForm_Load(object sender, EventArgs e)
	{
		CenterToParent();
		if (!string.IsNullOrEmpty(_alternativeCaption))
		{
			base.Text = _alternativeCaption;
		}
		if (!string.IsNullOrEmpty(_alternativeMemoWatermark))
		{
			additionalRemarksTextBox.Properties.NullValuePrompt = _alternativeMemoWatermark;
		}
		// FormClosing writes the same key, so the address carries over between openings; a missing
		// or non-string value gives an empty box.
		emailAddressTextBox.Text = PersistanceHelper.RestoreValue("ReportIssueForm.emailAddressTextBox.Text") as string ?? string.Empty;
		PerformUpdateUI();
	}

	private void ReportItemsForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		PersistanceHelper.SaveValue("ReportIssueForm.emailAddressTextBox.Text", emailAddressTextBox.Text.Trim());
	}

	private void buttonOK_Click(object sender, EventArgs e)
	{
		try
		{
			using (new WaitCursor(this))
			{
				// Read on the UI thread before the worker starts; the worker delegate captures
				// these locals instead of touching controls.
				string emailAddress = emailAddressTextBox.Text.Trim();
				string additionalRemarksTb = additionalRemarksTextBox.Text.Trim();
				// Set only after the upload returns without throwing; if it stays false, the form
				// closes without the end message.
				bool success = false;
				// The code after this block reads success, so it relies on the progress window
				// having run the worker to completion by the time the block ends.
				using (new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
				{
					Worker = delegate(object sender1, DoWorkEventArgs a)
					{
						BackgroundWorkerLongProgress bw = (BackgroundWorkerLongProgress)sender1;
						SendInfo sendInfo = _sendInfo(bw);
						// Merges the exception, the sender's address and the remarks into the text
						// that travels with the upload.
						string additionalRemarksVar = new AdditionalEMailRemarksBuilder().BuildEMailAdditionalRemarks(_exception, emailAddress, additionalRemarksTb);
						sendInfo.EMailReceiverAddresses = sendInfo.EMailReceiverAddresses;
						QuickUploader.WebApiAccessor.Models.ServerInformation info = new QuickUploader.WebApiAccessor.Models.ServerInformation
						{
							ApiKey = "YOUR_API_KEY",
							EMail = "report-uploader@uploads.example",
							Proxy = WebServiceManager.Current.WebProxy,
							BaseUrl = "https://upload-api.example/",
							RequestTimeoutSeconds = 1200,
							LoggingSink = new MyLoggingSink()
						};
						HighLevelManager hlm = new HighLevelManager(info);
						DateTime start = DateTime.Now;
						// Whole megabytes are rounded down by integer division, with a floor of 1.
						// A 2.5 MB file shows as 2 and a 300 KB file shows as 1.
						long sizeMB = Math.Max(1L, ZetaShortPaths.ZspIOHelper.GetFileLength(sendInfo.FilePath) / 1024 / 1024);
						// RunSync blocks the worker thread until the async upload finishes, so
						// success is set only afterwards. ProxyProtect wraps the call with this
						// form as owner.
						AsyncHelper.RunSync(() => WebAccess.ProxyProtect.DoProxyProtectAsync(this, async delegate
						{
							bw?.ReportProgress(0, $"Sende {sizeMB} MB…");
							await hlm.UploadFilesOrFolders(new string[1] { sendInfo.FilePath }, new string[0], sendInfo.EMailSubject, additionalRemarksVar.Trim(), sendInfo.EMailReceiverAddresses, "de", new PasswordHandling
							{
								Use = true,
								Password = ZulKnownSettings.ZulPassword,
								PasswordMode = UploadPasswordMode.UsePassword
							}, showProgress: true, async delegate(UploadProgressInformation pi)
							{
								// Runs on every progress callback, so a cancel in the progress
								// window throws out of the upload before success is set.
								CancelHelper.CheckThrowCancel(bw);
								await Task.CompletedTask;
								// The rate uses sizeMB converted back to bytes, so it is based on
								// the rounded size, not the exact file length. When the statistics
								// are empty, only the percentage and size are shown.
								ProjectSending.SendingProgressStatistics sendingProgressStatistics = ProjectSending.SendingProgressStatisticsHelper.CalculateProgressStatistics(start, pi.ProgressPercentage, sizeMB * 1024 * 1024);
								bw?.ReportProgress(0, ProjectSending.SendingProgressStatisticsHelper.IsEmpty(sendingProgressStatistics) ? $"{pi.ProgressPercentage}% — Sende {sizeMB} MB…" : $"{pi.ProgressPercentage}% — Sende {sizeMB} MB ({sendingProgressStatistics.MBPerSecond:0.00} MB/s, {ProjectSending.SendingProgressStatisticsHelper.RemainingFormatted(sendingProgressStatistics)} verbleibend)…");
							}, default(CancellationToken), "Daten" + Path.GetExtension(sendInfo.FilePath), emailAddress, default(bool?), default(bool?), new FurtherUploadOptions
							{
								EMailAdditionalRemarksMode = UploadEMailAdditionalRemarksMode.FooterAtBottom
							});
						}));
						bw?.EnableCancelButton();
						success = true;
						return Task.CompletedTask;
					},
					ProgressChanged = delegate(object sender1, ProgressChangedEventArgs e1)
					{
						// Only non-empty string states replace the progress text; any other user
						// state is ignored.
						if (e1.UserState is string text && !string.IsNullOrEmpty(text))
						{
							((BackgroundWorkerLongProgress)sender1)?.SetProgressText(text);
						}
					},
					Text = "Bereite Senden vor…",
					CancellationMode = BackgroundWorkerLongProgressCancellationMode.Cancellable,
					OwnerForm = this
				}))
				{
				}
				if (success)
				{
					// Without a custom end message, a built-in HTML text with a forum link is
					// shown with HTML enabled; a custom message is shown as plain text.
					MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
					{
						Owner = this,
						Text = (string.IsNullOrEmpty(_alternativeEndMessage) ? $"Der Fehler wurden erfolgreich gemeldet. Vielen Dank!<br><br>Tipp: <href={RuntimeAppBaseHost.GetOnlineCommandUrl("CommunityForumAfterSend")}>Im Community-Forum finden Sie schnelle Hilfe</href>." : _alternativeEndMessage),
						Caption = RuntimeBaseConfiguration.ApplicationTitle,
						AllowHtmlText = (string.IsNullOrEmpty(_alternativeEndMessage) ? MyMessageBoxInformation.AllowHtml.Yes : MyMessageBoxInformation.AllowHtml.No),
						Buttons = MessageBoxButtons.OK,
						Icon = MessageBoxIcon.Asterisk
					});
				}
				// Reached whether or not success was set. An exception thrown inside the try skips
				// it, so the form stays open behind the error box.
				Close();
			}
		}
		catch (Exception exception)
		{
			ExplicitelyHandleCatchedException(exception);
		}
	}

	private void ExplicitelyHandleCatchedException(Exception exception)
	{
		// Shows only the message of the exception returned by CheckUnwindAutomatially, owned by
		// this form.
		MainHost.Instance.MessageBoxShow(this, exception.CheckUnwindAutomatially().Message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
	}

	private void emailAddressTextBox_EditValueChanged(object sender, EventArgs e)
	{
		PerformUpdateUI();
	}

	private void additionalRemarksTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		PerformUpdateUI();
		// Ctrl+Enter sends from the memo, but only while the button is enabled. PerformUpdateUI
		// runs first, so that state reflects the current text.
		if (e.KeyCode == Keys.Return && e.Control && buttonOK.Enabled)
		{
			buttonOK.PerformClick();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out the e-mail row at a fixed 26 px above a memo that fills the rest. The footer holds
	/// the send and cancel buttons, which are set as AcceptButton and CancelButton. This method
	/// also wires the Load and FormClosing handlers.
	/// </summary>
	private void InitializeComponent()
	{
		this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
		this.additionalRemarksTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
		this.emailAddressTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
		this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
		this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
		this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
		this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
		((System.ComponentModel.ISupportInitialize)(this.additionalRemarksTextBox.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox.Properties)).BeginInit();
		this.formBottomPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
		this.tablePanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
		this.myFormMainContentTablePanel1.SuspendLayout();
		this.SuspendLayout();
		// 
		// buttonOK
		// 
		this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		this.buttonOK.Appearance.Options.UseFont = true;
		this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
		this.tablePanel1.SetColumn(this.buttonOK, 1);
		this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
		this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonOK.Location = new System.Drawing.Point(83, 0);
		this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
		this.buttonOK.Name = "buttonOK";
		this.tablePanel1.SetRow(this.buttonOK, 0);
		this.buttonOK.Size = new System.Drawing.Size(93, 26);
		this.buttonOK.TabIndex = 0;
		this.buttonOK.Text = "SENDEN";
		this.buttonOK.WantDrawFocusRectangle = true;
		this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
		// 
		// buttonCancel
		// 
		this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		this.buttonCancel.Appearance.Options.UseFont = true;
		this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
		this.tablePanel1.SetColumn(this.buttonCancel, 2);
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
		this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
		this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
		this.buttonCancel.Location = new System.Drawing.Point(181, 0);
		this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
		this.buttonCancel.Name = "buttonCancel";
		this.tablePanel1.SetRow(this.buttonCancel, 0);
		this.buttonCancel.Size = new System.Drawing.Size(93, 26);
		this.buttonCancel.TabIndex = 1;
		this.buttonCancel.Text = "ABBRECHEN";
		this.buttonCancel.WantDrawFocusRectangle = true;
		// 
		// additionalRemarksTextBox
		// 
		this.myFormMainContentTablePanel1.SetColumn(this.additionalRemarksTextBox, 0);
		this.additionalRemarksTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.additionalRemarksTextBox.Location = new System.Drawing.Point(16, 53);
		this.additionalRemarksTextBox.Margin = new System.Windows.Forms.Padding(0);
		this.additionalRemarksTextBox.Name = "additionalRemarksTextBox";
		this.additionalRemarksTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.additionalRemarksTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
		this.additionalRemarksTextBox.Properties.Appearance.Options.UseFont = true;
		this.additionalRemarksTextBox.Properties.Appearance.Options.UseForeColor = true;
		this.additionalRemarksTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.additionalRemarksTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.additionalRemarksTextBox.Properties.NullValuePrompt = "Was haben Sie gemacht, bevor der Fehler auftrat?";
		this.additionalRemarksTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
		this.myFormMainContentTablePanel1.SetRow(this.additionalRemarksTextBox, 1);
		this.additionalRemarksTextBox.Size = new System.Drawing.Size(272, 94);
		this.additionalRemarksTextBox.TabIndex = 1;
		this.additionalRemarksTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.additionalRemarksTextBox_KeyDown);
		// 
		// emailAddressTextBox
		// 
		this.myFormMainContentTablePanel1.SetColumn(this.emailAddressTextBox, 0);
		this.emailAddressTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this.emailAddressTextBox.Location = new System.Drawing.Point(16, 16);
		this.emailAddressTextBox.Name = "emailAddressTextBox";
		this.emailAddressTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
		this.emailAddressTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
		this.emailAddressTextBox.Properties.Appearance.Options.UseFont = true;
		this.emailAddressTextBox.Properties.Appearance.Options.UseForeColor = true;
		this.emailAddressTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
		this.emailAddressTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
		this.emailAddressTextBox.Properties.AutoHeight = false;
		this.emailAddressTextBox.Properties.NullValuePrompt = "Ihre E-Mail";
		this.emailAddressTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
		this.myFormMainContentTablePanel1.SetRow(this.emailAddressTextBox, 0);
		this.emailAddressTextBox.Size = new System.Drawing.Size(272, 30);
		this.emailAddressTextBox.TabIndex = 0;
		this.emailAddressTextBox.EditValueChanged += new System.EventHandler(this.emailAddressTextBox_EditValueChanged);
		// 
		// formBottomPanel1
		// 
		this.formBottomPanel1.Controls.Add(this.tablePanel1);
		this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
		this.formBottomPanel1.Location = new System.Drawing.Point(0, 164);
		this.formBottomPanel1.Name = "formBottomPanel1";
		this.formBottomPanel1.Size = new System.Drawing.Size(304, 44);
		this.formBottomPanel1.TabIndex = 1;
		// 
		// formTopHorizontalLine
		// 
		this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
		this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
		this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
		this.formTopHorizontalLine.Name = "formTopHorizontalLine";
		this.formTopHorizontalLine.Size = new System.Drawing.Size(304, 1);
		this.formTopHorizontalLine.TabIndex = 3;
		// 
		// tablePanel1
		// 
		this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
		this.tablePanel1.Appearance.Options.UseBackColor = true;
		this.tablePanel1.AutoSize = false;
		this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 93F)});
		this.tablePanel1.Controls.Add(this.buttonOK);
		this.tablePanel1.Controls.Add(this.buttonCancel);
		this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.tablePanel1.Location = new System.Drawing.Point(15, 9);
		this.tablePanel1.Name = "tablePanel1";
		this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
		this.tablePanel1.Size = new System.Drawing.Size(274, 26);
		this.tablePanel1.TabIndex = 0;
		// 
		// myFormMainContentTablePanel1
		// 
		this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
		this.myFormMainContentTablePanel1.Controls.Add(this.emailAddressTextBox);
		this.myFormMainContentTablePanel1.Controls.Add(this.additionalRemarksTextBox);
		this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
		this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
		this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
		this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(304, 163);
		this.myFormMainContentTablePanel1.TabIndex = 0;
		// 
		// ReportItemsForm
		// 
		this.AcceptButton = this.buttonOK;
		this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
		this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
		this.Appearance.Options.UseBackColor = true;
		this.Appearance.Options.UseFont = true;
		this.Appearance.Options.UseForeColor = true;
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.buttonCancel;
		this.ClientSize = new System.Drawing.Size(304, 208);
		this.Controls.Add(this.myFormMainContentTablePanel1);
		this.Controls.Add(this.formBottomPanel1);
		this.Controls.Add(this.formTopHorizontalLine);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(306, 210);
		this.Name = "ReportItemsForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Fehler berichten";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReportItemsForm_FormClosing);
		this.Load += new System.EventHandler(this.ReportItemsForm_Load);
		((System.ComponentModel.ISupportInitialize)(this.additionalRemarksTextBox.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.emailAddressTextBox)).EndInit();
		this.formBottomPanel1.ResumeLayout(false);
		this.formBottomPanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
		this.tablePanel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
		this.myFormMainContentTablePanel1.ResumeLayout(false);
		this.ResumeLayout(false);

	}
}
