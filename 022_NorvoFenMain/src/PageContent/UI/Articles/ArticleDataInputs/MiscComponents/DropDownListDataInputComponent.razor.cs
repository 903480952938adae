/*
 * Presents a drop-down list whose items are rebuilt from the field definition's name/value pairs
 * every time parameters are set. The selected string is stored through the base class's core value
 * storage.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using System.Linq;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed partial class DropDownListDataInputComponent : DataInputComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    [Parameter]
    public string Value
    {
        get => GetCoreValue<string>();
        set => SetCoreValue(value, ValueChanged);
    }

    [Parameter]
    public EventCallback<string> ValueChanged { get; set; }

    /// <summary>
    /// Wraps Value so it compares with item values ignoring case, e.g. "Red" matches "red". Setting
    /// it writes the raw string back, and null stays null.
    /// </summary>
    private InsensitiveString insensitiveValue
    {
        get => new(Value);
        set => Value = value?.Value;
    }

    private WebStyleFieldDefinitionDropDownList RealFieldDefinition => Info?.FieldDefinition as WebStyleFieldDefinitionDropDownList;

	private sealed class ItemDataModel
    {
	    public string Name
	    {
		    get;
		    init;
	    }

	    public InsensitiveString Value
	    {
		    get;
		    init;
	    }

    }
	
    private List<ItemDataModel> dataItems = new();

    protected override Task OnParametersSetAsync()
    {
        // Item1 becomes the display name and Item2 the value. A missing definition or value list
        // yields an empty list instead of null.
        dataItems = RealFieldDefinition?.Values?.Select(value => new ItemDataModel { Name = value.Item1, Value = value.Item2 }).ToList() ?? new List<ItemDataModel>();
        return base.OnParametersSetAsync();
    }
}
