// Stand-in for the common base of the DevExpress Blazor components: the CSS class and the HTML
// attributes that are not parameters, which every component puts on its outer element.

using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor.Base;

public abstract class DxComponentBase : ComponentBase
{
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? Id { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public IReadOnlyDictionary<string, object>? Attributes { get; set; }

    protected string ClassNames(string componentClass, params string?[] more) =>
        string.Join(" ", new[] { componentClass, CssClass }.Concat(more).Where(c => !string.IsNullOrWhiteSpace(c)));

    protected Task InvokeStateChangedAsync() => InvokeAsync(StateHasChanged);
}
