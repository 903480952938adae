/*
 * Edits the advanced properties of the image asset held by the bound model: UI category, object
 * ID, compression type and deletion protection. Each private property reads and writes
 * Model.ImageAsset directly, and every setter that finds an asset raises _didSomethingChange,
 * which SaveChanges reports. OnParametersSetAsync builds the category and compression choice lists
 * once, and OnAfterRender clears the change flag after the first render. BuildRenderTree binds
 * each DevExpress editor's value, change callback and expression to those properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Assets.UI.Images.Edit.Content
{
	public sealed class EditImagePropertiesAdvancedComponent : RalvenorComponentBase
	{
		[Parameter]
		public int ImageAssetId { get; set; }

		[Parameter]
		public EditImagePropertiesComponentModel Model { get; set; }

		private void updateUi()
		{

		}

		/// <summary>
		/// When Model or ImageAsset is null, the getter yields the enum default and the setter does
		/// nothing, leaving the change flag untouched.
		/// </summary>
		private ImageCompressionType compressionKind
		{
			get => Model?.ImageAsset?.Compression ?? default;
			set
			{
				if (Model?.ImageAsset != null)
				{
					Model.ImageAsset.Compression = value;

					_didSomethingChange = true;
				}
			}
		}

		private string category
		{
			get => Model?.ImageAsset?.UICategoryName;
			set
			{
				if (Model?.ImageAsset != null)
				{
					// Trims the entered text. A null value stays null.
					Model.ImageAsset.UICategoryName = value?.Trim();

					_didSomethingChange = true;
				}
			}
		}

		private string objectId
		{
			get => Model?.ImageAsset?.ObjectID;
			set
			{
				if (Model?.ImageAsset != null)
				{
					// Trims first, so an input of only spaces becomes empty and is replaced by a
					// generated ID below. For example, "  " becomes "", then the asset manager
					// supplies an ID, so this setter never leaves the object ID null or empty.
					Model.ImageAsset.ObjectID = value?.Trim();

					if (string.IsNullOrEmpty(Model.ImageAsset.ObjectID))
					{
						Model.ImageAsset.ObjectID = MainHost.Instance.Project.AssetManager.GenerateAssetObjectID(Model.ImageAsset);
					}

					// Set even when the new value equals the old one.
					_didSomethingChange = true;
				}
			}
		}

		private bool protectImage
		{
			get => Model?.ImageAsset?.IsNotDeletable ?? default;
			set
			{
				if (Model?.ImageAsset != null)
				{
					Model.ImageAsset.IsNotDeletable = value;

					_didSomethingChange = true;
				}
			}
		}

		/// <summary>
		/// Makes the list building below run on the first parameter set only; later parameter
		/// updates keep the lists already built.
		/// </summary>
		private bool _initiallyFilled;

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			if (_initiallyFilled)
			{
				return;
			}

			_initiallyFilled = true;

			// Empty names are filtered before trimming, so a name made only of spaces passes the
			// filter and ends up as an empty string.
			var allFoundCategories = MainHost.Instance.Project.AssetManager.GetAllDistinctUICategoryNames(AssetType.Image).Where(x => !string.IsNullOrEmpty(x)).Select(x => x.Trim());
			categoryList = allFoundCategories.ToList();

			// Builds one item per enum value, in Enum.GetValues order, with the enum's description
			// as the shown name.
			compressionKindDataItems = ((IEnumerable<ImageCompressionType>)System.Enum.GetValues(typeof(ImageCompressionType))).Cast<ImageCompressionType>().Select(v => new CompressionKindItemModel { Value = v, Name = StringHelper.GetEnumDescription(v, true) }).ToList();

			updateUi();
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}

		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);

			// Resets the flag once the first render completes, so setter calls made before then do
			// not count as user changes.
			if (firstRender == true)
			{
				_didSomethingChange = false;
			}
		}

		/// <summary>
		/// Sequence numbers are fixed constants so Blazor's diffing can match elements across
		/// renders. Each change callback routes the new value through a property setter, which is
		/// where trimming and ID generation happen.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxComboBox<string, string>>(2);
			builder.AddComponentParameter(3, "Data", (IEnumerable<string>)categoryList);
			builder.AddComponentParameter(4, "AllowUserInput", true);
			builder.AddComponentParameter(5, "NullText", "");
			builder.AddComponentParameter(6, "CssClass", "w-100");
			builder.AddComponentParameter(7, "Text", category);
			// Runs on every text change, so the stored category is trimmed as the user types.
			builder.AddComponentParameter(8, "TextChanged", EventCallback.Factory.Create<string>(this, v => category = v));
			builder.AddComponentParameter(9, "TextExpression", (Expression<Func<string>>)(() => category));
			builder.CloseComponent();
			builder.AddMarkupContent(11, "<label>Kategorie</label>");
			builder.CloseElement();

			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(15);
			builder.AddComponentParameter(16, "NullText", "");
			builder.AddComponentParameter(17, "CssClass", "w-100");
			builder.AddComponentParameter(18, "Text", objectId);
			// Clearing the box makes the setter store a generated ID, and that ID is what appears
			// on the next render.
			builder.AddComponentParameter(19, "TextChanged", EventCallback.Factory.Create<string>(this, v => objectId = v));
			builder.AddComponentParameter(20, "TextExpression", (Expression<Func<string>>)(() => objectId));
			builder.CloseComponent();
			builder.AddMarkupContent(22, "<label>Objekt-ID</label>");
			builder.CloseElement();

			builder.OpenElement(24, "div");
			builder.AddAttribute(25, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxComboBox<CompressionKindItemModel, ImageCompressionType>>(26);
			builder.AddComponentParameter(27, "Data", (IEnumerable<CompressionKindItemModel>)compressionKindDataItems);
			builder.AddComponentParameter(28, "Id", "ImageAssetCompressionInput");
			builder.AddComponentParameter(29, "TextFieldName", "Name");
			builder.AddComponentParameter(30, "ValueFieldName", "Value");
			// With no clear button and no free input, only values from compressionKindDataItems
			// can be selected.
			builder.AddComponentParameter(31, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Never);
			builder.AddComponentParameter(32, "AllowUserInput", false);
			builder.AddComponentParameter(33, "CssClass", "w-100");
			builder.AddComponentParameter(34, "Value", compressionKind);
			builder.AddComponentParameter(35, "ValueChanged", EventCallback.Factory.Create<ImageCompressionType>(this, v => compressionKind = v));
			builder.AddComponentParameter(36, "ValueExpression", (Expression<Func<ImageCompressionType>>)(() => compressionKind));
			builder.CloseComponent();
			builder.AddMarkupContent(38, "<label>Komprimierung</label>");
			builder.CloseElement();

			builder.OpenElement(40, "div");
			builder.AddAttribute(41, "class", "pb-3");
			builder.OpenComponent<DxCheckBox<bool>>(42);
			builder.AddComponentParameter(43, "CheckType", CheckType.Switch);
			builder.AddComponentParameter(44, "Checked", protectImage);
			builder.AddComponentParameter(45, "CheckedChanged", EventCallback.Factory.Create<bool>(this, v => protectImage = v));
			builder.AddComponentParameter(46, "CheckedExpression", (Expression<Func<bool>>)(() => protectImage));
			builder.AddComponentParameter(47, "ChildContent", (RenderFragment)(childBuilder =>
			{
				childBuilder.AddMarkupContent(48, "Bild schützen");
			}));
			builder.CloseComponent();
			builder.CloseElement();
		}

		/// <summary>
		/// Starts empty, so a render before the lists are built shows empty choices instead of
		/// failing on null.
		/// </summary>
		private List<CompressionKindItemModel> compressionKindDataItems = new List<CompressionKindItemModel>();

		private List<string> categoryList = new List<string>();

		[Inject]
		private MainFormContext Context { get; set; }

		private bool _didSomethingChange;

		public void CheckIsValid(ValidationMessageStore a)
		{

		}

		/// <summary>
		/// Persists nothing. Edits are already written into Model.ImageAsset, and this only reports
		/// whether any setter ran after the first render.
		/// </summary>
		public bool SaveChanges()
		{
			return _didSomethingChange;
		}


		/// <summary>
		/// Row type for the compression combo box, which reads Name as the display text and Value
		/// as the bound value.
		/// </summary>
		private sealed class CompressionKindItemModel
		{
			public string Name { get; set; }
			public ImageCompressionType Value { get; set; }
		}
	}
}
