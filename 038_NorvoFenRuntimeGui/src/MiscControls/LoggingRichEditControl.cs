using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// The log display of a build or publish run: every message becomes a line of the rich text,
/// warnings and errors in their own colour (when UseColors is set), links in the text can be
/// clicked. Messages may come from any thread; they are written on the control's thread.
/// </summary>
public class LoggingRichEditControl : RichTextBox, ILogTarget
{
	private const string ErrorPrefix = "Fehler";
	private const string WarningPrefix = "Warnung";

	private readonly object _gate = new object();
	private readonly StringBuilder _diskLog = new StringBuilder();
	private string _prevLogMessage;
	private Point _lastMouseLocation;

	/// <summary>
	/// Raised for a link click in any logging control; the sender is the control.
	/// </summary>
	public static event EventHandler<LinkClickedExEventArgs> GlobalLinkClickedEx;

	public LoggingRichEditControl()
	{
		DetectUrls = true;
		HideSelection = false;
	}

	/// <summary>
	/// False keeps the focus where it is when the control is clicked.
	/// </summary>
	public bool GainFocus { get; set; } = true;

	/// <summary>
	/// Messages below this level are not shown.
	/// </summary>
	public LogLevel MinimumLogLevel { get; set; } = LogLevel.General;

	/// <summary>
	/// Whether warnings and errors get their own colour; else all lines have the fore colour.
	/// </summary>
	public bool UseColors { get; set; } = true;

	/// <summary>
	/// Whether the messages are kept (with a time stamp) for WriteLogToFile.
	/// </summary>
	public bool WantWriteLogToDisk { get; set; }

	public Color WarningColor { get; set; } = Color.DarkOrange;

	public Color ErrorColor { get; set; } = Color.Red;

	public bool AutoBreak { private get; set; } = true;

	public void ClearLog()
	{
		lock (_gate)
		{
			_diskLog.Clear();
			_prevLogMessage = null;
		}

		runOnControlThread(Clear);
	}

	#region ILogTarget

	public void Log(string text) => Log(LogLevel.General, text);

	public void Log(LogLevel level, string text) => doLog(level, text, null, null);

	public void LogWarning(string text) => LogWarning(LogLevel.General, text);

	public void LogWarning(LogLevel level, string text) => doLog(level, text, WarningPrefix, WarningColor);

	public void LogError(string text) => LogError(LogLevel.General, text);

	public void LogError(LogLevel level, string text) => doLog(level, text, ErrorPrefix, ErrorColor);

	/// <summary>
	/// Writes the kept messages beside the program's log file (the temp folder when logging has
	/// no file), then starts a new disk copy.
	/// </summary>
	public void WriteLogToFile()
	{
		string content;
		lock (_gate)
		{
			content = _diskLog.ToString();
			_diskLog.Clear();
		}

		if (content.Length == 0)
		{
			return;
		}

		string folder = Path.GetDirectoryName(LogCentral.LogFilePath ?? string.Empty);
		if (string.IsNullOrEmpty(folder))
		{
			folder = Path.GetTempPath();
		}

		string path = Path.Combine(folder, $"BuildPublishLog-{DateTime.Now:yyyy-MM-dd-HH-mm-ss}.log");
		File.AppendAllText(path, content, Encoding.UTF8);
		Log(path);
	}

	public string GetPrevLogMessage(LogLevel level)
	{
		lock (_gate)
		{
			return _prevLogMessage;
		}
	}

	#endregion

	private void doLog(LogLevel level, string text, string prefix, Color? color)
	{
		if (level < MinimumLogLevel)
		{
			return;
		}

		string content = text ?? string.Empty;
		string line = string.IsNullOrEmpty(prefix) ? content : $"{prefix} - {content}";

		if (prefix == ErrorPrefix)
		{
			LogCentral.SafeLogError(line);
		}
		else if (prefix == WarningPrefix)
		{
			LogCentral.SafeLogWarn(line);
		}
		else
		{
			LogCentral.SafeLogInfo(line);
		}

		lock (_gate)
		{
			_prevLogMessage = content;
			if (WantWriteLogToDisk)
			{
				_diskLog.Append('[').Append(DateTime.Now).Append("] ").Append(line).AppendLine();
			}
		}

		bool autoBreak = AutoBreak;
		runOnControlThread(() => appendLine(autoBreak ? line + "\n" : line, UseColors && color.HasValue ? color.Value : ForeColor));
	}

	private void appendLine(string line, Color color)
	{
		SelectionStart = TextLength;
		SelectionLength = 0;
		SelectionColor = color;
		AppendText(line);
		SelectionColor = ForeColor;
		ScrollToCaret();
	}

	private void runOnControlThread(Action action)
	{
		if (InvokeRequired)
		{
			BeginInvoke(action);
		}
		else
		{
			action();
		}
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		_lastMouseLocation = e.Location;
		base.OnMouseDown(e);
	}

	protected override void OnEnter(EventArgs e)
	{
		base.OnEnter(e);

		// Hands the focus back to the next control, so clicking the log does not take it.
		if (!GainFocus && Parent != null)
		{
			Parent.SelectNextControl(this, true, true, true, true);
		}
	}

	protected override void OnLinkClicked(LinkClickedEventArgs e)
	{
		base.OnLinkClicked(e);

		string url = Uri.TryCreate(e.LinkText, UriKind.Absolute, out Uri uri) ? uri.ToString() : string.Empty;
		GlobalLinkClickedEx?.Invoke(this, new LinkClickedExEventArgs(e.LinkText, url, _lastMouseLocation));
	}
}
