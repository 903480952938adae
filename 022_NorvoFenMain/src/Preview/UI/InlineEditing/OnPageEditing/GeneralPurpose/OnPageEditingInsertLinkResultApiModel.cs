/*
 * Carries a chosen link: its URL and object-id forms, target, nofollow and new-window flags, extra
 * attributes, a display name, and whether the dialog closed without a URL.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingInsertLinkResultApiModel
    {

        public string Url { get; set; }
        public string UrlObjectIdFull { get; set; }
        public string UrlObjectIdPath { get; set; }
        public string Target { get; set; }
        public bool NoFollow { get; set; }
        public bool NewWindow { get; set; }
        public string AdditionalHtmlAttributes { get; set; }
        public bool ClosedWithNoUrl { get; set; }
        public string VisualName { get; set; }
    }
}
