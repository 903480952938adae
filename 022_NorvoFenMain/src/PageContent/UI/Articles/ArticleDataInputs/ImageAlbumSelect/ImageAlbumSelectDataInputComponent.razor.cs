/*
 * Article data input that binds an image category object ID through the base class's core value
 * storage, raising ValueChanged when that value is set.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageAlbumSelect;

sealed public partial class ImageAlbumSelectDataInputComponent : DataInputComponentBase
{
    /// <summary>
    /// Explicit cast, so a field definition of another type throws InvalidCastException, while a
    /// null Info or definition yields null.
    /// </summary>
    WebStyleFieldDefinitionImageCategorySelect? RealFieldDefinition => (WebStyleFieldDefinitionImageCategorySelect?)Info?.FieldDefinition;
    [Inject] MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// The object ID of the image category.
    /// </summary>
    [Parameter] public string? Value { get => GetCoreValue<string?>(); set => SetCoreValue(value, ValueChanged); }
    [Parameter] public EventCallback<string?> ValueChanged { get; set; }
}
