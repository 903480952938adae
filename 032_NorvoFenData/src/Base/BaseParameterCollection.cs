using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using NorvoFen.Data.Abstract;

namespace NorvoFen.Data.Base;

/// <summary>
/// Repräsentiert eine generische Parameterliste
/// </summary>
public abstract class BaseParameterCollection<TP> : IDataParameterCollection, IList, IList<TP> where TP : DbParameter, new()
{
    /// <summary>
    /// All IList and IList&lt;TP&gt; members forward to this list. No member adds locking.
    /// </summary>
    private readonly List<TP> _parameterList = [];

    #region Konstruktor

    protected BaseParameterCollection()
    {
    }

    /// <summary>
    /// Null entries are skipped. Every other entry must be a TP, or Add throws.
    /// </summary>
    protected BaseParameterCollection(params DbParameter[] parameters)
    {
        foreach (var parameter in parameters)
        {
            if (parameter != null)
            {
                Add((object) parameter);
            }
        }
    }

    #endregion

    #region Interface: IList

    #region Properties

    /// <summary>
    /// Gibt an, ob der Zugriff auf die Auflistung synchronisiert (threadsicher) erfolgt.
    /// </summary>
    /// <returns>
    /// true, wenn der Zugriff synchronisiert (threadsicher) erfolgt, andernfalls false.
    /// </returns>
    public bool IsSynchronized => ((ICollection) _parameterList).IsSynchronized;

    /// <summary>
    /// Ruft die Anzahl der in der <see cref="T:System.Collections.ICollection" />-Instanz enthaltenen Elemente ab.
    /// </summary>
    /// <returns>
    /// Die Anzahl der in der <see cref="T:System.Collections.ICollection" />-Instanz enthaltenen Elemente.
    /// </returns>
    public int Count => _parameterList.Count;

    /// <summary>
    /// Kopiert die Elemente der <see cref="T:System.Collections.ICollection" />-Instanz beginnend ab dem angegebenen
    /// Index in ein eindimensionales <see cref="T:System.Array" />.
    /// </summary>
    /// <param name="array">
    /// Das <see cref="T:System.Array" />, das das Ziel der aus der
    /// <see
    ///     cref="T:System.Collections.ICollection" />
    /// -Instanz kopierten Elemente ist. Der <see cref="T:System.Array" /> weist einen nullbasierten Index auf.
    /// </param>
    /// <param name="index">Der nullbasierte Index im <paramref name="array" />, an dem der Kopiervorgang beginnt.</param>
    /// <exception cref="T:System.ArgumentNullException">
    /// <paramref name="array" /> ist null.
    /// </exception>
    /// <exception cref="T:System.ArgumentOutOfRangeException">
    /// <paramref name="index" /> liegt außerhalb des gültigen Bereichs.
    /// </exception>
    /// <exception cref="T:System.ArgumentException">
    /// Die Anzahl der zu kopierenden Elemente im <paramref name="array" /> ist größer als der vom
    /// <paramref name="index" /> aus verfügbare Speicherplatz im <paramref name="array" />.
    /// </exception>
    public void CopyTo(Array array, int index)
    {
        ((ICollection) _parameterList).CopyTo(array, index);
    }

    /// <summary>
    /// Ruft ein Objekt ab, das verwendet werden soll, um den Zugriff auf die Auflistung zu synchronisieren.
    /// </summary>
    /// <returns>
    /// Ein Objekt, das verwendet werden soll, um den Zugriff auf die Auflistung zu synchronisieren.
    /// </returns>
    public object SyncRoot => ((ICollection) _parameterList).SyncRoot;

    /// <summary>
    /// Gibt einen Enumerator zurück, der eine Auflistung durchläuft.
    /// </summary>
    /// <returns>
    /// Ein <see cref="T:System.Collections.IEnumerator" />-Objekt, das zum Durchlaufen der Auflistung verwendet werden
    /// kann.
    /// </returns>
    public IEnumerator GetEnumerator()
    {
        return _parameterList.GetEnumerator();
    }

    /// <summary>
    /// Ruft einen Wert ab, der angibt, ob die <see cref="T:System.Collections.IList" />-Instanz schreibgeschützt ist.
    /// </summary>
    /// <returns>
    /// true, wenn die <see cref="T:System.Collections.IList" />-Instanz schreibgeschützt ist, andernfalls false.
    /// </returns>
    public bool IsReadOnly => ((IList) _parameterList).IsReadOnly;

    /// <summary>
    /// Ruft das Element am angegebenen Index ab oder legt es fest.
    /// </summary>
    /// <returns>
    /// Das Element am angegebenen Index.
    /// </returns>
    /// <param name="index">Der nullbasierte Index des abzurufenden oder festzulegenden Elements.</param>
    public object this[int index]
    {
        get => _parameterList[index];
        // "as TP" turns a value of any other type into null before it is stored.
        set => _parameterList[index] = (value as TP)!;
    }

    #endregion

    #region Methoden

