namespace NorvoFen.RuntimeBusinessLogic.Publishing;

/// <summary>What a publish reports to the program that started it.</summary>
public interface IPublishEvents
{
    void OnPublishing(PublishingEventArgs args);

    void OnPublished(PublishedEventArgs args);

    void NotifyUploaded(long fileSize, TimeSpan duration);
}
