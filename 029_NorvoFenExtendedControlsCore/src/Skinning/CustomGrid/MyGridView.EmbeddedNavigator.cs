using NorvoFen.ExtendedControls.Core.Skinning.CustomSystem;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public partial class MyGridView
{
    /// <summary>The navigator of the view: the skin mappings of its custom buttons.</summary>
    public MyGridViewEmbeddedNavigator EmbeddedNavigator { get; } = new();
}

/// <summary>The navigator of a <see cref="MyGridView"/>.</summary>
public class MyGridViewEmbeddedNavigator
{
    public MyGridViewNavigatorCustomButtonProperties CustomButtonProperties { get; } = new();
}

/// <summary>How the skin draws the navigator's custom buttons: their skin element, appearance and image.</summary>
public class MyGridViewNavigatorCustomButtonProperties
{
    public MyThemeMapping? CustomSkinning { get; set; }

    public MyThemeMapping? CustomSkinningAppearance { get; set; }

    public MyThemeMapping? CustomSkinningImage { get; set; }
}
