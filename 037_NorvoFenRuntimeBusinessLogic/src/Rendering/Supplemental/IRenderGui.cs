using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Gui;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;

/// <summary>
/// What a build reports to the program that started it: log lines, the number of pages and each
/// page done, uploads; and whether the user wants to stop (<see cref="Cancelable"/>, may be null).
/// </summary>
public interface IRenderGui : IGuiServices, ILogTarget
{
    Cancelable Cancelable { get; }

    int PageCount { set; }

    void IncPage();

    void NotifyUploaded(long fileSize, TimeSpan duration);
}
