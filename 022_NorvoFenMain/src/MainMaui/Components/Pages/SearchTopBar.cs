/*
 * Renders the project search box: a text input and a search button inside a "zp-search" container.
 * The input is two-way bound to _searchText through its Value, ValueChanged and ValueExpression
 * parameters. Pressing Enter in the input or clicking the button leads to the same handler. That
 * handler ignores empty or whitespace-only text. Otherwise it queues an idle-time action that runs
 * the ShowSearchFindForm command through the UI command routing engine, passing the trimmed text
 * as "searchText". The component has no state besides the bound text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;
using DevExpress.Utils;
using NorvoFen.CommonInterfaces;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Core.ExtendedControlsFacade;
using NorvoFen.Main.MainGui.ClipboardGlue;
using NorvoFen.Main.MainGui.LocalProgramGlue;
using NorvoFen.Main.MainGui.SystemDispatcher;
using NorvoFen.Main.MainGui.UiLanguage;
using NorvoFen.Main.MainGui.WindowsCoreWebView2Glue;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.FrameworkWindows;
using NorvoFen.Main.MainMaui.MainWindow.FrameworkWindows.Base;
using NorvoFen.Main.MainMaui.Utils;
using NorvoFen.Main.RuntimeData;
using NorvoFen.Main.BlazorExtensions.ClipboardGlue;
using System;
using System.Linq.Expressions;

#pragma warning disable BL0005

namespace NorvoFen.Main.MainMaui.Components.Pages
{
	public class SearchTopBar : MainComponentChildPanelsBase
	{
		[Inject]
		private MainFormContext Context { get; set; }

		/// <summary>
		/// Only the exact key value "Enter" starts a search; every other key only edits the text.
		/// </summary>
		private void HandleSearchKeyPress(KeyboardEventArgs e)
		{
			if (e.Key == "Enter")
			{
				HandleSearchClick();
			}
		}

		/// <summary>
		/// Holds the latest input value, written by the ValueChanged callback; it stays null until
		/// the user first types.
		/// </summary>
		private string _searchText;

		private void HandleSearchClick()
		{
			// Whitespace-only input such as "   " is dropped here, so the command never receives
			// an empty search string.
			if (!string.IsNullOrWhiteSpace(_searchText))
			{
				// The command is deferred to the idle queue rather than run inside the UI event.
				// The lambda reads _searchText when the queued action runs, not when it is queued.
				// ExecuteCommandIfEnabled skips the command if it is currently disabled.
				AppHost.MainHost.Instance.IdleQueueProcessor.Add(
					"Search bar",
					() => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowSearchFindForm, new UICommandArgs()
						.SetValue("searchText", _searchText.Trim()))
				);
			}
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The expression names the bound field so the input component can tell which value it
			// edits; it is passed alongside Value and ValueChanged.
			Expression<Func<string>> valueExpression = () => _searchText;

			// Sequence numbers 0 to 19 are fixed constants so the renderer's diff can match nodes
			// between renders; keep them unique and in source order when editing.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "id", "zp-search");

			builder.OpenElement(2, "div");
			builder.AddAttribute(3, "class", "zp-project-search");

			builder.OpenComponent<ZpInputText>(4);
			builder.AddComponentParameter(5, "name", "projectSearch");
			builder.AddComponentParameter(6, "id", "projectSearch");
			builder.AddComponentParameter(7, "placeholder", "Projekt durchsuchen");
			builder.AddComponentParameter(8, "autocorrect", "off");
			builder.AddComponentParameter(9, "autocomplete", "off");
			builder.AddComponentParameter(10, "spellcheck", "false");
			builder.AddComponentParameter(11, "required", true);
			builder.AddComponentParameter(12, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, HandleSearchKeyPress));
			builder.AddComponentParameter(13, "Value", _searchText);
			// The callback is created with this component as receiver, so after each value change
			// Blazor re-renders SearchTopBar with the new _searchText.
			builder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _searchText = value));
			builder.AddComponentParameter(15, "ValueExpression", valueExpression);
			builder.CloseComponent();

			builder.AddMarkupContent(16, "\n\t\t");

			builder.OpenElement(17, "button");
			// The parameterless HandleSearchClick is wrapped as a mouse event callback, so a click
			// and Enter both share one code path.
			builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchClick));
			builder.AddMarkupContent(19, "<i class=\"bi bi-search\"></i>");
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
