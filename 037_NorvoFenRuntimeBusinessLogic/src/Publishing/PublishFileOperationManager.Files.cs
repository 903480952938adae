namespace NorvoFen.RuntimeBusinessLogic.Publishing;

public sealed partial class PublishFileOperationManager
{
    /// <summary>The jobs that send the given files of <paramref name="outputFolder"/> (relative paths, "/" separators); files not there are left out.</summary>
    public List<PublishFileOperationJobInfo> GetJobs(DirectoryInfo outputFolder, IEnumerable<string> relativePaths)
    {
        var jobs = new List<PublishFileOperationJobInfo>();
        foreach (var relative in relativePaths.Select(r => r.Replace('\\', '/').TrimStart('/')).Distinct(StringComparer.OrdinalIgnoreCase))
        {
            var file = new FileInfo(Path.Combine(outputFolder.FullName, relative));
            if (!file.Exists) continue;

            jobs.Add(new PublishFileOperationJobInfo(_webProject)
            {
                LocalFilePath = file.FullName,
                RemoteRelativeFilePath = relative,
                FileSize = file.Length,
                Digest = makeDigest(file),
                OriginalType = originalType(relative),
                UserReadableName = relative,
            });
        }

        return jobs;
    }
}
