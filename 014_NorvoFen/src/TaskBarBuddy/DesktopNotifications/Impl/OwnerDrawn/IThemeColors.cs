/*
 * Declares read-only colors for a form's border, background, caption, title, body and footer, plus
 * two close-button images that an implementing theme supplies.
 */
namespace NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn
{
  #region using


  #endregion

  public interface IThemeColors
  {
    #region Properties

    System.Drawing.Color FormBorderColor
    { get; }

    System.Drawing.Color FormBgColor
    { get; }

    System.Drawing.Color CaptionColor
    { get; }

    System.Drawing.Color TitleColor
    { get; }

    System.Drawing.Color BodyColor
    { get; }

    System.Drawing.Color FooterColor
    { get; }

    /// <summary>
    /// The two members here are images rather than colors.
    /// </summary>
    System.Drawing.Image CloseHover
    { get; }

    System.Drawing.Image CloseNormal
    { get; }

    #endregion
  }
}
