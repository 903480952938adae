namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>
/// The layout a project names is not installed; the program offers to choose another one.
/// </summary>
public sealed class LayoutNotFoundException : Exception
{
    public LayoutNotFoundException(string? layoutName)
        : base(string.IsNullOrWhiteSpace(layoutName) ? @"Das Layout wurde nicht gefunden." : $"Das Layout „{layoutName}“ wurde nicht gefunden.")
    {
        LayoutName = layoutName;
    }

    public string? LayoutName { get; }
}
