/*
 * Runs a headless WebView2 capture behind an invisible form. Once the form is shown, it navigates
 * an off-screen browser to the configured URL and waits for navigation to complete. It then
 * optionally hides the scrollbar, waits the configured delay, and writes a PNG of the view to the
 * temporary image path. The navigation handler and the waiting loop coordinate through a static
 * semaphore and a finished flag. A failure or timeout is logged and sets the program exit code to
 * -1. The form then closes in a finally block, which ends the message loop in Program.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ScreenShotter.ClientLibrary.Internals;
using NorvoFen.ScreenShotter.MainApp.Internals;

namespace NorvoFen.ScreenShotter.MainApp;

public class MainForm : Form
{
    /// <summary>
    /// Win32 message-only window handle: the browser controller gets a parent without any visible
    /// window.
    /// </summary>
    static readonly nint HWND_MESSAGE = -3;
    /// <summary>
    /// Starts at 0 with a maximum of 1. The navigation handler releases it once after saving the
    /// image, and doRun's loop waits on it.
    /// </summary>
    static readonly SemaphoreSlim signal = new(0, 1);

    private IContainer components = null;
    private Label label1;

    public MainForm()
    {
        InitializeComponent();
    }

    internal InternalScreenShotInformation ScreenShotInformation { get; set; }

    private void MainForm_Load(object sender, EventArgs e)
    {
        QuickLogger.Log("MainForm_Load() Start.");
        QuickLogger.Log("MainForm_Load() Ende.");
    }

    /// <summary>
    /// Shown, not Load, starts the work. Exceptions from doRun are caught here so they do not
    /// escape this async void handler.
    /// </summary>
    private async void MainForm_Shown(object sender, EventArgs e)
    {
        try
        {
            QuickLogger.Log("MainForm_Shown() Start.");
            await doRun();
            QuickLogger.Log("MainForm_Shown() Ende.");
        }
        catch (Exception exception)
        {
            logException(nameof(MainForm_Shown), exception);
        }
    }

    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        QuickLogger.Log("MainForm_FormClosing() Start.");
        QuickLogger.Log("MainForm_FormClosing() Ende.");
    }

    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        QuickLogger.Log("MainForm_FormClosed() Start.");
        QuickLogger.Log("MainForm_FormClosed() Ende.");
    }

    /// <summary>
    /// Set by the navigation handler after the image file is written; the wait loop checks it
    /// alongside the semaphore.
    /// </summary>
    private bool _finished = false;

    private async Task doRun()
    {
        QuickLogger.Log("Beginne mit der Verarbeitung.");
        try
        {
            // A null runtime path leaves the choice of browser runtime to WebView2.
            CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(ScreenShotInformation?.Information?.WebView2RuntimePath, null, null);
            // Missing settings give 0, which makes the bounds below empty.
            int width = ScreenShotInformation?.Information?.Width ?? 0, height = ScreenShotInformation?.Information?.Height ?? 0;
            var browserController = await environment.CreateCoreWebView2ControllerAsync(HWND_MESSAGE);
            try
            {
                browserController.BoundsMode = CoreWebView2BoundsMode.UseRawPixels;
                // Width and height as configured, so a 1024x768 setting produces a 1024x768 rectangle.
                browserController.Bounds = new Rectangle(0, 0, width, height);
                // Registered before Navigate is called. The delay, capture and file write run even
                // when navigation failed; only the scrollbar script depends on success.
                browserController.CoreWebView2.NavigationCompleted += async (sender, e) =>
                {
                    try
                    {
                        QuickLogger.Log("NavigationCompleted() Start.");
                        QuickLogger.Log($"NavigationCompleted() Erfolg: {e.IsSuccess}, Fehlercode '{e.WebErrorStatus}'.");
                        try
                        {
                            if (e.IsSuccess)
                            {
                                if (ScreenShotInformation?.Information?.WantHideVerticalScrollbar ?? false)
                                {
                                    CoreWebView2? coreWebView2 = (CoreWebView2)sender;
                                    if (coreWebView2 != null)
                                    {
                                        QuickLogger.Log("Führe Script zum Ausblenden der vertikalen Bildlaufleiste aus.");
                                        // Forces scrolling on the body and hides WebKit scrollbars
                                        // through injected CSS. Errors inside the script only
                                        // reach the browser console.
                                        await coreWebView2.ExecuteScriptAsync(
@"try {
    document.querySelector('body').style.overflow = 'scroll';
    var style = document.createElement('style');
    style.type = 'text/css';
    style.innerHTML = '::-webkit-scrollbar{display:none}';
    document.getElementsByTagName('body')[0].appendChild(style);
} catch (error) {
    console.error('An error occurred while hiding the scrollbar:', error);
}");
                                        QuickLogger.Log("Script zum Ausblenden der vertikalen Bildlaufleiste ausgeführt.");
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Script errors are logged and ignored so the screenshot is still
                            // taken.
                            QuickLogger.LogError("Ignoriere Fehler während Scrollbar-Ausblenden-Skript-Ausführung:");
                            logException("NavigationCompleted/HideScrollbarScript", ex);
                        }
                        int sleepSeconds = ScreenShotInformation?.Information?.SleepSeconds ?? 0;
                        if (sleepSeconds > 0)
                        {
                            await Task.Delay(sleepSeconds * 1000);
                        }
                        var ms = new MemoryStream();
                        try
                        {
                            // Captures the current view as PNG into memory, sized by the
                            // controller bounds set above.
                            await browserController.CoreWebView2.CapturePreviewAsync(CoreWebView2CapturePreviewImageFormat.Png, ms);
                            string path = ScreenShotInformation?.TempImageFilePath ?? string.Empty;
                            QuickLogger.Log($"Schreibe Screenshot in Datei '{path}'.");
                            string? directoryPath = Path.GetDirectoryName(path);
                            // Creates the image folder if needed. A bare file name has no folder
                            // part and is written relative to the working directory.
                            if (!string.IsNullOrEmpty(directoryPath))
                                Directory.CreateDirectory(directoryPath);
                            var bytes = ms.ToArray();
                            QuickLogger.Log($"Schreibe Screenshot in Datei '{path}' mit '{bytes.Length}' Bytes.");
                            await File.WriteAllBytesAsync(path, bytes);
                            // Released only after the file is fully written, so the waiting loop
                            // wakes only once the image exists on disk.
                            signal.Release();
                            _finished = true;
                        }
                        finally
                        {
                            if (ms != null)
                            {
                                await ms.DisposeAsync();
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        logException("NavigationCompleted", exception);
                        // Without a release of the semaphore, doRun's wait runs into its timeout
                        // and sets exit code -1.
                        throw;
                    }
                };
                string url = ScreenShotInformation?.Information?.Url ?? string.Empty;
                QuickLogger.Log($"Navigiere zu URL '{url}'.");
                browserController.CoreWebView2.Navigate(url);
                var start = System.DateTime.Now;
                // The limit is at least one second. The default 10000 ms allows roughly ten
                // one-second waits before the timeout exception, and a setting of 500 is raised to
                // 1000. The handler's sleep, 3 seconds by default, counts against this limit
                // because timing starts at Navigate.
                int maxWaitMilliseconds = Math.Max(1000, ScreenShotInformation?.Information?.ExternalProcessMaxWaitMilliseconds ?? 1000);
                int loopCount = 0;
                // Each pass checks the flag, waits up to one second on the semaphore, then
                // compares elapsed time, so the timeout can exceed the limit by up to a second.
                do
                {
                    loopCount++;
                    QuickLogger.Log($"Warte auf Fertigstellung, Durchlauf '{loopCount}'.");
                    if (_finished)
                    {
                        break;
                    }
                    if (await signal.WaitAsync(1000))
                    {
                        break;
                    }
                    if ((DateTime.Now - start).TotalMilliseconds > maxWaitMilliseconds)
                    {
                        throw new Exception($"Länger als {maxWaitMilliseconds} ms für Screenshot-Erstellung aus URL gewartet.");
                    }
                }
                while (true);
                QuickLogger.Log("Fertig mit Warten auf Fertigstellung.");
            }
            finally
            {
                // Closes the browser on success and after a timeout alike, before the form itself
                // closes.
                browserController.Close();
            }
        }
        catch (Exception exception)
        {
            logException(nameof(doRun), exception);
            // Program.ExitCode starts at 0 and is returned by Main after Application.Run ends.
            Program.ExitCode = -1;
        }
        finally
        {
            QuickLogger.Log("Schließe Fenster.");
            // Closing the only form ends Application.Run, which lets Main return.
            Close();
        }
    }

    /// <summary>
    /// Logs the short message and then the full exception text, both as errors so they also reach
    /// the event log.
    /// </summary>
    private static void logException(string context, Exception exception)
    {
        QuickLogger.LogError(context + ": " + exception.Message);
        QuickLogger.LogError(exception.ToString());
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
    /// Builds a fully transparent, fixed-size dialog with no control box, icon or taskbar entry, so
    /// the capture runs without visible UI. Its Shown event starts doRun, while Load only logs.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
        label1 = new Label();
        SuspendLayout();
        label1.Dock = DockStyle.Fill;
        label1.Location = new Point(0, 0);
        label1.Name = "label1";
        label1.Size = new Size(350, 81);
        label1.TabIndex = 0;
        label1.Text = "Bild wird erstellt, bitte warten Sie…";
        label1.TextAlign = ContentAlignment.MiddleCenter;
        AutoScaleDimensions = new SizeF(10F, 25F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(350, 81);
        ControlBox = false;
        Controls.Add(label1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "MainForm";
        Opacity = 0D;
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Erstelle Bild…";
        FormClosing += MainForm_FormClosing;
        FormClosed += MainForm_FormClosed;
        Load += MainForm_Load;
        Shown += MainForm_Shown;
        ResumeLayout(false);
    }
}
