/*
 * Edits a file asset's UI category, object ID and deletion protection with a combo box, a text box
 * and a switch. Each control is bound through a wrapper property that reads from and writes
 * straight to Model.FileAsset, so every change lands on that object as it is typed. The first
 * parameter set loads the category suggestions into categoryList once. The wrappers tolerate a
 * missing Model or FileAsset: getters yield null or false, and setters do nothing.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;


namespace NorvoFen.Main.Assets.UI.Files.Edit.Content
{
	public sealed class EditFilePropertiesAdvancedComponent : RalvenorComponentBase
	{
		/// <summary>
		/// Set on the first OnParametersSetAsync so the category list is built only once; later
		/// parameter updates from the parent return early and keep the list already loaded.
		/// </summary>
		private bool _initiallyFilled;

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			if (_initiallyFilled)
				return;

			_initiallyFilled = true;

			// Takes the names returned for AssetType.Directory, drops null or empty ones and trims
			// the rest. Filtering runs before trimming, so a name of only spaces passes the filter
			// and is kept as an empty string.
			this.categoryList = AppHost.MainHost.Instance.Project.AssetManager.GetAllDistinctUICategoryNames(AssetType.Directory)
				.Where(x=> !string.IsNullOrEmpty(x))
				.Select(x=> x.Trim())
				.ToList();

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

		private void updateUi()
		{
		}

		private List<string> categoryList = new List<string>();

		/// <summary>
		/// Trims on write, so "  Images " is stored as "Images"; a null value stays null rather
		/// than becoming empty.
		/// </summary>
		private string? category
		{
			get
			{
				return this.Model?.FileAsset?.UICategoryName;
			}
			set
			{
				var asset = this.Model?.FileAsset;
				if(asset != null)
					asset.UICategoryName = value?.Trim();
			}
		}

		private string? objectId
		{
			get
			{
				return this.Model?.FileAsset?.ObjectID;
			}
			set
			{
				var asset = this.Model?.FileAsset;
				if(asset != null)
					asset.ObjectID = value?.Trim();
			}
		}

		/// <summary>
		/// Maps the switch to IsNotDeletable; with no asset loaded the switch shows off and
		/// toggling it changes nothing.
		/// </summary>
		private bool protectFile
		{
			get
			{
				return this.Model?.FileAsset?.IsNotDeletable ?? false;
			}
			set
			{
				var asset = this.Model?.FileAsset;
				if(asset != null)
					asset.IsNotDeletable = value;
			}
		}

		/// <summary>
		/// Each control gets Text or Checked, the matching Changed callback that calls the wrapper
		/// setter, and an expression naming the wrapper for form validation. The sequence numbers
		/// are fixed constants so the renderer can match nodes between renders.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxComboBox<string, string>>(2);
			builder.AddComponentParameter(3, "Data", (IEnumerable<string>)this.categoryList);
			// Lets the user type a category that is not among the suggestions; the typed text
			// reaches the asset through TextChanged.
			builder.AddComponentParameter(4, "AllowUserInput", true);
			builder.AddComponentParameter(5, "NullText", "");
			builder.AddComponentParameter(6, "CssClass", "w-100");
			builder.AddComponentParameter(7, "Text", this.category);
			builder.AddComponentParameter(8, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.category = value));
			builder.AddComponentParameter(9, "TextExpression", (Expression<Func<string?>>)(() => this.category));
			builder.CloseComponent();
			builder.AddMarkupContent(11, "<label>Kategorie</label>");
			builder.CloseElement();

			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(15);
			builder.AddComponentParameter(16, "NullText", "");
			builder.AddComponentParameter(17, "CssClass", "w-100");
			builder.AddComponentParameter(18, "Text", this.objectId);
			builder.AddComponentParameter(19, "TextChanged", EventCallback.Factory.Create<string>(this, value => this.objectId = value));
			builder.AddComponentParameter(20, "TextExpression", (Expression<Func<string?>>)(() => this.objectId));
			builder.CloseComponent();
			builder.AddMarkupContent(22, "<label>Objekt-ID</label>");
			builder.CloseElement();

			builder.OpenElement(24, "div");
			builder.AddAttribute(25, "class", "pb-3");
			builder.OpenComponent<DxCheckBox<bool>>(26);
			builder.AddComponentParameter(27, "CheckType", CheckType.Switch);
			builder.AddComponentParameter(28, "Checked", this.protectFile);
			builder.AddComponentParameter(29, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => this.protectFile = value));
			builder.AddComponentParameter(30, "CheckedExpression", (Expression<Func<bool>>)(() => this.protectFile));
			builder.AddComponentParameter(31, "ChildContent", (RenderFragment)(content =>
			{
				content.AddMarkupContent(32, "Datei schützen");
			}));
			builder.CloseComponent();
			builder.CloseElement();
		}

	}
}