    /// <summary>
    /// Entfernt das <see cref="T:System.Collections.IList" />-Element am angegebenen Index.
    /// </summary>
    /// <param name="index">
    /// Der nullbasierte Index des Elements, das entfernt werden soll.
    /// </param>
    public void RemoveAt(int index)
    {
        _parameterList.RemoveAt(index);
    }

    /// <summary>
    /// Fügt einer <see cref="T:System.Collections.IList" />-Instanz an der angegebenen
    /// Indexposition ein Element hinzu.
    /// </summary>
    /// <param name="index">
    /// Der nullbasierte Index der Stelle, an der <paramref name="value" /> eingefügt werden soll.
    /// </param>
    /// <param name="value">
    /// Das Objekt, das in die <see cref="T:System.Collections.IList" />-Instanz eingefügt werden soll.
    /// </param>
    public void Insert(int index, object value)
    {
        ((IList) _parameterList).Insert(index, value);
    }

    /// <summary>
    /// Entfernt die erste Instanz eines angegebenen Objekts aus der <see cref="T:System.Collections.IList" />-Instanz.
    /// </summary>
    /// <param name="value">Das aus der <see cref="T:System.Collections.IList" />-Instanz zu entfernende Objekt.</param>
    public void Remove(object value)
    {
        ((IList) _parameterList).Remove(value);
    }

    /// <summary>
    /// Bestimmt, ob die <see cref="T:System.Collections.IList" />-Instanz einen bestimmten Wert enthält.
    /// </summary>
    /// <returns>
    /// true, wenn das Objekt in der <see cref="T:System.Collections.IList" />-Instanz gefunden wird, andernfalls false.
    /// </returns>
    /// <param name="value">Das im <see cref="T:System.Collections.IList" /> zu suchende Objekt.</param>
    public bool Contains(object value)
    {
        return ((IList) _parameterList).Contains(value);
    }

    /// <summary>
    /// Entfernt alle Elemente aus der <see cref="T:System.Collections.IList" />-Instanz.
    /// </summary>
    public void Clear()
    {
        _parameterList.Clear();
    }

    /// <summary>
    /// Ruft den Index eines bestimmten Elements der <see cref="T:System.Collections.IList" />-Instanz ab.
    /// </summary>
    /// <returns>
    /// Der Index von <paramref name="value" />, falls das Element in der Liste gefunden wird, andernfalls -1.
    /// </returns>
    /// <param name="value">
    /// Das in der <see cref="T:System.Collections.IList" />-Instanz zu suchende Objekt.
    /// </param>
    public int IndexOf(object value)
    {
        return ((IList) _parameterList).IndexOf(value);
    }

    /// <summary>
    /// Fügt einer <see cref="T:System.Collections.IList" />-Instanz ein Element hinzu.
    /// </summary>
    /// <returns>
    /// Die Position, an der das neue Element eingefügt wurde.
    /// </returns>
    /// <param name="value">Das Objekt, das der <see cref="T:System.Collections.IList" />-Instanz hinzugefügt werden soll.</param>
    public int Add(object value)
    {
        if (value == null)
        {
            throw new ArgumentNullException("value");
        }

        if (!(value is TP))
        {
            throw new ArgumentException("Der Parameter muss vom Typ P sein.", "value");
        }

        return ((IList) _parameterList).Add(value);
    }

    /// <summary>
    /// Bestimmt, ob die <see cref="T:System.Collections.IList" />-Instanz eine feste Größe aufweist.
    /// </summary>
    /// <returns>
    /// true, wenn die <see cref="T:System.Collections.IList" />-Instanz eine feste Größe hat, andernfalls false.
    /// </returns>
    public bool IsFixedSize => ((IList) _parameterList).IsFixedSize;

    #endregion

    #endregion

    #region IList<TP>

    /// <summary>
    /// Goes straight to the list, with no null check, unlike the public Add(TP).
    /// </summary>
    void ICollection<TP>.Add(TP item)
    {
        _parameterList.Add(item);
    }

    public bool Contains(TP item)
    {
        return _parameterList.Contains(item);
    }

    public void CopyTo(TP[] array, int arrayIndex)
    {
        _parameterList.CopyTo(array, arrayIndex);
    }

    public bool Remove(TP item)
    {
        return _parameterList.Remove(item);
    }

    IEnumerator<TP> IEnumerable<TP>.GetEnumerator()
    {
        return _parameterList.GetEnumerator();
    }

    public int IndexOf(TP item)
    {
        return _parameterList.IndexOf(item);
    }

    public void Insert(int index, TP item)
    {
        _parameterList.Insert(index, item);
    }

    TP IList<TP>.this[int index]
    {
        get => _parameterList[index];
        set => _parameterList[index] = value;
    }

    public int Add(TP value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        return ((IList) _parameterList).Add(value);
    }

    #endregion

    #region Helper-Methode

    /// <summary>
    /// Pure forwarding, so the collection holds no null-handling rules of its own.
    /// </summary>
    public static object? ApplyNullBehaviourToValue(object? value, NullBehaviour nullBehaviour)
    {
        return DataNullBehaviourHelper.ApplyToValue(value, nullBehaviour);
    }

    #endregion
}
