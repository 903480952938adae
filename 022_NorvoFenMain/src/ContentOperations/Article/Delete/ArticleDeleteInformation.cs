/*
 * Optional settings for an article deletion. The controller passes the whole object to the
 * confirmation dialog and reads AdditionalCount as its count.
 */
namespace NorvoFen.Main.ContentOperations.Article.Delete
{
    public sealed class ArticleDeleteInformation
    {
        public int AdditionalCount { get; set; }

        public bool AllowGoto { get; set; }

        public string AlternateConfirmMessageSingle { get; set; }
        public string AlternateConfirmMessageMultiple { get; set; }
        public string AlternateDeleteButtonCaptionSingle { get; set; }
        public string AlternateDeleteButtonCaptionMultiple { get; set; }
    }
}
