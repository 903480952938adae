using System.Net;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

/// <summary>
/// What the program that runs a link check hands in (the main program's wizard, the taskbar buddy,
/// the automation server): cancellation, the web proxy for external requests, progress.
/// </summary>
public interface ILinkCheckerEnvironment
{
    Cancelable Cancelable { get; }

    /// <summary>Runs the external requests with the program's web proxy (null: none).</summary>
    Task DoProxyProtect(Func<IWebProxy, Task> methodToProtect);

    void ReportProgressSimple(string text);

    /// <summary>Called for each broken link when it is found.</summary>
    void ReportProgress(ProgressInfo progressInfo);
}
