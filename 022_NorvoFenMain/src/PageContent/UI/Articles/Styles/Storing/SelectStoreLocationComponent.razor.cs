/*
 * Backs a modal dialog in which the user picks one folder scope. On the first parameter set it
 * builds the option list from the enum values in their declaration order, keeping only those in
 * Information.AllowedScopes, and it chooses the starting selection. Saving closes the modal with
 * Ok and the chosen scope. Cancelling, closing the popup and disposing all end in a cancel, and
 * the shared didOkOrCancel flag keeps the modal from being closed twice.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.Styles.Storing
{
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.PageContent.UI.Articles.Styles.Storing;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using Zeta.VoyagerLibrary.Core.Tools.Text;

public sealed partial class SelectStoreLocationComponent : RalvenorComponentBase, IAsyncDisposable
{
	private readonly List<SelectStoreLocationScopeOption> scopeOptions = new List<SelectStoreLocationScopeOption>();

	/// <summary>
	/// Set before each close so that OnPopupClosed and DisposeAsync skip their cancel once save or
	/// cancel has already ended the modal.
	/// </summary>
	private bool didOkOrCancel;

	private FolderScope selectedScope = FolderScope.Drafts;

	private bool initialized;

	private const string formId = "SelectStoreLocationBlazorForm";

	[Parameter]
	public SelectStoreLocationComponentInformation Information { get; set; } = new SelectStoreLocationComponentInformation();

	/// <summary>
	/// False when the option list is empty, because the Drafts fallback then matches no option.
	/// </summary>
	private bool CanSave => this.scopeOptions.Any((SelectStoreLocationScopeOption option) => option.Value == this.selectedScope);

	[CascadingParameter]
	private BlazoredModalInstance? BlazoredModal { get; set; }

	protected override void OnParametersSet()
	{
		base.OnParametersSet();
		// OnParametersSet runs again on every parameter update, so without this guard the options
		// would be appended a second time.
		if (this.initialized)
		{
			return;
		}
		this.initialized = true;
		// Duplicates and values the enum does not define are dropped here.
		FolderScope[] allowedScopes = this.Information.AllowedScopes.Distinct().Where((FolderScope scope) => Enum.IsDefined(typeof(FolderScope), scope)).ToArray();
		FolderScope[] allScopes = Enum.GetValues<FolderScope>().Distinct().ToArray();
		// Iterating all enum values rather than allowedScopes puts the options in enum declaration
		// order, whatever order the caller passed.
		foreach (FolderScope scope in allScopes)
		{
			if (allowedScopes.Any((FolderScope allowedScope) => allowedScope == scope))
			{
				this.scopeOptions.Add(new SelectStoreLocationScopeOption(scope.GetEnumDescription(true) ?? scope.ToString(), scope));
			}
		}
		// For example, if InitialScope is not an option but two other scopes are, the first of
		// those is selected; if there are no options, Drafts is used.
		this.selectedScope = (this.scopeOptions.Any((SelectStoreLocationScopeOption option) => option.Value == this.Information.InitialScope) ? this.Information.InitialScope : (this.scopeOptions.FirstOrDefault()?.Value ?? FolderScope.Drafts));
	}

	private async Task SaveAsync()
	{
		if (!this.CanSave)
		{
			return;
		}
		this.didOkOrCancel = true;
		await this.BlazoredModal.CloseAsync(ModalResult.Ok(new SelectStoreLocationComponentResult
		{
			Scope = this.selectedScope
		}));
	}

	private async Task CancelAsync()
	{
		this.didOkOrCancel = true;
		await this.BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!this.didOkOrCancel)
		{
			await this.CancelAsync();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (!this.didOkOrCancel)
		{
			await this.CancelAsync();
		}
	}
}
}
