/*
 * Builds a ParagraphColumnAddInformation from the preview's key/value parameters. It reads the
 * page from the page tree selection and resolves the column, paragraph and container with
 * ContextInfoHelper. It matches the container parse, except that Column is passed to ToEnum when
 * reading Context.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightPreviewing.Operations.Paragraph;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.ParagraphColumn;

internal sealed class PreviewParagraphColumnAddController
{
  private readonly IUpdateUI _owner;

  public PreviewParagraphColumnAddController(IUpdateUI owner)
  {
    _owner = owner;
  }

  /// <summary>
  /// Parst die Add-Informationen aus dem Parameter-Dictionary.
  /// </summary>
  public static ParagraphColumnAddInformation Parse(StringStringDictionary parameters)
  {
    var mainForm = (MainForm)MainHost.Instance.ApplicationContext.MainForm;

    // RawParameters keeps the whole dictionary alongside the parsed fields.
    var information = new ParagraphColumnAddInformation
    {
      Page = mainForm.PageTreeControl.TreeView.SelectedPage,
      AreaName = parameters["AreaName"],
      Context = parameters["Context"].ToEnum(ArticleAddContext.Column),
      ContextID = parameters["ID"].ToInt32(),
      Direction = parameters["Direction"].ToEnum(ArticleAddDirection.Bottom),
      AsSymlink = parameters["AsSymlink"].ToBoolean(),
      RawParameters = parameters
    };

    // ExpandContextInfo needs the parsed ContextID and Context. For example, ID "7" with Context
    // "Column" gives ExpandContextInfo(7, Column), and its Column, Paragraph and Container are
    // copied over.
    var context = ContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);
    information.Column = context.Column;
    information.Paragraph = context.Paragraph;
    information.Container = context.Container;

    return information;
  }
}
