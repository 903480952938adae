/*
 * Sealed subclass of the DevExpress DxWindow with no members of its own; all parameters and
 * behavior come from the base.
 */
using Blazored.Modal;
using Blazored.Toast.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;

using NorvoFen.Main.UI.NotifyBars;

using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;

namespace NorvoFen.Main.UI.Base;

public sealed class ZetaWindow : DxWindow
{
}
