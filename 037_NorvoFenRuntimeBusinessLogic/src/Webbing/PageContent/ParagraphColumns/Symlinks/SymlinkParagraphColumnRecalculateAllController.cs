using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Symlinks;

/// <summary>
/// Maintenance: every paragraph column that symbolic links point to hands its content to its links again, over
/// the whole project (links that missed a change get the target's children anew).
/// </summary>
public class SymlinkParagraphColumnRecalculateAllController
{
    public SymlinkParagraphColumnRecalculateAllController(object? owner, WebProject webProject)
    {
        Owner = owner;
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public object? Owner { get; }

    public WebProject WebProject { get; }

    /// <summary>Returns how many links were renewed.</summary>
    public int RealculateAll(StoreInformation storeInformation)
    {
        var targets = PageContentQuery.Read(WebProject, WebParagraphColumn.ParagraphColumnTableName,
            @"[ID] IN (SELECT [TargetParagraphColumnID] FROM [" + WebParagraphColumn.ParagraphColumnTableName + @"] WHERE [TargetParagraphColumnID] > 0)", () => new WebParagraphColumn(WebProject));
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
