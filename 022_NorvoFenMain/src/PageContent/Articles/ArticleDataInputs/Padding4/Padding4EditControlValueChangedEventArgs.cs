namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;

/// <summary>
/// Padding4 value changed event args.
/// </summary>
public class Padding4EditControlValueChangedEventArgs : EditControlValueChangedEventArgs
{
  #region constructor

  /// <summary>
  /// Constructor.
  /// </summary>
  public Padding4EditControlValueChangedEventArgs(bool somethingMajorChanged)
  {
    // Set only here; handlers can read the flag but never change it.
    this.SomethingMajorChanged = somethingMajorChanged;
  }
  #endregion

  #region SomethingMajorChanged
  /// <summary>
  /// Whether it's something major changed.
  /// </summary>
  public bool SomethingMajorChanged { get; }
  #endregion
}
