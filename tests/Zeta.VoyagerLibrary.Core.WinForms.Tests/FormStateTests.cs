using System.Drawing;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

namespace Zeta.VoyagerLibrary.Core.WinForms.Tests;

public class FormStateTests
{
    [Fact]
    public void RestoreStateGivesANewFormTheSavedBounds()
    {
        var storage = new PersistentInMemoryPairStorage();
        using (var form = new Form { Name = "EditForm", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(40, 30, 420, 310) })
        {
            storage.SaveState(form);
        }

        using var restored = new Form { Name = "EditForm" };
        var result = WinFormsPersistanceHelper.RestoreState(storage, restored, null);

        Assert.True(result.DidMoveForm);
        Assert.Equal(new Rectangle(40, 30, 420, 310), restored.Bounds);
    }

    [Fact]
    public void RestoreStateWithoutSavedStateZoomsToTheSuggestedShareOfTheScreen()
    {
        using var form = new Form { Name = "NewForm" };
        var result = WinFormsPersistanceHelper.RestoreState(new PersistentInMemoryPairStorage(), form, new RestoreInformation { SuggestZoomPercent = 50 });

        var area = Screen.FromControl(form).WorkingArea;
        Assert.False(result.DidMoveForm);
        Assert.Equal(new Size(area.Width / 2, area.Height / 2), form.Size);
    }
}
