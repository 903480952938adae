/*
 * Shows one article list per template area of the selected page, side by side, with the first list
 * twice as wide as each other one, and passes UI commands on to the list chosen as active.
 * SetSelectionInfo rebuilds the lists while the control is visible; while it is hidden, the
 * request is stored and OnVisibleChanged applies it later. Lists are found, refilled, removed and
 * sorted by the PageTemplateAreaInfo in each child's Tag, and resizeControls then places them in
 * child-index order. The active list is cached in _selectedPanel, which is cleared whenever its
 * control is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.RightAreaSection.General;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.RightAreaSection.Combined;

public class CombinedAreaListsUserControl : DevExpressXtraUserControlBase, IUICommandRoutingTarget,
	IElementInMainWindowTab
{
	internal MemoryStreamSvgImageHolderCollection ImageHolders { get; } = new();

	/// <summary>
	/// Latest selection received while hidden; only the newest one is kept, and it is cleared once
	/// applied.
	/// </summary>
	private ExtendedPageTreeSelectionInformation _postPonedValue;

	/// <summary>
	/// Filled only by the selectedPanel getter. The command routing methods read this field
	/// directly, so they suggest no target until that getter has run.
	/// </summary>
	private Control _selectedPanel;

	private IContainer components;

	public CombinedAreaListsUserControl()
	{
		InitializeComponent();
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public AreaArticleListUserControl? AreaArticleList
	{
		get
		{
			if (DesignModeHelper.IsDesignMode)
				return null;

			// Outside design mode, asking while hidden is an error rather than a null result.
			if (!Visible)
				throw new ZpMainException(
					"You are trying to access a main area page tab control, but no area page tab control is currently visible.");

			return selectedPanel as AreaArticleListUserControl;
		}
	}

	private static Color myColor => ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos
		.F8ListHeaderBorderColor;

	/// <summary>
	/// Always reports the skin's list header border colour; the setter ignores the given value and
	/// reapplies that colour.
	/// </summary>
	public override Color BackColor
	{
		get { return myColor; }
		set { base.BackColor = myColor; }
	}

	/// <summary>
	/// Reading selectedPanel here can pick and cache a list as a side effect.
	/// </summary>
	public bool IsVisible => Visible && selectedPanel != null;

	internal void SelectElementByID(SelectInfo selectInfo)
	{
		// Each list tries to select the element. The exception names the node type and ID when no
		// list reports success.
		if (Controls.OfType<AreaArticleListUserControl>().None(a => a.SelectElementByID(selectInfo)))
			throw new Exception(
				$"{StringHelper.GetEnumDescription(selectInfo.Type, true)} mit ID {selectInfo.ID} wurde nicht gefunden.");
	}

	/// <summary>
	/// The first access prefers the list that holds keyboard focus, then falls back to the first
	/// list. The chosen list is cached until it is removed from this control.
	/// </summary>
	private Control? selectedPanel
	{
		get
		{
			if (_selectedPanel == null)
			{
				foreach (Control? ctrl in Controls)
				{
					AreaArticleListUserControl? panel = ctrl as AreaArticleListUserControl;
					if (panel != null && ctrl.ContainsFocus)
					{
						_selectedPanel = panel;
						return panel;
					}
				}

				// No list holds focus, so the first list in child order is used; with no list at
				// all, null is returned and nothing is cached.
				foreach (Control? ctrl in Controls)
				{
					AreaArticleListUserControl? panel = ctrl as AreaArticleListUserControl;
					if (panel != null)
					{
						_selectedPanel = panel;
						return panel;
					}
				}

				return null;
			}

			return _selectedPanel;
		}
	}

	UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command,
		UICommandArgs? args)
	{
		UICommandResultInformation? result = new()
		{
			CommandResult = UICommandResult.ContinueRouting
		};

		// ContinueRouting with a target suggestion hands the command to the active list; without a
		// cached list, routing simply continues.
		if (_selectedPanel != null)
			result.ContinueTargetSuggestion = (IUICommandRoutingTarget)_selectedPanel;

		return result;
	}

	UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs? args)
	{
		UICommandResultInformation? result = new()
		{
			CommandResult = UICommandResult.ContinueRouting
		};

		if (_selectedPanel != null)
			result.ContinueTargetSuggestion = (IUICommandRoutingTarget)_selectedPanel;

		return result;
	}

	Control IUICommandRoutingTarget.ObservableControl => this;

	public int SetSelectionInfo(ExtendedPageTreeSelectionInformation value)
	{
		return doSetSelectionInfo(value, true);
	}

	private int doSetSelectionInfo(ExtendedPageTreeSelectionInformation value, bool postPoneIfPossible)
	{
		// While hidden, the work is deferred and -1 is returned; checkDoApplyPostPoned replays it
		// with postponing turned off.
		if (postPoneIfPossible && !Visible)
		{
			_postPonedValue = value!;
			return -1;
		}

		// Image holders are emptied before any list is refilled.
		ImageHolders.Clear();

		switch (value.SelectionMode)
		{
			case TreeSelectionMode.Page:
				PageTemplateInfo infos = PageTemplateFileManager.GetPageTemplateInfo(value.Page);
				checkEnsureAreaTabsVisible(value.Page, infos);
				break;

			case TreeSelectionMode.ProjectFolder:
				removeAllAreaTabs();
				break;

			case TreeSelectionMode.ExternalLink:
				removeAllAreaTabs();
				break;

			// None keeps the current lists but still lays them out again.
			case TreeSelectionMode.None:
				break;

			default:
				throw new ArgumentOutOfRangeException();
		}

		resizeControls();
		// Returns the number of child controls after the update.
		return Controls.Count;
	}

	protected override void OnVisibleChanged(EventArgs e)
	{
		// Runs on every visibility change, before the base class raises VisibleChanged.
		checkDoApplyPostPoned();

		base.OnVisibleChanged(e);
	}

	private void checkDoApplyPostPoned()
	{
		if (_postPonedValue is ExtendedPageTreeSelectionInformation postPoned)
		{
			// Cleared before the replay, so the same value is not applied twice.
			_postPonedValue = null;
			doSetSelectionInfo(postPoned, false);
		}
	}

	public void Clear()
	{
		Controls.OfType<AreaArticleListUserControl>().ForEach(control => { control.Clear(); });
	}

	private void checkEnsureAreaTabsVisible(WebPage? page, PageTemplateInfo infos)
	{
		using (new ControlRedrawPauser(this))
		{
			// A template without areas leaves no lists at all.
			if (infos.AreaInfos.Length == 0)
			{
				removeAllAreaTabs();
				return;
			}

			foreach (PageTemplateAreaInfo areaInfo in infos.AreaInfos)
				checkAddAreaList(page, areaInfo);

			// Lists whose area name no longer occurs in the template are collected here, then
			// removed and disposed.
			List<Control>? lst = new();

			foreach (Control? control in Controls)
			{
				object? tag = control.Tag;
				if (tag is PageTemplateAreaInfo ai &&
				    infos.AreaInfos.All(i => i.Name != ai.Name))
					lst.Add(control);
			}

			if (lst.Count > 0)
				foreach (Control? r in lst)
				{
					// Dropping the cache lets selectedPanel choose a new list on its next access.
					if (r == _selectedPanel)
						_selectedPanel = null;
					Controls.Remove(r);
					r.Dispose();
				}

			// Child order matters because resizeControls gives child index 0 the double width.
			sortAreaTabs();
		}
	}

	private void sortAreaTabs()
	{
		Control[] arr = new Control[Controls.Count];
		Controls.CopyTo(arr, 0);
		List<Control>? l = new(arr);
		// Children without an area Tag sort after those that have one; tagged children follow
		// PageTemplateAreaInfo.CompareTo.
		l.Sort((x, y) =>
		       {
			       PageTemplateAreaInfo? xi = x.Tag as PageTemplateAreaInfo;

			       PageTemplateAreaInfo? yi = y.Tag as PageTemplateAreaInfo;

			       if (xi == null)
			       {
				       if (yi == null)
					       return 0;

				       return 1;
			       }

			       if (yi == null)
				       return -1;

			       return xi.CompareTo(yi);
		       });

		// SetChildIndex is called only for children that are not already at their sorted index.
		for (int i = 0; i < l.Count; i++)
			if (Controls.GetChildIndex(l[i]) != i)
				Controls.SetChildIndex(l[i], i);
	}

	private void checkAddAreaList(WebPage? page, PageTemplateAreaInfo areaInfo)
	{
		foreach (Control control in Controls)
		{
			PageTemplateAreaInfo? ai = control.Tag as PageTemplateAreaInfo;
			if (ai != null)
				// bestehende Control finden und aktualisieren
				if (control is AreaArticleListUserControl panelExisting &&
				    areaInfo.Name.EqualsNoCase(ai.Name))
				{
					panelExisting.Refill(areaInfo, page);
					return;
				}
		}

		startUpdate();

		try
		{
			// keine bestehende Control gefunden, neue Control erstellen
			AreaArticleListUserControl? newPanel = new()
			{
				Tag = areaInfo
			};

			newPanel.SetHeaderText(areaInfo.UserReadableName);

			try
			{
				newPanel.SuspendLayout();

				// Dock is None because resizeControls sets the bounds by hand.
				newPanel.Dock = DockStyle.None;
				newPanel.TabIndex = 1;
				this.Controls.Add(newPanel);

				newPanel.Refill(areaInfo, page);
			}
			finally
			{
				// Layout resumes without being performed; resizeControls and endUpdate in the
				// outer finally position the new list.
				newPanel.ResumeLayout(performLayout: false);
			}
		}
		finally
		{
			resizeControls();
			endUpdate();
		}
	}

	private void startUpdate()
	{
		SuspendLayout();
	}

	private void endUpdate()
	{
		ResumeLayout(true);
	}

	private void removeAllAreaTabs()
	{
		Controls.Cast<Control>()
			.Where(c => c.Tag is PageTemplateAreaInfo)
			.ToList()
			.ForEach(r =>
			{
				if (r == _selectedPanel)
					_selectedPanel = null;
				Controls.Remove(r);
				r.Dispose();
			});
	}

	private void combinedAreaListsUserControl_SizeChanged(object sender, EventArgs e)
	{
		resizeControls();
	}

	private void resizeControls()
	{
		int count = Controls.Count;
		if (count > 0)
		{
			// The width is split into count + 1 shares after one-pixel gaps, and the first list
			// takes two shares. Example: Width 156, zero padding, three lists: (156 − 2) / 4 = 38,
			// giving widths 76, 38 and 38 at left positions 0, 77 and 116.
			int width = (int)((double)(Width - Padding.Horizontal - (count - 1)) / (count + 1));
			int left = Padding.Left;
			for (int i = 0; i < count; i++)
			{
				Control control = Controls[i];
				control.Left = left;
				control.Width = i == 0 ? width * 2 : width;
				control.Top = Padding.Top;
				control.Height = Height - Padding.Vertical;
				left += control.Width + 1;
			}

			// Rounding down leaves a remainder. In the example, the last list ends at 154 and
			// grows by 2 to reach the full width.
			Control ct = Controls[count - 1];
			if (ct.Right < Width)
			{
				int diff = Width - ct.Right;
				ct.Width += diff;
			}
		}
	}

	void IElementInMainWindowTab.NotifyAfterTabSwitchedToMe()
	{
		// Each list is refilled with foreign sync whenever this tab becomes the active one.
		Controls.OfType<AreaArticleListUserControl>()
			.ForEach(control => control.Refill(doForeignSync: true));
	}

	protected override void Dispose(bool disposing)
	{
		if ((disposing) && (components is not null))
			components.Dispose();

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		// 
		// CombinedAreaListsUserControl
		// 
		Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
		Appearance.Options.UseFont = true;
		AutoScaleMode = AutoScaleMode.Font;
		Margin = new Padding(0);
		Name = "CombinedAreaListsUserControl";
		Size = new Size(156, 224);
		SizeChanged += combinedAreaListsUserControl_SizeChanged;
		ResumeLayout(false);
	}
}
