namespace NorvoFen.RuntimeBusinessLogic.Layouts.Create;

public sealed class LayoutCreationResult
{
    public LayoutCreationResult(Core.Layout layout, string layoutName)
    {
        Layout = layout ?? throw new ArgumentNullException(nameof(layout));
        LayoutName = layoutName;
    }

    public Core.Layout Layout { get; }

    public string LayoutName { get; }

    public DirectoryInfo LayoutFolderPath => Layout.BaseFolderPath;
}
