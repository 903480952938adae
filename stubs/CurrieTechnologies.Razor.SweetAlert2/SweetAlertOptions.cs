// Stand-in for CurrieTechnologies.Razor.SweetAlert2's SweetAlertOptions: what the dialog shows and
// which buttons and keys it offers. Unset values take the service's defaults.

namespace CurrieTechnologies.Razor.SweetAlert2;

public class SweetAlertOptions
{
    public string? Title { get; set; }
    public string? Text { get; set; }
    public string? Html { get; set; }
    public SweetAlertIcon? Icon { get; set; }
    public string? Target { get; set; }

    public bool? ShowConfirmButton { get; set; }
    public bool? ShowDenyButton { get; set; }
    public bool? ShowCancelButton { get; set; }
    public bool? ShowCloseButton { get; set; }
    public string? ConfirmButtonText { get; set; }
    public string? DenyButtonText { get; set; }
    public string? CancelButtonText { get; set; }

    public bool? FocusConfirm { get; set; }
    public bool? FocusDeny { get; set; }
    public bool? FocusCancel { get; set; }

    public bool? AllowOutsideClick { get; set; }
    public bool? AllowEscapeKey { get; set; }
    public bool? KeydownListenerCapture { get; set; }
    public bool? HeightAuto { get; set; }

    internal SweetAlertOptions WithDefaults(SweetAlertOptions? defaults)
    {
        if (defaults == null)
        {
            return this;
        }

        return new SweetAlertOptions
        {
            Title = Title ?? defaults.Title,
            Text = Text ?? defaults.Text,
            Html = Html ?? defaults.Html,
            Icon = Icon ?? defaults.Icon,
            Target = Target ?? defaults.Target,
            ShowConfirmButton = ShowConfirmButton ?? defaults.ShowConfirmButton,
            ShowDenyButton = ShowDenyButton ?? defaults.ShowDenyButton,
            ShowCancelButton = ShowCancelButton ?? defaults.ShowCancelButton,
            ShowCloseButton = ShowCloseButton ?? defaults.ShowCloseButton,
            ConfirmButtonText = ConfirmButtonText ?? defaults.ConfirmButtonText,
            DenyButtonText = DenyButtonText ?? defaults.DenyButtonText,
            CancelButtonText = CancelButtonText ?? defaults.CancelButtonText,
            FocusConfirm = FocusConfirm ?? defaults.FocusConfirm,
            FocusDeny = FocusDeny ?? defaults.FocusDeny,
            FocusCancel = FocusCancel ?? defaults.FocusCancel,
            AllowOutsideClick = AllowOutsideClick ?? defaults.AllowOutsideClick,
            AllowEscapeKey = AllowEscapeKey ?? defaults.AllowEscapeKey,
            KeydownListenerCapture = KeydownListenerCapture ?? defaults.KeydownListenerCapture,
            HeightAuto = HeightAuto ?? defaults.HeightAuto
        };
    }
}
