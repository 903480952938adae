using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.Main.PageContent;

/// <summary>
/// The layout values of an article style's field (the core keeps them without the forms' types) as the forms
/// take them: dock style, padding and margin, auto size mode.
/// </summary>
internal static class FieldLayoutWinFormsExtensions
{
    public static DockStyle? ToDockStyle(this FieldLayoutDockStyle? dock) => (DockStyle?)dock;

    public static Padding? ToPadding(this FieldLayoutPadding? padding) =>
        padding is { } p ? new Padding(p.Left, p.Top, p.Right, p.Bottom) : null;

    public static AutoSizeMode ToAutoSizeMode(this FieldLayoutAutoSizeMode mode) => (AutoSizeMode)mode;
}
