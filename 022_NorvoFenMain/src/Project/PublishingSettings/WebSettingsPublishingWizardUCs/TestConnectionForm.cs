using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;

/// <summary>
/// Tests the connection to a publishing server as it is being entered (<see cref="ConnectionTestController"/>)
/// and shows the outcome; the wizard pages read <see cref="TestFailed"/> once it is closed.
/// </summary>
public class TestConnectionForm : DevExpressXtraFormBase
{
    private readonly BackgroundWorker _worker = new() { WorkerSupportsCancellation = true };
    private readonly MyLabelControl _messageLabel = new();
    private readonly MySimpleButton _closeButton = new();
    private WebPublishingServer _publishingServer;
    private IWwwAddressHolder _wwwAddressHolder;
    private ConnectionTestController _testController;

    public TestConnectionForm()
    {
        Text = "Verbindung testen";
        ClientSize = new Size(460, 150);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;

        _messageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        _messageLabel.SetBounds(16, 16, 428, 80);
        _messageLabel.Text = "Die Verbindung zum Server wird getestet …";

        _closeButton.Text = "Abbrechen";
        _closeButton.SetBounds(344, 110, 100, 26);
        _closeButton.Click += (_, _) =>
        {
            if (_worker.IsBusy) _worker.CancelAsync();
            else Close();
        };

        Controls.Add(_messageLabel);
        Controls.Add(_closeButton);
        CancelButton = _closeButton;

        _worker.DoWork += worker_DoWork;
        _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
    }

    /// <summary>True when the last test ended with an error (false after a cancel).</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool TestFailed { get; private set; }

    public void Initialize(WebPublishingServer publishingServer, IWwwAddressHolder wwwAddressHolder)
    {
        _publishingServer = publishingServer;
        _wwwAddressHolder = wwwAddressHolder;
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        if (!DesignModeHelper.IsDesignMode && _publishingServer != null)
        {
            _worker.RunWorkerAsync();
        }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        // The test must end first, its worker still reports into this form.
        if (_worker.IsBusy)
        {
            _worker.CancelAsync();
            e.Cancel = true;
        }

        base.OnFormClosing(e);
    }

    private void worker_DoWork(object sender, DoWorkEventArgs e)
    {
        MainHost.Instance.ApplyCulture();

        _testController = new ConnectionTestController(MainHost.Instance, _publishingServer, _wwwAddressHolder, new WebRequestAbstractor(this));
        _testController.Test(_worker.GetCancelable(), false, false);
    }

    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        var error = e.Error ?? _testController?.FailedError;
        if (e.Cancelled || CancelHelper.IsOperationCanceledException(e.Error))
        {
            TestFailed = false;
            _messageLabel.Text = "Der Test wurde abgebrochen.";
        }
        else if (error != null)
        {
            LogAndTraceHelper.LogError(error, "Error during publishing connection test.");
            TestFailed = true;
            _messageLabel.Text = "Die Verbindung ist fehlgeschlagen: " + error.Message;
        }
        else
        {
            TestFailed = false;
            _messageLabel.Text = _testController.WasWwwAddressVerified
                ? "Die Verbindung war erfolgreich; die Testdatei wurde auch unter der Adresse der Website gefunden."
                : "Die Verbindung war erfolgreich.";
        }

        _closeButton.Text = "Schließen";
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) _worker.Dispose();
        base.Dispose(disposing);
    }
}
