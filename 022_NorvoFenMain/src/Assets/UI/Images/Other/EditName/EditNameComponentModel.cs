/*
 * Holds the single name bound in EditNameComponent and serves as its EditContext model, so
 * validation messages attach to it.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Assets.UI.Images.Other.EditName;

public sealed class EditNameComponentModel {
	public string? Name { get; set; }
}
