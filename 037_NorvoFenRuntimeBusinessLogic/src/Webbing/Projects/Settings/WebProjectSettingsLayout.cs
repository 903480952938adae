using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// The layout settings of a website project (settings/layout.xml): the layout and the variant the
/// pages are rendered with, by folder name. A project that never stored a layout uses the one
/// shipped with the program (<see cref="DefaultLayoutFolderName"/>); an empty name means none.
/// </summary>
public sealed partial class WebProjectSettingsLayout : WebProjectSettingsBase
{
    /// <summary>The folder name of the layout that ships with the program.</summary>
    public const string DefaultLayoutFolderName = @"plain";

    public WebProjectSettingsLayout(WebProject webProject) : base(webProject, @"layout.xml")
    {
    }

    public string? LayoutFolderName { get; set; }

    /// <summary>The variant of the layout; null for the layout's first one.</summary>
    public string? VariantFolderName { get; set; }

    protected override void Read(IPersistentPairStorage storage)
    {
        LayoutFolderName = ReadString(storage, nameof(LayoutFolderName), DefaultLayoutFolderName);
        VariantFolderName = ReadString(storage, nameof(VariantFolderName));
    }

    protected override void Write(IPersistentPairStorage storage)
    {
        storage.PersistValue(nameof(LayoutFolderName), LayoutFolderName ?? string.Empty);
        storage.PersistValue(nameof(VariantFolderName), VariantFolderName);
    }
}
