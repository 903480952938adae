/*
 * Context an actual calculator needs: the tree list, whether RSS is enabled, the page template
 * area info, and the combined area lists control.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation.CoreList;

internal interface IActualCalculatorOwner
{
    MyTreeList Tree { get; }
    bool IsRssEnabled { get; }
    PageTemplateAreaInfo AreaInfo { get; }
    CombinedAreaListsUserControl CombinedAreaListsUserControl { get; }
}
