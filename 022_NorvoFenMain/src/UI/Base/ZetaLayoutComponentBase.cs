/*
 * Abstract base for Blazor layouts. The container injects the toast, modal, clipboard and
 * SweetAlert2 services into public properties, so derived layouts and their markup can use them
 * directly.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast.Services;

using Microsoft.AspNetCore.Components;

using DevExpress.Blazor;

using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;

namespace NorvoFen.Main.UI.Base;

public abstract class ZetaLayoutComponentBase : LayoutComponentBase
{
    [Inject] public IToastService Toast { get; set; } = null!;
    [Inject] public IModalService Modal { get; set; } = null!;
    [Inject] public ClipboardService Clipboard { get; set; } = null!;
    [Inject] public SweetAlertService Swal { get; set; } = null!;
}
