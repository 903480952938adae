/*
 * Builds the "my websites" start panel by hand through a RenderTreeBuilder, offering to create,
 * open or import a website and links to the introduction and the online manual. Every action link
 * except close queues a lambda on the host's idle queue, which later runs the OpenWebsite command
 * (with or without an "openMode" argument) or shows the introduction or manual. On initialization
 * the component checks whether the most-recently-used list holds any project whose path still
 * exists, and only then renders the MRU list component. That component's open event is passed up
 * through WantLoadProject, and closing is delegated to the parent through WantCloseMe.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.FirstStartIntroduction;
using NorvoFen.Main.MainMaui.Components.Websites.Mru;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Project.Creation;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Websites;

public class WebsiteOptionsMainMenu : MainComponentRootPanelsBase
{
	[Inject] private MainFormContext Context { get; set; }

	/// <summary>
	/// Tri-state cache of the MRU check: null means not yet computed, true or false is the result,
	/// so updateUi scans the MRU files only while this is still null.
	/// </summary>
	private bool? hasAnyMruWebsite = null;

	private void updateUi()
	{
		if (hasAnyMruWebsite == null)
		{
			// Each null-conditional step guards a missing MruController: mru and list then stay
			// null and GetValueOrDefault below yields false.
			string[] mru = MainHost.Instance.MruController?.SafeGetFiles();
			// temporäre Projekte können möglicherweise nicht geöffet werden
			IEnumerable<MruProjectInfo3> list = mru?.Select(file => new MruProjectInfo3(new ZspFileOrDirectoryInfo(file))).Where(file => file.ProjectPath.Exists);
			// For example, three MRU entries whose project paths were all deleted leave the
			// filtered sequence empty, Any() returns false and the recent-websites section is not
			// rendered.
			hasAnyMruWebsite = (list?.Any()).GetValueOrDefault();
		}
	}

	protected override async Task OnInitializedAsync()
	{
		// Runs before the first render so that BuildRenderTree already knows whether to emit the
		// MRU section.
		updateUi();
		initiallyFill();
		await base.OnInitializedAsync();
	}

	private void initiallyFill()
	{

	}

	/// <summary>
	/// Forwards only the project path to the parent; a null ProjectToOpen forwards null.
	/// </summary>
	private async Task OnOpenMruProject(OpenMruProjectEventArgs args)
	{
		await WantLoadProject.InvokeAsync(args.ProjectToOpen?.ProjectPath);
	}

	private async Task OnSelectedProjectChanged(SelectedProjectChangedEventArgs args)
	{
		// updateUi recomputes only while the flag is null, which after OnInitializedAsync it no
		// longer is.
		updateUi();

		await Task.CompletedTask;
	}

	private void ExecuteOpenMruWebsite()
	{		
		// The command is deferred to the idle queue instead of running inside the click handler,
		// and ExecuteCommandIfEnabled runs it only if it is enabled; unlike the three siblings, no
		// "openMode" value is passed here.
		MainHost.Instance.IdleQueueProcessor.Add("Open MRU website", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenWebsite, UICommandArgs.Empty);
		});
	}

	private void ExecuteOpenFromFilesystemWebsite()
	{
		// Same OpenWebsite command as above; only the "openMode" argument selects the file-open
		// dialog.
		MainHost.Instance.IdleQueueProcessor.Add("Open MRU website (File Open)", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenWebsite,
				new UICommandArgs().SetValue("openMode", NewWebsiteWizard3OpenMode.FileOpenDialog));
		});
	}

	private void ExecuteNewWebsite()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Open MRU website (New Website)", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenWebsite,
				new UICommandArgs().SetValue("openMode", NewWebsiteWizard3OpenMode.NewWebsite));
		});
	}

	private void ExecuteImportWebsite()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Open MRU website (Import Website)", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenWebsite,
				new UICommandArgs().SetValue("openMode", NewWebsiteWizard3OpenMode.ImportWebsite));
		});
	}
	
	private void ShowFirstStartIntroductionForm()
	{
		MainHost.Instance.IdleQueueProcessor.Add("ShowFirstStartIntroductionForm", () =>
		{
			// Modal comes from the base class and is captured by the lambda, so it is read when
			// the queue runs the action.
			FirstStartIntroductionComponentHelper.ShowFirstStartIntroductionComponent(Modal);
		});
	}

	private void ShowOnlineManual()
	{
		MainHost.Instance.IdleQueueProcessor.Add("ShowOnlineManual", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("OnlineManual", null);
		});
	}

	[Parameter] public EventCallback WantCloseMe { get; set; }
	[Parameter] public EventCallback<ZspFileOrDirectoryInfo> WantLoadProject { get; set; }


	private async Task CloseMe()
	{
		await WantCloseMe.InvokeAsync();
	}

	/// <summary>
	/// Renders nothing while not Visible. Sequence numbers are fixed literals per source position,
	/// as Blazor's diffing expects; the optional MRU block uses its own range 52 to 57, so showing
	/// or hiding it does not renumber other frames.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (!Visible)
		{
			return;
		}

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "zp-settings");

		// Breadcrumb with close link.
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "id", "zp-breadcrumb");
		builder.OpenElement(4, "div");
		builder.OpenElement(5, "a");
		builder.AddAttribute(6, "class", "zp-close");
		builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseMe));
		builder.AddMarkupContent(8, "<i class=\"bi bi-x-lg\"></i>");
		builder.CloseElement();
		builder.AddMarkupContent(9, "<span>Meine Websites</span>");
		builder.CloseElement();
		builder.CloseElement();

		// Literal whitespace markup keeps the spacing between inline elements in the output.
		builder.AddMarkupContent(10, "\n\t\t");

		// Content area.
		builder.OpenElement(11, "div");
		builder.AddAttribute(12, "id", "zp-content");
		builder.AddAttribute(13, "class", "zp-scrollbar");
		builder.AddMarkupContent(14, "<h1>Hallo, woran möchten Sie heute arbeiten?</h1>\n\t\t\t");

		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "zp-grid");

		builder.OpenElement(17, "div");

		builder.OpenElement(18, "div");
		builder.AddAttribute(19, "class", "pt-3 pb-3");
		builder.AddMarkupContent(20, "<p>Erstellen Sie eine neue Website und passen diese Ihren Vorstellungen an.</p>\n\t\t\t\t\t\t");
		builder.OpenElement(21, "a");
		builder.AddAttribute(22, "class", "btn btn-primary text-start zp-btn-min-width");
		builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteNewWebsite));
		builder.AddMarkupContent(24, "<i class=\"bi bi-plus-circle\"></i>Neue Website erstellen");
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(25, "\n\t\t\t\t\t");

		builder.OpenElement(26, "div");
		builder.AddAttribute(27, "class", "pt-3 pb-3");
		builder.AddMarkupContent(28, "<p>Öffnen Sie eine bestehende Website, an der Sie bereits gearbeitet haben.</p>\n\t\t\t\t\t\t");
		builder.OpenElement(29, "a");
		builder.AddAttribute(30, "class", "btn btn-primary text-start zp-btn-min-width");
		builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteOpenMruWebsite));
		builder.AddMarkupContent(32, "<i class=\"bi bi-grid\"></i>Website öffnen");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();

		builder.AddMarkupContent(33, "\n\t\t\t\t<div class=\"vr\"></div>\n\t\t\t\t");

		// Further options.
		builder.OpenElement(34, "div");
		builder.AddAttribute(35, "class", "pt-3 pb-3");
		builder.AddMarkupContent(36, "<h3>Weitere Optionen</h3>\n\t\t\t\t\t");
		builder.OpenElement(37, "ul");

		builder.OpenElement(38, "li");
		builder.OpenElement(39, "a");
		builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteImportWebsite));
		builder.AddContent(41, "Externe Website importieren");
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(42, "\n\t\t\t\t\t\t");

		builder.OpenElement(43, "li");
		builder.OpenElement(44, "a");
		builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowFirstStartIntroductionForm));
		builder.AddMarkupContent(46, "Einführung anschauen");
		builder.CloseElement();
		builder.CloseElement();

		builder.AddMarkupContent(47, "\n\t\t\t\t\t\t");

		builder.OpenElement(48, "li");
		builder.OpenElement(49, "a");
		builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowOnlineManual));
		builder.AddMarkupContent(51, "Online-Handbuch öffnen");
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();

		// Recently edited websites.
		if (hasAnyMruWebsite.GetValueOrDefault())
		{
			// GetValueOrDefault treats a still-unknown (null) MRU state as false, hiding the
			// section.
			builder.OpenElement(52, "div");
			builder.AddAttribute(53, "class", "pt-5 pb-3");
			builder.AddMarkupContent(54, "<p class=\"pb-3\">Zuletzt bearbeitete Websites:</p>\n\n\t\t\t\t\t");
			builder.OpenComponent<MruProjectListComponent>(55);
			// Both callbacks bind to this component, so MRU events run its handlers and re-render
			// it.
			builder.AddComponentParameter(56, "OpenMruProject",
				EventCallback.Factory.Create<OpenMruProjectEventArgs>(this, OnOpenMruProject));
			builder.AddComponentParameter(57, "SelectedProjectChanged",
				EventCallback.Factory.Create<SelectedProjectChangedEventArgs>(this, OnSelectedProjectChanged));
			builder.CloseComponent();
			builder.CloseElement();
		}

		// Closes zp-content and then the outer zp-settings element.
		builder.CloseElement();
		builder.CloseElement();
	}
}
