using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesLight;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

/// <summary>
/// The light design: the "lorvotrolight" DevExpress skin, the light resources, plain light colours.
/// </summary>
internal sealed class ProducerLightSkinInfo() : ProducerStandardSkinInfoBase(
    ProducerSkinType.Light,
    "light",
    "lorvotrolight",
    new ExternalSkinResourcesLight(),
    new ProducerSkinPalette
    {
        Background = Color.FromArgb(250, 250, 250),
        InputBackground = Color.White,
        AreaBackground = Color.FromArgb(240, 240, 240),
        Text = Color.FromArgb(79, 79, 79),
        StrongText = Color.Black,
        GrayedText = Color.FromArgb(128, 128, 128),
        DisabledText = Color.FromArgb(185, 185, 185),
        Border = Color.FromArgb(185, 185, 185),
        Separator = Color.FromArgb(225, 225, 225),
        Accent = Color.FromArgb(0, 120, 215),
        AccentHover = Color.FromArgb(0, 90, 158),
        SelectedBackground = Color.FromArgb(204, 232, 255),
        HoverBackground = Color.FromArgb(229, 243, 255),
        Link = Color.FromArgb(0, 102, 204),
        InfoBackground = Color.FromArgb(255, 249, 219),
        ToolTipBackground = Color.White,
    });
