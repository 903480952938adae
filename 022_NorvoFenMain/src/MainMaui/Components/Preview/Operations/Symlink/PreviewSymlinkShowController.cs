/*
 * Shows the dialog that lists symlinks and copies an element to pages, for an element chosen in
 * the preview. Parse reads the context and ID from the request's string parameters.
 * ShowContextInfoHelper then resolves them into the entity, its parents, the page, the project and
 * the original element's data. ShowSymlinks defers opening the dialog to the idle queue.
 */
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Show;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.PageContent.Symlink;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Symlink;

internal sealed class PreviewSymlinkShowController
{
    public void ShowSymlinks(SymlinkShowInformation information)
    {
        MainHost.Instance.IdleQueueProcessor.Add("ShowSymlinks", () =>
        {
            // The active form is looked up when the idle task runs, not when it is queued, and it
            // becomes the dialog's owner window. The third argument is passed as null.
            IWin32Window intelligentActiveForm = MainHost.GetIntelligentActiveForm();
            SymlinkCopyToPagesUIController.ShowDialog(intelligentActiveForm, information, null);
        });
    }

    public static SymlinkShowInformation Parse(StringStringDictionary parameters)
    {
        // Missing parameters fall back to Container context and ID 0.
        SymlinkShowInformation information = new()
        {
            Context = parameters?["Context"].ToEnum(AreaNodeType.Container) ?? AreaNodeType.Container,
            ContextID = parameters?["ID"].ToInt32() ?? 0,
            RawParameters = parameters
        };

        // Ten resolved fields are copied from the helper's result; Context, ContextID and
        // RawParameters stay as parsed.
        SymlinkShowInformation symlinkShowContext = ShowContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);
        information.Entity = symlinkShowContext.Entity;
        information.Article = symlinkShowContext.Article;
        information.Column = symlinkShowContext.Column;
        information.Paragraph = symlinkShowContext.Paragraph;
        information.Container = symlinkShowContext.Container;
        information.Page = symlinkShowContext.Page;
        information.Project = symlinkShowContext.Project;
        information.OriginalElementID = symlinkShowContext.OriginalElementID;
        information.OriginalElementType = symlinkShowContext.OriginalElementType;
        information.OriginalPageID = symlinkShowContext.OriginalPageID;

        return information;
    }
}
