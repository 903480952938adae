/*
 * An empty model that only gives the dialog's EditContext an object to bind to.
 */
using System.Diagnostics.CodeAnalysis;
// ReSharper disable StringLiteralTypo

namespace NorvoFen.Main.Assets.UI.Images.Other.ImportChangeSize;

[SuppressMessage("ReSharper", "ClassCanBeSealed.Global")]
public sealed class ImportChangeSizeComponentModel
{
}
