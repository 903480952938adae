/*
 * Result of the exclusions editor: the normalized wildcards, empty when none.
 */
namespace NorvoFen.Main.HyperLinkChecking.Content;

public sealed class CheckHyperLinksExclusionsEditComponentResult
{
    public string[] Wildcards { get; init; } = [];
}
