/*
 * Holds three general options as local copies: the developer menu, F12 dev tools and optional
 * build/publish toasts. It loads them at initialisation and writes all three back on save. It
 * keeps the starting values of the first two, so callers can tell after saving whether the menu
 * needs reloading or a restart should be offered.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.Developer;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using System.Threading.Tasks;

namespace NorvoFen.Main.Program.ProgramOptions.Content
{
	public sealed partial class ProgramOptionsMoreOptionsComponent : RalvenorComponentBase
	{
		[Inject] private MainFormContext Context { get; set; }

		private bool showDeveloperMenu;
		private bool enableF12DevTools;
		/// <summary>
		/// No starting value is kept for this option, so changing it sets neither NeedReloadMenu
		/// nor NeedAskRestart.
		/// </summary>
		private bool showOptionalBuildPublishToasts;

		private bool initialShowDeveloperMenu;
		private bool initialEnableF12DevTools;

		/// <summary>
		/// Both flags compare the current value with the one captured in OnInitializedAsync, so
		/// each is true only when that option was changed.
		/// </summary>
		public bool NeedReloadMenu => showDeveloperMenu != initialShowDeveloperMenu;
		public bool NeedAskRestart => enableF12DevTools != initialEnableF12DevTools;

		protected override async Task OnInitializedAsync()
		{
			showDeveloperMenu = DeveloperOptionsHelper.IsDeveloperMainMenuVisible();
			enableF12DevTools = DevToolsUIController.EnableF12DevTools;
			showOptionalBuildPublishToasts = BuildPublishAlertController.ShowOptionalBuildPublishToasts;

			initialShowDeveloperMenu = showDeveloperMenu;
			initialEnableF12DevTools = enableF12DevTools;

			await base.OnInitializedAsync();
		}

		public async Task SaveChangesAsync()
		{
			// Writes every option back unconditionally, whether or not it changed.
			DeveloperOptionsHelper.SetDeveloperMainMenuVisible(showDeveloperMenu);
			DevToolsUIController.EnableF12DevTools = enableF12DevTools;
			BuildPublishAlertController.ShowOptionalBuildPublishToasts = showOptionalBuildPublishToasts;
			await Task.CompletedTask;
		}
	}
}
