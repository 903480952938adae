/*
 * Backs a Blazor editor that binds a string for a list style field, falling back to the
 * definition's first default when no value is set. Setting the value stores it and raises
 * ValueChanged only when it differs; Reset clears it so the default returns.
 */
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public sealed partial class DisplayEditorListJustifyContent
{
    [Inject]
    private MainFormContext Context { get; set; }
    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object>? AdditionalAttributes { get; set; }
    [Parameter] public string ContextId { get; set; }

    string _defaultValue;
    protected override async Task OnParametersSetAsync()
    {
        // Recomputed on every parameter set; a missing definition, default or value yields an
        // empty string.
        _defaultValue = Definition?.Defaults.FirstOrDefault()?.Value?.Value<object>()?.ToString() ?? "";
        await base.OnParametersSetAsync();
    }

    [Parameter]
    public string Value { get => geg ?? _defaultValue; set { if (!EqualityComparer<string>.Default.Equals(geg, value)) { geg = value; ValueChanged.InvokeAsync(value); } } }
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    private string CurrentValue { get=> Value; set=> Value = value; }


    [Parameter] public int TabIndex { get; set; }

    [Parameter] public string FieldName { get; set; }
    [Parameter] public IArticleLike Element { get; set; }

    [Parameter] public WebStyleFieldDefinitionList Definition { get; set; }
    /// <summary>
    /// A caller-supplied class follows the fixed classes; Trim drops the trailing space when none
    /// is given.
    /// </summary>
    private string CssClass => $"form-control form-control-sm w-100 {AdditionalAttributes?.SafeGetValue("class")}".Trim();

    private void Reset() { CurrentValue = null; }

    string geg;
    /// <summary>
    /// For ContextId "a" and id "x" this yields "a-id-x".
    /// </summary>
    private string makeId(string id) { return $"{ContextId}-id-{id}"; }
    private string makeName(string name) { return $"{ContextId}-name-{name}"; }

    string GroupName => makeName("CurrentWhere");
}
