using System;

namespace NorvoFen.Main.BuildPublish.Central;

/// <summary>
/// Handed to the caller's "after finished" callback of a build or publish job: the error that ended
/// it (null on success) and whether it was the last item in the build queue (null when unknown).
/// </summary>
public sealed class AfterBuiltInformation
{
    public Exception? Error { get; set; }

    public bool? IsLast { get; set; }
}
