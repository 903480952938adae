using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;

/// <summary>
/// An input that takes an image (of the project's images, or an image file): its value is exchanged and its changes
/// are reported as those of the other inputs.
/// </summary>
public interface IImageEnterUserControl : IGetSetValue, IModifyAware
{
}
