using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The main window's display mode of a project (editing on the page or the plain view without layout).</summary>
public sealed class MainWindowDisplayModeTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void TheDisplayModeStaysWithTheProjectUntilItIsReset()
    {
        using (var project = _fixture.Open())
        {
            Assert.Equal(MainWindowInlineEditingMode.InlineEditing, new PreviewVisibilityHelper(project).Mode);
            new PreviewVisibilityHelper(project).Mode = MainWindowInlineEditingMode.DarstellungOhneLayout;
        }

        using (var project = _fixture.Open())
        {
            var helper = new PreviewVisibilityHelper(project);
            // The preview's script asks for the plain view under its other name.
            Assert.Equal(MainWindowInlineEditingMode.Text, helper.Mode);

            helper.ResetMode();
            Assert.Equal(MainWindowInlineEditingMode.InlineEditing, new PreviewVisibilityHelper(project).Mode);
        }
    }
}
