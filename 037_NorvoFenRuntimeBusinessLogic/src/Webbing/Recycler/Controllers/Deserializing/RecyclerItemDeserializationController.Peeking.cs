using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;

/// <summary>Reads the articles of a recycle bin item without putting anything back (the paste checks look at them first).</summary>
public partial class RecyclerItemDeserializationController
{
    /// <summary>The article of an article item; null for an item of another kind.</summary>
    public ArticleModel? PeekArticleModel(RecyclerDeletedItemModel model) =>
        model?.Type == DeletedItemType.Article ? peek(RecyclerStorage.ReadContent(model)).FirstOrDefault() : null;

    public ArticleModel[] PeekContainerArticleModels(RecyclerDeletedItemModel model) => peek(model, DeletedItemType.Container);

    public ArticleModel[] PeekParagraphArticleModels(RecyclerDeletedItemModel model) => peek(model, DeletedItemType.Paragraph);

    public ArticleModel[] PeekColumnArticleModels(RecyclerDeletedItemModel model) => peek(model, DeletedItemType.Column);

    private ArticleModel[] peek(RecyclerDeletedItemModel model, DeletedItemType expected) =>
        model?.Type == expected ? peek(RecyclerStorage.ReadContent(model)) : Array.Empty<ArticleModel>();

    private ArticleModel[] peek(XmlElement node)
    {
        var itemNodes = node.LocalName == @"pageItem" ? new[] { node } : node.SelectNodes(@".//pageItem")!.Cast<XmlElement>().ToArray();
        var objectIDs = new HashSet<string>(itemNodes.Select(n => BranchPackage.NonEmptyAttribute(n, @"objectID")).OfType<string>(), StringComparer.OrdinalIgnoreCase);
        return itemNodes.Select(n =>
        {
            var target = BranchPackage.NonEmptyAttribute(n, @"targetArticleObjectID");
            return new ArticleModel
            {
                ObjectID = BranchPackage.NonEmptyAttribute(n, @"objectID"),
                Name = BranchPackage.NonEmptyAttribute(n, @"name"),
                StyleName = BranchPackage.NonEmptyAttribute(n, @"styleName"),
                ItemTemplateName = BranchPackage.NonEmptyAttribute(n, @"itemTemplateName"),
                TargetArticleObjectID = target,
                IsStandaloneSymlink = target != null && !objectIDs.Contains(target) && Project.ArticleManager.GetArticleByObjectID(target) == null,
            };
        }).ToArray();
    }
}
