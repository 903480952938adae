/*
 * Edits table styling that is stored as HTML attribute strings on the model's configuration. The
 * head row, odd rows and even rows each get a text colour and a background colour, read and
 * written as the CSS color and background-color properties through CssHelper. Each setter rewrites
 * the whole attribute string and then raises OnContentChanged. A shared insideOtherChanged flag
 * keeps that notification and NotifyOtherChanged from re-entering each other. When Model or
 * Configuration is null, the colour getters pass null to CssHelper and the colour setters do
 * nothing.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Css;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Content;

public sealed partial class TabularDataStylesContentComponent : RalvenorComponentBase
{
	/// <summary>
	/// Re-entry guard shared by callContentChanged and NotifyOtherChanged, so a change that arrives
	/// from outside is not raised again as this component's own change.
	/// </summary>
	private bool insideOtherChanged;

	[Parameter]
	public TabularConfigurationComponentModel Model { get; set; }

	[Parameter]
	public EventCallback<StylesComponentContentChangedEventArgs> OnContentChanged { get; set; }

	/// <summary>
	/// Head-row text colour, parsed from and written into HtmlAttributesHeadRow as the CSS color
	/// property.
	/// </summary>
	private string tableHeadTextColor
	{
		get
		{
			return getColorFrom(Model?.Configuration?.HtmlAttributesHeadRow, true);
		}

		set
		{
			// Without a configuration the picked colour is discarded and no change notification is
			// raised.
			if (Model?.Configuration != null)
			{
				Model.Configuration.HtmlAttributesHeadRow = putColorTo(value, Model?.Configuration?.HtmlAttributesHeadRow, true);
				callContentChanged();
			}
		}
	}

	private string tableHeadBackgroundColor
	{
		get
		{
			return getColorFrom(Model?.Configuration?.HtmlAttributesHeadRow, false);
		}

		set
		{
			if (Model?.Configuration != null)
			{
				Model.Configuration.HtmlAttributesHeadRow = putColorTo(value, Model?.Configuration?.HtmlAttributesHeadRow, false);
				callContentChanged();
			}
		}
	}

	private string oddRowsTextColor
	{
		get
		{
			return getColorFrom(Model?.Configuration?.HtmlAttributesOddRows, true);
		}

		set
		{
			if (Model?.Configuration != null)
			{
				Model.Configuration.HtmlAttributesOddRows = putColorTo(value, Model?.Configuration?.HtmlAttributesOddRows, true);
				callContentChanged();
			}
		}
	}

	private string oddRowsBackgroundColor
	{
		get
		{
			return getColorFrom(Model?.Configuration?.HtmlAttributesOddRows, false);
		}

		set
		{
			if (Model?.Configuration != null)
			{
				Model.Configuration.HtmlAttributesOddRows = putColorTo(value, Model?.Configuration?.HtmlAttributesOddRows, false);
				callContentChanged();
			}
		}
	}

	private string evenRowsTextColor
	{
		get
		{
			return getColorFrom(Model?.Configuration?.HtmlAttributesEvenRows, true);
		}

		set
		{
			if (Model?.Configuration != null)
			{
				Model.Configuration.HtmlAttributesEvenRows = putColorTo(value, Model?.Configuration?.HtmlAttributesEvenRows, true);
				callContentChanged();
			}
		}
	}

	private string evenRowsBackgroundColor
	{
		get
		{
			return getColorFrom(Model?.Configuration?.HtmlAttributesEvenRows, false);
		}

		set
		{
			if (Model?.Configuration != null)
			{
				Model.Configuration.HtmlAttributesEvenRows = putColorTo(value, Model?.Configuration?.HtmlAttributesEvenRows, false);
				callContentChanged();
			}
		}
	}

	/// <summary>
	/// Unlike the colour setters, this setter raises the notification even when Configuration is
	/// null.
	/// </summary>
	private bool showTableHead
	{
		get
		{
			return Model?.Configuration?.ShowTableHead == true;
		}

		set
		{
			if (Model?.Configuration != null)
			{
				Model.Configuration.ShowTableHead = value;
			}

			callContentChanged();
		}
	}

	/// <summary>
	/// The callback is started but not awaited, so the flag only blocks re-entry during the
	/// synchronous part of the handler.
	/// </summary>
	private void callContentChanged()
	{
		if (!insideOtherChanged)
		{
			insideOtherChanged = true;

			try
			{
				OnContentChanged.InvokeAsync(new StylesComponentContentChangedEventArgs());
			}
			finally
			{
				insideOtherChanged = false;
			}
		}
	}

	private string getColorFrom(string attributes, bool isTextColor)
	{
		return CssHelper.GetCssProp(attributes, isTextColor ? "color" : "background-color");
	}

	private string putColorTo(string value, string attributes, bool isTextColor)
	{
		return checkSetCssProp(attributes, isTextColor ? "color" : "background-color", convert(value));
	}

	/// <summary>
	/// Empty strings and "transparent" in any letter case become null; for example, "Transparent"
	/// gives null, so the property is removed rather than set.
	/// </summary>
	private static string convert(string value)
	{
		return !string.IsNullOrEmpty(value) && !value.EqualsNoCase("transparent") ? value : null;
	}

	/// <summary>
	/// Null, empty or "transparent" removes styleName from the attribute string; any other value is
	/// set, e.g. "#ff0000" with "color" writes color:#ff0000 via SetCssProp.
	/// </summary>
	private static string checkSetCssProp(string htmlAttributes, string styleName, string color)
	{
		return string.IsNullOrEmpty(color) || color.EqualsNoCase("transparent") ? CssHelper.RemoveCssProp(htmlAttributes, styleName) : CssHelper.SetCssProp(htmlAttributes, styleName, color);
	}

	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Re-renders on the renderer's dispatcher under the guard, so setters fired during that render
	/// cannot echo a change back out.
	/// </summary>
	public async Task NotifyOtherChanged(HtmlAttribsComponentContentChangedEventArgs other)
	{
		if (!insideOtherChanged)
		{
			insideOtherChanged = true;

			try
			{
				updateUi();
				await InvokeAsync(() => StateHasChanged());
			}
			finally
			{
				insideOtherChanged = false;
			}
		}

		await Task.CompletedTask;
	}

	private void updateUi()
	{
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		updateUi();
	}

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	public void CheckIsValid(ValidationMessageStore messageStore)
	{
	}

	public void SaveChanges()
	{
	}
}
