/*
 * Plain data holders for the row editing dialog: the model bound to its edit context and the
 * result returned on OK.
 */
using System.Linq.Expressions;

using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing;

/// <summary>
/// Both lists stay nullable here, but the component fills them with empty lists when its parameters
/// are null.
/// </summary>
public sealed class TabularDataEditingComponentModel {
	public List<TabularDataColumnModel>? Columns { get; set; }
	public List<TabularDataCellModel>? Row { get; set; }
}

/// <summary>
/// Starts empty, so a result taken before any validation holds no cells.
/// </summary>
public sealed class TabularDataEditingComponentResult {
	public TabularDataCellModel[] Row { get; set; } = [];
}
