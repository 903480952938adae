/*
 * Declares an empty sealed class in the publishing namespace, with no members.
 */
namespace NorvoFen.Main.Publishing;

public sealed class PublishingContext
{
}
