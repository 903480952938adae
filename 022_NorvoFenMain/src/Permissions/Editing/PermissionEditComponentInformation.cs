/*
 * Holds the modal's input: the required page, an optional permission and a ForceEntailOnNew flag.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Permissions.Editing;

public sealed class PermissionEditComponentInformation
{
    public required WebPage Page { get; init; }
    public WebPagePermission? Permission { get; set; } = null;
    public bool ForceEntailOnNew { get; set; } = false;
}
