/*
 * Navigates from a symlink shown in the preview to its original element in the main tree, and
 * parses preview request parameters into a SymlinkGotoInformation. Each public GotoSymlinkOriginal
 * overload queues a delegate on MainHost's IdleQueueProcessor, and the core method that delegate
 * calls queues another. MainTreeGotoController.Goto is therefore reached through two nested queue
 * entries. Each core method copies its input into a fresh GotoSelectInfo before handing it on.
 * Parse reads the context kind and ID and lets GotoContextInfoHelper resolve the target element.
 */
#nullable disable
using NorvoFen.Main.ContentOperations.Symlink.Goto;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.Symlink
{
    internal sealed class PreviewSymlinkGotoController
    {
        public void GotoSymlinkOriginal(SymlinkGotoInformation information)
        {
            // Overload resolution on the argument type selects the SymlinkGotoInformation core
            // method here and the GotoSelectInfo one below.
            MainHost.Instance.IdleQueueProcessor.Add(nameof(GotoSymlinkOriginal), delegate
            {
                coreGotoSymlinkOriginal(information);
            });
        }

        public void GotoSymlinkOriginal(GotoSelectInfo information)
        {
            MainHost.Instance.IdleQueueProcessor.Add(nameof(GotoSymlinkOriginal), delegate
            {
                coreGotoSymlinkOriginal(information);
            });
        }

        private static void coreGotoSymlinkOriginal(GotoSelectInfo information)
        {
            MainHost.Instance.IdleQueueProcessor.Add("coreGotoSymlinkOriginal", delegate
            {
                // Only PageID, ID, Type, EditArticle and SwitchToPageTree are carried into a new
                // object, so the caller's instance is not handed to Goto.
                var dto = new GotoSelectInfo
                {
                    PageID = information.PageID,
                    ID = information.ID,
                    Type = information.Type,
                    EditArticle = information.EditArticle,
                    SwitchToPageTree = information.SwitchToPageTree
                };

                MainTreeGotoController.Goto(dto);
            });
        }

        private static void coreGotoSymlinkOriginal(SymlinkGotoInformation information)
        {
            MainHost.Instance.IdleQueueProcessor.Add("coreGotoSymlinkOriginal", delegate
            {
                // PageID comes from GetPageID and ID from the resolved target rather than the
                // symlink's own ID. EditArticle and SwitchToPageTree keep their defaults on this
                // path.
                var dto = new GotoSelectInfo
                {
                    PageID = information.GetPageID(),
                    ID = information.TargetContextID,
                    Type = information.SymlinkContext
                };

                MainTreeGotoController.Goto(dto);
            });
        }

        public static SymlinkGotoInformation Parse(StringStringDictionary parameters)
        {
            var info = new SymlinkGotoInformation
            {
                SymlinkContext = ConvertHelper.ToEnum(parameters?["Context"], AreaNodeType.Container),
                SymlinkContextID = ConvertHelper.ToInt32(parameters?["ID"]),
                RawParameters = parameters
            };

            // The target is resolved from the symlink's own ID and kind; all five target values
            // are copied for the core navigation to use.
            var contextInfo = GotoContextInfoHelper.ExpandContextInfo(info.SymlinkContextID, info.SymlinkContext);
            info.TargetContextID = contextInfo.TargetContextID;
            info.TargetArticle = contextInfo.TargetArticle;
            info.TargetColumn = contextInfo.TargetColumn;
            info.TargetParagraph = contextInfo.TargetParagraph;
            info.TargetContainer = contextInfo.TargetContainer;

            return info;
        }
    }
}
