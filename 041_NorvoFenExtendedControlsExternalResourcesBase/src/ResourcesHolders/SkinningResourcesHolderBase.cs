using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The Skinning area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class SkinningResourcesHolderBase
{
    public abstract Image X01 { get; }
    public abstract Image X02 { get; }
    public abstract Image X03 { get; }
    public abstract Image X04 { get; }
    public abstract Image X05 { get; }
    public abstract Image X06 { get; }
    public abstract Image X07 { get; }
    public abstract Image X08 { get; }
    public abstract Image X09 { get; }
    public abstract Image X10 { get; }
    public abstract Image X11 { get; }
    public abstract Image X12 { get; }
    public abstract Image X13 { get; }
    public abstract Image LoadingSpinner96Px { get; }
    public abstract Image LoadingSpinner24Px { get; }
    public abstract Image LoadingSpinner24PxForHead { get; }
    public abstract Image X16 { get; }
    public abstract Image X17 { get; }
    public abstract Image X18 { get; }
    public abstract Image X19 { get; }
    public abstract Image X20 { get; }
    public abstract Image X21 { get; }
    public abstract Image FilterRahmenNormal { get; }
    public abstract Image FilterRahmenSelektiert { get; }
    public abstract Image FilterRahmenHover { get; }
    public abstract Image X25 { get; }
    public abstract Image X26 { get; }
    public abstract Image X27 { get; }
    public abstract Image X28 { get; }
    public abstract Image X29 { get; }
    public abstract Image X30 { get; }
    public abstract Image X31 { get; }
    public abstract Image X32 { get; }
    public abstract Image X33 { get; }
    public abstract Image X34 { get; }
    public abstract Image X35 { get; }
    public abstract Image X36 { get; }
    public abstract Image X37 { get; }
    public abstract Image X38 { get; }
    public abstract Image X39 { get; }
    public abstract Image X40 { get; }
    public abstract Image X41 { get; }
    public abstract Image X42 { get; }
    public abstract Image X43 { get; }
    public abstract Image X44 { get; }
    public abstract Image X45 { get; }
    public abstract Image X46 { get; }
    public abstract Image X47 { get; }
    public abstract Image X48 { get; }
    public abstract Image X49 { get; }
    public abstract Image X50 { get; }
    public abstract Image X51 { get; }
    public abstract Image X52 { get; }
    public abstract Image X53 { get; }
    public abstract Image X54 { get; }
    public abstract Image X55 { get; }
    public abstract Image CheckerboardSkinned { get; }
    public abstract Image Checkerboard2Skinned { get; }
    public abstract Image Checkerboard { get; }
    public abstract Image CheckerboardDark { get; }
    public abstract Image X57 { get; }
    public abstract Image X58 { get; }
    public abstract Image X59 { get; }
    public abstract Image X60 { get; }
    public abstract Image X61 { get; }
    public abstract Image X62 { get; }
    public abstract Image X63 { get; }
    public abstract Image X64 { get; }
    public abstract Image X65 { get; }
    public abstract Image X66 { get; }
    public abstract Image X67 { get; }
    public abstract Image X68 { get; }
    public abstract Image X69 { get; }
    public abstract Image X70 { get; }
    public abstract Image X71 { get; }
    public abstract byte[] S01 { get; }
    public abstract byte[] S02 { get; }
    public abstract byte[] S03 { get; }
    public abstract byte[] S04 { get; }
    public abstract byte[] S05 { get; }
    public abstract byte[] S06 { get; }
    public abstract byte[] MessageBoxImageHand { get; }
    public abstract byte[] MessageBoxImageQuestion { get; }
    public abstract byte[] MessageBoxImageExclamation { get; }
    public abstract byte[] MessageBoxImageAsterisk { get; }
}
