/*
 * Shows a modal message box inside a Blazored modal. It renders as a resizable popup with a
 * caption, an optional icon, the message body, optional extra actions, and one button for each
 * DialogResult that the chosen MessageBoxButtons allows. Each time parameters arrive,
 * initiallyFill copies the Information settings into private fields, splits the message into
 * plain, line-break and link parts, and may start a background countdown that later presses the
 * default button. BuildRenderTree and its header, body and footer fragments read only those
 * fields. Every exit path (a button, the popup's own close, the countdown or disposal) goes
 * through HidePopupOK or HidePopupCancel, and the didOkOrCancel flag stops the modal from being
 * closed a second time.
 */
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.Configuration;
using Enum = System.Enum;
using MouseEventArgs = Microsoft.AspNetCore.Components.Web.MouseEventArgs;

namespace NorvoFen.Main.UI.MessageBoxes
{
	public sealed class MessageBoxComponent : RalvenorComponentBase, IAsyncDisposable
	{
		private string _caption;
		private string _message;
		private string _iconClass;
		private bool _wantShowCloseButton;
		private bool _wantCloseOnEscape;
		private string _dialogHeight;
		private string _dialogMinHeight;
		/// <summary>
		/// Countdown state. The source belongs to the running countdown loop,
		/// _countdownDialogResult is the button the loop will press, and _countdownSecondsRemaining
		/// is the number shown in that button's caption; it is null when no countdown runs.
		/// </summary>
		private CancellationTokenSource _countdownCancellationTokenSource;
		private DialogResult? _countdownDialogResult;
		private int? _countdownSecondsRemaining;
		/// <summary>
		/// Both close paths set this before closing the modal. The popup-closed handler, disposal
		/// and the countdown check it, so only the first exit reaches the modal.
		/// </summary>
		private bool didOkOrCancel;

		private IReadOnlyList<MessageBoxTextPart> _messageParts = Array.Empty<MessageBoxTextPart>();
		private MessageBoxComponentInformation.DropDownAction[] _dropDownActions = Array.Empty<MessageBoxComponentInformation.DropDownAction>();
		/// <summary>
		/// HidePopupOK writes the chosen DialogResult into this object and hands it to
		/// ModalResult.Ok.
		/// </summary>
		private readonly MessageBoxComponentResult results = new MessageBoxComponentResult();

		[Inject]
		private MainFormContext Context { get; set; }

		[Parameter]
		public MessageBoxComponentInformation Information { get; set; } = new MessageBoxComponentInformation();

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; }

		private void updateUi()
		{
		}

		/// <summary>
		/// Returns null for a button that has no entry in ButtonTexts. With VisualCloseCountDown
		/// on, the countdown target also shows the seconds left, so "OK" with 3 seconds remaining
		/// renders as "OK (3)".
		/// </summary>
		private string getButtonText(DialogResult button)
		{
			if (!Information.ButtonTexts.TryGetValue(button, out string text))
			{
				return null;
			}

			if (Information.VisualCloseCountDown &&
			    _countdownDialogResult == button &&
			    _countdownSecondsRemaining is > 0)
			{
				return $"{text} ({_countdownSecondsRemaining.Value})";
			}

			return text;
		}

		private string getButtonClass(DialogResult button)
		{
			return isDefaultButton(button) ? "btn-primary" : "btn-secondary";
		}

		/// <summary>
		/// Both the primary styling and autofocus depend on this check. If the default result is
		/// not among the visible buttons, no button is marked as default.
		/// </summary>
		private bool isDefaultButton(DialogResult button)
		{
			return isButtonVisible(button) && MessageBoxComponentHelper.GetDefaultDialogResult(Information.Buttons, Information.DefaultButton) == button;
		}

		private string getIconClass(MessageBoxIcon icon)
		{
			return icon switch
			{
				MessageBoxIcon.Error => "bi bi-exclamation-circle",
				MessageBoxIcon.Question => "bi bi-question-circle",
				MessageBoxIcon.Exclamation => "bi bi-exclamation-triangle",
				MessageBoxIcon.Information => "bi bi-info-circle",
				_ => null
			};
		}

