/*
 * Shows project templates as a row of selectable cards, filtered either by the selected tag node
 * or by search text, and keeps at most one card selected. fill() gets filtered, sorted and
 * deduplicated view models from getProjectTemplates. It drops those whose preview image is
 * missing, wraps the rest in CardModel and selects a default card. Parent notifications and the
 * first render start fill. Every selection goes through SelectCard, which raises ValueChanged and
 * SelectionChanged. Value exposes the selected template's base folder path, and setting it to a
 * different path selects the matching card.
 */
namespace NorvoFen.Main.Websites.UI.Creation.TemplateSelection
{
	#region usings

	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;
	using Microsoft.AspNetCore.Components.Web;
	using Microsoft.JSInterop;
	using NorvoFen.Main.AppHost;
	using NorvoFen.Main.InternalWebServer;
	using NorvoFen.Main.Shell.MainWindow.Context;
	using NorvoFen.Main.UI.Base;
	using NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;
	using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
	using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Configuration;
	using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
	using ZetaShortPaths;

	#endregion

	public sealed partial class TemplateSelectionRightListComponent: RalvenorComponentBase
	{
		#region Model

		[Parameter]
		public TemplateSelectionLocalModel?					Model { get; set; }

		[Parameter]
		public EventCallback								NeedUpdateUi { get; set; }

		[Parameter]
		public EventCallback<ListItemViewModel>				SelectionChanged { get; set; }

		[Parameter]
		public EventCallback<ListItemViewModel>				WantGotoNext { get; set; }

		[Parameter]
		public EventCallback<ListItemViewModel>				OpenProjectTemplate { get; set; }

		[Parameter]
		public EventCallback								ClearSearchFilter { get; set; }

		/// <summary>
		/// Reads Model.SearchFilter, so the parent should update the model before calling this.
		/// </summary>
		public async Task NotifySearchFilterChanged()
		{
			await fill();
		}

		public async Task NotifySelectionChanged(TreeItemViewModel? selectedNode)
		{
			// Must be stored before fill(), because getProjectTemplates reads _selectedNode to
			// pick the tag.
			_selectedNode = selectedNode;
			await fill();
			await InvokeAsync(StateHasChanged);
		}

		private CardModel[]			list								= null!;
		private ElementReference	cardContainer						= default!;
		private TreeItemViewModel?	_selectedNode						= null;
		/// <summary>
		/// Makes sure only the first render starts the initial fill.
		/// </summary>
		private bool				_everFilled							= false;

		#endregion

		#region /OnInitializedAsync/

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}

		#endregion

