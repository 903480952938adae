using NorvoFen.Main.BuildPublish.Central;

namespace NorvoFen.Main.BuildPublish.Common;

/// <summary>
/// Hooks a progress display implements: cancel-click registration, label and cancel-button updates,
/// and the start and end of background processing.
/// </summary>
public interface IBuildPublishProgressImplementation
{
	void RegisterCancelClickHandler(Action cancelClicked);
	void SetProgressLabelText(string text);
	void SetCancelButtonVisible(bool visible);
	void OnStartedBackgroundProcessing(string reason, UIDelay? delay);
	void OnFinishedBackgroundProcessing(string reason);
}
