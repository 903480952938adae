/*
 * Renders a settings panel with a spin editor for the maximum import image width (10 to 4096
 * pixels) and a combo box for the default compression of new images, bound to the shared Model.
 * Initialization builds one list entry per ImageCompressionType value. The first parameter set
 * copies the project's image settings into Model and selects the matching entry. StoreModel writes
 * the width from Model and the compression from the selected entry back to the project.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Websites.UI.ExtendedSettings.Content;

public sealed class ExtendedWebSettingsImagesComponent : RalvenorComponentBase
{
	/// <summary>
	/// Pairs a compression value with its display name; the combo box shows Name and uses Value as
	/// the key.
	/// </summary>
	private sealed class CompressionModeModel
	{
		public required string Name { get; init; }
		public required ImageCompressionType Value { get; init; }
	}

	private List<CompressionModeModel> compressionTypeData = [];
	/// <summary>
	/// The selected entry. The combo box binds to this rather than to
	/// Model.DefaultImageCompression, which is only filled on load.
	/// </summary>
	private CompressionModeModel? compressionTypeValue { get; set; }

	private bool _modelFilled;

	[Inject] private MainFormContext Context { get; set; }

	[Parameter] public ExtendedWebSettingsComponentModel? Model { get; set; }

	[Parameter] public ExtendedWebSettingsComponentResult? ModalResults { get; set; }

	protected override async Task OnInitializedAsync()
	{
		fillData();

		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		checkFillModel();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (Model == null)
		{
			return;
		}

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-3");
		builder.AddMarkupContent(2, "<label>Maximale Importbreite (Pixel)</label>\r\n\t\t");
		// MinValue and MaxValue limit input to 10 through 4096. N0 shows whole numbers with group
		// separators in the current culture, such as 1,920.
		builder.OpenComponent<DxSpinEdit<int>>(3);
		builder.AddComponentParameter(4, "CssClass", "");
		builder.AddComponentParameter(5, "DisplayFormat", "N0");
		builder.AddComponentParameter(6, "MinValue", 10);
		builder.AddComponentParameter(7, "MaxValue", 4096);
		builder.AddComponentParameter(8, "Value", Model.MaxOriginalImageWidth);
		builder.AddComponentParameter(9, "ValueChanged",
			EventCallback.Factory.Create<int>(this, v => Model.MaxOriginalImageWidth = v));
		builder.AddComponentParameter(10, "ValueExpression",
			(Expression<Func<int>>)(() => Model.MaxOriginalImageWidth));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(11, "div");
		builder.AddAttribute(12, "class", "pb-3");
		builder.AddMarkupContent(13, "<label>Komprimierung für neue Bilder</label>\r\n\t\t");
		// The combo box works on the entry objects themselves, so the preselection must be an
		// instance taken from compressionTypeData, which checkFillModel uses.
		builder.OpenComponent<DxComboBox<CompressionModeModel, CompressionModeModel>>(14);
		builder.AddComponentParameter(15, "Data", compressionTypeData);
		builder.AddComponentParameter(16, "TextFieldName", "Name");
		builder.AddComponentParameter(17, "KeyFieldName", "Value");
		builder.AddComponentParameter(18, "CssClass", "");
		builder.AddComponentParameter(19, "Value", compressionTypeValue);
		builder.AddComponentParameter(20, "ValueChanged",
			EventCallback.Factory.Create<CompressionModeModel>(this, v => compressionTypeValue = v));
		builder.AddComponentParameter(21, "ValueExpression",
			(Expression<Func<CompressionModeModel>>)(() => compressionTypeValue));
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Display names come from StringHelper's enum description and fall back to the member name
	/// when it returns null. The entries follow the order of Enum.GetValues.
	/// </summary>
	private void fillData()
	{
		var types = (ImageCompressionType[])Enum.GetValues(typeof(ImageCompressionType));

		compressionTypeData = [];

		foreach (var t in types)
		{
			compressionTypeData.Add(new CompressionModeModel
			{
				Name = StringHelper.GetEnumDescription(t, true) ?? t.ToString(),
				Value = t
			});
		}
	}

	/// <summary>
	/// Runs at most once, and the flag is set before Model is checked for null. If the stored
	/// compression has no entry, the None entry is selected; if None is also absent, the selection
	/// stays null.
	/// </summary>
	private void checkFillModel()
	{
		if (_modelFilled)
		{
			return;
		}

		_modelFilled = true;

		var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;

		if (Model != null)
		{
			Model.MaxOriginalImageWidth = project.SettingsImages.MaxOriginalImageWidth;
			Model.DefaultImageCompression = project.SettingsImages.DefaultCompression;

			var dataItem = compressionTypeData.FirstOrDefault(d => d.Value == Model.DefaultImageCompression);

			dataItem ??= compressionTypeData.FirstOrDefault(d => d.Value == ImageCompressionType.None);

			compressionTypeValue = dataItem;
		}
	}

	public void StoreModel()
	{
		var project = NorvoFen.Main.AppHost.MainHost.Instance.Project;

		if (Model != null)
		{
			project.SettingsImages.MaxOriginalImageWidth = Model.MaxOriginalImageWidth;
			// A missing selection is stored as None.
			project.SettingsImages.DefaultCompression = compressionTypeValue?.Value ?? ImageCompressionType.None;
		}
	}

	public void CheckIsValid(ValidationMessageStore validationMessages)
	{
	}

	public void SaveChanges()
	{
	}
}
