/*
 * Modal dialog that lists active users who belong to none of the excluded groups and returns the
 * ones picked. The rows are built once when parameters first arrive. The grid's selection is kept
 * as plain objects and filtered down to rows on demand. OK or a row double-click closes the modal
 * with Ok and the chosen WebUser objects. The didClose flag is set before any explicit close, so a
 * popup close or disposal afterwards does not cancel the modal a second time.
 */
using Blazored.Modal;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.UserManagement
{
	public sealed partial class UserSelectionComponent : RalvenorComponentBase, IAsyncDisposable
	{
		[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;
		[Parameter] public IReadOnlyCollection<WebUserGroup> ExcludeMembersOfGroups { get; set; } = [];

		/// <summary>
		/// OnParametersSet runs on every parameter update; this flag keeps the user list from being
		/// rebuilt, which would replace the rows the grid is showing.
		/// </summary>
		private bool initialized = false;
		private bool didClose = false;
		private IReadOnlyList<object> selectedUserItems;

		/// <summary>
		/// Null before the first selection, which yields an empty list.
		/// </summary>
		private IReadOnlyList<UserSelectionRow> selectedUsers => this.selectedUserItems?.OfType<UserSelectionRow>().ToList() ?? [];

		private List<UserSelectionRow> users = [];
		private bool canOk => this.selectedUsers.Count > 0;

		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			if (this.initialized)
			{
				return;
			}

			this.initialized = true;

			// An empty ExcludeMembersOfGroups makes All true, so every active user is listed; with
			// groups A and B, a user in B only fails the test and is left out.
			this.users = MainHost.Instance.Project.UserManager
				.GetAllUsers(UserRetrieveActiveMode.Active)
				.Where(
					user => this.ExcludeMembersOfGroups
						.All(group => !user.IsMemberOfGroup(group)))
				.Select(user => new UserSelectionRow(user))
				.ToList();
		}

		private async Task OnUserRowDoubleClick(GridRowClickEventArgs args)
		{
			// Ignores clicks whose data item is not a row.
			if (args.Grid.GetDataItem(args.VisibleIndex) is not UserSelectionRow row)
			{
				return;
			}

			// A double-click replaces any current selection with just that row and confirms at
			// once.
			this.selectedUserItems = [row];
			await this.SaveAndCloseAsync();
		}

		private async Task SaveAndCloseAsync()
		{
			// Set before awaiting the close so that OnPopupClosed or DisposeAsync, if triggered
			// while closing, does not also cancel.
			this.didClose = true;

			await this.BlazoredModal.CloseAsync(
				Blazored.Modal.Services.ModalResult.Ok(
					new UserSelectionComponentResult
					{
						SelectedUsers = this.selectedUsers.Select(row => row.User).ToList(),
					}));
		}

		private async Task CloseAsync()
		{
			this.didClose = true;
			await this.BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Covers the popup being dismissed without OK or Cancel; the modal is cancelled so
		/// ShowUserSelectionComponent's awaited result completes and it returns null.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!this.didClose)
			{
				await this.CloseAsync();
			}
		}

		public async ValueTask DisposeAsync()
		{
			if (!this.didClose)
			{
				await this.CloseAsync();
			}
		}

		private sealed class UserSelectionRow
		{
			public UserSelectionRow(WebUser user) => this.User = user;

			public WebUser User { get; }
			/// <summary>
			/// Invariant culture keeps the key string independent of the current UI culture.
			/// </summary>
			public string Key => this.User.ID.ToString(CultureInfo.InvariantCulture);
			public string Category => this.User.CategoryName;
			public string Name => this.User.NameIntelli;
			public string LoginName => this.User.SamName;
			public string EMail => this.User.EMail;
		}
	}
}
