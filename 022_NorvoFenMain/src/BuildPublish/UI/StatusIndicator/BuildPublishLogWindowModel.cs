/*
 * Collects build/publish log lines for display and optional saving, with one lock around all
 * buffer access. Each line is forwarded to LogCentral and appended to a screen buffer capped near
 * MaximumTextLength. While WantWriteLogToDisk is set, it is also added to a timestamped disk
 * buffer that WriteLogToFile hands to NeedWriteLogToDisk subscribers. Visibility and modal flags
 * are driven by the controller and the modal helper. State changes made through the methods raise
 * Changed outside the lock.
 */
using System.Text;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.BuildPublish.UI.StatusIndicator;

public sealed class BuildPublishLogWindowModel : ILogTarget
{
    /// <summary>
    /// This limit, in characters, applies only to the screen buffer; the disk buffer grows without
    /// a bound.
    /// </summary>
    private const int MaximumTextLength = 128000;

    private readonly object gate = new();
    /// <summary>
    /// Holds the last raw text per level, without prefix or line break.
    /// </summary>
    private readonly Dictionary<LogLevel, string> previousLogMessages = new();
    private readonly StringBuilder screenLog = new();
    private readonly StringBuilder diskLog = new();

    public event Action? Changed;

    public bool IsVisible { get; private set; }

    /// <summary>
    /// True, solange das globale Protokoll-Modal geöffnet ist.
    /// </summary>
    public bool IsModalOpen { get; private set; }

    public bool WantWriteLogToDisk { get; set; }

    /// <summary>
    /// True after any logged line, even an empty one, as long as AutoBreak adds a newline.
    /// </summary>
    public bool HasText => this.TextLength > 0;

    public int TextLength { get; private set; }

    public int ErrorCount { get; private set; }

    public int WarningCount { get; private set; }

    public string Text
    {
        get
        {
            lock (this.gate)
                return this.screenLog.ToString();
        }
    }

    public string AverageTransferRate { get; private set; } = string.Empty;

    /// <summary>
    /// Write-only from outside; when false, lines are appended without line breaks and run
    /// together.
    /// </summary>
    public bool AutoBreak { private get; set; } = true;

    public void Show()
    {
        this.IsVisible = true;
        this.NotifyChanged();
    }

    public void Hide()
    {
        this.IsVisible = false;
        this.NotifyChanged();
    }

    /// <summary>
    /// Clearing and resetting both flags under one lock keeps a concurrent log line from landing in
    /// between.
    /// </summary>
    public void StartNewRun(bool wantWriteLogToDisk)
    {
        lock (this.gate)
        {
            this.clearCore();
            this.WantWriteLogToDisk = wantWriteLogToDisk;
            this.AutoBreak = true;
        }

        this.NotifyChanged();
    }

    public void NotifyModalOpened()
    {
        this.IsModalOpen = true;
        this.IsVisible = true;
        this.NotifyChanged();
    }

    public void NotifyModalClosed()
    {
        this.IsModalOpen = false;
        this.IsVisible = false;
        this.NotifyChanged();
    }

    public void Clear()
    {
        lock (this.gate)
            this.clearCore();

        this.NotifyChanged();
    }

    /// <summary>
    /// The caller must hold gate.
    /// </summary>
    private void clearCore()
    {
        this.screenLog.Clear();
        this.diskLog.Clear();

        this.TextLength = 0;
        this.ErrorCount = 0;
        this.WarningCount = 0;

        this.previousLogMessages.Clear();
        this.AverageTransferRate = string.Empty;
    }

    public void SetAverageTransferRate(string averageTransferRate)
    {
        lock (this.gate)
            this.AverageTransferRate = (averageTransferRate ?? string.Empty).Trim();

        this.NotifyChanged();
    }

    public void NotifyChanged()
    {
        this.Changed?.Invoke();
    }

    #region ILogTarget

    public void Log(string text)
    {
        this.Log(LogLevel.Info, text);
    }

    public void LogError(string text)
    {
        // The one-argument overloads record under LogLevel.Info, so their text is what
        // GetPrevLogMessage returns by default.
        this.LogError(LogLevel.Info, text);
    }

    public void LogWarning(string text)
    {
        this.LogWarning(LogLevel.Info, text);
    }

    public void Log(LogLevel level, string text)
    {
        this.doLog(level, text, null);
    }

    public void LogError(LogLevel level, string text)
    {
        this.doLog(level, text, "Fehler");
    }

    public void LogWarning(LogLevel level, string text)
    {
        this.doLog(level, text, "Warnung");
    }

    #endregion

    public void WriteLogToFile()
    {
        // These two lines reach the disk buffer before the snapshot below, while "Fertig." is
        // logged afterwards and is not part of the written content.
        this.Log(string.Empty);
        this.Log("Schreibe Protokolldatei auf Datenträger.");

        string content;
        lock (this.gate)
            content = this.diskLog.ToString();

        // The model performs no file I/O itself; with no subscriber the snapshot is discarded.
        this.NeedWriteLogToDisk?.Invoke(this, new NeedWriteLogToDiskEventArgs(content));
        this.Log("Fertig.");
    }

    public event EventHandler<NeedWriteLogToDiskEventArgs>? NeedWriteLogToDisk;

    public string GetPrevLogMessage(LogLevel level = LogLevel.Info)
    {
        lock (this.gate)
        {
            return this.previousLogMessages.TryGetValue(level, out var result)
                ? result
                : string.Empty;
        }
    }

    private void doLog(LogLevel level, string text, string? prefix)
    {
        var content = text ?? string.Empty;
        var logLine = string.IsNullOrEmpty(prefix)
            ? content
            : $"{prefix} - {content}";

        if (this.AutoBreak)
            logLine += Environment.NewLine;

        // The error prefix goes to LogCentral as an error, while warnings and plain lines both go
        // out as info; this happens before the lock is taken.
        switch (prefix)
        {
            case "Fehler":
                LogCentral.SafeLogError(logLine);
                break;
            case "Warnung":
                LogCentral.SafeLogInfo(logLine);
                break;
            default:
                LogCentral.SafeLogInfo(logLine);
                break;
        }

        lock (this.gate)
        {
            this.previousLogMessages[level] = content;

            // Counts follow the prefix, not the level argument.
            if (string.Equals(prefix, "Fehler", StringComparison.Ordinal))
                this.ErrorCount += 1;

            if (string.Equals(prefix, "Warnung", StringComparison.Ordinal))
                this.WarningCount += 1;

            this.screenLog.Append(logLine);
            this.TextLength = this.screenLog.Length;

            if (this.WantWriteLogToDisk)
            {
                // Disk lines get a local timestamp, are trimmed, and end with exactly one line
                // break whatever AutoBreak is set to.
                this.diskLog
                    .Append('[')
                    .Append(DateTime.Now)
                    .Append("] ")
                    .Append(logLine.Trim())
                    .AppendLine();
            }

            // Example: at 128050 characters the oldest 50 are removed, leaving 128000, and the
            // notice is then inserted in front. TextLength therefore ends slightly above
            // MaximumTextLength, and the cut may split a line.
            if (this.screenLog.Length > MaximumTextLength)
            {
                this.screenLog.Remove(0, this.screenLog.Length - MaximumTextLength);
                this.screenLog.Insert(
                    0,
                    $"Protokoll auf {MaximumTextLength} Zeichen gekürzt." + Environment.NewLine
                );
                this.TextLength = this.screenLog.Length;
            }
        }

        this.NotifyChanged();
    }
}
