/*
 * Members an owner must expose: the tree control, an RSS flag, the page template area info and the
 * combined lists control.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

namespace NorvoFen.Main.Main.RightAreaSection.Combined.CoreList;

internal interface IActualCalculatorOwner
{
	MyTreeList Tree { get; }
	bool IsRssEnabled { get; }
	PageTemplateAreaInfo AreaInfo { get; }
	CombinedAreaListsUserControl CombinedAreaListsUserControl { get; }
}