		#region /OnAfterRenderAsync/

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);
			//
			if(firstRender && !_everFilled)
			{
				_everFilled = true;
				await fill();
			}
		}

		#endregion

		#region Methods

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		private void NotifyWantGotoNext(CardModel selectedCard)
		{
			// The card is selected first, so SelectionChanged is raised before WantGotoNext.
			SelectCard(selectedCard);
			//
			WantGotoNext.InvokeAsync(selectedCard?.ProjectTemplateInfo ?? null);
		}

		private void SelectCard(CardModel selectedCard)
		{
			// A null list (before the first fill) is treated as empty, so only the passed card's
			// flag changes.
			CardModel[] cards = list ?? Array.Empty<CardModel>();
			//
			foreach (var card in cards)
			{
				card.IsSelected = false;
			}

			if (selectedCard != null)
			{
				selectedCard.IsSelected = true;
			}

			// Value is read after the flags change, so it already reports the newly selected
			// card's folder path.
			ValueChanged.InvokeAsync(Value);
			SelectionChanged.InvokeAsync(selectedCard?.ProjectTemplateInfo ?? null);
		}

		private void OpenCard(CardModel selectedCard)
		{
			if (selectedCard != null)
			{
				SelectCard(selectedCard);
				OpenProjectTemplate.InvokeAsync(selectedCard.ProjectTemplateInfo);
			}
		}

		private ListItemViewModel? ValueModel
		{
			get
			{
				// Returns null before the first fill. Otherwise it returns the first card flagged
				// as selected, and SelectCard keeps at most one flag set.
				if (list == null)
					return null;
				else
				{
					var card = list.FirstOrDefault(c => c.IsSelected);
					return card?.ProjectTemplateInfo;
				}
			}
		}

		[Parameter]
		public string? Value
		{
			get =>
				this.ValueModel?.ProjectTemplate?.BaseFolderPath.FullName ?? null;

			set {
				// Blank values are ignored, so setting Value to null or whitespace never clears
				// the current selection.
				if (!string.IsNullOrWhiteSpace(value))
				{
					var oldValue = this.ValueModel?.ProjectTemplate?.BaseFolderPath.FullName ?? null;
					if (!EqualityComparer<string>.Default.Equals(oldValue, value))
					{
						// Matches folder paths case-insensitively. If no card matches, SelectCard
						// gets null and every card ends up unselected.
						SelectCard(list?.FirstOrDefault(l =>
						{
							var folder = l.ProjectTemplateInfo.ProjectTemplate;
							return folder?.BaseFolderPath.FullName.EqualsNoCase(value) ?? false;
						}) ?? null!);
						ValueChanged.InvokeAsync(value);
					}
				}
			}
		}

		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }

		[Parameter]
		public EventCallback FillingFinished { get; set; }

		private async Task fill()
		{
			var templates = getProjectTemplates();
			//
			var visibleTemplates = templates.Where(file => File.Exists(file.PreviewImageFilePath)).ToArray();
			//
			list = visibleTemplates.Index()
				.Select(ps => new CardModel {
					TabIndex = ps.Index,
					ProjectTemplateInfo = ps.Item
				}).ToArray() ?? Array.Empty<CardModel>();
			//
			if (list.Any())
			{
				// Prefers the first template the user holds a license for, and falls back to the
				// first card when none qualifies.
				var selectedCard = list.FirstOrDefault(c => c.ProjectTemplateInfo.HasRequiredLicense);
				SelectCard(selectedCard ?? list.Select(c => c).First());
			}
			await InvokeAsync(StateHasChanged); //this refreshes the Value as well, so we dont need to call ValueChanged again
			await FillingFinished.InvokeAsync();
		}

		private List<ListItemViewModel> getProjectTemplates()
		{
			// A non-empty search filter wins over the tree: the tag is passed as null, so the name
			// filter runs across all templates and the selected node is ignored.
			var templates = this.fillProjectTemplates(
				string.IsNullOrEmpty(Model?.SearchFilter)
					? _selectedNode?.FullTagPath
					: null,
				Model?.SearchFilter
				);
			return templates;
		}

		private List<ListItemViewModel> fillProjectTemplates(string? tag = null, string? filter = null)
		{
			var projectTemplates =
				new List<ProjectTemplate>(
					ProjectTemplateSelectionController
						.GetAllProjectTemplates(
							MainHost.Instance.FolderScopeSearchHelper
								.GetFolders(FolderKind.ProjectTemplate, FolderSortOrder.FullPath)
							, false
						)
					.Where(v =>
					{
						// With no tag, every template is shown, narrowed only by the name filter
						// if one is given.
						if (string.IsNullOrEmpty(tag))
						{ //overview
							if (string.IsNullOrEmpty(filter))
								return true;
							else
								return doesFilterMatch(v?.Name, filter);
						}
						else
						{ //specific tag
							if (v == null)
								return false;
							else
								return v.Configuration.Tags.Any(t => equalsTag(tag, t.Tag));
						}
					})
				);
			// Sort order is free templates (MinLic <= 0) first, then by order position, then by
			// NameForSorting case-insensitively. The order position comes from the template's
			// entry for the current tag if it has one, otherwise from its configuration. For
			// example, a free template at position 5 sorts before a licensed one at position 1.
			projectTemplates.Sort((x, y) => {
				#region minLic and order position
				var xTag = getTag(x?.Configuration.Tags, tag);
				var yTag = getTag(y?.Configuration.Tags, tag);
				//
				bool isXFree = x?.Configuration.MinLic <= 0;
				bool isYFree = y?.Configuration.MinLic <= 0;
				//
				int itemOrderPositionX = xTag?.OrderPosition ?? x?.Configuration.OrderPosition ?? 0;
				int itemOrderPositionY = yTag?.OrderPosition ?? y?.Configuration.OrderPosition ?? 0;
				//
				if (isXFree == isYFree)
				{
					if (itemOrderPositionX == itemOrderPositionY)
					{
						var nameX = x?.NameForSorting;
						var nameY = y?.NameForSorting;
						return nameX.CompareNoCase(nameY);
					}
					else
						return itemOrderPositionX.CompareTo(itemOrderPositionY);
				}
				else
				{
					if (isXFree) return -1;
					if (isYFree) return 1;
					return 0;
				}
				#endregion
			});
			//
			//
			List<ListItemViewModel> returnValue = new();
			// A template is skipped if its lowercased folder name or display name is already in
			// the set. Only folder names are added, so a display name is skipped only when it
			// equals an earlier template's folder name.
			HashSet<string> usedNames = new HashSet<string>();
			foreach (var projectTemplate in projectTemplates)
			{
				string projectTemplateName = projectTemplate?.FolderName.ToLowerInvariant() ?? string.Empty;
				string projectTemplateName2 = projectTemplate?.Name.ToLowerInvariant() ?? string.Empty;
				if(!usedNames.Contains(projectTemplateName) && !usedNames.Contains(projectTemplateName2))
				{
					usedNames.Add(projectTemplateName);
					var entry = new ListItemViewModel
					{
						ProjectTemplate = projectTemplate,
						Text = projectTemplate?.Name,
						PreviewImageFilePath = projectTemplate?.BaseFolderPath.CombineDirectory("infos").CombineFile("preview.png")?.FullName,
						ToolTipText = string.Empty
					};
					// A license requirement text, when present, replaces the name as the tooltip.
					entry.ToolTipText = entry.LicenseRequirementText ?? entry.Text ?? string.Empty;
					returnValue.Add(entry);
				}
			}
			return returnValue;
		}

		private ProjectTemplateTag? getTag(IEnumerable<ProjectTemplateTag>? tags, string? tag)
		{
			// Finds the template's entry for the active tag, which the sort uses for a
			// tag-specific order position.
			if (tags == null)
				return null;
			else
				return tags.FirstOrDefault(t => t.Tag.EqualsNoCase(tag));
		}

		private bool doesFilterMatch(string name, string? filter)
		{
			if (name.ContainsNoCase(filter))
				return true;
			else
			{
				// Second try with umlauts spelled out on both sides. For example, the name "Grüße"
				// becomes "GrUESSe", which contains the filter "gruesse" when case is ignored.
				string[] names = [name, umlautize(name)];
				string[] filters = [filter!, umlautize(filter!)];
				return names.Any(l => filters.Any(l.ContainsNoCase));
			}
		}

		private static string? umlautize(string? t)
		{
			if(string.IsNullOrEmpty(t))
				return t;
			else
				return t
					.ReplaceNoCase("Ä", "AE")
					.ReplaceNoCase("Ö", "OE")
					.ReplaceNoCase("Ü", "UE")
					.ReplaceNoCase("ß", "SS");
		}

		private static bool equalsTag(string tag, string tagToMatch)
		{
			// "Shop" matches "shop" and "Shop/Fashion" but not "Shopping", because a prefix only
			// counts when followed by a slash.
			if(tagToMatch.EqualsNoCase(tag))
				return true;
			else
			{
				if(tagToMatch.StartsWithNoCase(tag + "/"))
					return true;
				else
					return false;
			}
		}

		private void HandleKeyDown(KeyboardEventArgs e)
		{
			// Left and right arrows move the selection one card and stop at either end without
			// wrapping.
			var currentIndex = list?.Index().FirstOrDefault(c => c.Item.IsSelected).Index ?? -1;
			if (list == null || currentIndex == -1)
				return;

			if (e.Key == "ArrowLeft")
			{
				if (currentIndex > 0)
					SelectCard(list[currentIndex - 1]);
			}
			else if (e.Key == "ArrowRight")
			{
				if (currentIndex < list.Length - 1)
					SelectCard(list[currentIndex + 1]);
			}
		}

		private async Task ScrollIntoView(CardModel card)
		{
			// Calls the page's scrollToElement JavaScript function with the card's rendered
			// element.
			await JSRuntime.InvokeVoidAsync("scrollToElement", card.ElementRef);
		}

		private sealed class CardModel
		{
			public			ListItemViewModel	ProjectTemplateInfo { get; init; } = null!;

			public			bool				IsSelected { get; set; } = false;

			public			string				Title => ProjectTemplateInfo.Text;

			public			string?				ToolTipText => ProjectTemplateInfo.ToolTipText;

			/// <summary>
			/// ImageSrc builds its URL once and caches it. If the file is missing on first read,
			/// the value stays unset and later reads return it unchanged.
			/// </summary>
			private bool _didReadImage = false;
			private string _imageSrc = null!;
			public string ImageSrc
			{
				get {
					if(_didReadImage)
						return _imageSrc!;
					_didReadImage = true;
					//
					var localFilePath = this.ProjectTemplateInfo.PreviewImageFilePath;
					if (localFilePath != null && File.Exists(localFilePath))
					{
						// The local path is URL-escaped and passed as a query argument to the
						// internal web server's files/getfile endpoint.
						var filePath = System.Uri.EscapeDataString(localFilePath);
						var url = ZspPathHelper.CombineVirtual(InternalWebServerHost.LocalWebServerUrl, "files/getfile?filePath=" + filePath);
						_imageSrc = url ?? string.Empty;
					}
					return _imageSrc!;
				}
			}

			public			int					TabIndex { get; init; }

			public			ElementReference	ElementRef { get; set; } = default!;
		}

		private async Task WantShowAllWidgets()
		{
			// Clears the filter on the shared model as well as asking the parent to clear it, so a
			// following fill uses the tag again.
			if (Model != null)
				Model.SearchFilter = null;
			await ClearSearchFilter.InvokeAsync();
		}

		#endregion
	}
}
