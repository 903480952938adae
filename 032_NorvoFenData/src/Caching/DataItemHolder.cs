/*
 * Wraps one cached result with its creation time and related object names, and reports whether it
 * has outlived the manager's age limit.
 */
using System;
using System.Collections.Generic;

namespace NorvoFen.Data.Caching;

internal sealed class DataItemHolder<T>
{
    private readonly DateTime _dateCreated;

    public DataItemHolder(T item, IList<string> relatedObjectNames)
    {
        _dateCreated = DateTime.Now;

        Item = item;
        RelatedObjectNames = relatedObjectNames;
    }

    public T Item { get; }

    public IList<string> RelatedObjectNames { get; }

    internal bool CheckIfRemove(DataCacheManager? dataCacheManager)
    {
        // With a limit of 30 seconds this returns true once more than 30 seconds have passed since
        // creation; a null manager gives a limit of 0.
        return _dateCreated.AddSeconds(dataCacheManager?.ObjectInCacheMaxLiveTimeSeconds ?? 0) < DateTime.Now;
    }
}
