using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace Zeta.VoyagerLibrary.Core.Tests;

public class StorageTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "zvl-storage-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
    }

    [Fact]
    public void XmlFileStorageReadsBackWhatAnotherInstanceStored()
    {
        var filePath = Path.Combine(_folder, "settings.xml");
        var date = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);

        var writer = new PersistentXmlFilePairStorage { FilePath = filePath, AsyncStore = true };
        PersistanceHelper.SaveValue(writer, "text", "Grüße <&>");
        writer.PersistValue("number", 42);
        writer.PersistValue("flag", true);
        writer.PersistValue("date", date);
        writer.PersistValue("kind", DayOfWeek.Friday);
        PersistanceHelper.SerializeValue(writer, "path", new[] { "a", "b c" });
        writer.PersistValue("gone", "x");
        PersistanceHelper.SaveValue(writer, "gone", null);
        writer.Flush();

        var reader = new PersistentXmlFilePairStorage { FilePath = filePath };
        Assert.Equal("Grüße <&>", reader.RetrieveValue("text"));
        Assert.Equal(42, reader.RetrieveValue("number"));
        Assert.Equal(true, reader.RetrieveValue("flag"));
        Assert.Equal(date, reader.RetrieveValue("date"));
        Assert.Equal(DayOfWeek.Friday, reader.RetrieveValue("kind"));
        Assert.Equal(new[] { "a", "b c" }, PersistanceHelper.DeserializeValue(reader, "path"));
        Assert.Null(reader.RetrieveValue("gone"));
        Assert.Equal("fallback", PersistanceHelper.RestoreValue(reader, "missing", "fallback"));
    }

    [Fact]
    public void XmlFileStorageGivenAFolderKeepsItsFileInThere()
    {
        Directory.CreateDirectory(_folder);
        new PersistentXmlFilePairStorage { FilePath = _folder }.PersistValue("k", "v");

        Assert.True(File.Exists(Path.Combine(_folder, PersistentXmlFilePairStorage.FileNameInFolder)));
        Assert.Equal("v", new PersistentXmlFilePairStorage { FilePath = _folder }.RetrieveValue("k"));
    }

    [Fact]
    public void RefreshFromFileSeesWhatAnotherInstanceWroteLater()
    {
        var filePath = Path.Combine(_folder, "shared.xml");
        var first = new PersistentXmlFilePairStorage { FilePath = filePath };
        Assert.Null(first.RetrieveValue("k"));

        new PersistentXmlFilePairStorage { FilePath = filePath }.PersistValue("k", 7L);
        first.RefreshFromFile();

        Assert.Equal(7L, first.RetrieveValue("k"));
    }

    [Fact]
    public void InMemoryStorageIsTheDefaultStorageAndKeepsValues()
    {
        PersistanceHelper.Storage = new PersistentInMemoryPairStorage();
        PersistanceHelper.SaveValue("LastFolder", "/tmp/x");

        Assert.Equal("/tmp/x", PersistanceHelper.RestoreValue("LastFolder"));
        Assert.Equal(5, PersistanceHelper.RestoreValue("Other", 5));
    }
}
