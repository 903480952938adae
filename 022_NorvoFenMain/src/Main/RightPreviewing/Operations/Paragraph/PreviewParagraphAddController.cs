using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.MainWindow.Core;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Paragraph;

/// <summary>
/// Reads the preview's paragraph requests (cut, copy, paste) for the page selected in the page
/// tree; the cut, copy and paste operations take the information built here.
/// </summary>
internal static class PreviewParagraphAddController
{
  public static ParagraphAddInformation Parse(StringStringDictionary parameters)
  {
    var mainForm = (MainForm)(System.Windows.Forms.Form)MainHost.Instance.ApplicationContext.MainForm;

    return NorvoFen.Main.Preview.UI.Operations.Paragraph.PreviewParagraphAddController.Parse(
      mainForm.PageTreeControl.TreeView.SelectedPage, parameters);
  }
}
