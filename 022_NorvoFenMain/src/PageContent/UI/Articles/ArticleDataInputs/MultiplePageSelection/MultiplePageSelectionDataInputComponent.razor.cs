/*
 * A data input that keeps a list of selected pages in the core values dictionary, under the name
 * of its field definition. Reading and writing go through MultiplePageSelectionValueHelper. The
 * getter reads the dictionary again on each access, and the setter writes the list and then raises
 * ValueChanged.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit.Content;
using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection
{
	public sealed partial class MultiplePageSelectionDataInputComponent : DataInputComponentBase
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		/// <summary>
		/// This is a hard cast, so a field definition of another type throws InvalidCastException,
		/// while a null Info yields null.
		/// </summary>
		private NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionMultiplePageSelection RealFieldDefinition =>
			(NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionMultiplePageSelection)this.Info?.FieldDefinition!;

		[Parameter]
		public List<SelectedPageInListViewModel>? Value
		{
			get
			{
				// When there is no dictionary, the read runs against a new empty one.
				var dict = this.GetCoreValuesDictionary() ?? [];
				string key = this.GetFieldDefinitionName();

				return MultiplePageSelectionValueHelper.ReadPages(dict, key);
			}
			set
			{
				var dict = this.GetCoreValuesDictionary() ?? [];
				string key = this.GetFieldDefinitionName();

				// The field definition is passed along with the value, so the helper can shape
				// what it stores.
				MultiplePageSelectionValueHelper.WritePages(dict, key, this.RealFieldDefinition, value);
				// This is raised on every assignment, even when the value is unchanged, and it is
				// not awaited.
				this.ValueChanged.InvokeAsync(value);
			}
		}

		[Parameter]
		public EventCallback<List<SelectedPageInListViewModel>?> ValueChanged { get; set; }
	}
}
