/*
 * Opens the symlink dialog for a preview element through SymlinkCopyToPagesUIController and parses
 * preview request parameters into a SymlinkShowInformation. ShowSymlinks defers the dialog to
 * MainHost's IdleQueueProcessor instead of opening it directly. Parse reads the context kind and
 * ID and lets ShowContextInfoHelper resolve the element, its column, paragraph, container, page
 * and project, and the original element's ID, type and page.
 */
#nullable disable
using NorvoFen.Main.ContentOperations.Symlink.Show;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.Symlink
{
    internal sealed class PreviewSymlinkShowController
    {
        public void ShowSymlinks(SymlinkShowInformation information)
        {
            MainHost.Instance.IdleQueueProcessor.Add(nameof(ShowSymlinks), delegate
            {
                SymlinkCopyToPagesUIController.ShowBlazorDialog(information, null);
            });
        }

        public static SymlinkShowInformation Parse(StringStringDictionary parameters)
        {
            var information = new SymlinkShowInformation
            {
                Context = ConvertHelper.ToEnum(parameters?["Context"], AreaNodeType.Container),
                ContextID = ConvertHelper.ToInt32(parameters?["ID"]),
                RawParameters = parameters
            };

            // Every resolved value is copied onto the information object, including the original
            // element's ID, type and page, so the dialog receives the whole context at once.
            var contextInfo = ShowContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);
            information.Entity = contextInfo.Entity;
            information.Article = contextInfo.Article;
            information.Column = contextInfo.Column;
            information.Paragraph = contextInfo.Paragraph;
            information.Container = contextInfo.Container;
            information.Page = contextInfo.Page;
            information.Project = contextInfo.Project;
            information.OriginalElementID = contextInfo.OriginalElementID;
            information.OriginalElementType = contextInfo.OriginalElementType;
            information.OriginalPageID = contextInfo.OriginalPageID;

            return information;
        }
    }
}
