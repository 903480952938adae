/*
 * Shared settings for the drag-and-drop indicator: a 4-unit height and a green-yellow colour.
 */
using System.Drawing;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;

public static class DragAndDropConstants
{
    public const int IndicatorHeight = 4;
    public static readonly Color IndicatorColor = Color.GreenYellow;
}
