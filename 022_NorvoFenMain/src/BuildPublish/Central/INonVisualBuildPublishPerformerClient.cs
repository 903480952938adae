/*
 * Contracts between a background build or publish job and the host that runs it. The client
 * supplies a unique content ID and says whether duplicates are allowed in the queue. It is
 * initialized with the host, runs asynchronously and can be cancelled. The host receives progress
 * values, log lines and start, finish, cancel and error notifications. UIDelay sets how long the
 * progress UI may be held back.
 */
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.BuildPublish.Central;
public interface INonVisualBuildPublishPerformerClient
{
	string GetUniqueContentID();
	bool AllowDuplicatesInQueue { get; }
	void Initialize(INonVisualBuildPublishPerformerHost performerHost);
	Task RunAsync(CancellationToken cancellationToken = default);

	void CancelProcessing(TimeSpan waitTime, string reason);
	UIDelay AllowProgressUIDelayed { get; }
	string Reason { get; }
}

public enum UIDelay
{
	None = 0,
	Short = 1,
	Long = 2
}

public interface INonVisualBuildPublishPerformerHost
{
	string ProgressText { set; }
	int ProgressValue { set; }
	int ProgressMaximum { get; set; }
	int ProgressMinimum { get; set; }
	bool WantLogAutoBreak { set; }

	void NotifyUploaded(long fileSize, TimeSpan duration);
	void LogWarning(string text);
	void Log(string text);
	void Log(LogLevel level, string text);
	void LogError(string text);
	void LogError(LogLevel level, string text);
	void LogWarning(LogLevel level, string text);
	string GetPrevLogMessage();
	void WriteLogToFile();
	void PerformUpdateUI();
	void NotifyStarted();
	void NotifySuccessfullyFinished(bool? isLast);
	void NotifyUserCancelled(string reason);
	void NotifyError(Exception error);
}
