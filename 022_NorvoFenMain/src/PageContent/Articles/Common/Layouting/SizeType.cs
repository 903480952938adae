/*
 * Whether a size is a percentage or absolute; Percentage has value zero, so it is the default.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.Layouting;

public enum SizeType
{
    Percentage,
    Absolute
}
