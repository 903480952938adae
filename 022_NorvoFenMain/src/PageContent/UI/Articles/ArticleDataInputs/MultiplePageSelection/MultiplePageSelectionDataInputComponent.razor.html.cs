/*
 * Wraps MultiplePageSelectionComponent and binds its Pages to Value. When the inner component
 * reports a change, Value is assigned, which writes the list into the values dictionary.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit.Content;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection
{
	public sealed partial class MultiplePageSelectionDataInputComponent : DataInputComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<MultiplePageSelectionComponent>(0);
			__builder.AddComponentParameter(1, "Pages", Value);
			// The change callback assigns Value, so a new selection is stored through the Value
			// setter, which then raises ValueChanged.
			__builder.AddComponentParameter(2, "PagesChanged", EventCallback.Factory.Create<List<SelectedPageInListViewModel>>(this, (List<SelectedPageInListViewModel> __value) => this.Value = __value));
			__builder.CloseComponent();
		}
	}
}
