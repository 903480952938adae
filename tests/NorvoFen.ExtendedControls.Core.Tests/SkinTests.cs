using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;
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

    [Fact]
    public void A_spin_edit_item_without_an_owner_editor_lays_out_as_in_a_grid()
    {
        DesignModeHelper.TurnOffDesignMode();
        var viewInfo = new RepositoryItemMySpinEdit().CreateViewInfo();

        viewInfo.CalcViewInfo(null, new Rectangle(0, 0, 100, 20));

        Assert.True(viewInfo.ContentRect.Width > 0);
    }

    [Fact]
    public void ANotifyBarReadsBackTheCaptionItWasGiven()
    {
        using var form = new Form { Size = new Size(800, 200) };
        var bar = NotifyBarController.ShowNotificationBar(
            new NotifyBarLocationInformation { ParentControl = form, DockTop = true },
            new NotifyBarContentInformation { Text = "Gespeichert." });

        bar.Caption = "Veröffentlicht.";

        Assert.Equal("Veröffentlicht.", bar.Caption);
    }
}
