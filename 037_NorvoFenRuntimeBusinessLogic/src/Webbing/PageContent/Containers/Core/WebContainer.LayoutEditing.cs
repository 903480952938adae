using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

public partial class WebContainer
{
    /// <summary>Whether the row starts this container (it is the container's first row); the layout editing's check box "new container".</summary>
    public bool IsNewContainerStart(WebParagraph? paragraph) =>
        paragraph != null && Paragraphs.OrderBy(p => p.OrderPosition).ThenBy(p => p.ID).FirstOrDefault()?.ID == paragraph.ID;
}
