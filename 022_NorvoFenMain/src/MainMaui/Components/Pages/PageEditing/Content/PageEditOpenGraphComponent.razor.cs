/*
 * Lets a user edit a page's Open Graph title, description and image id inside a page editor. When
 * parameters are first set, it loads the stored values once and keeps them as a baseline. Each of
 * the three properties recomputes the reset button's visibility when its value changes.
 * SaveChanges compares the edited values with the baseline to set DidChangeSomething, then writes
 * them to the page if the page is still found.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.PageEditing.Content;

[SuppressMessage("Assertion", "BL0005:Component parameter should not be set outside of its component.")]
public sealed partial class PageEditOpenGraphComponent : RalvenorComponentBase
{
	[Parameter]
	public int PageId { get; set; }

	[Parameter]
	public PageEditComponentModel Model { get; set; }

	/// <summary>
	/// Cleared at the start of each SaveChanges and set by checkSetMod, so it reflects only the
	/// latest save.
	/// </summary>
	public bool DidChangeSomething { get; private set; }

	private string openGraphTitle
	{
		get => _openGraphTitle;
		set
		{
			if (_openGraphTitle != value)
			{
				_openGraphTitle = value;
				this.updateUi();
			}
		}
	}

	private string openGraphDescription
	{
		get => _openGraphDescription;
		set
		{
			if (_openGraphDescription != value)
			{
				_openGraphDescription = value;
				this.updateUi();
			}
		}
	}

	private string openGraphImageOid
	{
		get => _openGraphImageOid;
		set
		{
			if (_openGraphImageOid != value)
			{
				_openGraphImageOid = value;
				this.updateUi();
			}
		}
	}
	/// <summary>
	/// The reset button shows if any field has text; for example, an image id alone keeps it
	/// visible.
	/// </summary>
	private void updateUi()
		=> buttonResetVisible = !string.IsNullOrEmpty(openGraphTitle) || !string.IsNullOrEmpty(openGraphDescription) || !string.IsNullOrEmpty(openGraphImageOid);

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();
	}

	private void initiallyFill()
	{
		// OnParametersSetAsync runs on every parameter change, so this guard stops a reload from
		// overwriting the user's edits. The flag is set before the lookup, so a missing page is
		// not retried.
		if (_modelFilled)
			return;

		_modelFilled = true;

		WebPage page = MainHost.Instance.Project.PageManager.GetPageByID(PageId);
		if (page == null)
			return;

		// If the page is not found, _initialValues stays null, and SaveChanges then treats every
		// non-null value as changed.
		_initialValues = new OpenGraphHelper(MainHost.Instance.Project).GetValues(page);
		OpenGraphValuesModel m = new OpenGraphHelper(MainHost.Instance.Project).GetValues(page);
		openGraphTitle = m.Title;
		openGraphDescription = m.Description;
		openGraphImageOid = m.ImageOid;
	}

	public void CheckIsValid(ValidationMessageStore messageStore)
	{
	}

	public void SaveChanges()
	{
		DidChangeSomething = false;

		// Title and description are trimmed before the comparison, but the image id is not: an
		// initial "News" against an edited "News " counts as unchanged.
		OpenGraphValuesModel model = new OpenGraphValuesModel {
			Title = this.checkSetMod(_initialValues?.Title, openGraphTitle?.Trim()),
			Description = this.checkSetMod(_initialValues?.Description, openGraphDescription?.Trim()),
			ImageOid = this.checkSetMod(_initialValues?.ImageOid, openGraphImageOid)
		};

		WebPage page = MainHost.Instance.Project.PageManager.GetPageByID(PageId);
		if (page != null)
			new OpenGraphHelper(MainHost.Instance.Project).SetValues(model!, page);
	}

	/// <summary>
	/// Returns nev in every case and only sets the flag. A change is counted when exactly one side
	/// is null, so an initial null title against the empty string left by Reset counts as a change.
	/// </summary>
	private T? checkSetMod<T>(T? cur, T? nev)
	{
		//	wenn vorher und nachher null
		if (cur == null && nev == null)
			return default;

		if (cur == null || nev == null)
		{
			this.DidChangeSomething = true;
			return nev;
		}

		if (!cur.Equals(nev))
			this.DidChangeSomething = true;

		return nev;
	}

	[Inject] 
	private MainWindow.Context.MainFormContext Context { get; set; }

	private void Reset()
	{
		this.openGraphTitle = string.Empty;
		this.openGraphDescription = string.Empty;
		this.openGraphImageOid = null;

		this.updateUi();
	}

	private void MoreInfo()
	{
		// The command runs later from the idle queue, not inside the click handler.
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'OpenGraph'.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("OpenGraph", null);
		});
	}

	private string _openGraphTitle;
	private string _openGraphDescription;
	private string _openGraphImageOid;
	private OpenGraphValuesModel _initialValues;
	private bool buttonResetVisible;
	private bool _modelFilled;
}
