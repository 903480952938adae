/*
 * A Blazor component that edits the current project's image settings: the maximum import width and
 * the default compression for new images. Once parameters arrive, checkFillModel copies both
 * values from the project held by MainHost into Model and picks the matching combo-box entry.
 * StoreModel later writes them back to the project. The chosen compression lives in a private
 * field rather than in Model until StoreModel runs. Nothing is rendered while Model is null.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.MainMaui.Components.Websites.ExtendedSettings.Content;

public sealed class ExtendedWebSettingsImagesComponent : RalvenorComponentBase
{
  [Inject]
  private MainFormContext Context { get; set; }

  [Parameter]
  public ExtendedWebSettingsComponentModel Model { get; set; }

  [Parameter]
  public ExtendedWebSettingsComponentResult ModalResults { get; set; }

  /// <summary>
  /// Makes checkFillModel copy the project values only once, so later parameter updates do not
  /// overwrite the user's edits. It is set even when Model is null at that moment.
  /// </summary>
  private bool _modelFilled;

  private sealed class CompressionModeModel
  {
    public string Name { get; init; }

    public ImageCompressionType Value { get; init; }
  }

  /// <summary>
  /// One entry per ImageCompressionType value, built in fillData and used both as the combo-box
  /// data and for looking up the selected entry.
  /// </summary>
  private List<CompressionModeModel> compressionTypeData = [];

  private CompressionModeModel compressionTypeValue { get; set; }

  /// <summary>
  /// fillData runs here because Blazor calls OnInitializedAsync before OnParametersSetAsync, so the
  /// list exists before checkFillModel searches it.
  /// </summary>
  protected override async System.Threading.Tasks.Task OnInitializedAsync()
  {
    fillData();
    await base.OnInitializedAsync();
  }

  protected override async System.Threading.Tasks.Task OnParametersSetAsync()
  {
    await base.OnParametersSetAsync();
    checkFillModel();
  }


  private void fillData()
  {
    ImageCompressionType[] ids = (ImageCompressionType[])Enum.GetValues(typeof(ImageCompressionType));

    compressionTypeData = [];
    foreach (ImageCompressionType id in ids)
      compressionTypeData.Add(new CompressionModeModel()
      {
        Name = StringHelper.GetEnumDescription(id, true) ?? id.ToString(),
        Value = id,
      });

  }

  private void checkFillModel()
  {
    if (_modelFilled)
      return;

    _modelFilled = true;

    WebProject webProject = MainHost.Instance.Project;

    if (Model != null)
    {
      Model.MaxOriginalImageWidth = webProject.SettingsImages.MaxOriginalImageWidth;
      Model.DefaultImageCompression = webProject.SettingsImages.DefaultCompression;

      // If the stored compression matches no entry, the Ignore entry is selected instead.
      CompressionModeModel model = compressionTypeData.FirstOrDefault(d => d.Value == Model.DefaultImageCompression);
      if (model == null)
        model = compressionTypeData.FirstOrDefault(d => d.Value == ImageCompressionType.Ignore);
      compressionTypeValue = model;
    }
  }

  public void StoreModel()
  {
    WebProject webProject = MainHost.Instance.Project;

    if (Model != null)
    {
      webProject.SettingsImages.MaxOriginalImageWidth = Model.MaxOriginalImageWidth;
      // A null selection, for example a cleared combo box, is stored as Ignore.
      webProject.SettingsImages.DefaultCompression = compressionTypeValue?.Value ?? ImageCompressionType.Ignore;
    }
  }

  public void CheckIsValid(ValidationMessageStore validationMessages)
  {
  }

  public void SaveChanges()
  {
  }

  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    if (Model != null)
    {
      builder.OpenElement(0, "div");
      builder.AddAttribute(1, "class", "pb-3");
      builder.AddMarkupContent(2, "<label>Maximale Importbreite </label>");
      builder.OpenElement(3, "div");
      builder.AddAttribute(4, "class", "d-flex align-items-center");
      // The spin edit limits the width to the range 10 to 4096 pixels, and its ValueChanged
      // callback writes directly into Model.
      builder.OpenComponent<DxSpinEdit<int>>(5);
      builder.AddAttribute(6, "CssClass", "");
      builder.AddAttribute(7, "DisplayFormat", "N0");
      builder.AddAttribute(8, "MinValue", 10);
      builder.AddAttribute(9, "MaxValue", 4096);
      builder.AddAttribute(10, "Value", Model.MaxOriginalImageWidth);
      builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => Model.MaxOriginalImageWidth = value));
      builder.AddAttribute(12, "ValueExpression", (Expression<Func<int>>)(() => Model.MaxOriginalImageWidth));
      builder.CloseComponent();
      builder.AddMarkupContent(13, "<span class=\"ps-2\">Pixel</span>");
      builder.CloseElement();
      builder.CloseElement();

      builder.OpenElement(14, "div");
      builder.AddAttribute(15, "class", "pb-3");
      builder.AddMarkupContent(16, "<label>Komprimierung für neue Bilder</label>");
      builder.OpenComponent<DxComboBox<CompressionModeModel, CompressionModeModel>>(17);
      // Entries show their Name text and are keyed by their enum Value. Selection goes into
      // compressionTypeValue and reaches the project only through StoreModel.
      builder.AddAttribute(18, "Data", compressionTypeData);
      builder.AddAttribute(19, "TextFieldName", "Name");
      builder.AddAttribute(20, "KeyFieldName", "Value");
      builder.AddAttribute(21, "CssClass", "");
      builder.AddAttribute(22, "Value", compressionTypeValue);
      builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<CompressionModeModel>(this, (CompressionModeModel value) => compressionTypeValue = value));
      builder.AddAttribute(24, "ValueExpression", (Expression<Func<CompressionModeModel>>)(() => compressionTypeValue));
      builder.CloseComponent();
      builder.CloseElement();
    }
  }
}
