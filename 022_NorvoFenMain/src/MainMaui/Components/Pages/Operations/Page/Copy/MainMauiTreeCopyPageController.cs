/*
 * Copies the page selected in the tree to the application clipboard, or puts either its object ID
 * string or a QR code of its website URL on the Windows clipboard. Each method reads the selection
 * from the owner context at call time.
 */
using System.Windows.Forms;
using MessagingToolkit.Barcode;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Copy;

// ================================================
public sealed class MainMauiTreeCopyPageController
{
    private MainFormContext _owner;

    // ------------------------------------------------
    public MainMauiTreeCopyPageController(MainFormContext owner)
    {
        _owner = owner;
    }

    // ------------------------------------------------
    public void CopyPage()
    {
        var aPage = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

        using var aTicket = MainHost.Instance.Project.AccessControlCentral.Check(
            AccessOperation.Edit, aPage);

        // The wait cursor on the main form lasts for the whole block, including the null check and
        // the clipboard call.
        using (new WaitCursor(MainHost.Instance.ApplicationContext?.MainForm))
        {
            if (aPage == null)
                throw new Exception("A page must be selected.");

            // The true flag marks a copy. The cut controller makes the same call with false.
            ProducerClipboard.PutPageOnClipboard(aPage.ID, true);

            // Marks command routing state as dirty, so command enabled states can be reevaluated
            // after the clipboard content changed.
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }

    // ------------------------------------------------
    public void CopyPageUrl()
    {
        var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

        using var aTicket = MainHost.Instance.Project.AccessControlCentral.Check(
            AccessOperation.Edit, page);

        // With no selection this method simply does nothing, whereas CopyPage throws.
        if (page != null)
        {
            string aString = WebHelper.BuildObjectIDString(page);
            // A null ID string is written as an empty string, which still replaces the clipboard
            // text.
            System.Windows.Forms.Clipboard.SetText(aString ?? string.Empty);
        }
    }

    // ------------------------------------------------
    public void CopyPageQrCode()
    {
        var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;
        var aProject = page?.WebProject;
        var aLayout = aProject.GetLayout();
        var aPageController = new WebPageController(aProject);

        // The absolute URL is built for the website output flavor, using the project's layout.
        string aUrl = aPageController.GetAbsolutePageUrlOnWebServer(page, aLayout,
            new StoreInformation(OutputFlavor.Website));

        var aEncoder = new BarcodeEncoder();
        // The image is disposed when the using block ends, after SetImage has handed it to the
        // clipboard.
        using (var aImage = aEncoder.Encode(BarcodeFormat.QRCode, aUrl))
        {
            System.Windows.Forms.Clipboard.SetImage(aImage);
        }
    }
}
