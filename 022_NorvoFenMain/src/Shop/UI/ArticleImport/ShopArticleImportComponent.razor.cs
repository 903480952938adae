/*
 * Drives a modal dialog where the user picks one .xlsx file and imports its articles into the
 * given shop category. After the first render it may offer the import-format help once.
 * BrowseAsync then fills selectedFilePath, and ImportAsync runs the importer on a worker thread
 * under inlineProgress, whose running state blocks browsing, importing and cancelling. A
 * successful import closes the modal with a ShopArticleImportComponentResult, while zero imports
 * keep it open with a warning. didOkOrCancel records that the modal is already closed, so later
 * close paths do not cancel it again and the finally block skips re-rendering.
 */
using System.IO;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shop.Import;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using Microsoft.AspNetCore.Components;

namespace NorvoFen.Main.Shop.UI.ArticleImport;

public sealed partial class ShopArticleImportComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Set only by BrowseAsync, and null until the user confirms the file dialog; a cancelled
	/// dialog keeps the previous selection.
	/// </summary>
	private FileInfo? selectedFilePath;
	/// <summary>
	/// Becomes true once the modal is closed with Ok or cancelled, and guards every later close and
	/// re-render path.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Limits the tutorial question to one per component instance.
	/// </summary>
	private bool didAskTutorial;
	/// <summary>
	/// Created in OnInitialized with a callback that re-renders through InvokeAsync, so it can
	/// request UI updates from any thread.
	/// </summary>
	private ShellInlineProgressState? inlineProgress;

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	[Inject]
	private IModalService Modal { get; set; } = default!;

	[Inject]
	private MainFormContext Context { get; set; } = default!;

	[Parameter]
	public ShopCategoryModel? Category { get; set; }

	private bool isImporting => inlineProgress?.IsRunning == true;

	private string? selectedFileDisplayPath => selectedFilePath?.FullName;

	/// <summary>
	/// Import needs a selected file that exists and a category, and is blocked while an import
	/// runs; ImportAsync checks this again on entry.
	/// </summary>
	private bool canImport => !isImporting && selectedFilePath?.Exists == true && Category != null;

	protected override void OnInitialized()
	{
		base.OnInitialized();
		inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			// Asking only on the first render keeps later re-renders from reopening the question.
			await AskImportFormatTutorialIfNeededAsync();
		}
	}

	private async Task AskImportFormatTutorialIfNeededAsync()
	{
		if (didAskTutorial || !HeadstartArticleImporter.ShouldAskImportFormatTutorial())
		{
			return;
		}

		didAskTutorial = true;

		MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal,
			new MessageBoxComponentInformation
			{
				Text = "Möchten Sie Informationen zum Import-Format lesen?",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button1,
			}
			.SetButtonText(DialogResult.Yes, "Ja, Informationen anzeigen")
			.SetButtonText(DialogResult.No, "Nein"));

		// The question is recorded as asked after either answer, not only after Yes.
		HeadstartArticleImporter.MarkImportFormatTutorialAsked();

		if (result.Result == DialogResult.Yes)
		{
			OpenImportFormatHelp();
		}
	}

	private Task BrowseAsync()
	{
		if (isImporting)
		{
			return Task.CompletedTask;
		}

		// The last used folder is restored from persisted storage under this key, falling back to
		// My Documents, and after OK the chosen file's folder is saved under the same key.
		using (var dialog = new OpenFileDialog
		{
			Filter = "Excel-Dateien|*.xlsx",
			FilterIndex = 0,
			InitialDirectory = (string)PersistanceHelper.RestoreValue("HeadstartArticleImporter.Import",
				Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)),
			CheckFileExists = true,
			Multiselect = false,
		})
		{
			if (dialog.ShowDialog(Context.MainForm) == DialogResult.OK)
			{
				selectedFilePath = new FileInfo(dialog.FileName);
				PersistanceHelper.SaveValue("HeadstartArticleImporter.Import",
					ZetaShortPaths.ZspPathHelper.GetDirectoryPathNameFromFilePath(dialog.FileName));
			}

			// Re-renders even when the dialog was cancelled.
			return InvokeAsync(StateHasChanged);
		}
	}

	private async Task ImportAsync()
	{
		// canImport already covers these; the explicit null checks let the compiler treat the
		// fields as non-null below.
		if (!canImport || selectedFilePath == null || Category == null)
		{
			return;
		}

		try
		{
			HeadstartArticleImportResult? result = null;
			await inlineProgress!.RunImmediateAsync(async () =>
			{
				// Task.Run keeps the file import off the rendering thread while inlineProgress
				// shows the label.
				result = await Task.Run(() => HeadstartArticleImporter.ImportFile(Category!, selectedFilePath));
			}, "Importiere Artikel…");

			// A null result leaves the modal open without any message.
			if (result == null)
			{
				return;
			}

			if (result.ImportCount <= 0)
			{
				await ShowNoItemsImportedAsync();
				return;
			}

			// A cancelled import that still added items reports the count before closing; for
			// example, 3 gives "Es wurden 3 Artikel importiert.", while exactly 1 uses the
			// singular text.
			if (result.WasCancelled)
			{
				await ShowImportedCountAsync(result.ImportCount);
			}

			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopArticleImportComponentResult
			{
				ImportCount = result.ImportCount,
			}));
		}
		catch (Exception ex)
		{
			// After an error the modal stays open, so the user can pick another file or retry.
			MainHost.Instance.NotifyAboutException(ex);
		}
		finally
		{
			// Once the modal has been closed, no re-render of the component is requested.
			if (!didOkOrCancel)
			{
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	private async Task ShowNoItemsImportedAsync()
	{
		MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal,
			new MessageBoxComponentInformation
			{
				Text = "Es wurden keine Artikel importiert.",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.OKCancel,
				Icon = MessageBoxIcon.Warning,
				DefaultButton = MessageBoxDefaultButton.Button1,
			}
			.SetButtonText(DialogResult.OK, "Informationen anzeigen")
			.SetButtonText(DialogResult.Cancel, Properties.Resources.SR_Close));

		if (result.Result == DialogResult.OK)
		{
			OpenImportFormatHelp();
		}
	}

	private async Task ShowImportedCountAsync(int importCount)
	{
		string caption = importCount == 1
			? "Es wurde ein Artikel importiert."
			: $"Es wurden {importCount} Artikel importiert.";

		await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal,
			new MessageBoxComponentInformation
			{
				Text = caption,
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.OK,
				Icon = MessageBoxIcon.Warning,
				DefaultButton = MessageBoxDefaultButton.Button1,
			});
	}

	private static void OpenImportFormatHelp()
	{
		MainHost.Instance.ExecuteOnlineCommand("shop-headstart-import-excel-format");
	}

	/// <summary>
	/// Ignored while an import runs. Otherwise it cancels the modal, and the flag keeps
	/// OnPopupClosed and DisposeAsync from cancelling a second time.
	/// </summary>
	private async Task HidePopupCancel()
	{
		if (isImporting)
		{
			return;
		}

		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel && !isImporting)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Disposal without a prior Ok or cancel cancels the modal, unless an import is still running.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel && !isImporting)
		{
			await HidePopupCancel();
		}
	}
}
