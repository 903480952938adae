/*
 * Renders the file tab of the hyperlink modal and validates its selection. The picker's
 * FileObjectId is read from and written to Model.FileAssetOid through fileAssetOid, whose setter
 * writes only on change and then raises NeedUpdateUi. Validation runs only while the tab is
 * active: the stored ID is built into a web-file object ID string, and an error goes on the
 * FileAssetOid field unless DetectObjectType recognizes that string as a web file. With ShowMore
 * set, the more-settings panel shares the same Model and Results.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

public sealed class HyperLinkFileContentComponent : RalvenorComponentBase
{
	[Parameter]
	public SelectInsertUrlHyperLinkComponentModel? Model { get; set; }

	[Parameter]
	public SelectInsertUrlHyperLinkComponentResult? Results { get; set; }

	[Parameter]
	public bool IsActive { get; set; } = false;

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	public string? fileAssetOid
	{
		get
		{
			return Model?.FileAssetOid;
		}
		set
		{
			if (Model is not null && Model.FileAssetOid != value)
			{
				Model.FileAssetOid = value;
				// Not awaited; the setter returns before the parent's handler completes.
				NeedUpdateUi.InvokeAsync();
			}
		}
	}

	public void CheckIsValid(ValidationMessageStore messageStore)
	{
		if (!IsActive)
			return;

		if (messageStore is null)
			return;

		if (Model is null)
			return;

		// The type check runs on the string built here, not on the raw stored value.
		string fileAssetOid = WebHelper.BuildObjectIDString(Model.FileAssetOid, ObjectType.WebFile);

		var fileAssetType = WebHelper.DetectObjectType(fileAssetOid, out _);

		if (fileAssetType != ObjectType.WebFile)
			messageStore.Add(new FieldIdentifier(Model, nameof(SelectInsertUrlHyperLinkComponentModel.FileAssetOid)), "Bitte eine Datei auswählen.");
	}

	public void SaveChanges()
	{
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-css-grid p-4");
		builder.AddAttribute(2, "style", "--zp-grid-rows: 1fr auto;");

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "zp-form-control");

		builder.OpenComponent<FileSelectComponent>(5);
		builder.AddComponentParameter(6, nameof(FileSelectComponent.EnableNoneButton), false);
		builder.AddComponentParameter(7, nameof(FileSelectComponent.FileObjectId), fileAssetOid);
		builder.AddComponentParameter(8, nameof(FileSelectComponent.FileObjectIdChanged),
			EventCallback.Factory.Create<string>(this, value => fileAssetOid = value));
		builder.CloseComponent();

		builder.CloseElement();

		// Sequence numbers restart at 9 here because this block follows the picker's literals.
		if (Model?.ShowMore ?? false)
		{
			builder.OpenElement(9, "div");
			builder.AddAttribute(10, "class", "pt-4");
			builder.OpenComponent<HyperLinkMoreSettingsComponent>(11);
			builder.AddComponentParameter(12, nameof(HyperLinkMoreSettingsComponent.Model), Model);
			builder.AddComponentParameter(13, nameof(HyperLinkMoreSettingsComponent.Results), Results);
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.CloseElement();
	}
}