		/// <summary>
		/// Unknown MessageBoxButtons values throw here and also in initiallyFill.
		/// </summary>
		private bool isButtonVisible(DialogResult button)
		{
			return Information.Buttons switch
			{
				MessageBoxButtons.OK => button == DialogResult.OK,
				MessageBoxButtons.OKCancel => button is DialogResult.OK or DialogResult.Cancel,
				MessageBoxButtons.YesNo => button is DialogResult.Yes or DialogResult.No,
				MessageBoxButtons.YesNoCancel => button is DialogResult.Yes or DialogResult.No or DialogResult.Cancel,
				MessageBoxButtons.RetryCancel => button is DialogResult.Retry or DialogResult.Cancel,
				MessageBoxButtons.AbortRetryIgnore => button is DialogResult.Abort or DialogResult.Retry or DialogResult.Ignore,
				MessageBoxButtons.CancelTryContinue => button is DialogResult.Cancel or DialogResult.TryAgain or DialogResult.Continue,
				_ => throw new ArgumentOutOfRangeException()
			};
		}

		private Task initiallyFill()
		{
			// A zero or negative height lets the popup size to its content with a 100px floor. A
			// height of 300 sets both Height and MinHeight to "300px".
			if (Information.DialogHeight <= 0)
			{
				_dialogHeight = "auto";
				_dialogMinHeight = "100px";
			}
			else
			{
				_dialogHeight = $"{Information.DialogHeight}px";
				_dialogMinHeight = $"{Information.DialogHeight}px";
			}

			_caption = Information.Caption;
			// A null or empty caption falls back to the application title.
			if (string.IsNullOrEmpty(_caption))
			{
				_caption = RuntimeBaseConfiguration.ApplicationTitle;
			}

			_message = Information.Text;

			// Sets the X button and Escape together. Only AbortRetryIgnore and YesNo turn both
			// off, so those dialogs can be left only through one of their buttons or the
			// countdown.
			switch (Information.Buttons)
			{
				case MessageBoxButtons.AbortRetryIgnore:
					_wantShowCloseButton = false;
					_wantCloseOnEscape = false;
					break;
				case MessageBoxButtons.OK:
					_wantShowCloseButton = true;
					_wantCloseOnEscape = true;
					break;
				case MessageBoxButtons.OKCancel:
					_wantShowCloseButton = true;
					_wantCloseOnEscape = true;
					break;
				case MessageBoxButtons.RetryCancel:
					_wantShowCloseButton = true;
					_wantCloseOnEscape = true;
					break;
				case MessageBoxButtons.YesNo:
					_wantShowCloseButton = false;
					_wantCloseOnEscape = false;
					break;
				case MessageBoxButtons.YesNoCancel:
					_wantShowCloseButton = true;
					_wantCloseOnEscape = true;
					break;
				case MessageBoxButtons.CancelTryContinue:
					_wantShowCloseButton = true;
					_wantCloseOnEscape = true;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			_iconClass = getIconClass(Information.Icon);
			_messageParts = buildMessageParts(_message);
			// Actions with blank names are dropped so the footer never renders an empty entry. A
			// null list becomes an empty array.
			_dropDownActions = Information.DropDownActions
				?.Where(a => !string.IsNullOrWhiteSpace(a.Name))
				.ToArray() ?? Array.Empty<MessageBoxComponentInformation.DropDownAction>();
			// Runs after the fields above are set, because the countdown reads Information and the
			// button visibility.
			startCountdownIfNeeded();

			return Task.CompletedTask;
		}

		/// <summary>
		/// Runs on every parameter set. A new Information therefore rebuilds all fields and
		/// restarts the countdown; startCountdownIfNeeded cancels any earlier countdown first.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			await initiallyFill();
			updateUi();
		}

		/// <summary>
		/// Every footer button ends here, Cancel and No included, so callers receive those as
		/// ModalResult.Ok with the DialogResult in the result object. Stopping the countdown first
		/// keeps it from pressing a button after the user already has.
		/// </summary>
		private async Task HidePopupOK(DialogResult dialogResult)
		{
			cancelCountdown();
			results.Result = dialogResult;
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}

