/*
 * Fills a template picker from the current project's page templates, giving each a thumbnail and
 * letting callers select or read a template by file name. Initialize loads the templates, wraps
 * each with a running index and hands the elements to the base control, then may hide the control.
 * SelectByTemplate and GetSelectedTemplate work in file names, while the selection events pass
 * each element's Tag as a PageTemplateFileInfo.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using ZetaShortPaths;

namespace NorvoFen.Main.Pages.TemplateFileSelection;

public class PageTemplateFilesSelectControl : PageTemplateSelectionControl
{
	private IContainer components;
	private MyToolTipController toolTipController;

	public PageTemplateFilesSelectControl()
	{
		// The property is get-only, so this assignment is its only setter and the hide-on-one-item
		// behaviour is always on.
		HideIfOnlyOneItem = true;
		InitializeComponent();
	}

	/// <summary>
	/// The callback runs only when the control hides itself, letting the owner adjust its own
	/// layout.
	/// </summary>
	internal void Initialize(Action hideIfOnlyOneItemAction)
	{
		var infos = PageTemplateFileManager.GetPageTemplateInfos(MainHost.Instance.Project);

		var files = infos
					.Select((t, i) => new PageTemplateFileInfo
					{
						RunningOneBasedIndex = i + 1,
						TemplateHtmlFileInfo = t
					})
					.ToArray();

		initialize(files);

		// Zero templates also hides the control, because the test is "at most one".
		if (files.Length <= 1 && HideIfOnlyOneItem)
		{
			Visible = false;
			hideIfOnlyOneItemAction();
		}
	}


	[DefaultValue(true)]
	private bool HideIfOnlyOneItem { get; }

	private void initialize(PageTemplateFileInfo[] infos)
	{
		infos.Renumber();

		Initialize(infos
					.Select(info => new PageTemplateElement
					{
						Tag = info,
						Text = info.TemplateHtmlFileInfo?.Name,
						SvgImage = decideImage(info)
					})
					.ToArray());
	}

	/// <summary>
	/// Prefers the template's own image file when it exists on disk, then falls back to skin
	/// images.
	/// </summary>
	private static byte[] decideImage(PageTemplateFileInfo info)
	{
		var file = info.TemplateHtmlFileInfo?.GetImageFilePath();

		if (file is { Exists: true })
		{
			return file.ReadAllBytes();
		}

		// A stock number of 3 returns Page04. Null, zero or any number outside 1 to 4 falls
		// through to Page01.
		switch (info.TemplateHtmlFileInfo?.GetStockImageNumber())
		{
			case 1:
				return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.PageEditResourcesHolder.Page02;

			case 2:
				return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.PageEditResourcesHolder.Page03;

			case 3:
				return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.PageEditResourcesHolder.Page04;

			case 4:
				return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.PageEditResourcesHolder.Page05;
		}

		return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.ExternalResources.PageEditResourcesHolder.Page01;
	}

	/// <summary>
	/// Null becomes empty and surrounding spaces are removed, so " home.html " is looked up as
	/// "home.html".
	/// </summary>
	public void SelectByTemplate(string template)
	{
		template ??= string.Empty;
		template = template.Trim();

		for (var i = 0; i < ElementCount; i++)
		{
			var e = GetElementAt(i);
			if (e?.Tag is not PageTemplateFileInfo info)
			{
				continue;
			}

			if (info.TemplateHtmlFileInfo == null)
			{
				continue;
			}

			// An empty template picks the default template; otherwise the text is checked with
			// EqualsNoCase against the file name with and without extension. The first match in
			// element order wins.
			if (string.IsNullOrEmpty(template) && info.TemplateHtmlFileInfo.GetIsDefault() ||
				template.EqualsNoCase(info.TemplateHtmlFileInfo.FileName) ||
				template.EqualsNoCase(info.TemplateHtmlFileInfo.GetFileNameWithoutExtension()))
			{
				selectItem(info);
				return;
			}
		}

		// With no match, the first element is selected; with no elements, nothing changes.
		if (ElementCount <= 0)
		{
			return;
		}

		SelectedIndex = 0;
	}

	/// <summary>
	/// Returns the same file name form that SelectByTemplate accepts, or null when nothing is
	/// selected.
	/// </summary>
	public string GetSelectedTemplate()
	{
		var e = GetSelectedElement();
		return (e?.Tag as PageTemplateFileInfo)?.TemplateHtmlFileInfo?.FileName;
	}

	public PageTemplateInfo GetSelectedTemplateHtmlFileInfo()
	{
		var e = GetSelectedElement();
		return (e?.Tag as PageTemplateFileInfo)?.TemplateHtmlFileInfo;
	}

	#region StandardEvents

	public event EventHandler<PageTemplateFileSelectedEventArgs> ItemSelected;

	public event EventHandler<PageTemplateFileSelectedEventArgs> ItemDoubleClicked;

	protected override void OnSelectedIndexChanged(EventArgs args)
	{
		base.OnSelectedIndexChanged(args);

		var e = GetSelectedElement();

		// The argument carries null when no element is selected or its Tag is not a
		// PageTemplateFileInfo.
		ItemSelected?.Invoke(this, new PageTemplateFileSelectedEventArgs(e?.Tag as PageTemplateFileInfo));
	}

	protected override void OnItemDoubleClick(EventArgs args)
	{
		base.OnItemDoubleClick(args);

		var e = GetSelectedElement();
		ItemDoubleClicked?.Invoke(this, new PageTemplateFileSelectedEventArgs(e?.Tag as PageTemplateFileInfo));
	}

	#endregion StandardEvents

	/// <summary>
	/// Uses reference equality because the item came from one of these element Tags.
	/// </summary>
	private void selectItem(PageTemplateFileInfo item)
	{
		for (var i = 0; i < ElementCount; i++)
		{
			var e = GetElementAt(i);
			var info = e?.Tag as PageTemplateFileInfo;

			if (ReferenceEquals(info, item))
			{
				SelectedIndex = i;
				break;
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		toolTipController = new MyToolTipController(components);
		SuspendLayout();
		ResumeLayout(false);
	}
}
