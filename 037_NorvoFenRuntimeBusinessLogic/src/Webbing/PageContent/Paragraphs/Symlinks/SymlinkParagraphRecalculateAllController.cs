using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Symlinks;

/// <summary>
/// Maintenance: every paragraph that symbolic links point to hands its content to its links again, over
/// the whole project (links that missed a change get the target's children anew).
/// </summary>
public class SymlinkParagraphRecalculateAllController
{
    public SymlinkParagraphRecalculateAllController(object? owner, WebProject webProject)
    {
        Owner = owner;
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public object? Owner { get; }

    public WebProject WebProject { get; }

    /// <summary>Returns how many links were renewed.</summary>
    public int RealculateAll(StoreInformation storeInformation)
    {
        var targets = PageContentQuery.Read(WebProject, WebParagraph.ParagraphTableName,
            @"[ID] IN (SELECT [TargetParagraphID] FROM [" + WebParagraph.ParagraphTableName + @"] WHERE [TargetParagraphID] > 0)", () => new WebParagraph(WebProject));
        var ensurer = new EntitySymlinkUpToDateEnsurer(WebProject);
        var renewed = 0;
        foreach (var target in targets)
        {
            storeInformation.Cancelable?.CheckThrowCancel(null);
            renewed += ensurer.EnsurePossibleSymlinksUpToDate(storeInformation, target);
        }

        return renewed;
    }
}
