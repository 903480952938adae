/*
 * Event data for a changed edit-control value; it carries no fields.
 */
using System;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

public class EditControlValueChangedEventArgs : EventArgs
{
    public EditControlValueChangedEventArgs()
    {
    }
}
