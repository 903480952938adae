/*
 * Binds a nullable date and time to a field whose definition is cast to a date-time definition.
 * The value is read and written through the base class's core value storage, and ValueChanged is
 * handed to the setter.
 */
using System;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed partial class DateTimePickerDataInputComponent : DataInputComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    [Parameter]
    public DateTime? Value
    {
        get => GetCoreValue<DateTime?>();
        set => SetCoreValue(value, ValueChanged);
    }

    [Parameter]
    public EventCallback<DateTime?> ValueChanged { get; set; }

    private WebStyleFieldDefinitionDateTime RealFieldDefinition => Info?.FieldDefinition as WebStyleFieldDefinitionDateTime;
}
