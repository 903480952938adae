/*
 * Edits a file asset's name and description with a single-line text box and a memo. Each is bound
 * through a wrapper property that reads from and writes straight to Model.FileAsset. Getters give
 * an empty string when Model, FileAsset or the value is null, and setters drop input when no asset
 * is present. Text is stored as typed, without trimming.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.Assets.UI.Files.Edit.Content
{
	public sealed class EditFilePropertiesNameComponent : RalvenorComponentBase
	{
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			updateUi();
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}

        [Parameter]
		public int FileAssetId { get; set; }
	
		[Parameter]
		public EditFilePropertiesComponentModel? Model { get; set; }

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		public void CheckIsValid(ValidationMessageStore messageStore)
		{
		}

		public void SaveChanges()
		{
		}

		/// <summary>
		/// With no asset present, typing is discarded and the next render shows an empty box, since
		/// the getter returns string.Empty.
		/// </summary>
		private string name
		{
			get
			{
				return this.Model?.FileAsset?.Name ?? string.Empty;
			}
			set
			{
				var asset = this.Model?.FileAsset;
				if(asset != null)
					asset.Name = value;
			}
		}

		/// <summary>
		/// Same pattern as name, for Description; a null description is shown as an empty memo.
		/// </summary>
		private string description
		{
			get
			{
				return this.Model?.FileAsset?.Description ?? string.Empty;
			}
			set
			{
				var asset = this.Model?.FileAsset;
				if(asset != null)
					asset.Description = value;
			}
		}

		private void updateUi()
		{
		}

		/// <summary>
		/// TextExpression is typed Func&lt;string&gt; because neither wrapper returns null,
		/// matching the non-nullable text passed as Text.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(2);
			builder.AddComponentParameter(3, "NullText", "");
			builder.AddComponentParameter(4, "CssClass", "w-100");
			builder.AddComponentParameter(5, "Text", this.name);
			builder.AddComponentParameter(6, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.name = value));
			builder.AddComponentParameter(7, "TextExpression", (Expression<Func<string>>)(() => this.name));
			builder.CloseComponent();
			builder.AddMarkupContent(9, "<label>Name</label>");
			builder.CloseElement();

			builder.OpenElement(11, "div");
			builder.AddAttribute(12, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxMemo>(13);
			builder.AddComponentParameter(14, "NullText", "");
			// Five rows set the memo's starting height; users may drag it taller or shorter but
			// not wider.
			builder.AddComponentParameter(15, "ResizeMode", MemoResizeMode.Vertical);
			builder.AddComponentParameter(16, "Rows", 5);
			builder.AddComponentParameter(17, "CssClass", "w-100");
			builder.AddComponentParameter(18, "Text", this.description);
			builder.AddComponentParameter(19, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.description = value));
			builder.AddComponentParameter(20, "TextExpression", (Expression<Func<string>>)(() => this.description));
			builder.CloseComponent();
			builder.AddMarkupContent(22, "<label>Beschreibung</label>");
			builder.CloseElement();
		}
	}
}
