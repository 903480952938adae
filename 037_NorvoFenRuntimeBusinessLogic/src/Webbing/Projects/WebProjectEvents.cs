namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// The check and notify events of a website project. A check event asks its handlers whether a
/// step may go on (any handler can veto by setting Success to false); a notify event tells them
/// that it happened.
/// </summary>
public sealed class WebProjectEvents
{
    /// <summary>Asked before a project is opened; a veto stops the opening.</summary>
    public WebProjectEventList<WebProjectCheckOpenEventArgs> CheckOpen { get; } = new();

    /// <summary>Asked before a project is closed; a veto keeps it open.</summary>
    public WebProjectEventList<WebProjectCheckCloseEventArgs> CheckClose { get; } = new();

    public WebProjectEventList<EventArgs> Loading { get; } = new();

    public WebProjectEventList<EventArgs> Loaded { get; } = new();

    public WebProjectEventList<EventArgs> Closing { get; } = new();

    public WebProjectEventList<EventArgs> Closed { get; } = new();

    /// <summary>
    /// Adds the handlers of other events (those of a project that is replaced by a new one) to
    /// these, so that the new project notifies the same listeners.
    /// </summary>
    public void Assign(WebProjectEvents other)
    {
        if (other == null || ReferenceEquals(other, this)) return;
        CheckOpen.Assign(other.CheckOpen);
        CheckClose.Assign(other.CheckClose);
        Loading.Assign(other.Loading);
        Loaded.Assign(other.Loaded);
        Closing.Assign(other.Closing);
        Closed.Assign(other.Closed);
    }
}

public sealed class WebProjectCheckOpenEventArgs : EventArgs
{
    public WebProjectCheckOpenEventArgs(DirectoryInfo projectFolder)
    {
        ProjectFolder = projectFolder;
    }

    public DirectoryInfo ProjectFolder { get; }

    /// <summary>True unless a handler vetoes.</summary>
    public bool Success { get; set; } = true;

    /// <summary>Why a handler vetoed, shown in the error.</summary>
    public string? Reason { get; set; }
}

public sealed class WebProjectCheckCloseEventArgs : EventArgs
{
    public bool Success { get; set; } = true;
}

/// <summary>Thrown when a check handler vetoes the opening of a project.</summary>
public sealed class WebProjectOpenRefusedException : InvalidOperationException
{
    public WebProjectOpenRefusedException(string message) : base(message)
    {
    }
}
