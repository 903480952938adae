/*
 * Copies the page selected in the main form's tree in one of three forms. It can go as a page
 * entry on the application's own clipboard, as a string built from the page, or as a QR code image
 * of the page's absolute deployed URL on the Windows Forms clipboard. Each method reads the
 * current selection itself, so the result depends on what is selected at the moment of the call.
 */
using System;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using QRCoder;

using WinFormsClipboard = System.Windows.Forms.Clipboard;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Copy
{
    public sealed class MainTreeCopyPageController
    {
        private readonly MainFormContext _owner;

        public MainTreeCopyPageController(
            MainFormContext owner)
        {
            _owner = owner;
        }

        public void CopyPage()
        {
            var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

            using var _ = MainHost.Instance.Project.AccessControlCentral.Check(
                AccessOperation.Edit,
                page);

            using (new WaitCursor(MainHost.Instance.ApplicationContext?.MainForm))
            {
                if (page == null)
                {
                    throw new Exception("A page must be selected.");
                }
                // This call differs from the cut operation only in passing true. Afterwards the
                // routing engine is marked dirty so command states can be re-evaluated now that
                // the clipboard has changed.
                ProducerClipboard.PutPageOnClipboard(page.ID, true);
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }

        public void CopyPageUrl()
        {
            var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

            using var _ = MainHost.Instance.Project.AccessControlCentral.Check(
                AccessOperation.Edit,
                page);

            // With no page selected, nothing is copied and the clipboard keeps its previous
            // content.
            if (page != null)
            {
                var url = WebHelper.BuildObjectIDString(page);
                WinFormsClipboard.SetText(url ?? string.Empty);
            }
        }

        public void CopyPageQrCode()
        {
            var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;
            var pr = page?.WebProject;
            var layout = pr.GetLayout();
            // The URL is built for the Deploying output flavor, which gives the page's absolute
            // address on the web server.
            var url = new WebPageController(pr).GetAbsolutePageUrlOnWebServer(page, layout,
                new StoreInformation(OutputFlavor.Deploying));
            using var qrGenerator = new QRCodeGenerator();
            // Uses error correction level Q, with no forced UTF-8 and no byte-order mark. A
            // requestedVersion of -1 lets QRCoder pick the smallest QR version that fits the text,
            // and a null URL is encoded as an empty string.
            using var qrCodeData = qrGenerator.CreateQrCode(url ?? string.Empty, QRCodeGenerator.ECCLevel.Q, forceUtf8: false, utf8BOM: false, eciMode: QRCodeGenerator.EciMode.Default, requestedVersion: -1);
            using var qrCode = new QRCode(qrCodeData);
            // Renders the code at 20 pixels per module.
            using var qrCodeImage = qrCode.GetGraphic(20);
            WinFormsClipboard.SetImage(qrCodeImage);
        }
    }
}
