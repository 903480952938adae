/*
 * An article form field for a group of style fields, shown either in a drop-down box or as an
 * inline section that can be expanded and collapsed. showMore tracks the inline expanded state.
 * When the drop-down opens, the component calls several zpFocusGuard script functions on its own
 * input id, using shorter durations after the first opening. When it closes, it calls the matching
 * disable and unlock functions.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.StyleGroup
{
	public sealed partial class StyleGroupDataInputComponent : DataInputComponentBase
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		[Inject]
		private IJSRuntime JS { get; set; } = null!;

		/// <summary>
		/// This is a hard cast, so a field definition of another type throws InvalidCastException,
		/// while a null Info yields null.
		/// </summary>
		private NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionStyleGroup RealFieldDefinition =>
			(NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionStyleGroup)this.Info?.FieldDefinition!;


		/// <summary>
		/// The setter ignores assigned values; the getter returns an empty string when no group
		/// definition is present.
		/// </summary>
		public string collapsedNameIntelligent
		{
			get
			{
				return RealFieldDefinition?.CollapsedNameIntelligent ?? string.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// A new id is made for each instance so the script calls target only this component's
		/// drop-down input.
		/// </summary>
		private readonly string dropDownInputId = $"style-group-ddb-{Guid.NewGuid():N}";
		private bool hasOpenedOnce;

		private async Task OnDropDownVisibleChanged(bool isOpen)
		{
			if (isOpen)
			{
				// The first opening uses a 1500 ms guard and an 800 ms scroll lock; later openings
				// use 600 ms and 300 ms.
				int guardMs = hasOpenedOnce ? 600 : 1500;
				int scrollLockMs = hasOpenedOnce ? 300 : 800;

				await JS.InvokeVoidAsync("zpFocusGuard.enableGlobalPreventScroll", guardMs);
				await JS.InvokeVoidAsync("zpFocusGuard.lockScrollContainer", this.dropDownInputId, ".zp-article-dynamic-grid.zp-form-control", scrollLockMs);
				await JS.InvokeVoidAsync("zpFocusGuard.enableFroalaFocusGuard", this.dropDownInputId, ".zp-article-dynamic-grid.zp-form-control", guardMs);
				await JS.InvokeVoidAsync("zpFocusGuard.focusInputById", this.dropDownInputId);
				// This is set only after all four calls finish, so if one of them throws, the next
				// opening uses the longer first-time durations again.
				this.hasOpenedOnce = true;
			}
			else
			{
				// These undo the open-branch calls in reverse order; the focus call has no
				// counterpart.
				await JS.InvokeVoidAsync("zpFocusGuard.disableFroalaFocusGuard", this.dropDownInputId);
				await JS.InvokeVoidAsync("zpFocusGuard.unlockScrollContainer", this.dropDownInputId);
				await JS.InvokeVoidAsync("zpFocusGuard.disableGlobalPreventScroll");
			}
		}

		private async Task ToggleShowMode()
		{
			this.showMore = !this.showMore;
			// Re-renders so the button state and the inline editor follow the new value.
			await this.InvokeAsync(StateHasChanged);
		}

		private string GetButtonCss()
		{
			// When collapsed, the class string ends with a trailing space instead of "active".
			return "btn btn-outline-primary d-inline-flex align-items-center " + (showMore ? "active" : string.Empty);
		}

		private object GetButtonTitle()
		{
			return this.showMore ? "Gruppe ausblenden" : "Gruppe einblenden";
		}

		bool showMore = false;
	}
}
