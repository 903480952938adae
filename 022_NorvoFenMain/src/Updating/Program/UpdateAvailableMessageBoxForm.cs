/*
 * Shows an "update available" dialog: a WebView2 page sits above a Yes/No button pair, and the
 * page can call back into the dialog through a script bridge. ShowAsMessageBox builds the form
 * with the update-check result and shows it modally. The Load handler reads button overrides and
 * the page URL from that result, then starts WebView2 initialization. When initialization
 * succeeds, the constructor's handler registers the bridge.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Blazored.Modal;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using Microsoft.Web.WebView2.Core;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Tools.Splash;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;
namespace NorvoFen.Main.Updating.Program
{

	public class UpdateAvailableMessageBoxForm : DevExpressXtraFormBase
	{

		/// <summary>
		/// Page script reaches this object as the host object "bridge". Its methods close the
		/// dialog, open external links, queue the license dialog or resize the OK button.
		/// </summary>
		[ComVisible(true)]
		[ClassInterface(ClassInterfaceType.AutoDual)]
		public sealed class ScriptTarget(UpdateAvailableMessageBoxForm form)
		{
			public UpdateAvailableMessageBoxForm Form { get; } = form;

			[ComVisible(true)]
			public void Close() => Form.Close();

			[ComVisible(true)]
			public void OpenUrl(string url)
			{
				//https://stackoverflow.com/questions/4580263/how-to-open-in-default-browser-in-c-sharp

				if (!Uri.TryCreate(url, UriKind.Absolute, out Uri? uri) ||
					(uri.Scheme != Uri.UriSchemeHttp &&
					 uri.Scheme != Uri.UriSchemeHttps &&
					 uri.Scheme != Uri.UriSchemeMailto))
				{
					return;
				}

				// Only absolute http, https and mailto URIs get here; anything else returned
				// silently above. The shell hands the normalized URI to the system's default
				// handler.
				var psi = new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true };
				Process.Start(psi);
			}

			[ComVisible(true)]
			public void LicenseDialog()
			{
				// The work is queued on the idle queue and then passed as an action to the main
				// shell, which runs it with its MainIndex. If no main form exists, nothing is
				// shown.
				MainHost.Instance.IdleQueueProcessor.AddAsync("Lizenzdialog", async () =>
				{
					MainShellForm? mainMauiForm = MainHost.Instance.ApplicationContext?.MainForm;
					if (mainMauiForm is not null)
					{
						await mainMauiForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new()
						{
							Action = async (MainIndex main) =>
							{
								await LicensingController.ShowLicenseDialog(modal: main.Modal);
							}
						});
					}
				});
			}

			[ComVisible(true)]
			public void SetOKButtonTextAndWidth(string text,int width)
			{
				Form.SetOKButtonTextAndWidth(text,width);
			}
		}


		private ServiceReferenceCheckUpdate.UpdatePresentCheckResult _result;

		private IContainer components;
		private FormBottomPanel formBottomPanel1;
		private MyPanelControl panelControl1;
		private MySimpleButton buttonCancel;
		private MySimpleButton buttonOK;
		private MyThinBorderPanel borderPanel;
		private Microsoft.Web.WebView2.WinForms.WebView2 webBrowser;
		private FormTopHorizontalLine formTopHorizontalLine;
		private MyFooterTablePanel tablePanel1;

		public UpdateAvailableMessageBoxForm()
		{
			InitializeComponent();
			if (!DesignModeHelper.IsDesignMode)
			{
				// Records the gap between the designer's OK and Cancel buttons: Cancel.Left 386
				// minus OK.Right (248 + 132 = 380) gives 6.
				_buttonDelta = buttonCancel.Left - buttonOK.Right;
				// This is subscribed before Load calls EnsureCoreWebView2Async, so the bridge is
				// registered once the core exists.
				webBrowser.CoreWebView2InitializationCompleted += (_, a) =>
				{
					if (a.IsSuccess)
					{
						ScriptTarget scriptTarget = new ScriptTarget(this);
						webBrowser.CoreWebView2.AddHostObjectToScript("bridge", scriptTarget);
					}
				};
			}
		}

		internal static DialogResult ShowAsMessageBox(IWin32Window? owner, ServiceReferenceCheckUpdate.UpdatePresentCheckResult result)
		{
			// The form is disposed after the modal loop ends. The OK button yields Yes; Cancel or
			// Escape yields No.
			using (UpdateAvailableMessageBoxForm form = new UpdateAvailableMessageBoxForm()
			{
				_result = result,
			})
			{
				return form.ShowDialog(owner: owner);
			}
		}

		private readonly int _buttonDelta;

		private void SetOKButtonTextAndWidth(string text,int width)
		{
			if(!string.IsNullOrEmpty(text))
			{
				buttonOK.Text = text;
			}
			if (width>0)
			{
				// Keeps the right edge of OK one gap left of Cancel, for example width 150 gives
				// Left = 386 - 6 - 150 = 230.
				buttonOK.Left = buttonCancel.Left - _buttonDelta - width;
				buttonOK.Width = width;
			}
		}

		private async void UpdateAvailableMessageBoxForm_Load(object sender, EventArgs e)
		{
			// The handler is async void, so any exception is reported to the host here instead of
			// escaping.
			try
			{
				if (DesignModeHelper.IsDesignMode) return;
				SplashScreenController.HideSplashScreen();
				CenterToParent();
				// Keys are matched case-insensitively and the first match wins. A missing text
				// keeps the designer caption, and a width that is not positive keeps the designer
				// size.
				var text = _result?.CustomValues?.FirstOrDefault(v => v.Key != null && v.Key.EqualsNoCase("updateAvailableMessageBox.okButton.text"))?.Value;

				var width = _result?.CustomValues?.FirstOrDefault(v => v.Key != null && v.Key.EqualsNoCase("updateAvailableMessageBox.okButton.width"))?.Value;
				int w = ConvertHelper.ToInt32(width);
				SetOKButtonTextAndWidth(text,w);

				string? testUrl = PersistanceHelper.RestoreValue("debugFallbackUpdateInformationUrl") as string;
				// The result's URL takes precedence; a persisted debug URL is used only when the
				// result has none.
				webBrowser.Source = new Uri(_result?.UpdateInformationUrl ?? testUrl ?? string.Empty);

				// Creating the core raises CoreWebView2InitializationCompleted, which adds the
				// bridge.
				await webBrowser.EnsureCoreWebView2Async();
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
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

		private void InitializeComponent()
		{
			formBottomPanel1 = new FormBottomPanel();
			tablePanel1 = new MyFooterTablePanel();
			buttonCancel = new MySimpleButton();
			buttonOK = new MySimpleButton();
			panelControl1 = new MyPanelControl();
			borderPanel = new MyThinBorderPanel();
			webBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
			formTopHorizontalLine = new FormTopHorizontalLine();
			formBottomPanel1.SuspendLayout();
			((ISupportInitialize)tablePanel1).BeginInit();
			tablePanel1.SuspendLayout();
			((ISupportInitialize)panelControl1).BeginInit();
			panelControl1.SuspendLayout();
			((ISupportInitialize)borderPanel).BeginInit();
			borderPanel.SuspendLayout();
			((ISupportInitialize)webBrowser).BeginInit();
			SuspendLayout();
			// 
			// formBottomPanel1
			// 
			formBottomPanel1.Controls.Add(tablePanel1);
			formBottomPanel1.Dock = DockStyle.Bottom;
			formBottomPanel1.Font = new Font("Segoe UI", 13F);
			formBottomPanel1.Location = new Point(0, 364);
			formBottomPanel1.Name = "formBottomPanel1";
			formBottomPanel1.Size = new Size(509, 44);
			formBottomPanel1.TabIndex = 1;
			// 
			// tablePanel1
			// 
			tablePanel1.Appearance.BackColor = Color.Transparent;
			tablePanel1.Appearance.Options.UseBackColor = true;
			tablePanel1.Columns.AddRange(new TablePanelColumn[]
			{
				new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 138F),
				new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
			});
			tablePanel1.Controls.Add(buttonOK);
			tablePanel1.Controls.Add(buttonCancel);
			tablePanel1.Dock = DockStyle.Fill;
			tablePanel1.Location = new Point(15, 9);
			tablePanel1.Name = "tablePanel1";
			tablePanel1.Rows.AddRange(new TablePanelRow[]
			{
				new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
				new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
			});
			tablePanel1.Size = new Size(479, 26);
			tablePanel1.TabIndex = 0;
			// 
			// buttonCancel
			// 
			buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			buttonCancel.Appearance.Options.UseFont = true;
			buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn(buttonCancel, 2);
			buttonCancel.DialogResult = DialogResult.No;
			buttonCancel.Dock = DockStyle.Fill;
			buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonCancel.InternalCaptionOffset = new Point(0, 0);
			buttonCancel.InternalImageOffset = new Point(0, 0);
			buttonCancel.Location = new Point(386, 0);
			buttonCancel.Margin = new Padding(0);
			buttonCancel.Name = "buttonCancel";
			tablePanel1.SetRow(buttonCancel, 0);
			buttonCancel.Size = new Size(93, 26);
			buttonCancel.TabIndex = 1;
			buttonCancel.Text = "ABBRECHEN";
			buttonCancel.WantDrawFocusRectangle = true;
			// 
			// buttonOK
			// 
			buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
			buttonOK.Appearance.Options.UseFont = true;
			buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
			buttonOK.AppearanceDisabled.Options.UseForeColor = true;
			tablePanel1.SetColumn(buttonOK, 1);
			buttonOK.DialogResult = DialogResult.Yes;
			buttonOK.Dock = DockStyle.Fill;
			buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			buttonOK.InternalCaptionOffset = new Point(0, 0);
			buttonOK.InternalImageOffset = new Point(0, 0);
			buttonOK.Location = new Point(248, 0);
			buttonOK.Margin = new Padding(0, 0, 6, 0);
			buttonOK.Name = "buttonOK";
			tablePanel1.SetRow(buttonOK, 0);
			buttonOK.Size = new Size(132, 26);
			buttonOK.TabIndex = 0;
			buttonOK.Text = "JETZT INSTALLIEREN";
			buttonOK.WantDrawFocusRectangle = true;
			// 
			// panelControl1
			// 
			panelControl1.Appearance.BackColor = Color.Transparent;
			panelControl1.Appearance.Options.UseBackColor = true;
			panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl1.Controls.Add(borderPanel);
			panelControl1.Dock = DockStyle.Fill;
			panelControl1.Location = new Point(0, 1);
			panelControl1.Name = "panelControl1";
			panelControl1.Padding = new Padding(24);
			panelControl1.Size = new Size(509, 363);
			panelControl1.TabIndex = 0;
			// 
			// borderPanel
			// 
			borderPanel.BackColor = Color.FromArgb(210, 210, 210);
			borderPanel.Controls.Add(webBrowser);
			borderPanel.Dock = DockStyle.Fill;
			borderPanel.Font = new Font("Segoe UI", 10F);
			borderPanel.Location = new Point(24, 24);
			borderPanel.Name = "borderPanel";
			borderPanel.Padding = new Padding(1);
			borderPanel.Size = new Size(461, 315);
			borderPanel.TabIndex = 6;
			// 
			// webBrowser
			// 
			webBrowser.AllowExternalDrop = true;
			webBrowser.CreationProperties = null;
			webBrowser.DefaultBackgroundColor = Color.White;
			webBrowser.Dock = DockStyle.Fill;
			webBrowser.Location = new Point(1, 1);
			webBrowser.MinimumSize = new Size(20, 20);
			webBrowser.Name = "webBrowser";
			webBrowser.Size = new Size(459, 313);
			webBrowser.TabIndex = 0;
			webBrowser.TabStop = false;
			webBrowser.ZoomFactor = 1D;
			// 
			// formTopHorizontalLine
			// 
			formTopHorizontalLine.Dock = DockStyle.Top;
			formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
			formTopHorizontalLine.Location = new Point(0, 0);
			formTopHorizontalLine.Name = "formTopHorizontalLine";
			formTopHorizontalLine.Size = new Size(509, 1);
			formTopHorizontalLine.TabIndex = 3;
			// 
			// UpdateAvailableMessageBoxForm
			// 
			AcceptButton = buttonOK;
			Appearance.BackColor = Color.FromArgb(250, 250, 250);
			Appearance.ForeColor = Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleDimensions = new SizeF(7F, 17F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new Size(509, 408);
			Controls.Add(panelControl1);
			Controls.Add(formBottomPanel1);
			Controls.Add(formTopHorizontalLine);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "UpdateAvailableMessageBoxForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Neue Programmversion verfügbar";
			Load += UpdateAvailableMessageBoxForm_Load;
			formBottomPanel1.ResumeLayout(false);
			((ISupportInitialize)tablePanel1).EndInit();
			tablePanel1.ResumeLayout(false);
			((ISupportInitialize)panelControl1).EndInit();
			panelControl1.ResumeLayout(false);
			((ISupportInitialize)borderPanel).EndInit();
			borderPanel.ResumeLayout(false);
			((ISupportInitialize)webBrowser).EndInit();
			ResumeLayout(false);
		}
	}
}
