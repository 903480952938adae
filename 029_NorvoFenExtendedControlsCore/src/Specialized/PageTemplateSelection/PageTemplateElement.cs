/*
 * One selectable page template; its Tag is matched by reference in SelectByTag.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection
{
  public sealed class PageTemplateElement
  {
    public string Text
    {
      get;
      set;
    }

    public string Description
    {
      get;
      set;
    }

    /// <summary>
    /// Cast to an SvgImage when its button is built.
    /// </summary>
    public byte[] SvgImage
    {
      get; set;
    }

    public object Tag
    {
      get; set;
    }
  }
}
