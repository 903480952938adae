/*
 * Shows a message box either as a SweetAlert2 popup or as a Blazored modal hosting
 * MessageBoxComponent, and returns the chosen button as a WinForms DialogResult. ShowMessageBox
 * picks SweetAlert only when a SweetAlert service is given, the presentation is not Classic, and
 * canUseSweetAlert finds nothing the popup options cannot carry. buildSweetAlertOptions translates
 * button set, texts, icon and default button into SweetAlertOptions, and mapSweetAlertResult turns
 * confirm, deny or dismiss back into a DialogResult. Both paths run inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using System.Windows.Forms;

using Blazored.Modal;
using Blazored.Modal.Services;

using CurrieTechnologies.Razor.SweetAlert2;

using NorvoFen.Main.UI.Base.Interfaces;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.UI.MessageBoxes;

public static class MessageBoxComponentHelper
{
	public static async Task<MessageBoxComponentResult> ShowMessageBox(this IModalService modal,
		IAsyncSweetAlertService swal,
		MessageBoxComponentInformation information)
	{
		// With Presentation set to SweetAlert the compactness test is skipped; any other
		// non-Classic value uses SweetAlert only for short messages.
		if (swal != null && information.Presentation != MessageBoxPresentation.Classic && canUseSweetAlert(information,
			    information.Presentation == MessageBoxPresentation.SweetAlert))
		{
			return await showSweetAlertMessageBox(swal, information);
		}

		return await showClassicMessageBox(modal, information);
	}

	/// <summary>
	/// Maps the default button position to the result it stands for in that button set. For
	/// example, YesNoCancel with Button2 gives No, and unmatched combinations give OK. Also drives
	/// the SweetAlert focus.
	/// </summary>
	internal static DialogResult GetDefaultDialogResult(
		MessageBoxButtons buttons,
		MessageBoxDefaultButton defaultButton)
		=> (buttons, defaultButton) switch
		{
			(MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button1) => DialogResult.OK,
			(MessageBoxButtons.OKCancel, _) => DialogResult.Cancel,
			(MessageBoxButtons.OK, _) => DialogResult.OK,
			(MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) => DialogResult.Yes,
			(MessageBoxButtons.YesNo, _) => DialogResult.No,
			(MessageBoxButtons.RetryCancel, MessageBoxDefaultButton.Button1) => DialogResult.Retry,
			(MessageBoxButtons.RetryCancel, _) => DialogResult.Cancel,
			(MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) => DialogResult.Yes,
			(MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) => DialogResult.No,
			(MessageBoxButtons.YesNoCancel, _) => DialogResult.Cancel,
			(MessageBoxButtons.AbortRetryIgnore, MessageBoxDefaultButton.Button2) => DialogResult.Retry,
			(MessageBoxButtons.AbortRetryIgnore, MessageBoxDefaultButton.Button3) => DialogResult.Ignore,
			(MessageBoxButtons.AbortRetryIgnore, _) => DialogResult.Abort,
			(MessageBoxButtons.CancelTryContinue, MessageBoxDefaultButton.Button2) => DialogResult.TryAgain,
			(MessageBoxButtons.CancelTryContinue, MessageBoxDefaultButton.Button3) => DialogResult.Continue,
			(MessageBoxButtons.CancelTryContinue, _) => DialogResult.Cancel,
			_ => DialogResult.OK
		};

	private static async Task<MessageBoxComponentResult> showClassicMessageBox(this IModalService modal,
		MessageBoxComponentInformation information)
	{
		ModalResult modalResult = await modal.doShowClassicMessageBox(information);

		// A cancelled modal reads as Cancel whatever the button set.
		if (modalResult.Cancelled)
		{
			return new MessageBoxComponentResult { Result = DialogResult.Cancel };
		}

		var result = modalResult.GetData<MessageBoxComponentResult>();

		// A result without data falls back to a new result, whose Result defaults to Cancel.
		return result ?? new MessageBoxComponentResult();
	}

	private static async Task<ModalResult> doShowClassicMessageBox(this IModalService modal,
		MessageBoxComponentInformation information)
	{
		ModalResult result = await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
		{
			var options = new ModalOptions { UseCustomLayout = true };
			var parameters = new ModalParameters();
			// The information object is passed under the parameter name "Information", and the
			// modal is shown with an empty title and a custom layout.
			parameters.Add("Information", information);

			IModalReference modalReference =
				modal.Show<MessageBoxComponent>(string.Empty, parameters, options);
			
			return await modalReference.Result;
		});

		return result;
	}

	private static async Task<MessageBoxComponentResult> showSweetAlertMessageBox(IAsyncSweetAlertService swal,
		MessageBoxComponentInformation information)
	{
		SweetAlertOptions options = buildSweetAlertOptions(information);
		SweetAlertResult sweetAlertResult = await ModalRefCountGuard.GuardCallAsync(async () =>
			await swal.FireAsync(options));

		return new MessageBoxComponentResult { Result = mapSweetAlertResult(sweetAlertResult, information.Buttons) };
	}

	private static SweetAlertOptions buildSweetAlertOptions(MessageBoxComponentInformation information)
	{
		// Outside clicks are disabled, so the popup is left only through a button or, where
		// allowed, the Escape key.
		SweetAlertOptions options = new SweetAlertOptions
		{
			Title = getSweetAlertTitle(information),
			Text = getSweetAlertText(information),
			ConfirmButtonText = getButtonText(information, getConfirmResult(information.Buttons)),
			ShowConfirmButton = true,
			AllowOutsideClick = false,
			KeydownListenerCapture = true,
			Target = information.SweetAlertTarget
		};

		SweetAlertIcon? icon = getSweetAlertIcon(information.Icon);

		if (icon != null)
		{
			options.Icon = icon;
		}

		switch (information.Buttons)
		{
			case MessageBoxButtons.OK:
				options.ShowCancelButton = false;
				options.FocusConfirm = true;
				options.AllowEscapeKey = true;

				break;

			case MessageBoxButtons.OKCancel:
				options.CancelButtonText = getButtonText(information, DialogResult.Cancel);
				options.ShowCancelButton = true;
				options.AllowEscapeKey = true;

				break;

			case MessageBoxButtons.YesNo:
				options.CancelButtonText = getButtonText(information, DialogResult.No);
				options.ShowCancelButton = true;
				// For YesNo the No answer sits on the cancel button. Escape is allowed only when
				// that label reads as cancel or close, so a No relabelled with another word cannot
				// be chosen by Escape.
				options.AllowEscapeKey = isCancelLikeButtonText(options.CancelButtonText);

				break;

			case MessageBoxButtons.YesNoCancel:
				// For YesNoCancel, No uses the deny button so it stays distinct from Cancel in
				// mapSweetAlertResult.
				options.DenyButtonText = getButtonText(information, DialogResult.No);
				options.CancelButtonText = getButtonText(information, DialogResult.Cancel);
				options.ShowDenyButton = true;
				options.ShowCancelButton = true;
				options.AllowEscapeKey = true;

				break;
			case MessageBoxButtons.AbortRetryIgnore:
			case MessageBoxButtons.RetryCancel:
			case MessageBoxButtons.CancelTryContinue:
			default:
				// canUseSweetAlert rejects these sets first, so ShowMessageBox never reaches this
				// throw.
				throw new ArgumentOutOfRangeException(nameof(information), information.Buttons, null);
		}

		// Runs after the switch and overwrites the FocusConfirm value set for OK.
		applyDefaultFocus(options, information);

		return options;
	}

	private static bool isCancelLikeButtonText(string? text)
	{
		if (string.IsNullOrWhiteSpace(text))
		{
			return false;
		}

		// Compared trimmed and case-insensitively against a fixed list of German and English
		// cancel and close words.
		string trimmedText = text.Trim();

		return trimmedText.Equals("Abbrechen", StringComparison.OrdinalIgnoreCase) ||
		       trimmedText.Equals("Schließen", StringComparison.OrdinalIgnoreCase) ||
		       trimmedText.Equals("Schliessen", StringComparison.OrdinalIgnoreCase) ||
		       trimmedText.Equals("Cancel", StringComparison.OrdinalIgnoreCase) ||
		       trimmedText.Equals("Close", StringComparison.OrdinalIgnoreCase);
	}

	private static void applyDefaultFocus(SweetAlertOptions options, MessageBoxComponentInformation information)
	{
		DialogResult defaultResult = GetDefaultDialogResult(information.Buttons, information.DefaultButton);

		// Example: YesNo with Button2 gives a default of No, which is the cancel button here, so
		// FocusCancel is set. YesNoCancel with Button2 sets FocusDeny instead.
		options.FocusConfirm = defaultResult == getConfirmResult(information.Buttons);
		options.FocusDeny = information.Buttons == MessageBoxButtons.YesNoCancel &&
		                       defaultResult == DialogResult.No;
		options.FocusCancel = defaultResult == DialogResult.Cancel ||
		                      (defaultResult == DialogResult.No && information.Buttons == MessageBoxButtons.YesNo);
	}

	private static bool canUseSweetAlert(MessageBoxComponentInformation information, bool explicitSweetAlert)
	{
		// Each check rejects a feature the SweetAlert options built here do not carry. These
		// checks apply even when SweetAlert was requested explicitly.
		if (!isSupportedSweetAlertButtonSet(information.Buttons))
		{
			return false;
		}

		// Only actions with a non-blank name count; an array of unnamed actions does not block
		// SweetAlert.
		if (information.DropDownActions?.Any(a => !string.IsNullOrWhiteSpace(a.Name)) == true)
		{
			return false;
		}

		if (information.CloseCountDown > TimeSpan.Zero)
		{
			return false;
		}

		if (information.HyperlinkClick != null)
		{
			return false;
		}

		if (information.DialogHeight > 0)
		{
			return false;
		}

		if (information.TextAlignment == MessageBoxTextAlignment.Start)
		{
			return false;
		}

		if (usesHtmlText(information))
		{
			return false;
		}

		return explicitSweetAlert || isCompactMessage(information);
	}

	private static bool isSupportedSweetAlertButtonSet(MessageBoxButtons buttons)
		=> buttons is MessageBoxButtons.OK or MessageBoxButtons.OKCancel or
			MessageBoxButtons.YesNoCancel or MessageBoxButtons.YesNo;

	private static bool isCompactMessage(MessageBoxComponentInformation information)
	{
		// Joins caption and text, skipping blank ones, with Environment.NewLine; the 220 limit
		// includes that separator.
		string content = string.Join(Environment.NewLine,
				new[] { information.Caption, information.Text }.Where(s => !string.IsNullOrWhiteSpace(s)));

		if (content.Length > 220)
		{
			return false;
		}

		// Every NewLine contains '\n'. For example, a caption plus a two-line text gives two '\n'
		// and three lines, which is still compact.
		int lineCount = content.Count(c => c == '\n') + 1;

		return lineCount <= 3;
	}

	private static bool usesHtmlText(MessageBoxComponentInformation information)
		=> information.AllowHtmlText switch
		{
			MessageBoxComponentInformation.AllowHtml.Allow => true,
			MessageBoxComponentInformation.AllowHtml.Forbid => false,
			MessageBoxComponentInformation.AllowHtml.Auto => containsHtmlMarkers(information.Text),
			_ => false
		};

	private static bool containsHtmlMarkers(string? text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}

		// Only the first '<' and the first '>' are compared. "a<b>" counts as HTML, while "5 > 3 <
		// 4" does not, because its first '>' comes before its first '<'.
		int start = text.IndexOf('<');
		int end = text.IndexOf('>');

		return start >= 0 && end > start;
	}

	private static string getSweetAlertTitle(MessageBoxComponentInformation information)
	{
		// A caption equal to the application title (trimmed, case-insensitive) is treated as
		// absent: the text becomes the title and the body stays empty.
		if (!string.IsNullOrWhiteSpace(information.Caption) && !isDefaultApplicationCaption(information.Caption))
		{
			return information.Caption;
		}

		return information.Text ?? string.Empty;
	}

	private static string? getSweetAlertText(MessageBoxComponentInformation information)
	{
		if (!string.IsNullOrWhiteSpace(information.Caption) && !isDefaultApplicationCaption(information.Caption))
		{
			return information.Text;
		}

		return null;
	}

	private static bool isDefaultApplicationCaption(string caption)
		=> string.Equals(caption?.Trim(), RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
			StringComparison.OrdinalIgnoreCase);

	private static string getButtonText(MessageBoxComponentInformation information, DialogResult button)
		=> information.ButtonTexts.TryGetValue(button, out string? text) && !string.IsNullOrWhiteSpace(text)
			? text
			: button.ToString();

	private static SweetAlertIcon? getSweetAlertIcon(MessageBoxIcon icon)
		=> icon switch
		{
			MessageBoxIcon.Error or MessageBoxIcon.Hand or MessageBoxIcon.Stop => SweetAlertIcon.Error,
			MessageBoxIcon.Warning or MessageBoxIcon.Exclamation => SweetAlertIcon.Warning,
			MessageBoxIcon.Information or MessageBoxIcon.Asterisk => SweetAlertIcon.Info,
			MessageBoxIcon.Question => SweetAlertIcon.Question,
			_ => null
		};

	/// <summary>
	/// The confirm button stands for OK or Yes; sets outside the four supported ones fall back to
	/// OK.
	/// </summary>
	private static DialogResult getConfirmResult(MessageBoxButtons buttons)
		=> buttons switch
		{
			MessageBoxButtons.OK => DialogResult.OK,
			MessageBoxButtons.OKCancel => DialogResult.OK,
			MessageBoxButtons.YesNo => DialogResult.Yes,
			MessageBoxButtons.YesNoCancel => DialogResult.Yes,
			_ => DialogResult.OK
		};

	private static DialogResult mapSweetAlertResult(SweetAlertResult result, MessageBoxButtons buttons)
		=> buttons switch
		{
			MessageBoxButtons.OK => result.IsConfirmed ? DialogResult.OK : DialogResult.Cancel,
			MessageBoxButtons.OKCancel => result.IsConfirmed ? DialogResult.OK : DialogResult.Cancel,
			MessageBoxButtons.YesNo => result.IsConfirmed ? DialogResult.Yes : DialogResult.No,
			MessageBoxButtons.YesNoCancel => result.IsConfirmed
				? DialogResult.Yes
				: result.IsDenied ? DialogResult.No : DialogResult.Cancel,
			_ => DialogResult.Cancel
		};
}
