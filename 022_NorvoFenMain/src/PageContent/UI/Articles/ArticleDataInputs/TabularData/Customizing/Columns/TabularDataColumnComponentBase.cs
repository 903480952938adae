/*
 * Base for column editor components that edit a bound column model in place. ColumnName,
 * ColumnHtmlAttributes and ColumnType each read their value from Column, or an empty string when
 * Column is null. Their setters write into that same Column instance and raise both ColumnChanged
 * and NeedUpdateUi. The Column parameter itself is compared as JSON, so only a model with
 * different content replaces it. On first initialization a list of type choices is built from the
 * TabularDataColumnType enum, and derived editors supply SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Columns;

public abstract class TabularDataColumnComponentBase : ComponentBase
{
    /// <summary>
    /// Display pair for one column type choice; Name is the text shown and Value is the enum member
    /// name.
    /// </summary>
    protected sealed class TypeItemDataModel
    {
        public required string Name { get; init; }
        public required string Value { get; init; }
    }

    public abstract Task SaveChanges();

    /// <summary>
    /// Empty until OnInitializedAsync fills it.
    /// </summary>
    protected List<TypeItemDataModel> typeDataItems = [];
    [Parameter]
    public TabularDataColumnModel? Column
    {
        get;
        set
        {
            // Comparing serialized content means an equal model handed back, as a two-way binding
            // does, keeps the current instance and does not raise ColumnChanged again.
            if (NorvoFenJsonHelper.EqualsAsJson(field, value)) return;
            field = value;
            ColumnChanged.InvokeAsync(field);
        }
    }

    protected string ColumnName
    {
        get => Column?.Name ?? String.Empty;
        set
        {
            // The setter changes the shared Column object in place, so any holder of that
            // reference sees the new name before ColumnChanged is handled. NeedUpdateUi then
            // carries the same instance.
            if (Column is null || Column.Name == value) return;
            Column.Name = value;

            ColumnChanged.InvokeAsync(Column);
            NeedUpdateUi.InvokeAsync(new TabularDataColumnComponentNeedUpdateUiEventArgs()
            {
                Column = Column
            });
        }
    }

    protected string ColumnHtmlAttributes
    {
        get => Column?.HtmlAttributes ?? String.Empty;
        set
        {
            if (Column is null || Column.HtmlAttributes == value) return;
            Column.HtmlAttributes = value;

            ColumnChanged.InvokeAsync(Column);
            NeedUpdateUi.InvokeAsync(new TabularDataColumnComponentNeedUpdateUiEventArgs()
            {
                Column = Column
            });
        }
    }

    protected string ColumnType
    {
        get => Column?.Type ?? String.Empty;
        set
        {
            if (Column is null || Column.Type == value) return;
            Column.Type = value;

            ColumnChanged.InvokeAsync(Column);
            NeedUpdateUi.InvokeAsync(new TabularDataColumnComponentNeedUpdateUiEventArgs()
            {
                Column = Column
            });
        }
    }

    [Parameter]
    public EventCallback<TabularDataColumnModel> ColumnChanged { get; set; }
    [Parameter]
    public EventCallback<TabularDataColumnComponentNeedUpdateUiEventArgs> NeedUpdateUi { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The guard keeps an existing list if initialization runs again on this instance.
        if (typeDataItems.Count <= 0)
        {
            // One item per enum value; the description is the display name, falling back to the
            // member name, while Value always holds the member name.
            typeDataItems = Enum.GetValues<TabularDataColumnType>().Distinct()
                .Select(x => new TypeItemDataModel()
                {
                    Name = StringHelper.GetEnumDescription(x, true) ?? x.ToString(),
                    Value = x.ToString()
                }).ToList();
        }

        await base.OnInitializedAsync();
    }
}
