using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.ExtendedControls.Core.Tests;

public class SkinTests
{
    [Fact]
    public void Switching_the_design_rebuilds_the_skin_with_its_colours()
    {
        var manager = new ProducerSkinManagerImpl();
        manager.Initialize(new PersistentInMemoryPairStorage(), ProducerSkinType.Light, false, false);
        var light = manager.CurrentSkin;
        Assert.Equal(ProducerSkinType.Light, light.SkinType);
        Assert.NotNull(light.DialogElementAppearanceInfos.TextBoxAppearanceInfos);
        Assert.NotNull(light.ExternalResources.LayoutDesignerResourcesHolder.LayoutImageNormal);

        manager.SwitchSkin(ProducerSkinType.Dark, applyNow: true);
        var dark = manager.CurrentSkin;
        Assert.Equal(ProducerSkinType.Dark, dark.SkinType);
        Assert.Equal(ProducerSkinType.Dark, manager.WhichSkinUnexpanded());
        Assert.NotEqual(light.DialogElementAppearanceInfos.DialogBackgroundColor, dark.DialogElementAppearanceInfos.DialogBackgroundColor);
    }
}
