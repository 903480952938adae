/*
 * Reports whether a paragraph starts its container. Null arguments, a paragraph from another
 * container, or an empty container all give false.
 */
using System.Linq;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    public static class ContainerUIExtensions
    {
        public static bool IsNewContainerStart(WebContainer container, WebParagraph paragraph)
        {
            if (container == null || paragraph == null || paragraph.ContainerID != container.ID)
            {
                return false;
            }

            WebParagraphCollection paragraphs = container.Paragraphs;
            if (paragraphs.None())
            {
                return false;
            }

            // Only the first paragraph's ID is compared. With paragraphs ordered 7, 9, paragraph 7
            // gives true and paragraph 9 gives false.
            return new int?(paragraphs.First().ID) == paragraph.ID;
        }
    }
}
