/*
 * Pairs a web entity with a separately stored long ID.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public sealed class WebEntityWrapper
    {
        public long ID { get; set; }

        public WebEntityBase Entity { get; set; }
    }
}
