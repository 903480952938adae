/*
 * Provides a Blazor dropdown editor for a font family name. It renders a text input with a toggle
 * button and, when open, a listbox of the supplied names with an optional "more fonts" footer,
 * plus an optional clear button beside it. Picking an option, committing typed text and clearing
 * all go through SetValueAndCloseAsync. That method closes the menu and then lets SetValueAsync
 * raise ValueChanged only when the value really differs. The isDropDownOpen flag decides whether
 * the menu subtree is rendered at all and drives the toggle's active class and aria-expanded.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Layout.LayoutDesigner.UI.Workspace
{
	public sealed class LayoutDesignerFontFamilyEditor : ComponentBase
	{
		/// <summary>
		/// The "N" format gives 32 hex digits without hyphens, so each editor instance gets its own
		/// id on the value group even when several sit on one page.
		/// </summary>
		private readonly string targetId = $"zp-layout-designer-font-family-{System.Guid.NewGuid():N}";
		private bool isDropDownOpen;

		[Parameter]
		public string Value { get; set; }

		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }

		[Parameter]
		public IReadOnlyList<string> FontFamilyNames { get; set; } = System.Array.Empty<string>();

		[Parameter]
		public EventCallback ChooseMoreFonts { get; set; }

		[Parameter]
		public bool AllowUserInput { get; set; }

		[Parameter]
		public bool CanSelectMoreFonts { get; set; }

		[Parameter]
		public bool CanClear { get; set; }

		[Parameter]
		public bool IsReadOnly { get; set; }

		/// <summary>
		/// Opening needs an editable editor and something to show, either names or the "more fonts"
		/// button; with an empty list and CanSelectMoreFonts false the toggle is disabled and focus
		/// or click on the input does nothing.
		/// </summary>
		private bool CanOpenDropDown => !IsReadOnly && (FontFamilyNames.Count > 0 || CanSelectMoreFonts);

		/// <summary>
		/// Focus and click on the input only ever open the menu, so clicking into the input while
		/// the menu is open leaves it open; only the toggle, Escape or a commit closes it.
		/// </summary>
		private void OpenDropDown()
		{
			if (CanOpenDropDown)
			{
				isDropDownOpen = true;
			}
		}

		private void ToggleDropDown()
		{
			if (CanOpenDropDown)
			{
				isDropDownOpen = !isDropDownOpen;
			}
		}

		/// <summary>
		/// Only Escape is handled, and only to close; arrow keys do not move through the options.
		/// </summary>
		private void OnInputKeyDown(KeyboardEventArgs args)
		{
			if (args.Key.Equals("Escape", StringComparison.OrdinalIgnoreCase))
			{
				isDropDownOpen = false;
			}
		}

		/// <summary>
		/// Ignored unless typing is allowed and the editor is editable; a null event value becomes
		/// a null font name.
		/// </summary>
		private async Task CommitTextAsync(ChangeEventArgs args)
		{
			if (!AllowUserInput || IsReadOnly)
			{
				return;
			}

			await SetValueAndCloseAsync(args.Value?.ToString());
		}

		private async Task SelectFontAsync(string value)
		{
			await SetValueAndCloseAsync(value);
		}

		/// <summary>
		/// The flag is cleared before awaiting the callback, so the re-render that follows the
		/// event already shows the menu closed, even when the value did not change.
		/// </summary>
		private async Task SetValueAndCloseAsync(string value)
		{
			isDropDownOpen = false;
			await SetValueAsync(value);
		}

		/// <summary>
		/// Case-insensitive, so a Value of "arial" marks the option "Arial" as active.
		/// </summary>
		private bool IsSelectedFont(string fontName)
		{
			return string.Equals(Value, fontName, StringComparison.OrdinalIgnoreCase);
		}

		private async Task SetValueAsync(string value)
		{
			// The default string comparer is ordinal and case-sensitive, so selecting "Arial"
			// while Value is "arial" still raises ValueChanged, while two nulls or identical
			// strings raise nothing.
			if (!EqualityComparer<string>.Default.Equals(Value, value))
			{
				// Value is updated locally first, so the input shows the new name even before the
				// parent passes it back down.
				Value = value;
				await this.ValueChanged.InvokeAsync(value);
			}
		}

		private async Task ChooseMoreFontsAsync()
		{
			// Checked here as well as by the button's disabled attribute, so a read-only editor
			// neither closes the menu nor raises the callback.
			if (!IsReadOnly)
			{
				isDropDownOpen = false;
				await ChooseMoreFonts.InvokeAsync();
			}
		}

		private async Task ClearAsync()
		{
			// Null stands for no font family set, and it raises ValueChanged only if a value was
			// present.
			await SetValueAndCloseAsync(null);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "zp-layout-designer-font-family-editor");
			builder.AddAttribute(2, "data-layout-editor-role", "font-family");

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-layout-designer-editor-grow zp-layout-designer-font-family-shell");

			builder.OpenElement(5, "div");
			builder.AddAttribute(6, "id", targetId);
			builder.AddAttribute(7, "class", "input-group input-group-sm zp-layout-designer-font-family-value");

			builder.OpenElement(8, "input");
			builder.AddAttribute(9, "class", "form-control");
			builder.AddAttribute(10, "value", Value);
			// When typing is not allowed the input is only readonly, so it can still take focus
			// and clicks that open the menu; IsReadOnly disables it entirely.
			builder.AddAttribute(11, "readonly", !AllowUserInput);
			builder.AddAttribute(12, "disabled", IsReadOnly);
			builder.AddAttribute(13, "title", Value);
			builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, CommitTextAsync));
			builder.AddAttribute(15, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, OpenDropDown));
			builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenDropDown));
			builder.AddAttribute(17, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnInputKeyDown));
			builder.CloseElement();

			builder.OpenElement(18, "button");
			builder.AddAttribute(19, "type", "button");
			// Appends "active" while open; when closed the concatenation with null just leaves a
			// trailing space.
			builder.AddAttribute(20, "class", "btn btn-outline-secondary " + (isDropDownOpen ? "active" : null));
			builder.AddAttribute(21, "disabled", !CanOpenDropDown);
			builder.AddAttribute(22, "title", "Schriftarten anzeigen");
			builder.AddAttribute(23, "aria-label", "Schriftarten anzeigen");
			builder.AddAttribute(24, "aria-expanded", isDropDownOpen);
			builder.AddAttribute(25, "data-layout-editor-role", "font-family-toggle");
			builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleDropDown));
			builder.AddMarkupContent(27, "<i class=\"zp-btn-only-icon bi bi-chevron-down\"></i>");
			builder.CloseElement();

			builder.CloseElement();

			// The menu exists in the DOM only while open, so closing removes the options rather
			// than hiding them.
			if (isDropDownOpen)
			{
				builder.OpenElement(28, "div");
				builder.AddAttribute(29, "class", "zp-layout-designer-font-family-menu");
				builder.AddAttribute(30, "data-layout-editor-role", "font-family-menu");

				builder.OpenElement(31, "div");
				builder.AddAttribute(32, "class", "zp-layout-designer-font-family-options zp-scrollbar");
				builder.AddAttribute(33, "role", "listbox");

				if (FontFamilyNames.Count == 0)
				{
					builder.AddMarkupContent(34, "<div class=\"zp-layout-designer-font-family-empty\">Keine Schriftarten verfügbar.</div>");
				}
				else
				{
					foreach (string fontName in FontFamilyNames)
					{
						// The lambda below captures this per-item copy, so each option button
						// selects its own name.
						string currentFontName = fontName;
						builder.OpenElement(35, "button");
						builder.AddAttribute(36, "type", "button");
						builder.AddAttribute(37, "class", "zp-layout-designer-font-family-option " + (IsSelectedFont(currentFontName) ? "active" : null));
						builder.AddAttribute(38, "title", currentFontName);
						builder.AddAttribute(39, "role", "option");
						builder.AddAttribute(40, "aria-selected", IsSelectedFont(currentFontName));
						builder.AddAttribute(41, "data-layout-editor-role", "font-family-option");
						// Stops mousedown from moving focus off the input, so clicking an option
						// does not blur the input before the click is handled.
						builder.AddEventPreventDefaultAttribute(42, "onmousedown", true);
						builder.AddAttribute(43, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectFontAsync(currentFontName)));
						builder.AddContent(44, currentFontName);
						builder.CloseElement();
					}
				}

				builder.CloseElement();

				// The "more fonts" footer sits after the scrollable listbox, outside the option
				// list.
				if (CanSelectMoreFonts)
				{
					builder.OpenElement(45, "div");
					builder.AddAttribute(46, "class", "zp-layout-designer-font-family-more");

					builder.OpenElement(47, "button");
					builder.AddAttribute(48, "type", "button");
					builder.AddAttribute(49, "class", "btn btn-sm btn-outline-secondary");
					builder.AddAttribute(50, "disabled", IsReadOnly);
					builder.AddAttribute(51, "data-layout-editor-role", "font-family-more");
					builder.AddEventPreventDefaultAttribute(52, "onmousedown", true);
					builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ChooseMoreFontsAsync));
					builder.AddContent(54, "Weitere Schriftarten");
					builder.CloseElement();

					builder.CloseElement();
				}

				builder.CloseElement();
			}

			builder.CloseElement();

			// The clear button is rendered outside the shell, next to the input group rather than
			// inside it.
			if (CanClear)
			{
				builder.OpenElement(55, "button");
				builder.AddAttribute(56, "type", "button");
				builder.AddAttribute(57, "class", "btn btn-outline-secondary btn-sm");
				builder.AddAttribute(58, "disabled", IsReadOnly);
				builder.AddAttribute(59, "title", "Löschen");
				builder.AddEventPreventDefaultAttribute(60, "onmousedown", true);
				builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearAsync));
				builder.AddMarkupContent(62, "<i class=\"zp-btn-only-icon bi bi-x\"></i>");
				builder.CloseElement();
			}

			builder.CloseElement();
		}
	}
}
