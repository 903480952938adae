/*
 * Value-changed event arguments that also carry a flag telling handlers whether a major change
 * happened.
 */
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding2Tb;

public class Padding2TbEditControlValueChangedEventArgs(bool somethingMajorChanged)
    : EditControlValueChangedEventArgs
{
    public bool SomethingMajorChanged { get; } = somethingMajorChanged;
}
