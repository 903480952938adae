using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Create;

namespace NorvoFen.Main.Layout.Create;

/// <summary>The main window's "new layout" button: asks for the name and the place, then makes the layout.</summary>
public static class HighLevelLayoutCreationController
{
    /// <summary>
    /// Shows <see cref="CreateNewLayoutForm"/> and, on OK, makes a layout of the entered name in the chosen scope
    /// from the basic layout; nothing is made on Cancel.
    /// </summary>
    public static void CreateNewLayout()
    {
        using var form = new CreateNewLayoutForm();
        if (form.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK) return;

        var result = LayoutCreationController.CreateLayout(new LayoutCreationInformation
        {
            LayoutName = form.GeEnteredName(),
            Scope = form.GetSelectedScope(),
            Project = MainHost.Instance.Project,
            GlobalFolderEnvironment = MainHost.Instance,
        });
        MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(),
            $"Das Layout „{result.LayoutName}“ wurde angelegt.", NorvoFen.RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
            MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}
