/*
 * Builds a ContainerAddInformation from the key/value parameters sent by the preview. The simple
 * fields come straight from the dictionary. The page comes from the main window's page tree
 * selection, and the column, paragraph and container come from ContextInfoHelper.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightPreviewing.Operations.Paragraph;
using ContextInfoHelper = NorvoFen.Main.Preview.UI.Operations.Paragraph.ContextInfoHelper;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Container;

internal sealed class PreviewContainerAddController
{
  private readonly IUpdateUI _owner;

  public PreviewContainerAddController(IUpdateUI owner)
  {
    _owner = owner;
  }

  /// <summary>
  /// Parst die Add-Informationen aus dem Parameter-Dictionary.
  /// </summary>
  public static ContainerAddInformation Parse(StringStringDictionary parameters)
  {
    // The page is read from the page tree, not from the parameters, so the result follows
    // whichever page is selected when Parse is called.
    var mainForm = (MainForm)(System.Windows.Forms.Form)MainHost.Instance.ApplicationContext.MainForm;

    var information = new ContainerAddInformation
    {
      Page = mainForm.PageTreeControl.TreeView.SelectedPage,
      AreaName = parameters["AreaName"],
      Context = parameters["Context"].ToEnum(ArticleAddContext.Container),
      ContextID = parameters["ID"].ToInt32(),
      Direction = parameters["Direction"].ToEnum(ArticleAddDirection.Bottom),
      AsSymlink = parameters["AsSymlink"].ToBoolean(),
      RawParameters = parameters
    };

    // ContextID and Context must already be parsed here. For example, ID "42" with Context
    // "Container" expands as ExpandContextInfo(42, Container), and its column, paragraph and
    // container are copied over.
    var context = ContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);
    information.Column = context.Column;
    information.Paragraph = context.Paragraph;
    information.Container = context.Container;

    return information;
  }
}
