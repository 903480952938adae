/*
 * Edits a CSS size string such as "12px" by splitting it with Padding4SelectHelper.Split into a
 * number and a unit, and rebuilding it with BuildCssSizeValue. When Value is null, the first entry
 * of Definition.Defaults is shown instead. When UpdateOnInput is false, typed digits stay in
 * pendingCurrentValueNumeric and are applied on Enter or on CommitPendingCurrentValueNumeric.
 * pendingCurrentValueSourceValue records which Value the buffer was read from, so the buffer is
 * refreshed when Value changes from outside.
 */
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

namespace NorvoFen.Main.Display.Editors
{
	public sealed partial class DisplayEditorFontSize : MainComponentChildPanelsBase
	{
		[Parameter(CaptureUnmatchedValues = true)]
		public Dictionary<string, object>? AdditionalAttributes { get; set; }

		[Parameter]
		public string ContextId { get; set; } = null!;

		[Parameter]
		public int TabIndex { get; set; }

		[Parameter]
		public string? FieldName { get; set; }

		[Parameter]
		public bool CanClear { get; set; } = true;

		[Parameter]
		public bool UpdateOnInput { get; set; } = true;

		/// <summary>
		/// Built once for the type, passing each allowed unit string twice.
		/// </summary>
		private static readonly IReadOnlyList<ZpSelectOption> CssUnitOptions =
			CssUnitHelper.AllowedCssUnits
				.Select(unit => new ZpSelectOption(unit, unit))
				.ToArray();

		private string? _defaultValue;

		[Parameter]
		public string? Value
		{
			get
			{
				// Only the getter falls back to the default, so storing null makes the default
				// show again.
				return field ?? _defaultValue;
			}
			set
			{
				field = value;
			}
		}

		[Parameter]
		public EventCallback<string?> ValueChanged { get; set; }

		private string? CurrentValue {
			get
			{
				return Value;
			}
			set
			{

				// Unchanged values return early so ValueChanged is not raised for no-op edits.
				if (EqualityComparer<string?>.Default.Equals(Value, value))
				{
					return;
				}

				Value = value;
				_ = ValueChanged.InvokeAsync(value);
			}
		}

		private string? pendingCurrentValueNumeric;
		private string? pendingCurrentValueSourceValue;

		[Parameter]
		public WebStyleFieldDefinitionFontSize? Definition { get; set; }

		protected override Task OnParametersSetAsync()
		{
			object? defaultValue;

			// A missing Definition, an empty Defaults list or a null token all leave the default
			// null.
			var defaultUnit = Definition?
				.Defaults
				.FirstOrDefault()?
				.Value?
				.Value<object>();
			defaultValue = defaultUnit;

			_defaultValue = defaultValue?.ToString();


			return base.OnParametersSetAsync();
		}

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		private string? CurrentValueNumeric
		{
			get
			{
				// A value that Split cannot parse gives an empty number; invariant culture keeps
				// "." as the decimal separator.
				var (number, _) = Padding4SelectHelper.Split(CurrentValue) ?? new(null, string.Empty);

				return number?.ToString(CultureInfo.InvariantCulture) ?? string.Empty;

			}
			set
			{
				// With unit "px", typing "12" stores "12px"; an empty entry stores null.
				CurrentValue = BuildCssSizeValue(value, CurrentValueUnit);
			}
		}

		private string CurrentValueUnit
		{
			get
			{
				var (_, unit) = Padding4SelectHelper.Split(CurrentValue) ?? new(null, string.Empty);
				return unit;
			}
			set
			{
				// Changing the unit keeps the number; with no number the result is null, so a unit
				// alone clears the value.
				CurrentValue = BuildCssSizeValue(CurrentValueNumeric, value);
			}
		}

		private string PendingCurrentValueNumeric
		{
			get
			{
				EnsurePendingCurrentValueNumeric();
				return pendingCurrentValueNumeric ?? string.Empty;
			}
		}

		private static string? BuildCssSizeValue(string? numericValue, string unit)
		{
			// " 1.5 " with "em" gives "1.5em"; whitespace-only input gives null.
			var trimmedNumericValue = numericValue?.Trim();

			if (string.IsNullOrWhiteSpace(trimmedNumericValue))
			{
				return null;
			}

			return trimmedNumericValue + unit;
		}

		private void SetPendingCurrentValueNumeric(ChangeEventArgs args)
		{
			pendingCurrentValueNumeric = args.Value?.ToString();
		}

		private void CommitPendingCurrentValueNumeric()
		{
			EnsurePendingCurrentValueNumeric();

			var nextValue = BuildCssSizeValue(pendingCurrentValueNumeric, CurrentValueUnit);
			// A result equal to the current Value changes nothing and keeps the buffer as typed.
			if (EqualityComparer<string?>.Default.Equals(nextValue, Value))
			{
				return;
			}

			CurrentValueNumeric = pendingCurrentValueNumeric;
			// Marking the new Value as the buffer's source stops the next sync from overwriting
			// the buffer, which is then refreshed from the committed value.
			pendingCurrentValueSourceValue = Value;
			pendingCurrentValueNumeric = CurrentValueNumeric;
		}

		private void HandlePendingCurrentValueNumericKeyDown(KeyboardEventArgs args)
		{
			if (args.Key == "Enter")
			{
				CommitPendingCurrentValueNumeric();
			}
		}

		private void EnsurePendingCurrentValueNumeric()
		{
			// With UpdateOnInput the buffer is not synced here; otherwise an unchanged source
			// keeps what the user typed.
			if (UpdateOnInput ||
				EqualityComparer<string?>.Default.Equals(pendingCurrentValueSourceValue, Value))
			{
				return;
			}

			pendingCurrentValueSourceValue = Value;
			pendingCurrentValueNumeric = CurrentValueNumeric;
		}

		private void Reset()
		{
			CurrentValue = null;
			// After clearing, Value shows the default, so the buffer takes the default's number.
			pendingCurrentValueSourceValue = Value;
			pendingCurrentValueNumeric = CurrentValueNumeric;
		}
	}
}
