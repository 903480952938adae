/*
 * Carries the page and permission the editor works on; Page is set only at creation.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Permissions.Editing;

public sealed class PermissionEditComponentInformation
{
  public WebPage Page { get; init; }
  public WebPagePermission Permission { get; set; }
  public bool ForceEntailOnNew { get; set; }
}
