namespace NorvoFen.Main.Publishing.Notifications
{
    /// <summary>
    /// When the test hosting notice is shown: before a publish, or after the hosting quota was exceeded.
    /// </summary>
    public enum ProducerHostingPublishNoticeMode
    {
        BeforePublish,
        QuotaExceeded
    }
}
