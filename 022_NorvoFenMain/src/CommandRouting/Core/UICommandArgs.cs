/*
 * Key-value command arguments kept in a Hashtable; SetValue returns the same instance so calls can
 * be chained.
 */
using System;
using System.Collections;

namespace NorvoFen.Main.CommandRouting.Core;

public class UICommandArgs : EventArgs
{
    public UICommandArgs SetValue(object key, object? value)
    {
        Values[key] = value;
        return this;
    }

    public object? GetValue(object key, object? fallBack = null)
    {
        // A missing key and a stored null both yield fallBack.
        return Values[key] ?? fallBack;
    }

    public Hashtable Values { get; } = new Hashtable();

    public static readonly UICommandArgs Empty = new UICommandArgs();
}
