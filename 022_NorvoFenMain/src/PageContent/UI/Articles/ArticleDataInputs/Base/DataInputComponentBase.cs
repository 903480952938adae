/*
 * Article field inputs keep their value in the editor model's provider dictionary, keyed by the
 * field definition's name plus an optional suffix, so one field can store several entries. Derived
 * components read through GetCoreValue and write through SetCoreValue, which stores and notifies
 * only when the value actually differs.
 */
using System;

using Microsoft.AspNetCore.Components;

using Zeta.VoyagerLibrary.Core.Common;

using NorvoFen.Main.UI.Base;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation.Editing;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;

public abstract class DataInputComponentBase : RalvenorComponentBase
{
	[Parameter]
	public ArticleSurfaceEditorModel Model { get; set; } = null!;

	[Parameter]
	public FieldCreationAndExchangeCombinedInformation Info { get; set; } = null!;

	protected string ContextId => Info?.FieldDefinition?.Name;

	/// <summary>
	/// Example: field "Color" with suffix "Alpha" reads key "ColorAlpha". A missing model or
	/// provider, or a null entry, gives defaultValue; a given convertFunc replaces the generic
	/// conversion, and a failed generic conversion also gives defaultValue.
	/// </summary>
	protected T GetCoreValue<T>(string? additionalFieldSuffix = null, T defaultValue = default, Func<object?, T>? convertFunc = null)
	{
		var name = Info?.FieldDefinition?.Name ?? string.Empty;
		if (string.IsNullOrEmpty(additionalFieldSuffix) == false)
		{
			name += additionalFieldSuffix;
		}

		var value = Model?.Provider?.Values[name];

		if (convertFunc is not null)
		{
			if (value is not null)
				return convertFunc(value);
			else
				return defaultValue;
		}
		else
		{
			if (value != null && ConvertHelper.TryToT<T>(value, out var convertedValue))
				return convertedValue;
			else
				return defaultValue;
		}
	}

	/// <summary>
	/// Compares with the current converted value, so writing an equal value fires no callbacks. On
	/// a change the entry is stored as given, then ValueChanged and after it Model.Changed are
	/// invoked without being awaited.
	/// </summary>
	protected void SetCoreValue<T>(T value, EventCallback<T>? valueChanged = null, string? additionalFieldSuffix = null)
	{
		if (Model?.Provider?.Values is null)
		{
			return;
		}

		var oldValue = GetCoreValue<T>(additionalFieldSuffix);

		if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(oldValue, value) == false)
		{
			var name = Info?.FieldDefinition?.Name ?? string.Empty;
			if (string.IsNullOrEmpty(additionalFieldSuffix) == false)
			{
				name += additionalFieldSuffix;
			}

			Model.Provider.Values[name] = value;

			if (valueChanged != null)
				valueChanged.Value.InvokeAsync(value);
			Model.Changed.InvokeAsync();
		}
	}

	protected StringObjectDictionary GetCoreValuesDictionary()
	{
		return Model?.Provider?.Values;
	}

	protected string GetFieldDefinitionName(string? additionalFieldSuffix = null)
	{
		var name = Info?.FieldDefinition?.Name ?? string.Empty;
		if (string.IsNullOrEmpty(additionalFieldSuffix) == false)
		{
			name += additionalFieldSuffix;
		}
		return name;
	}

	/// <summary>
	/// Example: field "Color" and id "swatch" give "Color-id-swatch".
	/// </summary>
	protected string MakeId(string id)
	{
		return ContextId + "-id-" + id;
	}
}
