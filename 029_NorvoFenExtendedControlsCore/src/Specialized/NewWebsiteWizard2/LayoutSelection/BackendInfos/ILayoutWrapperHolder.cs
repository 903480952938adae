using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;

/// <summary>
/// The control that hosts the layout tiles: tiles measure against it (DPI, font) and share the
/// size of the preview button it laid out.
/// </summary>
public interface ILayoutWrapperHolder
{
    Size PreviewButtonSize { get; set; }

    Control OwningControl { get; }
}
