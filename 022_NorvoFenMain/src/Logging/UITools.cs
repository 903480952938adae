/*
 * Contains two helpers used while logging is active. The first shows a non-closable notify bar
 * while file logging is on. Its button queues work on the idle queue that hides the bar, turns
 * logging off and offers a restart. The second appends timestamped lines to a plain log file
 * placed next to the executing assembly with a ".log" extension. The first Log call in a process
 * deletes any earlier file. TempLogFileCollector includes that file in its reports when it exists.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Extensions;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.RuntimeBase.Configuration;
using ZetaShortPaths;

namespace NorvoFen.Main.Logging;

internal static class MainFormLoggingHelper
{
    /// <summary>
    /// One id per process, so showing and hiding refer to the same notify bar.
    /// </summary>
    private static readonly string unique = Guid.NewGuid().ToString("N");

    public static void CheckShowHideNotifyBar()
    {
        if (LogFileManager.IsLoggingActivated)
        {
            // Captured when the bar is shown and later used as the owner of the restart dialog.
            var mf = MainHost.Instance.ApplicationContext.MainForm;
            MainHost.Instance.ApplicationContext?.MainForm?.ShowNotifyBar(new NotifyBarShowInfo
            {
                UniqueID = unique,
                CssInfo = NotifyBarKnownCssInfos.Info,
                Text = "Protokollierung ist zurzeit aktiv. Dadurch arbeitet NorvoFen langsamer.",
                ShowCloseButton = false,
                Button1Title = "Protokollierung beenden",
                Button1Click = () =>
                {
                    MainHost.Instance.IdleQueueProcessor.Add("Logging deaktivieren", () =>
                    {
                        MainHost.Instance.ApplicationContext?.MainForm?.HideNotifyBar(unique);
                        LogFileManager.SetLoggingInactive();
                        AskRestart(mf);
                    });
                    // The work runs later from the idle queue, so the click handler returns at
                    // once.
                    return Task.CompletedTask;
                }
            });
        }
    }

    public static void AskRestart(IWin32Window? owner)
    {
        var result = MainHost.Instance.MessageBoxShow(
            new MessageBoxComponentInformation
            {
                Owner = owner,
                Text = Properties.Resources.Str_UITools_MustRestart,
                Icon = MessageBoxIcon.Warning,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                DefaultButton = MessageBoxDefaultButton.Button1,
            }
            .SetButtonText(DialogResult.Yes, Properties.Resources.SR_RestartNow)
            .SetButtonText(DialogResult.No, Properties.Resources.SR_RestartLater)
        );
        // Only Yes restarts. No leaves logging off until the next start.
        if (result == DialogResult.Yes)
        {
            MainHost.Instance.Restart();
        }
    }
}

internal static class QuickLogger2
{
    private static string? mld;

    static bool _didClear = false;

    /// <summary>
    /// Computed and cached on first access. The containing directory is created so later appends do
    /// not fail on a missing folder.
    /// </summary>
    public static string LogFilePath
    {
        get
        {
            if (mld == null)
            {
                var path = Path.ChangeExtension(System.Reflection.Assembly.GetExecutingAssembly().Location, ".log");
                var folderPath = Path.GetDirectoryName(path);
                if (folderPath != null)
                {
                    Directory.CreateDirectory(folderPath);
                }
                mld = path;
            }
            return mld;
        }
    }

    private static void checkClear()
    {
        if (_didClear)
        {
            return;
        }
        // Set before deleting, so a failed delete is not retried on later calls.
        _didClear = true;
        try
        {
            if (File.Exists(LogFilePath))
            {
                File.Delete(LogFilePath);
            }
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.TraceInformation(ex!.Message);
            System.Diagnostics.Trace.TraceInformation(ex.ToString());
            Console.WriteLine(ex.Message);
            Console.WriteLine(ex.ToString());
        }
    }

    /// <summary>
    /// Write failures are traced and swallowed. The text is always sent to Trace and the console,
    /// even when it is empty or the file write failed.
    /// </summary>
    public static void Log(string text)
    {
        checkClear();

        if (!string.IsNullOrEmpty(text))
        {
            try
            {
                var line = $"[{DateTime.Now}, {Environment.UserDomainName}\\{Environment.UserName}] {text}{Environment.NewLine}";
                File.AppendAllText(LogFilePath, line);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation(ex!.Message);
                System.Diagnostics.Trace.TraceInformation(ex.ToString());
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.ToString());
            }
        }
        System.Diagnostics.Trace.TraceInformation(text);
        Console.WriteLine(text);
    }
}
