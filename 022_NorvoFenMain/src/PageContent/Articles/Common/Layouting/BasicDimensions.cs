/*
 * Holds spacing, timing and size values for laying out labelled controls. Every property is
 * init-only, so values are set once in an object initializer and cannot change afterwards.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.Layouting;

public sealed class BasicDimensions
{
  public int LabelToControlDistanceX { get; init; }
  public int LabelToControlDistanceY { get; init; }
  public int InfoTextToControlDistanceX { get; init; }
  public int ControlToControlDistanceY { get; init; }
  public double GroupControlHeightAdditionInLines { get; init; }
  public int DistanceYAfterLastControl { get; init; }
  public int InfoTextHoverVisibleMilliseconds { get; init; }
  public int InfoTextMaxWidthInPixel { get; init; }
  public int LabelYOffsetForOneRow { get; init; }
  public int OneLineHeight { get; init; }
  public int OneButtonLineHeight { get; init; }
  public int DistanceBetweenControlsAndVerticalScrollbar { get; init; }
}
