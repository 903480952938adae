/*
 * Opens the user-management dialogs through Blazored.Modal as extension methods on IModalService
 * and turns each dialog's outcome into a typed result or null. Each method puts the component's
 * inputs into ModalParameters, keyed with nameof on the component's properties. It then shows the
 * component with an empty title and a custom layout, and awaits modalRef.Result inside
 * ModalRefCountGuard.GuardCallAsync. The caller gets the payload only when the result is
 * confirmed. The small sealed classes at the end are the payloads the dialogs hand back when they
 * close with Ok.
 */
namespace NorvoFen.Main.UserManagement
{
	using Blazored.Modal;
	using Blazored.Modal.Services;

	using System.Collections.Generic;
	using System.Threading.Tasks;
	using NorvoFen.Main.UI.Helper;
	using NorvoFen.Main.UI.Modals;
	using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
	using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

	public static class UserManagementComponentHelper
	{
		/// <summary>
		/// Resolves to null when the dialog ends without confirmation, otherwise to the
		/// UserManagementComponentResult it closed with; no parameters are passed because the
		/// component needs no input.
		/// </summary>
		public static async Task<UserManagementComponentResult?> ShowUserManagementComponent(this IModalService modal)
		{
			// The whole show-and-await sequence runs inside the guard's delegate, so the guarded
			// call lasts until the dialog has closed, not just until it appears.
			var modalResult = await ModalRefCountGuard
			.GuardCallAsync(
			async () =>
			{
				// An empty title is passed because UseCustomLayout lets the component render its
				// own frame instead of the library's default header.
				var modalRef = modal
				.Show<UserManagementComponent>(
				string.Empty,
				new ModalParameters(),
				new ModalOptions { UseCustomLayout = true });

				var innerModalResult = await modalRef.Result;

				return innerModalResult;
			});

			// Checking Confirmed first means GetData is only asked for data on an Ok result; a
			// cancelled dialog carries none.
			return modalResult.Confirmed
			? modalResult.GetData<UserManagementComponentResult>()
			: null;
		}

		public static async Task<UserEditComponentResult?> ShowUserEditComponent(this IModalService modal, WebUser user, string caption)
		{
			var modalResult = await ModalRefCountGuard
			.GuardCallAsync(
			async () =>
			{
				var parameters = new ModalParameters();
				// The nameof keys make renaming User or Caption on the component a compile error
				// instead of a parameter that silently never arrives.
				parameters.Add(nameof(UserEditComponent.User), user);
				parameters.Add(nameof(UserEditComponent.Caption), caption);

				var modalRef = modal
				.Show<UserEditComponent>(
				string.Empty,
				parameters,
				new ModalOptions { UseCustomLayout = true });

				var innerModalResult = await modalRef.Result;

				return innerModalResult;
			});

			return modalResult.Confirmed
			? modalResult.GetData<UserEditComponentResult>()
			: null;
		}

		public static async Task<UserGroupEditComponentResult?> ShowUserGroupEditComponent(this IModalService modal, WebUserGroup group, string caption)
		{
			var modalResult = await ModalRefCountGuard
			.GuardCallAsync(
			async () =>
			{
				var parameters = new ModalParameters();
				parameters.Add(nameof(UserGroupEditComponent.Group), group);
				parameters.Add(nameof(UserGroupEditComponent.Caption), caption);

				var modalRef = modal
				.Show<UserGroupEditComponent>(
				string.Empty,
				parameters,
				new ModalOptions { UseCustomLayout = true });

				var innerModalResult = await modalRef.Result;

				return innerModalResult;
			});

			return modalResult.Confirmed
			? modalResult.GetData<UserGroupEditComponentResult>()
			: null;
		}

		/// <summary>
		/// The group list is handed to the component unchanged; the filtering of users happens
		/// there when its rows are built.
		/// </summary>
		public static async Task<UserSelectionComponentResult?> ShowUserSelectionComponent(this IModalService modal, IReadOnlyCollection<WebUserGroup> excludeMembersOfGroups)
		{
			var modalResult = await ModalRefCountGuard
			.GuardCallAsync(
			async () =>
			{
				var parameters = new ModalParameters();
				parameters.Add(nameof(UserSelectionComponent.ExcludeMembersOfGroups), excludeMembersOfGroups);

				var modalRef = modal
				.Show<UserSelectionComponent>(
				string.Empty,
				parameters,
				new ModalOptions { UseCustomLayout = true });

				var innerModalResult = await modalRef.Result;

				return innerModalResult;
			});

			return modalResult.Confirmed
			? modalResult.GetData<UserSelectionComponentResult>()
			: null;
		}

		public static async Task<ActiveDirectoryImportConfigurationEditComponentResult?> ShowActiveDirectoryImportConfigurationEditComponent(this IModalService modal, ActiveDirectoryImportConfiguration configuration, string caption)
		{
			var modalResult = await ModalRefCountGuard
			.GuardCallAsync(
			async () =>
			{
				var parameters = new ModalParameters();
				parameters.Add(nameof(ActiveDirectoryImportConfigurationEditComponent.Configuration), configuration);
				parameters.Add(nameof(ActiveDirectoryImportConfigurationEditComponent.Caption), caption);

				var modalRef = modal
				.Show<ActiveDirectoryImportConfigurationEditComponent>(
				string.Empty,
				parameters,
				new ModalOptions { UseCustomLayout = true });

				var innerModalResult = await modalRef.Result;

				return innerModalResult;
			});

			return modalResult.Confirmed
			? modalResult.GetData<ActiveDirectoryImportConfigurationEditComponentResult>()
			: null;
		}
	}

	/// <summary>
	/// Payload for the dialogs that report whether the user saved anything rather than returning
	/// edited data.
	/// </summary>
	public sealed class UserManagementComponentResult
	{
		public bool SavedChanges { get; set; }
	}

	public sealed class UserEditComponentResult
	{
		public bool SavedChanges { get; set; }
	}

	public sealed class UserGroupEditComponentResult
	{
		public bool SavedChanges { get; set; }
	}

	public sealed class UserSelectionComponentResult
	{
		/// <summary>
		/// Defaults to an empty list so callers can enumerate it without a null check even if a
		/// result is built without setting it.
		/// </summary>
		public IReadOnlyList<WebUser> SelectedUsers { get; init; } = [];
	}

	public sealed class ActiveDirectoryImportConfigurationEditComponentResult
	{
		public bool SavedChanges { get; set; }
	}
}
