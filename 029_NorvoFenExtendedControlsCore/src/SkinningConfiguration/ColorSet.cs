/*
 * Holds five init-only colors for the states of one element: normal, hover, disabled, selected,
 * and hover while selected.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration;

public sealed class ColorSet
{
    public Color Normal { get; init; }

    public Color Hover { get; init; }

    public Color Disabled { get; init; }

    public Color Selected { get; init; }

    public Color HoverSelected { get; init; }
}
