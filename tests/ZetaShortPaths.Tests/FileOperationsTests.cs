using ZetaShortPaths;

namespace ZetaShortPaths.Tests;

/// <summary>
/// The file and folder helpers the jobs rest on, on real files below a fresh temp folder.
/// </summary>
public sealed class FileOperationsTests : IDisposable
{
    private readonly DirectoryInfo _root =
        ZspIOHelper.GetTempDirectory().CombineDirectory($"zsp-tests-{Guid.NewGuid():N}").CheckCreate();

    public void Dispose() => ZspSafeFileOperations.SafeDeleteDirectory(_root.FullName);

    [Fact]
    public void LongPathCopyExistsAndDelete()
    {
        // Folder names that give a path well beyond the old 260 character limit.
        var parts = Enumerable.Range(0, 8).Select(i => new string((char)('a' + i), 40)).ToArray();
        var folder = _root.CombineDirectory(parts).CheckCreate();
        var source = folder.CombineFile("source.txt");
        source.WriteAllText("hello");
        var destination = ZspPathHelper.CombineFile(folder, "sub", "copy.txt");
        Assert.True(destination.FullName.Length > 300);

        Assert.True(ZspSafeFileOperations.SafeCopyFile(source.FullName, destination.FullName, true));
        Assert.True(ZspSafeFileOperations.SafeFileExists(destination.FullName));
        Assert.Equal("hello", destination.ReadAllText());

        ZspSafeFileOperations.SafeDeleteFile(destination.FullName);
        Assert.False(destination.SafeExists());

        ZspSafeFileOperations.SafeDeleteDirectory(_root.CombineDirectory(parts[0]).FullName);
        Assert.False(ZspSafeFileOperations.SafeDirectoryExists(folder.FullName));
    }

    [Fact]
    public void SafeOperationsOnMissingOrReadOnlyFilesDoNotThrow()
    {
        var missing = _root.CombineFile("missing.txt");
        ZspSafeFileOperations.SafeDeleteFile(missing.FullName);
        Assert.False(ZspSafeFileOperations.SafeCopyFile(missing.FullName, _root.CombineFile("x.txt").FullName));
        Assert.Empty(_root.CombineDirectory("missing").SafeGetFiles());

        var readOnly = _root.CombineFile("readonly.txt");
        readOnly.WriteAllText("x");
        readOnly.Attributes |= FileAttributes.ReadOnly;
        readOnly.SafeDelete();
        Assert.False(File.Exists(readOnly.FullName));
    }

    [Fact]
    public void DeleteContentsKeepsFolderAndCopyTreeCopiesAll()
    {
        var source = _root.CombineDirectory("src").CheckCreate();
        source.CombineFile("a.txt").WriteAllText("a");
        source.CombineDirectory("inner").CheckCreate().CombineFile("b.txt").WriteAllText("b");

        var copy = _root.CombineDirectory("copy");
        source.CopyFolderTreeErrorTolerant(copy);
        Assert.Equal("b", copy.CombineFile("inner", "b.txt").ReadAllText());
        Assert.Equal("inner", copy.CombineDirectory("inner").MakeRelativeTo(copy));

        source.SafeDeleteContents();
        Assert.True(source.SafeExists());
        Assert.True(source.IsEmpty());
    }

    [Fact]
    public void FileOrDirectoryInfoTellsFilesFromFolders()
    {
        var file = _root.CombineFile("project.zpx");
        file.WriteAllText("x");

        var existingFile = new ZspFileOrDirectoryInfo(file.FullName, ZspFileOrDirectoryInfo.PreferedType.Directory);
        Assert.NotNull(existingFile.File);
        Assert.Equal(_root.FullName.TrimEnd('/'), existingFile.EffectiveDirectory!.FullName.TrimEnd('/'));

        var existingFolder = new ZspFileOrDirectoryInfo(_root.FullName);
        Assert.NotNull(existingFolder.Directory);
        Assert.True(existingFolder.Exists);

        var missing = new ZspFileOrDirectoryInfo(_root.CombineFile("new.txt").FullName, ZspFileOrDirectoryInfo.PreferedType.Directory);
        Assert.NotNull(missing.Directory);
        Assert.False(missing.SafeExists());
    }

    [Fact]
    public void ProtectorRetriesLockedAccessThenGivesUp()
    {
        var info = new ZspSimpleFileAccessProtectorInformation { RetryCount = 2, SleepDelaySeconds = 0 };

        var calls = 0;
        var result = ZspSimpleFileAccessProtector.Protect(() => ++calls < 3 ? throw new IOException("locked") : calls, info);
        Assert.Equal(3, result);

        calls = 0;
        Assert.Throws<IOException>(() => ZspSimpleFileAccessProtector.Protect(() => ++calls > 0 ? throw new IOException("locked") : calls, info));
        Assert.Equal(3, calls);

        // A missing file is no lock: no retry.
        calls = 0;
        Assert.Throws<FileNotFoundException>(() => ZspSimpleFileAccessProtector.Protect(() => ++calls > 0 ? throw new FileNotFoundException() : calls, info));
        Assert.Equal(1, calls);
    }
}
