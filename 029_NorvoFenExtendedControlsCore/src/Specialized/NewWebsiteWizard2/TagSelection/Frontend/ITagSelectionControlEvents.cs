/*
 * Defines immutable EventArgs types raised by the tag selection frontend: a node selection with
 * its tag, type and child count, a log text, an info link command, and a filter text with its
 * active flag. Each type sets its properties once in its constructor and exposes getters only.
 */
using System;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Frontend;

/// <summary>
/// Event arguments for when a node is selected
/// </summary>
public sealed class NodeSelectedEventArgs : EventArgs
{
	/// <summary>
	/// Parameter order differs from assignment order; callers pass the previously selected ID first
	/// and the newly selected ID second.
	/// </summary>
	public NodeSelectedEventArgs(Guid? previouslySelectedUniqueID, Guid uniqueID, string tag, int childrenCount,  TagNodeType nodeType, bool onlyClicked)
	{
		this.UniqueID = uniqueID;
		this.PreviouslySelectedUniqueID = previouslySelectedUniqueID;
		this.NodeType = nodeType;
		this.Tag = tag;
		this.ChildrenCount = childrenCount;
		this.OnlyClicked = onlyClicked;
	}

	public Guid UniqueID { get; }

	public Guid? PreviouslySelectedUniqueID { get;  }

	public TagNodeType NodeType { get; }

	public string Tag { get; }

	public int ChildrenCount { get; }

	/// <summary>
	/// Derived from ChildrenCount rather than stored, so a count of 0 or below reports no children;
	/// 3 children gives true.
	/// </summary>
	public bool HasChildren => ChildrenCount > 0;

	public bool OnlyClicked { get; }
}

public sealed class NeedLogEventArgs : EventArgs
{
	public NeedLogEventArgs(string text)
	{
		Text = text;
	}

	public string Text { get; }
}

public sealed class InfoLinkClickedEventArgs : EventArgs
{
	public InfoLinkClickedEventArgs(string command)
	{
		Command = command;
	}

	public string Command { get; }
}

public sealed class FilterChangedEventArgs : EventArgs
{
	public FilterChangedEventArgs(string filter, bool isFilterActive)
	{
		Filter = filter;
		IsFilterActive = isFilterActive;
	}

	public string Filter { get; }

	public bool IsFilterActive { get; }
}
