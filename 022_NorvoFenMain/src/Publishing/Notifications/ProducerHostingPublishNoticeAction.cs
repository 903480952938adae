namespace NorvoFen.Main.Publishing.Notifications
{
    /// <summary>
    /// What the user chose in the test hosting notice.
    /// </summary>
    public enum ProducerHostingPublishNoticeAction
    {
        Close,
        StartPublish,
        OpenPublishingConfiguration
    }
}
