using NorvoFen.ExtendedControls.ExternalResourcesBase;
using NorvoFen.ExtendedControls.ExternalResourcesLight;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.Tests;

public class ExternalSkinResourcesLightTests
{
    [Fact]
    public void Skin_hands_out_its_area_resources_from_the_embedded_resource_files()
    {
        ExternalSkinResourcesBase skin = new ExternalSkinResourcesLight();

        var frame = skin.TabArticleResourcesHolder.RahmenSelektiert;
        Assert.True(frame.Width > 0);
        Assert.Same(frame, skin.TabArticleResourcesHolder.RahmenSelektiert);

        // SVG resources come as bytes and become DevExpress SVG images.
        Assert.True(skin.TreeImageResourcesHolder.TreeIconDocument.Width > 0);
        Assert.NotEmpty(skin.Padding4ResourcesHolder.DeleteImage);
    }
}
