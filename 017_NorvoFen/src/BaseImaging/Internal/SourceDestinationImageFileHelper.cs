/*
 * Gives an external process a file-based handoff for one image: the constructor creates a uniquely
 * named folder under the system temp path and writes the source image there as a PNG, while a
 * second random PNG path waits for the result. GetDestinationImage loads that result, and Dispose
 * deletes the whole folder once.
 */
using System.Drawing;
using ZetaShortPaths;

namespace NorvoFen.BaseImaging.Internal;

internal sealed class SourceDestinationImageFileHelper : IDisposable
{
    public FileInfo SourceFilePath { get; }

    public FileInfo DestinationFilePath { get; }

    private readonly DirectoryInfo _tempFolderPath;

    public SourceDestinationImageFileHelper(Image sourceImage)
    {
        // A fresh Guid per instance keeps concurrent helpers from sharing or deleting each other's
        // files.
        _tempFolderPath = new DirectoryInfo(Path.GetTempPath()).CombineDirectory($"zp-temp-{Guid.NewGuid():N}").CheckCreate();
        SourceFilePath = _tempFolderPath.CombineFile($"{Guid.NewGuid():N}.png");
        DestinationFilePath = _tempFolderPath.CombineFile($"{Guid.NewGuid():N}.png");

        new ZetaImagingLoaderSaver().SaveImage(SourceFilePath, sourceImage);
    }

    public Image? GetDestinationImage(bool useEmbeddedColorManagement)
    {
        // A missing result file, for example after a failed external run, yields null instead of
        // an exception.
        if (!DestinationFilePath?.Exists ?? true)
        {
            return null;
        }

        return new ZetaImagingLoaderSaver().LoadImage(DestinationFilePath, useEmbeddedColorManagement, null);
    }

    private bool _disposedValue = false; // Markieren Sie redundante Aufrufe.

    private void dispose()
    {
        if (!_disposedValue)
        {
            removeFolder();
            _disposedValue = true;
        }
    }

    private void removeFolder()
    {
        if (_tempFolderPath.SafeExists())
        {
            _tempFolderPath.SafeDelete();
        }
    }

    void IDisposable.Dispose()
    {
        dispose();
    }
}
