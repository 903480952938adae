// Stand-in for CurrieTechnologies.Razor.SweetAlert2's icon, theme, result and service options.

using System.Text.Json.Serialization;

namespace CurrieTechnologies.Razor.SweetAlert2;

[JsonConverter(typeof(JsonStringEnumConverter<SweetAlertIcon>))]
public enum SweetAlertIcon
{
    [JsonStringEnumMemberName("success")] Success,
    [JsonStringEnumMemberName("error")] Error,
    [JsonStringEnumMemberName("warning")] Warning,
    [JsonStringEnumMemberName("info")] Info,
    [JsonStringEnumMemberName("question")] Question
}

public enum SweetAlertTheme
{
    Default,
    Dark,
    Minimal,
    Borderless,
    Bootstrap4,
    MaterialUI
}

[JsonConverter(typeof(JsonStringEnumConverter<DismissReason>))]
public enum DismissReason
{
    Cancel,
    Backdrop,
    Close,
    Esc,
    Timer
}

/// <summary>The user's answer: confirmed, denied (the third button), or dismissed (cancel, close, Escape, outside click).</summary>
public class SweetAlertResult
{
    public bool IsConfirmed { get; set; }
    public bool IsDenied { get; set; }
    public bool IsDismissed { get; set; }
    public string? Value { get; set; }
    public DismissReason? Dismiss { get; set; }
}

public class SweetAlertServiceOptions
{
    public SweetAlertTheme Theme { get; set; } = SweetAlertTheme.Default;
    public SweetAlertOptions? DefaultOptions { get; set; }
}
