/*
 * Navigates the tree to the element that a symlink refers to, for two request shapes. Each public
 * overload queues an idle task, and that task queues a second idle task, which calls
 * MauiTreeGotoController.Goto. Navigation therefore happens only after two passes of the idle
 * queue. Parse builds a SymlinkGotoInformation from preview parameters and copies the target
 * fields resolved by GotoContextInfoHelper.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Goto;
using NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Symlink;

internal sealed class PreviewSymlinkGotoController
{
    public void GotoSymlinkOriginal(SymlinkGotoInformation information)
    {
        // The call returns at once; the navigation is deferred through the idle queue.
        MainHost.Instance.IdleQueueProcessor.Add("GotoSymlinkOriginal", () =>
        {
            coreGotoSymlinkOriginal(information);
        });
    }

    public void GotoSymlinkOriginal(GotoSelectInfo information)
    {
        MainHost.Instance.IdleQueueProcessor.Add("GotoSymlinkOriginal", () =>
        {
            coreGotoSymlinkOriginal(information);
        });
    }

    private static void coreGotoSymlinkOriginal(GotoSelectInfo information)
    {
        MainHost.Instance.IdleQueueProcessor.Add("coreGotoSymlinkOriginal", () =>
        {
            // A new GotoSelectInfo is built with all five fields copied, so the caller's object is
            // not handed to Goto.
            MauiTreeGotoController.Goto(new GotoSelectInfo
            {
                PageID = information.PageID,
                ID = information.ID,
                Type = information.Type,
                EditArticle = information.EditArticle,
                SwitchToPageTree = information.SwitchToPageTree
            });
        });
    }

    private static void coreGotoSymlinkOriginal(SymlinkGotoInformation information)
    {
        MainHost.Instance.IdleQueueProcessor.Add("coreGotoSymlinkOriginal", () =>
        {
            // The symlink's context becomes the navigation Type and the resolved target ID becomes
            // ID. EditArticle and SwitchToPageTree keep their defaults.
            MauiTreeGotoController.Goto(new GotoSelectInfo
            {
                PageID = information.GetPageID(),
                ID = information.TargetContextID,
                Type = information.SymlinkContext
            });
        });
    }

    public static SymlinkGotoInformation Parse(StringStringDictionary parameters)
    {
        // With a null dictionary the context falls back to Container and the ID to 0;
        // RawParameters keeps the dictionary as passed.
        SymlinkGotoInformation information = new()
        {
            SymlinkContext = parameters?["Context"].ToEnum(AreaNodeType.Container) ?? AreaNodeType.Container,
            SymlinkContextID = parameters?["ID"].ToInt32() ?? 0,
            RawParameters = parameters
        };
        // The helper's result is used only as a source; its target fields are copied onto the
        // parsed information, which is returned.
        SymlinkGotoInformation symlinkContext = GotoContextInfoHelper.ExpandContextInfo(information.SymlinkContextID, information.SymlinkContext);
        information.TargetContextID = symlinkContext.TargetContextID;
        information.TargetArticle = symlinkContext.TargetArticle;
        information.TargetColumn = symlinkContext.TargetColumn;
        information.TargetParagraph = symlinkContext.TargetParagraph;
        information.TargetContainer = symlinkContext.TargetContainer;

        return information;
    }
}
