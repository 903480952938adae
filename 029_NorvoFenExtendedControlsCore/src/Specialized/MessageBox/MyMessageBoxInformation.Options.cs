using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

/// <summary>
/// The message box's further options, as the program's dialogs set them: own button texts, HTML in
/// the text, a countdown that closes the box, and actions offered beside the buttons.
/// </summary>
public sealed partial class MyMessageBoxInformation
{
    /// <summary>The countdown of boxes that close themselves after a short notice.</summary>
    public static readonly TimeSpan DefaultCloseCountDownShort = TimeSpan.FromSeconds(5);

    /// <summary>Whether the text holds HTML markup: Auto decides by the text.</summary>
    public enum AllowHtml
    {
        Auto,
        Yes,
        No
    }

    /// <summary>An action the box offers beside its buttons; clicking it leaves the box open.</summary>
    public sealed class DropDownAction
    {
        public string? Name { get; set; }
        public object? Tag { get; set; }
        public Action<DropDownAction>? Click { get; set; }
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
    }

    /// <summary>Button texts that replace the standard ones (set through <see cref="SetButtonText"/>).</summary>
    public Dictionary<DialogResult, string> ButtonTexts { get; } = new();

    public AllowHtml AllowHtmlText { get; set; }

    /// <summary>Whether a text that does not fit shows in full as a tool tip.</summary>
    public bool AllowToolTipOnText { get; set; } = true;

    /// <summary>A positive time closes the box with its default button when it runs out.</summary>
    public TimeSpan CloseCountDown { get; set; } = TimeSpan.Zero;

    public DropDownAction[]? DropDownActions { get; set; }

    /// <summary>Replaces the text of one button; returns the same instance so calls can be chained.</summary>
    public MyMessageBoxInformation SetButtonText(DialogResult button, string text)
    {
        ButtonTexts[button] = text;
        return this;
    }

    /// <summary>The text as the box shows it: markup that the text may hold is shown as its plain text.</summary>
    public string DisplayText
    {
        get
        {
            var text = Text ?? string.Empty;
            var html = AllowHtmlText == AllowHtml.Yes || (AllowHtmlText == AllowHtml.Auto && Regex.IsMatch(text, "<[a-zA-Z/][^>]*>"));
            return html ? Regex.Replace(text, "<[^>]*>", string.Empty) : text;
        }
    }
}
