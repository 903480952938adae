/*
 * Edits an opacity held as a text percentage such as "50%" through a number input. CurrentPercent
 * parses Value for display, and SetPercentAsync parses typed input and emits it with a "%" suffix,
 * or null when blank. Both pass the number through Clamp, which re-reads MinValue and MaxValue on
 * every call. The component never assigns Value itself, so the shown number changes only when the
 * parent passes a new Value back.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace
{
	public sealed class LayoutDesignerOpacityEditor : ComponentBase
	{
		[Parameter]
		public string Value { get; set; }

		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }

		[Parameter]
		public string MinValue { get; set; } = "0";

		[Parameter]
		public string MaxValue { get; set; } = "100";

		[Parameter]
		public bool CanClear { get; set; }

		[Parameter]
		public bool IsReadOnly { get; set; }

		/// <summary>
		/// A trailing "%" is trimmed and the rest parsed with invariant culture, then clamped; with
		/// default limits "150%" shows "100" and "abc" shows an empty input.
		/// </summary>
		private string CurrentPercent
		{
			get
			{
				string rawValue = ConvertHelper.ToString(this.Value).Trim().TrimEnd('%');
				if (!decimal.TryParse(rawValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out decimal percent))
				{
					return string.Empty;
				}

				percent = this.Clamp(percent);
				return percent.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Blank input emits null. Otherwise the number is clamped and gets "%" appended: "-5"
		/// becomes "0%", and "12.50" becomes "12.50%" because decimal keeps the typed scale.
		/// </summary>
		private async Task SetPercentAsync(ChangeEventArgs args)
		{
			string rawValue = ConvertHelper.ToString(args.Value).Trim().TrimEnd('%');
			if (string.IsNullOrWhiteSpace(rawValue))
			{
				await this.ValueChanged.InvokeAsync(null);
				return;
			}

			decimal percent = ConvertHelper.ToDecimal(rawValue, System.Globalization.CultureInfo.InvariantCulture);
			percent = this.Clamp(percent);
			await this.ValueChanged.InvokeAsync(percent.ToString(System.Globalization.CultureInfo.InvariantCulture) + "%");
		}

		private async Task ClearAsync()
		{
			// Emits null, the same result as emptying the input.
			await this.ValueChanged.InvokeAsync(null);
		}

		/// <summary>
		/// Unparsable limits fall back to 0 and 100, and reversed limits are swapped. For example,
		/// MinValue "80" and MaxValue "20" give the range 20 to 80, so 10 becomes 20.
		/// </summary>
		private decimal Clamp(decimal value)
		{
			decimal min = ParseLimit(MinValue, 0);
			decimal max = ParseLimit(MaxValue, 100);
			if (max < min)
			{
				decimal exchange = min;
				min = max;
				max = exchange;
			}

			if (value < min)
			{
				return min;
			}

			if (value > max)
			{
				return max;
			}

			return value;
		}

		/// <summary>
		/// Accepts a trailing "%", so "100%" works as a limit just like "100".
		/// </summary>
		private static decimal ParseLimit(string value, decimal fallback)
		{
			string rawValue = ConvertHelper.ToString(value).Trim().TrimEnd('%');
			if (!decimal.TryParse(rawValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out decimal parsed))
			{
				return fallback;
			}

			return parsed;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "input-group input-group-sm zp-layout-designer-opacity-editor");
			builder.AddAttribute(2, "data-layout-editor-role", "opacity");

			builder.OpenElement(3, "input");
			builder.AddAttribute(4, "class", "form-control");
			builder.AddAttribute(5, "type", "number");
			// The limits go to the browser as the raw parameter strings, while Clamp applies its
			// own parsed and ordered range.
			builder.AddAttribute(6, "min", MinValue);
			builder.AddAttribute(7, "max", MaxValue);
			builder.AddAttribute(8, "step", "1");
			builder.AddAttribute(9, "value", CurrentPercent);
			builder.AddAttribute(10, "disabled", IsReadOnly);
			builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SetPercentAsync));
			builder.CloseElement();

			builder.AddMarkupContent(12, "<span class=\"input-group-text\">%</span>");

			if (CanClear)
			{
				builder.OpenElement(13, "button");
				builder.AddAttribute(14, "type", "button");
				builder.AddAttribute(15, "class", "btn btn-outline-secondary");
				builder.AddAttribute(16, "disabled", IsReadOnly);
				builder.AddAttribute(17, "title", "Löschen");
				builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearAsync));
				builder.AddMarkupContent(19, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
				builder.CloseElement();
			}

			builder.CloseElement();
		}
	}
}
