using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Upgrading.ClientLibrary.Converter.Core;
using NorvoFen.Upgrading.ClientLibrary.Converter.Information;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class UpgradeClientTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public void Dispose() => _fixture.Dispose();

    private static NeedConvertResultParameter check(string folder) =>
        WebProjectUpgrader.CheckNeedConvert(new NeedConvertInputParameter { MainVersion = new Version(16, 0), ProjectBaseFolderPath = folder, No32BitAccessChecking = true });

    [Fact]
    public void OnlyAProjectOfTheFormatBeforeTheDatabaseMustBeConvertedBeforeItIsLoaded()
    {
        var legacy = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "alt"));
        File.WriteAllText(Path.Combine(legacy.FullName, "alt" + WebProjectHelper.ProjectFileExtension), "");

        var old = check(legacy.FullName);
        var current = check(_fixture.ProjectFolder.FullName);
        var none = check(Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "leer")).FullName);

        Assert.True(old.NeedConvert && old.NeedLegacyConverter);
        Assert.False(current.NeedConvert || current.NeedLegacyConverter || current.IsMajorVersionUpgrade);
        Assert.False(none.NeedConvert);
    }
}
