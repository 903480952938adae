/*
 * Opens the web font picker as a Blazored modal and returns the chosen GoogleFontModel, or null on
 * cancel. The first method builds the dialog's input from the font list, the saved preview setting
 * and the online and too-many-fonts checks, then awaits the modal's result inside
 * ModalRefCountGuard. The second reaches the same dialog from WinForms code. It sends an async
 * action message to the main form's Blazor side and returns the result its delegate captured.
 * BlazorWebFontsSelectionComponentInformation carries the input and
 * BlazorWebFontsSelectionComponentResult the output.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.Fonts;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect.Modal;

internal static class BlazorWebFontsSelectionComponentHelper
{
	/// <summary>
	/// Same key as the literal passed to PersistanceHelper.RestoreValue below.
	/// </summary>
	private const string PreviewSettingKey = "webFonts.drawListPreview";

	public static async Task<GoogleFontModel> ShowBlazorWebFontsSelectionComponent(this IModalService modal, string initiallySelectedFamily, IEnumerable<string> additionalWebFontFamiliesToTakeIntoAccount = null)
	{
		GoogleFontModel result = await ModalRefCountGuard.GuardCallAsync(async delegate
		{
			// Fonts with a blank family are dropped and the rest sorted by family, ignoring case;
			// for example "roboto", "Arial" and " " become "Arial", "roboto". A null font list
			// gives null here, which is replaced by an empty array below.
			GoogleFontModel[] fonts = WebFontsGuiController.Instance.AllFonts?.Where((GoogleFontModel font) => !string.IsNullOrWhiteSpace(font.Family)).OrderBy((GoogleFontModel font) => font.Family, StringComparer.OrdinalIgnoreCase).ToArray();
			BlazorWebFontsSelectionComponentInformation blazorWebFontsSelectionComponentInformation = new BlazorWebFontsSelectionComponentInformation
			{
				AvailableFonts = fonts ?? Array.Empty<GoogleFontModel>(),
				InitiallySelectedFamily = WebFontsQuotationHelper.ExtractPrimaryFamily(initiallySelectedFamily),
				WantPreview = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("webFonts.drawListPreview"), true),
				IsOnline = InternetConnectionChecker.IsZetaWebServerAvailable(false, true),
				HasTooManyFonts = WebFontsTooManyInfoHelper.GetHasTooManyFonts(additionalWebFontFamiliesToTakeIntoAccount)
			};
			ModalOptions options = new ModalOptions
			{
				UseCustomLayout = true
			};
			ModalParameters parameters = new ModalParameters();
			// The key must match the dialog component's parameter name, since Blazored.Modal
			// assigns parameters by name.
			parameters.Add("Information", blazorWebFontsSelectionComponentInformation);
			IModalReference modalReference = modal.Show<BlazorWebFontsSelectionComponent>(string.Empty, parameters, options);
			ModalResult modalResult = await modalReference.Result;
			// A cancelled dialog yields null; otherwise the result's SelectedFont, or null when
			// GetData returns null.
			return modalResult.Cancelled ? null : modalResult.GetData<BlazorWebFontsSelectionComponentResult>()?.SelectedFont;
		});
		return result;
	}

	public static async Task<GoogleFontModel> ShowBlazorWebFontsSelectionComponentFromWinFormsIntelli(string initiallySelectedFamily, IEnumerable<string> additionalWebFontFamiliesToTakeIntoAccount = null, string description = "Schriftart auswählen.")
	{
		MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm;
		// Without a main form there is nowhere to host the dialog, so null is returned.
		if (mainForm == null)
		{
			return null;
		}
		GoogleFontModel result = null;
		// result is read after this invocation's task completes, so it holds whatever the delegate
		// has assigned by then.
		await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel
		{
			Description = description,
			Action = async delegate(MainIndex main)
			{
				result = await main.Modal.ShowBlazorWebFontsSelectionComponent(initiallySelectedFamily, additionalWebFontFamiliesToTakeIntoAccount);
			}
		});
		return result;
	}
}

/// <summary>
/// Init-only input for the dialog; AvailableFonts defaults to an empty array rather than null.
/// </summary>
public sealed class BlazorWebFontsSelectionComponentInformation
{
	public IReadOnlyList<GoogleFontModel> AvailableFonts { get; init; } = Array.Empty<GoogleFontModel>();

	public string InitiallySelectedFamily { get; init; }

	public bool WantPreview { get; init; }

	public bool IsOnline { get; init; }

	public bool HasTooManyFonts { get; init; }
}

public sealed class BlazorWebFontsSelectionComponentResult
{
	public GoogleFontModel SelectedFont { get; init; }
}
