/*
 * Runs the work hidden: the form stays invisible and fully transparent while Processor.DoProcess
 * runs on a worker thread, and becomes visible only to show an error. When the form is shown, it
 * creates a cancellation source that the worker, the error handlers and the closing handler all
 * share. On success the worker closes the form through InvokeAsync. On an error the source is
 * cancelled and NotifyAboutException is marshalled back to the UI thread. Program.ExitCode is set
 * from the processing result or forced to -1 on error, and Main reads it after Application.Run
 * returns.
 */
namespace ProducerProtector;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// The main form that starts the processing in the background.
/// </summary>
public partial class MainForm : Form
{
    /// <summary>
    /// The main form instance.
    /// </summary>
    private static MainForm? _instance = null!;

    /// <summary>
    /// Initializes a new instance of the <see cref="MainForm"/> class.
    /// </summary>
    public MainForm()
    {
        // Required for Windows Form Designer support
        this.InitializeComponent();
        // Stores this form for the static Instance property, whose getter still returns null until
        // the window handle exists.
        MainForm.Instance = this;
    }

    /// <summary>
    /// Created in MainForm_Shown and stays null until then, so closing the form before it is shown
    /// requests no cancellation.
    /// </summary>
    private CancellationTokenSource? _cts;

    /// <summary>
    /// Gets the main form instance or null if closed.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public static MainForm? Instance
    {
        get
        {
            // Returns the stored form only while it has a live window; before the handle is
            // created or after disposal, callers get null.
            if (MainForm._instance is { IsHandleCreated: true } and { IsDisposed: false })
                return MainForm._instance;

            return null;
        }

        private set
        {
            MainForm._instance = value;
        }
    }

    /// <summary>
    /// Just center to the screen, before anything shows.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event args.</param>
    private void MainForm_Load(object? sender, EventArgs e)
    {
        // Centers first, then hides the form and makes it transparent so nothing flashes while
        // processing runs; NotifyAboutException reverses both settings.
        this.CenterToScreen();
        this.Visible = false;
        this.Opacity = 0.0;
    }

    /// <summary>
    /// Starts the processing in the background when the form is shown.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event args.</param>
    private async void MainForm_Shown(object? sender, EventArgs e)
    {
        try
        {
            QuickLogger.Log("Mainform is shown, starting to call processing.");
            this._cts = new();
            var cancellationToken = this._cts.Token;

            // The worker runs off the UI thread so the message loop keeps pumping while ProcDump
            // runs; any UI work from inside it goes through InvokeAsync.
            await Task.Run(async () =>
            {
                try
                {
                    QuickLogger.Log("Starting to call processing.");
                    Program.ExitCode = await Processor.DoProcess(cancellationToken);

                    // Closing the form during processing cancels the token, so the form is already
                    // closing and the worker returns without calling Close again.
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    QuickLogger.Log($"Successfully processed. Exiting with {Program.ExitCode}.");

                    QuickLogger.Log("Closing window.");
                    await this.InvokeAsync(this.Close, cancellationToken);
                }
                catch (OperationCanceledException)
                {
                    // Ignore
                    QuickLogger.Log("Processing was canceled.");
                }
                catch (Exception x)
                {
#pragma warning disable CA1031 // do not catch general exception types
                    // Cancels the shared token before reporting, so the notification is marshalled
                    // with CancellationToken.None; the shared token would already be cancelled.
                    if (this._cts is not null)
                        await this._cts.CancelAsync();

                    QuickLogger.Log($"Error during processing: {x}");

                    await this.InvokeAsync(delegate
                    {
                        this.NotifyAboutException(x);
                    }, CancellationToken.None);
#pragma warning restore CA1031 // do not catch general exception types
                }
            }, cancellationToken);
        }
        catch (Exception x)
        {
#pragma warning disable CA1031 // do not catch general exception types
            // Catches anything thrown by the awaited Task.Run itself, so no exception leaves this
            // async void handler; it reports the error the same way as the inner catch.
            if (this._cts is not null)
                await this._cts.CancelAsync();

            QuickLogger.Log($"Error during async processing: {x}");

            await this.InvokeAsync(delegate
            {
                this.NotifyAboutException(x);
            }, CancellationToken.None);
#pragma warning restore CA1031 // do not catch general exception types
        }
    }

    /// <summary>
    /// Notifies the user about an exception that occurred during processing.
    /// </summary>
    /// <param name="x">The exception to notify about.</param>
    private void NotifyAboutException(Exception? x)
    {
        // Shows the hidden form and its taskbar entry so the error box has a visible owner; the
        // exit code is forced to -1 before Close ends Application.Run.
        this.Visible = true;
        this.Opacity = 1.0;
        this.ShowInTaskbar = true;
        _ = MessageBox.Show(this, x!.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        Program.ExitCode = -1;
        this.Close();
    }

    /// <summary>
    /// Handles the form closing event to cancel ongoing operations.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The form closing event args.</param>
    private void MainForm_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Every close cancels the shared token, including the one requested after success, which
        // comes after DoProcess has already returned.
        if (this._cts is not null)
        {
            QuickLogger.Log("Cancellation requested.");
            this._cts.Cancel();
        }
    }

    /// <summary>
    /// Disposes the form and its components.
    /// </summary>
    /// <param name="disposing">Whether to dispose managed resources.</param>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer's container only on explicit disposal; the base class releases the
        // window itself.
        if (disposing && this.components is not null)
            this.components.Dispose();

        base.Dispose(disposing);
    }
}
