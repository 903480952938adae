/*
 * Backs the options page that sets up project monitoring by the taskbar buddy process. On load it
 * builds one list entry per stored project path, sorts the entries by display name and selects all
 * of them. It also reads the current on/off setting and keeps a copy of it. On save it stores only
 * the paths still selected and starts or stops the buddy process only if the on/off setting
 * changed since load. It then writes the setting back.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using NorvoFen.RuntimeTaskBarBuddy;
using System.Threading.Tasks;
using MoreLinq;

namespace NorvoFen.Main.Program.ProgramOptions.Content
{
	public sealed partial class ProgramOptionsMonitorComponent : RalvenorComponentBase
	{
		private bool isMonitoringActive;
		/// <summary>
		/// Snapshot taken at load so that SaveChangesAsync starts or stops the process only on an
		/// actual change.
		/// </summary>
		private bool initiallyIsMonitoringActive;
		private DxListBox<ProjectToMonitorModel, ProjectToMonitorModel> listBox;

		/// <summary>
		/// The setter keeps the list box's enabled state in step with the toggle.
		/// </summary>
		private bool isMonitoringActiveProp
		{
			get => isMonitoringActive;
			set
			{
				isMonitoringActive = value;
				updateUi();
			}
		}

		private sealed class ProjectToMonitorModel
		{
			public string Name { get; set; }
			public string Path { get; init; }
			public string Description { get; init; }
			public string DescriptionWithFormatting { get; init; }
		}

		private List<ProjectToMonitorModel> data = new();
		private List<ProjectToMonitorModel> selectedValues = new();
		[Inject] private MainFormContext Context { get; set; }

		private IEnumerable<ProjectToMonitorModel> selectedValuesEnumerable
		{
			get => selectedValues;
			// Copies the incoming sequence into a new list.
			set => selectedValues = value.ToList();
		}

		private void updateUi()
		{
			// Does nothing until the list box reference is set.
			listBox?.Enabled = isMonitoringActive;
		}

		protected override async Task OnInitializedAsync()
		{
			fillData();

			// Sets the field directly, without the property, so updateUi runs once after base
			// initialisation instead.
			isMonitoringActive = TbbGlobalHelper.UseTbb;
			initiallyIsMonitoringActive = isMonitoringActive;

			await base.OnInitializedAsync();
			updateUi();
		}

		private void fillData()
		{
			data = new List<ProjectToMonitorModel>();

			WebProjectHelper wph = new WebProjectHelper();

			string[] all = TbbWebProjectHelper.AllProjectsToMonitor;

			// With no stored paths, data stays empty and selectedValues keeps its current value.
			if (all == null)
			{
				return;
			}

			all.ForEach(tag =>
			{
				ZspFileOrDirectoryInfo ld = new ZspFileOrDirectoryInfo(tag);
				bool ldExists = ld.SafeExists();
				string friendlyname = wph.IntelliGetWebProjectName(ld);

				// Falls back to the raw stored path when no friendly name is found.
				if (string.IsNullOrWhiteSpace(friendlyname))
				{
					friendlyname = tag;
				}

				var m = new ProjectToMonitorModel()
				{
					Name = WebProjectHelper.NormalizeWebProjectPath(ld),
					Path = tag,
					Description = friendlyname,
					DescriptionWithFormatting = ldExists ? friendlyname : friendlyname + " ⚠️",
				};

				data.Add(m);
			});

			data.Sort((x, y) => x.Description.CompareNoCase(y.Description));
			// Every entry starts out selected, so saving without changes writes back the same set
			// of paths.
			selectedValues = data.ToList();
		}

		public async Task SaveChangesAsync()
		{
			// Paths the user deselected are dropped from the stored list.
			TbbWebProjectHelper.AllProjectsToMonitor = selectedValues.Select(d => d.Path)
				.ToArray();

			if (initiallyIsMonitoringActive != isMonitoringActive)
			{
				if (isMonitoringActive)
				{
					TbbProcessHelper.EnsureStarted();
				} else
				{
					TbbProcessHelper.EnsureStopped();
				}
			}

			// Written on every save, whether or not the process state changed.
			TbbGlobalHelper.UseTbb = isMonitoringActive;
			await Task.CompletedTask;
		}

		private void ExecuteDocumentation()
		{
			MainHost.Instance.IdleQueueProcessor.Add(
				"Online-Dokumentation ProjectsMonitorWithTaskBarBuddy.",
				() =>
				{
					MainHost.Instance.ExecuteOnlineCommand(
						"ProjectsMonitorWithTaskBarBuddy");
				});
		}
	}
}
