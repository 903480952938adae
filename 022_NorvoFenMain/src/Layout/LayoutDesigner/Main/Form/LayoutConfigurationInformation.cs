/*
 * Holds the category a layout configuration dialog should open on; HasInitialCategory is false for
 * null, empty or whitespace-only values.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Form;

public class LayoutConfigurationInformation
{
    public string? InitialCategory { get; set; }

    public bool HasInitialCategory
    {
        get => !string.IsNullOrWhiteSpace(InitialCategory);
    }
}
