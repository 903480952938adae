/*
 * Lets the user pick an article's item template from a combo box. On every parameter set it builds
 * an ItemTemplateManager over the host's scoped template read controller and fetches the template
 * names for the article's style. It turns them into display-name and key rows, dropping rows whose
 * key comes out empty. The combo binds to insensitiveValue, which wraps and unwraps Value. Value
 * reads and writes the article's ItemTemplateName directly and raises ValueChanged only when the
 * name differs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ItemTemplateSelect
{
	public sealed partial class ItemTemplateSelectDataInputComponent : DataInputComponentBase
	{
		/// <summary>
		/// Null when Info or its field definition is null. A field definition of any other type
		/// throws InvalidCastException here.
		/// </summary>
		private WebStyleFieldDefinitionItemTemplateSelect RealFieldDefinition => (WebStyleFieldDefinitionItemTemplateSelect)Info?.FieldDefinition;

		[Parameter]
		public string Value
		{
			get => Model?.Provider?.Article?.ItemTemplateName;
			set
			{
				// The default string comparer is ordinal and case-sensitive, so changing "Foo" to
				// "foo" counts as a change: it is written and ValueChanged fires.
				if (!EqualityComparer<string>.Default.Equals(this.Model?.Provider?.Article?.ItemTemplateName, value))
				{
					// When no article is reachable, the new name is not stored, but ValueChanged
					// is still raised with it.
					if (this.Model?.Provider?.Article != null)
					{
						this.Model.Provider.Article.ItemTemplateName = value;
					}
					EventCallback<string> changeEvent00 = ValueChanged;
					changeEvent00.InvokeAsync(value);
				}
			}
		}

		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }

		/// <summary>
		/// Bridges the combo's InsensitiveString value to the string Value. Reads wrap the current
		/// name, and a null wrapper from the combo sets Value to null.
		/// </summary>
		private InsensitiveString insensitiveValue
		{
			get => new(Value);
			set => Value = value?.Value;
		}

		/// <summary>
		/// One combo row. The combo finds these properties through the strings "Name" and "Value"
		/// passed in BuildRenderTree, so renaming them breaks the binding.
		/// </summary>
		private sealed class ItemDataModel
		{
			public string Name { get; init; }
			public InsensitiveString Value { get; init; }
		}

		private List<ItemDataModel> dataItems = [];

		protected override Task OnParametersSetAsync()
		{
			// The list is read again on every parameter set, so a changed StyleName on the article
			// yields that style's templates at the next render.
			ItemTemplateManager templateManager = new(AppHost.MainHost.Instance.ScopedTemplateContentReadController);
			ItemTemplateName[] itemTemplateNames = templateManager.GetItemTemplateNames(Model?.Provider?.Article?.StyleName, false);
			// A missing UI name shows as empty text. A row whose internal name is null or empty is
			// removed, so it can never be chosen.
			dataItems = itemTemplateNames
				.Select((ItemTemplateName value) => new ItemDataModel
				{
					Name = value.UIName ?? string.Empty,
					Value = value.InternalName ?? string.Empty
				})
				.Where((ItemDataModel p) => !string.IsNullOrEmpty(p.Value ?? string.Empty))
				.ToList();
			return base.OnParametersSetAsync();
		}

		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>>(0);
			int __seq1 = 1;
			__builder.AddComponentParameter(__seq1, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.Data), dataItems);
			int __seq2 = 2;
			__builder.AddComponentParameter(__seq2, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.TextFieldName), "Name");
			int __seq3 = 3;
			__builder.AddComponentParameter(__seq3, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.ValueFieldName), "Value");
			int __seq4 = 4;
			// The user can only choose listed templates. Free text is not accepted as a value.
			__builder.AddComponentParameter(__seq4, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.AllowUserInput), false);
			int __seq5 = 5;
			__builder.AddComponentParameter(__seq5, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.NullText), RealFieldDefinition?.PlaceholderText);
			int __seq6 = 6;
			__builder.AddComponentParameter(__seq6, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.CssClass), "w-100 zp-article-item-template");
			int __seq7 = 7;
			__builder.AddComponentParameter(__seq7, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.Value), insensitiveValue);
			int __seq8 = 8;
			// A selection assigns insensitiveValue, which flows into Value, then the article and
			// ValueChanged.
			__builder.AddComponentParameter(__seq8, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.ValueChanged), Microsoft.AspNetCore.Components.EventCallback.Factory.Create<InsensitiveString>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => insensitiveValue = __value, insensitiveValue)));
			int __seq9 = 9;
			__builder.AddComponentParameter(__seq9, nameof(DevExpress.Blazor.DxComboBox<ItemDataModel, InsensitiveString>.ValueExpression), (System.Linq.Expressions.Expression<System.Func<InsensitiveString>>)(() => insensitiveValue));
			__builder.CloseComponent();
		}
		#nullable disable
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private MainFormContext Context { get; set; }
	}
}
