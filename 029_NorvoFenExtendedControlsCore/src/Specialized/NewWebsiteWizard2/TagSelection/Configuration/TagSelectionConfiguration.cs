/*
 * Holds init-only settings for a tag selection: whether to show the open node, the initial
 * selection kind and the root tags.
 */
#nullable enable
using System.Collections.Generic;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.TagSelection.Configuration;

public sealed class TagSelectionConfiguration
{
  public bool ShowOpenNode { get; init; }

  public InitialSelectionType InitialSelection { get; init; }

  public IEnumerable<INode<string>>? Tags { get; init; }
}