		/// <summary>
		/// Used for dismissal without a button press, which happens when the popup closes itself or
		/// the component is disposed.
		/// </summary>
		private async Task HidePopupCancel()
		{
			cancelCountdown();
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// The popup raises this when closed by X or Escape. The flag means nothing more happens if
		/// a button or the countdown already closed the modal.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// Stops the countdown loop on teardown and cancels the modal if it was never answered.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			cancelCountdown();

			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		private void startCountdownIfNeeded()
		{
			cancelCountdown();

			// A zero or negative CloseCountDown means no countdown.
			if (Information.CloseCountDown <= TimeSpan.Zero)
			{
				return;
			}

			// The countdown presses the default button. If that button is not visible, no
			// countdown starts.
			_countdownDialogResult = MessageBoxComponentHelper.GetDefaultDialogResult(Information.Buttons, Information.DefaultButton);

			if (!isButtonVisible(_countdownDialogResult.Value))
			{
				return;
			}

			// Seconds are rounded up with a floor of one: 2.3 s shows 3 and 0.2 s shows 1.
			_countdownSecondsRemaining = Math.Max(1, (int)Math.Ceiling(Information.CloseCountDown.TotalSeconds));
			_countdownCancellationTokenSource = new CancellationTokenSource();
			// The task is not awaited. It ends through the token or by closing the modal itself.
			_ = runCountdownAsync(_countdownCancellationTokenSource.Token);
		}

		private async Task runCountdownAsync(CancellationToken cancellationToken)
		{
			// Uses a fixed end time rather than counting ticks, so late delays do not stretch the
			// countdown.
			DateTimeOffset endsAt = DateTimeOffset.UtcNow + Information.CloseCountDown;

			try
			{
				while (!cancellationToken.IsCancellationRequested)
				{
					TimeSpan remaining = endsAt - DateTimeOffset.UtcNow;
					if (remaining <= TimeSpan.Zero)
					{
						break;
					}

					// Polled every 250 ms. The component re-renders only when the whole-second
					// value changes; 2.9 s and 2.1 s both show 3.
					int secondsRemaining = Math.Max(1, (int)Math.Ceiling(remaining.TotalSeconds));
					if (_countdownSecondsRemaining != secondsRemaining)
					{
						_countdownSecondsRemaining = secondsRemaining;
						await InvokeAsync(StateHasChanged);
					}

					// Cancelling during the delay throws OperationCanceledException, and the
					// handler below leaves without pressing any button.
					await Task.Delay(TimeSpan.FromMilliseconds(250), cancellationToken);
				}
			}
			catch (OperationCanceledException)
			{
				return;
			}

			// Also catches a user press that lands between the last poll and expiry.
			if (cancellationToken.IsCancellationRequested || didOkOrCancel || _countdownDialogResult == null)
			{
				return;
			}

			// Marshals the close onto the component's dispatcher, because this continuation may
			// run outside the render context.
			await InvokeAsync(async () => await HidePopupOK(_countdownDialogResult.Value));
		}

		/// <summary>
		/// Works when no countdown is running. Clearing the seconds removes the number from the
		/// button text on the next render.
		/// </summary>
		private void cancelCountdown()
		{
			_countdownCancellationTokenSource?.Cancel();
			_countdownCancellationTokenSource?.Dispose();
			_countdownCancellationTokenSource = null;
			_countdownSecondsRemaining = null;
		}

		private async Task RunDropDownAction(MessageBoxComponentInformation.DropDownAction action)
		{
			// Disabled entries are also rendered with the disabled attribute, and this check
			// guards the handler as well. The Click delegate receives the action itself, and the
			// dialog stays open.
			if (!action.Enabled)
			{
				return;
			}

			action.Click?.Invoke(action);
			await Task.CompletedTask;
		}

		private async Task OpenMessageLink(string link)
		{
			// Without a HyperlinkClick handler, the link is passed to MainHost's ShellExecute.
			if (Information.HyperlinkClick == null)
			{
				MainHost.Instance.ShellExecute(link);
			}
			else
			{
				Information.HyperlinkClick(link);
			}

			await Task.CompletedTask;
		}

		/// <summary>
		/// Example: "Hi&lt;br&gt;see &lt;href='x'&gt;here&lt;/href&gt;." yields the parts "Hi", a
		/// line break, "see ", a link to x captioned "here", and ".".
		/// </summary>
		private IReadOnlyList<MessageBoxTextPart> buildMessageParts(string text)
		{
			text ??= string.Empty;
			// Text not treated as HTML stays a single plain part, so any '<' in it shows
			// literally.
			if (!usesSimpleHtmlText(text))
			{
				return [new MessageBoxTextPart(text, null, false)];
			}

			List<MessageBoxTextPart> parts = new List<MessageBoxTextPart>();

			int index = 0;
			while (index < text.Length)
			{
				if (tryReadBr(text, index, out int brEndIndex))
				{
					parts.Add(new MessageBoxTextPart(string.Empty, null, true));
					index = brEndIndex + 1;
					continue;
				}

				// An href tag with no closing </href>, or with no usable link, falls through. The
				// next check then skips its opening tag as an unknown tag, leaving the caption as
				// plain text.
				if (tryReadHref(text, index, out int hrefEndIndex, out string link, out string caption))
				{
					parts.Add(new MessageBoxTextPart(caption, link, false));
					index = hrefEndIndex;
					continue;
				}

				// Any other complete tag, such as <b>, is dropped without output.
				if (text[index] == '<' && tryFindTagEnd(text, index, out int tagEnd))
				{
					index = tagEnd + 1;
					continue;
				}

				// A '<' with no later '>' reaches this point. Searching from index + 1 emits it as
				// text; otherwise IndexOf would return index itself and the loop would never
				// advance.
				int nextTagStart = text.IndexOf('<', text[index] == '<' ? index + 1 : index);
				if (nextTagStart < 0)
				{
					nextTagStart = text.Length;
				}

				parts.Add(new MessageBoxTextPart(text[index..nextTagStart], null, false));
				index = nextTagStart;
			}

			// Empty text yields one empty part, so the body always has something to render.
			return parts.Count == 0 ? [new MessageBoxTextPart(string.Empty, null, false)] : parts;
		}

		/// <summary>
		/// Auto treats text as HTML only when containsHtmlMarkers finds angle brackets. Unknown
		/// values throw.
		/// </summary>
		private bool usesSimpleHtmlText(string text)
		{
			return Information.AllowHtmlText switch
			{
				MessageBoxComponentInformation.AllowHtml.Auto => containsHtmlMarkers(text),
				MessageBoxComponentInformation.AllowHtml.Allow => true,
				MessageBoxComponentInformation.AllowHtml.Forbid => false,
				_ => throw new ArgumentOutOfRangeException()
			};
		}

		/// <summary>
		/// Looks only at the first '&lt;' and the first '&gt;'. "a &gt; b &lt; c" stays plain,
		/// while "a &lt; b &gt; c" counts as HTML.
		/// </summary>
		private static bool containsHtmlMarkers(string text)
		{
			int openIndex = text.IndexOf('<');
			int closeIndex = text.IndexOf('>');
			return openIndex >= 0 && closeIndex > openIndex;
		}

		/// <summary>
		/// Matches any tag that starts with "&lt;br" in any case, such as &lt;BR&gt; or
		/// &lt;br/&gt;. endIndex is the position of its '&gt;'.
		/// </summary>
		private static bool tryReadBr(string text, int index, out int endIndex)
		{
			endIndex = -1;

			if (!text[index..].StartsWith("<br", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			return tryFindTagEnd(text, index, out endIndex);
		}

		/// <summary>
		/// On success endIndex points just past "&lt;/href&gt;", whereas tryReadBr returns the
		/// '&gt;' position; that is why the caller assigns it without adding one.
		/// </summary>
		private static bool tryReadHref(string text, int index, out int endIndex, out string link, out string caption)
		{
			endIndex = -1;
			link = string.Empty;
			caption = string.Empty;

			if (!text[index..].StartsWith("<href", StringComparison.OrdinalIgnoreCase) ||
			    !tryFindTagEnd(text, index, out int tagEnd))
			{
				return false;
			}

			int closeIndex = text.IndexOf("</href>", tagEnd + 1, StringComparison.OrdinalIgnoreCase);
			if (closeIndex < 0)
			{
				return false;
			}

			string tag = text[index..(tagEnd + 1)];
			link = readHrefAttribute(tag);
			// Inner tags in the caption are removed, and <br> becomes a line break.
			caption = stripSimpleHtml(text[(tagEnd + 1)..closeIndex]);
			endIndex = closeIndex + "</href>".Length;

			return !string.IsNullOrWhiteSpace(link);
		}

		/// <summary>
		/// The first '&gt;' at or after index counts as the tag end.
		/// </summary>
		private static bool tryFindTagEnd(string text, int index, out int endIndex)
		{
			endIndex = text.IndexOf('>', index);
			return endIndex >= 0;
		}

		/// <summary>
		/// &lt;href="a b"&gt; gives "a b", and &lt;href=x y&gt; gives "x". An unclosed quote gives
		/// an empty string, which makes tryReadHref fail.
		/// </summary>
		private static string readHrefAttribute(string tag)
		{
			int attributeIndex = tag.IndexOf("href=", StringComparison.OrdinalIgnoreCase);
			if (attributeIndex < 0)
			{
				return string.Empty;
			}

			int valueStartIndex = attributeIndex + "href=".Length;
			if (valueStartIndex >= tag.Length)
			{
				return string.Empty;
			}

			char quote = tag[valueStartIndex];
			if (quote is '"' or '\'')
			{
				int quoteEndIndex = tag.IndexOf(quote, valueStartIndex + 1);
				return quoteEndIndex > valueStartIndex ? tag[(valueStartIndex + 1)..quoteEndIndex] : string.Empty;
			}

			int valueEndIndex = tag.IndexOfAny([' ', '\t', '\r', '\n', '>'], valueStartIndex);
			if (valueEndIndex < 0)
			{
				valueEndIndex = tag.Length;
			}

			return tag[valueStartIndex..valueEndIndex];
		}

		/// <summary>
		/// Applied to link captions. Line breaks become newlines, and those stay visible through
		/// the body's pre-wrap style.
		/// </summary>
		private static string stripSimpleHtml(string text)
		{
			var builder = new System.Text.StringBuilder(text.Length);
			int index = 0;
			while (index < text.Length)
			{
				if (tryReadBr(text, index, out int brEndIndex))
				{
					builder.AppendLine();
					index = brEndIndex + 1;
					continue;
				}

				if (text[index] == '<' && tryFindTagEnd(text, index, out int tagEnd))
				{
					index = tagEnd + 1;
					continue;
				}

				builder.Append(text[index]);
				index++;
			}

			return builder.ToString();
		}

		/// <summary>
		/// The popup is always visible while the component exists; opening and closing are left to
		/// the modal. Outside clicks never close it, while X and Escape follow the flags set in
		/// initiallyFill.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", _wantShowCloseButton);
			builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
			builder.AddComponentParameter(7, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(8, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(9, "Width", "var(--zp-popup-min-width)");
			builder.AddComponentParameter(10, "MinHeight", _dialogMinHeight);
			builder.AddComponentParameter(11, "Height", _dialogHeight);
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "CloseOnEscape", _wantCloseOnEscape);
			builder.AddComponentParameter(16, "BodyCssClass", "zp-popup-form");
			builder.AddComponentParameter(17, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(18, "HeaderContentTemplate", new RenderFragment<IPopupElementInfo>(renderHeader));
			builder.AddAttribute(19, "BodyContentTemplate", new RenderFragment<IPopupElementInfo>(renderBody));
			builder.AddAttribute(20, "FooterContentTemplate", new RenderFragment<IPopupElementInfo>(renderFooter));
			builder.CloseComponent();
		}

		private RenderFragment renderHeader(IPopupElementInfo context)
		{
			return headerBuilder => headerBuilder.AddContent(0, _caption);
		}

		private RenderFragment renderBody(IPopupElementInfo context)
		{
			return bodyBuilder =>
			{
				bodyBuilder.OpenElement(0, "div");
				bodyBuilder.AddAttribute(1, "class", "zp-popup-message h-100");

				// With an icon, the icon and text sit in a flex row. The two branches use separate
				// sequence ranges, 2 to 10 and 20 to 22.
				if (!string.IsNullOrEmpty(_iconClass))
				{
					bodyBuilder.OpenElement(2, "div");
					bodyBuilder.AddAttribute(3, "class", "d-flex align-items-start");

					bodyBuilder.OpenElement(4, "i");
					bodyBuilder.AddAttribute(5, "style", "font-size:3.5em");
					bodyBuilder.AddAttribute(6, "class", _iconClass);
					bodyBuilder.CloseElement();

					bodyBuilder.OpenElement(7, "div");
					bodyBuilder.AddAttribute(8, "class", "ms-3");
					bodyBuilder.AddAttribute(9, "style", "white-space: pre-wrap;");
					renderMessageParts(bodyBuilder, 10);
					bodyBuilder.CloseElement();

					bodyBuilder.CloseElement();
				}
				else
				{
					bodyBuilder.OpenElement(20, "div");
					bodyBuilder.AddAttribute(21, "style", "white-space: pre-wrap;");
					renderMessageParts(bodyBuilder, 22);
					bodyBuilder.CloseElement();
				}

				bodyBuilder.CloseElement();
			};
		}

		/// <summary>
		/// Each part kind uses its own offset from sequence, so the three kinds never share a
		/// sequence number.
		/// </summary>
		private void renderMessageParts(RenderTreeBuilder builder, int sequence)
		{
			foreach (MessageBoxTextPart part in _messageParts)
			{
				if (part.IsLineBreak)
				{
					builder.AddMarkupContent(sequence, "<br>");
				}
				else if (!string.IsNullOrEmpty(part.Link))
				{
					builder.OpenElement(sequence + 1, "a");
					// The anchor itself does not navigate. The click goes to OpenMessageLink with
					// the parsed link.
					builder.AddAttribute(sequence + 2, "href", "javascript:void(0)");
					builder.AddAttribute(sequence + 3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenMessageLink(part.Link)));
					builder.AddContent(sequence + 4, part.Text);
					builder.CloseElement();
				}
				else
				{
					builder.AddContent(sequence + 5, part.Text);
				}
			}
		}

		private RenderFragment renderFooter(IPopupElementInfo context)
		{
			return footerBuilder =>
			{
				footerBuilder.OpenElement(0, "div");
				footerBuilder.AddAttribute(1, "class", "d-flex align-items-center gap-2 w-100");

				footerBuilder.OpenElement(2, "div");
				footerBuilder.AddAttribute(3, "class", "me-auto");

				// A single action renders as a plain button. Two or more go into a dropdown behind
				// the "Aktionen" toggle, with a divider before each BeginGroup item except the
				// first.
				if (_dropDownActions.Length == 1)
				{
					MessageBoxComponentInformation.DropDownAction action = _dropDownActions[0];

					footerBuilder.OpenElement(4, "button");
					footerBuilder.AddAttribute(5, "class", "btn btn-secondary");
					footerBuilder.AddAttribute(6, "disabled", !action.Enabled);
					footerBuilder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RunDropDownAction(action)));
					footerBuilder.AddContent(8, action.Name);
					footerBuilder.CloseElement();
				}
				else if (_dropDownActions.Length > 1)
				{
					footerBuilder.OpenElement(9, "div");
					footerBuilder.AddAttribute(10, "class", "dropdown");
					footerBuilder.AddMarkupContent(11, "<button class=\"btn btn-secondary dropdown-toggle\" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">Aktionen</button>");

					footerBuilder.OpenElement(12, "ul");
					footerBuilder.AddAttribute(13, "class", "dropdown-menu");

					for (int actionIndex = 0; actionIndex < _dropDownActions.Length; actionIndex++)
					{
						MessageBoxComponentInformation.DropDownAction action = _dropDownActions[actionIndex];

						if (action.BeginGroup && actionIndex > 0)
						{
							footerBuilder.AddMarkupContent(14, "<li><hr class=\"dropdown-divider\"></li>");
						}

						footerBuilder.OpenElement(15, "li");
						footerBuilder.OpenElement(16, "button");
						footerBuilder.AddAttribute(17, "class", "dropdown-item");
						footerBuilder.AddAttribute(18, "disabled", !action.Enabled);
						footerBuilder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RunDropDownAction(action)));
						footerBuilder.AddContent(20, action.Name);
						footerBuilder.CloseElement();
						footerBuilder.CloseElement();
					}

					footerBuilder.CloseElement();
					footerBuilder.CloseElement();
				}

				footerBuilder.CloseElement();

				footerBuilder.OpenElement(21, "div");
				footerBuilder.AddAttribute(22, "class", "d-flex gap-2");

				// Buttons appear in the numeric order of DialogResult, so YesNoCancel shows Cancel
				// before Yes and No.
				foreach (DialogResult dialogResult in Enum.GetValues<DialogResult>())
				{
					if (isButtonVisible(dialogResult))
					{
						footerBuilder.OpenElement(23, "button");
						footerBuilder.AddAttribute(24, "class", "btn " + getButtonClass(dialogResult));
						// The default button receives focus when the popup opens.
						footerBuilder.AddAttribute(25, "autofocus", isDefaultButton(dialogResult));
						footerBuilder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HidePopupOK(dialogResult)));
						footerBuilder.AddContent(27, getButtonText(dialogResult));
						footerBuilder.CloseElement();
					}
				}

				footerBuilder.CloseElement();
				footerBuilder.CloseElement();
			};
		}

		/// <summary>
		/// Holds the text of a plain or link part. A non-empty Link marks a link, and line-break
		/// parts carry empty text.
		/// </summary>
		private sealed record MessageBoxTextPart(string Text, string Link, bool IsLineBreak);
	}
}
