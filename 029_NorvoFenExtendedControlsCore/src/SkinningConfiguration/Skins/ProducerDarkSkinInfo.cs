using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesLight;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

/// <summary>
/// The dark design: the "lorvotrodark" DevExpress skin and plain dark colours. Its images come from
/// the light resources, the only resource set there is.
/// </summary>
internal sealed class ProducerDarkSkinInfo() : ProducerStandardSkinInfoBase(
    ProducerSkinType.Dark,
    "dark",
    "lorvotrodark",
    new ExternalSkinResourcesLight(),
    new ProducerSkinPalette
    {
        Background = Color.FromArgb(37, 37, 38),
        InputBackground = Color.FromArgb(51, 51, 55),
        AreaBackground = Color.FromArgb(45, 45, 48),
        Text = Color.FromArgb(220, 220, 220),
        StrongText = Color.White,
        GrayedText = Color.FromArgb(160, 160, 160),
        DisabledText = Color.FromArgb(110, 110, 110),
        Border = Color.FromArgb(85, 85, 85),
        Separator = Color.FromArgb(63, 63, 70),
        Accent = Color.FromArgb(28, 151, 234),
        AccentHover = Color.FromArgb(80, 175, 240),
        SelectedBackground = Color.FromArgb(9, 71, 113),
        HoverBackground = Color.FromArgb(62, 62, 64),
        Link = Color.FromArgb(86, 156, 214),
        InfoBackground = Color.FromArgb(64, 56, 24),
        ToolTipBackground = Color.FromArgb(45, 45, 48),
    });
