/*
 * Renders the help panel of the main window as three columns of buttons: documentation, free
 * support and premium support. Some buttons open a modal through a helper that receives this
 * component's Modal service. Others queue an online command on the main host's idle queue. A
 * persisted flag, read once when the component initializes, decides whether an extra button that
 * shows a test notify bar is drawn. Closing is delegated to the parent through WantCloseMe, and
 * nothing is rendered while Visible is false.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.NotifyBars;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.NotifyBars.CustomNotifications;
using NorvoFen.Main.Program.RemoteSupport;
using NorvoFen.Main.Program.SupportInformation;
using NorvoFen.Main.FirstStartIntroduction;
using NorvoFen.Main.Program.ShortcutsList;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Program;
public class HelpOptionsMainMenu : MainComponentRootPanelsBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// The close button raises this callback, and the parent decides what closing means. If the
	/// parent set no handler, InvokeAsync on the default callback completes without doing anything.
	/// </summary>
	[Parameter]
	public EventCallback WantCloseMe { get; set; }
	private async Task CloseMe()
	{
		await WantCloseMe.InvokeAsync();
	}

	/// <summary>
	/// This flag is assigned only in OnInitializedAsync. A change to the stored value therefore
	/// takes effect the next time the component is initialized, not on a re-render.
	/// </summary>
	private bool allowNotifyBarTest = false;
	protected override Task OnInitializedAsync()
	{
		// The value stored under the key allowNotifyBarTests is converted to a boolean. It
		// controls the conditional test button in BuildRenderTree.
		allowNotifyBarTest = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("allowNotifyBarTests"));

		return base.OnInitializedAsync();
	}

	/// <summary>
	/// The introduction is not shown from inside the click handler. It is handed to the host's idle
	/// queue, and the lambda captures this component's Modal service for later use.
	/// </summary>
	private void ShowIntroductionForm()
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add(
           $"Hilfe-Seite: Einf�hrung in NorvoFen Desktop"
           , () =>
           {
			   FirstStartIntroductionComponentHelper.ShowFirstStartIntroductionComponent(this.Modal);
		   });
	}

	/// <summary>
	/// Unlike the queued actions, the remote support modal is awaited directly inside the click
	/// handler.
	/// </summary>
	private async Task ExecuteRemoteSupport()
	{
		await RemoteSupportDownloadComponentHelper.ShowRemoteSupportComponent(this.Modal);
    }

	private void ExecuteSupportForum()
	{
		doExecuteOnlineCommand("SupportForum");
    }

	private void ExecuteSupport()
	{
		doExecuteOnlineCommand("Support");
	}

	private void ExecuteOnlineManual()
	{
		doExecuteOnlineCommand("OnlineManual");
	}

	private async Task ShowShortcutsList()
	{
		await ShortcutsListComponentHelper.ShowShortcutsListComponent(this.Modal);
    }

	/// <summary>
	/// This follows the same pattern as the about page, but the queue label names the help page.
	/// The captured command string selects what the host executes.
	/// </summary>
	private void doExecuteOnlineCommand(string command)
	{
		AppHost.MainHost.Instance.IdleQueueProcessor.Add($"Hilfe-Seite: '{command}'.", () =>
		{
			AppHost.MainHost.Instance.ExecuteOnlineCommand(command);
		});
	}

	private async Task ExecuteTest()
	{
		// Each click builds a notify bar with a fresh unique ID and a style picked at random among
		// success, warning and danger. The text carries the current tick count, so consecutive
		// test bars are easy to tell apart.
		NotifyBarShowInfo notifyBarShowInfo = new NotifyBarShowInfo
		{
			UniqueID = $"Test-{Guid.NewGuid():N}",
			CssInfo = Random.Shared.Next(3) switch
			{
				0 => NotifyBarKnownCssInfos.Success,
				1 => NotifyBarKnownCssInfos.Warning,
				2 => NotifyBarKnownCssInfos.Danger,
				_ => NotifyBarKnownCssInfos.Info,
			},
			Text = $"Test {DateTime.Now.Ticks}",
			ShowCloseButton = true,
			RightLinkTitle = "Right Link",
			Button1Title = "Button 1",
			Button2Title = "Button 2",
			RightButtonTitle = "Right Button",
			RightLinkClick = async () =>
			{
				// The right link opens a SweetAlert2 info dialog inside the guard. Target points
				// at the class set on this panel's root div, so the popup is placed within the
				// help panel.
				await ModalRefCountGuard.GuardCallAsync(async () =>
				{
					SweetAlertResult result = await Swal.FireAsync(new SweetAlertOptions
					{
						Title = $"Test {Guid.NewGuid()}",
						Icon = SweetAlertIcon.Info,
						ConfirmButtonText = "OK",
						ShowConfirmButton = true,
						ShowCancelButton = false,
						FocusConfirm = true,
						FocusCancel = false,
						Target = ".HelpOptionsMainMenu"
					});

					return result;
				});
			}
		};

		await NotifyBarService.ShowNotifyBar(notifyBarShowInfo);
	}

	private async Task ShowSupportInformation()
	{
		await SupportInformationComponentHelper.ShowSupportInformationComponent(this.Modal);
    }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// A hidden panel emits no markup at all, so none of its buttons or handlers exist until
		// Visible becomes true and the component renders again.
		if (!Visible)
		{
			return;
		}

		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "zp-settings");
		builder.AddAttribute(2, "class", "HelpOptionsMainMenu");

		// Breadcrumb with close button.
		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "id", "zp-breadcrumb");
		builder.OpenElement(5, "div");
		// Sequence numbers 6 to 10 belong only to this branch. Blazor's diffing relies on each
		// number staying tied to one source position, so these numbers are not reused when the
		// branch is skipped.
		if (ShowCloseButton)
		{
			builder.OpenElement(6, "a");
			builder.AddAttribute(7, "class", "zp-close");
			builder.AddAttribute(8, "data-testid", "zp-main-close");
			// The lambda discards the mouse event and returns CloseMe's task, so the event
			// callback awaits the parent's handler.
			builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => CloseMe()));
			builder.AddMarkupContent(10, "<i class=\"bi bi-x-lg\"></i>");
			builder.CloseElement();
		}
		builder.AddMarkupContent(11, "<span>Hilfe</span>");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(12, "\r\n\t\t");

		// Content.
		builder.OpenElement(13, "div");
		builder.AddAttribute(14, "id", "zp-content");
		builder.AddAttribute(15, "class", "zp-scrollbar");
		builder.AddMarkupContent(16, "<h1>Wie können wir Sie unterstützen?</h1>\r\n            ");

		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "zp-grid pt-3");

		// Documentation column.
		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "zp-column");
		builder.AddMarkupContent(21, "<h2>Dokumentation</h2>\r\n                    ");

		builder.OpenElement(22, "a");
		builder.AddAttribute(23, "class", "btn btn-primary text-start");
		builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowIntroductionForm));
		builder.AddMarkupContent(25, "<i class=\"bi bi-person-workspace\"></i>Programmeinführung anzeigen");
		builder.CloseElement();
		builder.AddMarkupContent(26, "\r\n\t\t\t\t\t");

		builder.OpenElement(27, "a");
		builder.AddAttribute(28, "class", "btn btn-primary text-start");
		builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteOnlineManual));
		builder.AddMarkupContent(30, "<i class=\"bi bi-journal-text\"></i>Handbuch");
		builder.CloseElement();
		builder.AddMarkupContent(31, "\r\n                    ");

		builder.OpenElement(32, "a");
		builder.AddAttribute(33, "class", "btn btn-primary text-start mb-3");
		builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => ShowShortcutsList()));
		builder.AddMarkupContent(35, "<i class=\"bi bi-keyboard\"></i>Tastenkombinationen");
		builder.CloseElement();

		// The test button is shown only when the persisted flag was true at initialization. Its
		// sequence numbers 36 to 39 are reserved in the same way as the close button's.
		if (allowNotifyBarTest)
		{
			builder.OpenElement(36, "a");
			builder.AddAttribute(37, "class", "btn btn-primary text-start mt-3");
			builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteTest));
			builder.AddMarkupContent(39, "<i class=\"bi bi-award\"></i>Test NotifyBar");
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.AddMarkupContent(40, "\r\n\r\n                ");

		// Free support column.
		builder.OpenElement(41, "div");
		builder.AddAttribute(42, "class", "zp-column");
		builder.AddAttribute(43, "style", "max-width: 240px;");
		builder.AddMarkupContent(44, "<h2>Kostenloser Support</h2>\r\n                    ");

		builder.OpenElement(45, "a");
		builder.AddAttribute(46, "class", "btn btn-primary text-start");
		builder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteSupportForum));
		builder.AddMarkupContent(48, "<i class=\"bi bi-person-lines-fill\"></i>Community-Forum anzeigen");
		builder.CloseElement();
		builder.AddMarkupContent(49, "\r\n                    ");
		builder.AddMarkupContent(50, "<p>In unserem Community-Forum erhalten Sie kostenlose Hilfe von unserem Support-Team und anderen engagierten Anwendern.</p>");
		builder.CloseElement();
		builder.AddMarkupContent(51, "\r\n\r\n                ");

		// Premium support column.
		builder.OpenElement(52, "div");
		builder.AddAttribute(53, "class", "zp-column");
		builder.AddMarkupContent(54, "<h2>Premium-Support</h2>\r\n                    ");

		builder.OpenElement(55, "a");
		builder.AddAttribute(56, "class", "btn btn-primary text-start");
		builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteSupport));
		builder.AddMarkupContent(58, "<i class=\"bi bi-telephone\"></i>Supportcenter anzeigen");
		builder.CloseElement();
		builder.AddMarkupContent(59, "\r\n                    ");

		builder.OpenElement(60, "a");
		builder.AddAttribute(61, "class", "btn btn-primary text-start");
		// ExecuteRemoteSupport returns a Task, so the task-returning overload of the factory is
		// chosen and the event callback awaits the method's completion.
		builder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteRemoteSupport));
		builder.AddMarkupContent(63, "<i class=\"bi bi-cast\"></i>Fernwartung");
		builder.CloseElement();
		builder.AddMarkupContent(64, "\r\n                    ");

		builder.OpenElement(65, "a");
		builder.AddAttribute(66, "class", "btn btn-primary text-start");
		builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => ShowSupportInformation()));
		builder.AddMarkupContent(68, "<i class=\"bi bi-person-vcard\"></i>Support-Informationen");
		builder.CloseElement();
		builder.CloseElement();

		// These three closes end, in order, the grid, the content div and the root div opened
		// first.
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}
}
