namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

public sealed partial class LayoutConfiguration
{
    /// <summary>The layout the configuration was read for; null when read on its own.</summary>
    public Core.Layout? Layout { get; private set; }

    /// <summary>Reads the layout.json of a layout (see <see cref="Load(FileInfo)"/>) and remembers the layout.</summary>
    public static LayoutConfiguration Load(FileInfo filePath, Core.Layout layout)
    {
        var configuration = Load(filePath);
        configuration.Layout = layout;
        return configuration;
    }

    /// <summary>The item with that unique ID; when there is none, null or (<paramref name="throwIfNotFound"/>) an exception.</summary>
    public LayoutConfigurationItem? GetItemByUniqueID(string? uniqueID, bool throwIfNotFound) =>
        GetItemByUniqueID(uniqueID) ??
        (throwIfNotFound ? throw new KeyNotFoundException($"Das Layout hat kein Element „{uniqueID}“.") : null);
}
