/*
 * Razor component code-behind for a website options menu. It works out once whether any recently
 * used entry points to a path that exists, and passes open and close requests to its parent
 * through event callbacks. Each menu action is handed to the host's idle queue processor under a
 * label instead of running directly in the handler.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.FirstStartIntroduction;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Start;
using NorvoFen.Main.Websites.UI.Mru;
using ZetaShortPaths;

namespace NorvoFen.Main.Websites.UI
{
	public partial class WebsiteOptionsMainMenu : MainComponentRootPanelsBase
	{
		[Inject] MainFormContext Context { get; set; } = null!;

		/// <summary>
		/// Null means not yet computed. Once it is true or false, updateUi does nothing more, so
		/// the value set at initialization stays.
		/// </summary>
		private bool? hasAnyMruWebsite = null;

		private void updateUi()
		{
			if (!hasAnyMruWebsite.HasValue)
			{
				// If MruController is null, result is null and the flag becomes false.
				string[]? result = MainHost.Instance.MruController?.SafeGetFiles();

				var qryMrus
					= result == null
						? null
						: from file
							in result
						select new MruProjectInfoModel(new ZspFileOrDirectoryInfo(file));

				// For example, three files of which one path exists give true, while an empty
				// array gives false.
				hasAnyMruWebsite
					= qryMrus != null
					  && (from file
							in qryMrus
						where file.ProjectPath.Exists
						== true
						select file).Any();
					
			}
		}

		protected override async Task OnInitializedAsync()
		{
			updateUi();

			initiallyFill();

			await base.OnInitializedAsync();
		}

		private void initiallyFill()
		{
		}


		[Parameter]
		public EventCallback WantCloseMe { get; set; }

		[Parameter]
		public EventCallback<ZspFileOrDirectoryInfo> WantLoadProject { get; set; }


		private async Task OnOpenMruProject(OpenMruProjectEventArgs args)
		{
			// If ProjectToOpen is null, the parent receives null as the path.
			await WantLoadProject.InvokeAsync(args.ProjectToOpen?.ProjectPath);
		}

		private async Task OnSelectedProjectChanged(SelectedProjectChangedEventArgs e)
		{
			// After initialization the flag already has a value, so this call leaves it unchanged.
			updateUi();

			await Task.CompletedTask;
		}

		private async Task CloseMe()
		{
			await WantCloseMe.InvokeAsync();
		}


		private void ExecuteOpenFromFilesystemWebsite()
		{
			// The routing engine runs the command only if it is enabled; otherwise the queued
			// action has no effect.
			MainHost.Instance.IdleQueueProcessor.Add("Open website (File Open)", () =>
			{
				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenWebsiteWithFileOpenDialog);
			});
		}

		private void ExecuteNewWebsite()
		{
			MainHost.Instance.IdleQueueProcessor.Add("Create New Website", () =>
			{
				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ExecuteNewWebsite);
			});
		}

		private void ExecuteImportWebsite()
		{
			MainHost.Instance.IdleQueueProcessor.Add("Import Website", () =>
			{
				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ImportWebsite);
			});
		}

		private void ShowFirstStartIntroductionForm()
		{
			MainHost.Instance.IdleQueueProcessor.Add("ShowFirstStartIntroductionForm", () =>
			{
				FirstStartIntroductionComponentHelper.ShowFirstStartIntroductionComponent(this.Modal);
			});
		}

		private void ShowOnlineManual()
		{
			MainHost.Instance.IdleQueueProcessor.Add("ShowOnlineManual", () =>
			{
				MainHost.Instance.ExecuteOnlineCommand("OnlineManual", null);
			});
		}
	}
}
