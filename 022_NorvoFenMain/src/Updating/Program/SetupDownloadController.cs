using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NorvoFen.Main.WebAccess;
using ServiceReferenceCheckUpdate;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Updating.Program;

/// <summary>
/// Fetches the setup of the new program version that the update check offered and starts it: the update service
/// hands the file over, else it is downloaded from the offer's direct address. When neither gives a file, the
/// download address opens in the browser, so the user can fetch the setup there.
/// </summary>
internal sealed class SetupDownloadController
{
    private readonly CheckUpdateClient _checkUpdateWS;

    public SetupDownloadController(CheckUpdateClient checkUpdateWS)
    {
        _checkUpdateWS = checkUpdateWS;
    }

    public void DownloadAndRunSetup(IWin32Window owner, UpdatePresentCheckInformation information, string directDownloadUrl)
    {
        string fallbackUrl = directDownloadUrl;
        try
        {
            var download = _checkUpdateWS.DownloadUpdate(information);
            if (!string.IsNullOrEmpty(download?.AlternativeFallbackDownloadUrl))
            {
                fallbackUrl = download.AlternativeFallbackDownloadUrl;
            }

            string setupPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "_" +
                (string.IsNullOrEmpty(download?.FileName) ? Path.GetFileName(new Uri(directDownloadUrl).LocalPath) : download.FileName));
            if (download is { IsPresent: true, FileContent.Length: > 0 })
            {
                File.WriteAllBytes(setupPath, download.FileContent);
            }
            else
            {
                using var temporaryFile = WebServiceManager.Current.DownloadTemporaryFile(directDownloadUrl);
                File.Copy(temporaryFile.FilePath, setupPath, true);
            }

            Process.Start(new ProcessStartInfo(setupPath) { UseShellExecute = true });
        }
        catch (Exception x)
        {
            LogAndTraceHelper.LogError(x, "Error downloading setup of new version.");
            if (!string.IsNullOrEmpty(fallbackUrl))
            {
                Process.Start(new ProcessStartInfo(fallbackUrl) { UseShellExecute = true });
            }
        }
    }
}
