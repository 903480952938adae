/*
 * Adds an extension on the modal service that opens the permission editor in a custom-layout
 * dialog, passes it the given information as the "Information" parameter, and waits for the dialog
 * to close before returning its result.
 */
using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Modals;

namespace NorvoFen.Main.MainMaui.Components.Permissions.Editing;

public static class PermissionEditComponentHelper
{
  public static async Task<ModalResult> ShowPermissionEditComponent(
    this Blazored.Modal.Services.IModalService modal,
    PermissionEditComponentInformation information)
  {
    // Both showing and awaiting the dialog run inside the guard's delegate.
    var result = await ModalRefCountGuard.GuardCallAsync(async () =>
    {
      var modalOptions = new Blazored.Modal.ModalOptions
      {
        UseCustomLayout = true
      };
      var modalParameters = new Blazored.Modal.ModalParameters
      {
        { "Information", information }
      };
      var modalReference = modal.Show<PermissionEditComponent>(string.Empty, modalParameters, modalOptions);
      var result = await modalReference.Result;
      return result;
    });
    return result;
  }
}
