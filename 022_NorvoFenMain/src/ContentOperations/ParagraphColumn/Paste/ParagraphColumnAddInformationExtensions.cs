/*
 * IsOnSamePage takes the page of the container, else the paragraph, else the column, and compares
 * its ID with the target page's ID; two nulls compare equal.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;

internal static class ParagraphColumnAddInformationExtensions
{
    public static bool IsOnSamePage(this ParagraphColumnAddInformation information) =>
        (information.Container?.Page ?? information.Paragraph?.Page ?? information.Column?.Page)?.ID == information.Page?.ID;
}
