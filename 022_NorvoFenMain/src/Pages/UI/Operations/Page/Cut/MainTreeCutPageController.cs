/*
 * Puts the selected tree page on the application clipboard as a cut rather than a copy, after
 * checking delete access for that page. It then marks the command routing state as dirty.
 */
using System;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Cut
{
    internal sealed class MainTreeCutPageController
    {
        private readonly MainFormContext _owner;

        public MainTreeCutPageController(
            MainFormContext owner,
            PageTree? pageTree)
        {
            _owner = owner;
        }

        public void CutPage()
        {
            var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

            using var _ = MainHost.Instance.Project.AccessControlCentral.Check(
               AccessOperation.Delete,
               page);

            if (page == null)
            {
                throw new Exception("A page must be selected.");
            }

            // Passing false is the only difference from the copy operation, which makes the same
            // call with true.
            ProducerClipboard.PutPageOnClipboard(page.ID, false);

            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }
}
