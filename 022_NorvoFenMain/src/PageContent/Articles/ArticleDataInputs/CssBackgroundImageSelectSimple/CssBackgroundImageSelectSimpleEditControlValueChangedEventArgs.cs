/*
 * Event data for a value change in the simple background image editor, with a flag that marks a
 * major change.
 */
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple
{
    public class CssBackgroundImageSelectSimpleEditControlValueChangedEventArgs : EditControlValueChangedEventArgs
    {
        public CssBackgroundImageSelectSimpleEditControlValueChangedEventArgs(bool somethingMajorChanged)
        {
            SomethingMajorChanged = somethingMajorChanged;
        }

        public bool SomethingMajorChanged { get; }
    }
}
