/*
 * Wraps a web page, a publish job, a render job and a web user. Each wrapper keeps only the object
 * passed to its constructor and exposes a few read-only values that are worked out again from that
 * object on every read.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.Project.Settings;

internal class PageWrapper
{
    public PageWrapper(WebPage page)
    {
        Page = page;
    }

    public WebPage Page { get; }

    public int ID => Page.ID;
    /// <summary>
    /// Only a build state of Ok shows "Ja". Every other state, failures included, gives an empty
    /// string, so a cell is either marked or blank.
    /// </summary>
    public string Output => Page.OutputBuildState == PageBuildState.Ok ? "Ja" : string.Empty;
    public string Preview => Page.PreviewBuildState == PageBuildState.Ok ? "Ja" : string.Empty;
    /// <summary>
    /// A page with no ModifyDate reports DateTime.MinValue instead of null, which keeps Date
    /// non-nullable.
    /// </summary>
    public DateTime Date => Page.ModifyDate ?? DateTime.MinValue;
    public string Path => Page.TreePath;
}

internal class PublishWrapper
{
    public PublishWrapper(PublishFileOperationJobInfo job)
    {
        Job = job;
    }

    public PublishFileOperationJobInfo Job { get; }

    public long ID => Job.ID;
    /// <summary>
    /// The operation type is shown as its enum name as text.
    /// </summary>
    public string Type => Job.OperationType.ToString();
    public DateTime Date => Job.Date;
    public string Path => Job.RelativePath;
}

internal class RenderWrapper
{
    public RenderWrapper(RenderFileOperationJobInfo job)
    {
        Job = job;
    }

    public RenderFileOperationJobInfo Job { get; }

    public long ID => Job.ID;
    public string Type => Job.OperationType.ToString();
    public DateTime Date => Job.Date;
    /// <summary>
    /// RelativePath1 is exposed as the source and RelativePath2 as the destination, the same order
    /// RenderWrapper uses everywhere.
    /// </summary>
    public string SourcePath => Job.RelativePath1;
    public string DestinationPath => Job.RelativePath2;
}

internal class WebUserWrapper
{
    public WebUserWrapper(WebUser user)
    {
        User = user;
    }

    public WebUser User { get; }

    /// <summary>
    /// The text shown for a user is NameIntelli as it stands, with no formatting added.
    /// </summary>
    public override string ToString()
    {
        return User.NameIntelli;
    }
}
