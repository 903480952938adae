/*
 * Caches query results keyed by their SQL text behind one lock, and trims the cache both when
 * items are added and through an optional background timer. Initialize must run first: until then
 * _configuration and _storage are null, so lookups miss, stores are dropped and StartScavenge does
 * nothing. GetDataTable and SetDataTable are the read and write paths, CheckWantCache decides per
 * query whether the cache is used, and the InvalidateData overloads clear either everything or the
 * entries related to given names. The timer runs doScavenge on a pool thread, which coordinates
 * with StopScavenge through two interlocked flags.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Threading;

namespace NorvoFen.Data.Caching;

public class DataCacheManager : IDisposable
{
    /// <summary>
    /// Serialises all storage access and the creation and disposal of the timer;
    /// System.Threading.Lock lets the same thread re-enter, which SetDataTable relies on when it
    /// calls InvalidateData.
    /// </summary>
    private readonly Lock _thisLock = new Lock();
    private Timer? _backgroundScavengerTimer;
    private DataCacheManagerConfiguration? _configuration;
    private bool _isActive;
    /// <summary>
    /// Held as 0 or 1 in a long so the timer thread and StopScavenge can read and write it through
    /// Interlocked.
    /// </summary>
    private long _isScavengeRunning;
    private long _wantStopScavenge;
    private DataCacheBackendStorage? _storage;

    #region Constructor

    public DataCacheManager()
    {
        // A missing or unparsable appSettings value leaves the cache active; only a value that
        // parses as false turns it off.
        if (bool.TryParse(ConfigurationManager.AppSettings["zeta:dataCache.IsEnabled"], out var isActive))
        {
            _isActive = isActive;
        }
        else
        {
            _isActive = true;
        }
    }

    #endregion

    #region Properties

    public bool IsActive
    {
        get => _isActive;
        set
        {
            if (_isActive == value)
            {
                return;
            }

            // On true the flag is set before StartScavenge, because StartScavenge returns at once
            // while inactive; on false StopScavenge runs first so it can wait for a running pass.
            switch (value)
            {
                case true:
                    _isActive = true;
                    StartScavenge();

                    break;

                case false:
                    StopScavenge();
                    _isActive = false;

                    break;
            }
        }
    }

    /// <summary>
    /// Zero before Initialize or after disposal, so DataItemHolder.CheckIfRemove then treats every
    /// entry as expired once any time has passed since it was created.
    /// </summary>
    public int ObjectInCacheMaxLiveTimeSeconds => _configuration?.ObjectInCacheMaxLiveTimeSeconds ?? 0;

    public bool IsScavengeRunning
    {
        get => Interlocked.Read(ref _isScavengeRunning) == 1;
        private set => Interlocked.Exchange(ref _isScavengeRunning, value ? 1 : 0);
    }

    public bool WantStopScavenge
    {
        get => Interlocked.Read(ref _wantStopScavenge) == 1;
        private set => Interlocked.Exchange(ref _wantStopScavenge, value ? 1 : 0);
    }

    public bool IsDisposed { get; private set; }

    #endregion

    #region Methode: IDisposable Members

    public void Dispose()
    {
        doDispose();
        GC.SuppressFinalize(this);
    }

    #endregion

    public void Initialize(DataCacheManagerConfiguration configuration)
    {
        checkThrowIsDisposed();

        _configuration = configuration;

        // Each call creates new storage, so calling Initialize again discards everything cached
        // before.
        _storage = new DataCacheBackendStorage
        {
            Owner = this
        };
    }

    #region Methode: private

    ~DataCacheManager()
    {
        try
        {
            doDispose();
        }
        catch (Exception ex)
        {
            // An exception that escapes a finalizer would terminate the process, so it is only
            // traced.
            Trace.TraceWarning($"Error while finalizing DataCacheManager: {ex}");
        }
    }

    public void InvalidateData()
    {
        checkThrowIsDisposed();

        using (_thisLock.EnterScope())
        {
            if ((_storage?.TotalItemsInCacheCount ?? 0) > 0)
            {
                _storage?.Clear();
            }
        }
    }

    public void InvalidateData(IList<string> relatedObjectNames)
    {
        checkThrowIsDisposed();

        if (relatedObjectNames is not { Count: > 0 })
        {
            return;
        }

        using (_thisLock.EnterScope())
        {
            _storage?.InvalidateData(relatedObjectNames);
        }
    }

    public void StartScavenge()
    {
        if (!_isActive)
        {
            return;
        }

        if (_configuration is not { IsEnabled: true, AllowBackgroundScavenging: true })
        {
            return;
        }

        checkThrowIsDisposed();

        if (!(_storage?.SupportsCleanupOldEntries ?? false) || !_configuration.AllowBackgroundScavenging)
        {
            return;
        }

        // Clears any leftover stop request so that doScavenge does not skip the ticks of the new
        // timer.
        WantStopScavenge = false;

        using (_thisLock.EnterScope())
        {
            if (_backgroundScavengerTimer != null)
            {
                return;
            }

            // Due time and period are both the configured seconds in milliseconds: the default of
            // 60 gives a first tick after 60000 ms and then one every 60000 ms.
            _backgroundScavengerTimer = new Timer(
                doScavenge,
                null,
                _configuration.BackgroundScavengerIntervalSeconds * 1000,
                _configuration.BackgroundScavengerIntervalSeconds * 1000);
        }
    }

    public void StopScavenge()
    {
        if (IsDisposed)
        {
            return;
        }

        WantStopScavenge = true;

        // Polls every 100 ms for at most 10 seconds for a running pass to finish; after that the
        // timer is disposed regardless.
        var until = DateTime.Now.Add(TimeSpan.FromSeconds(10));

        while (IsScavengeRunning && DateTime.Now <= until)
        {
            Thread.Sleep(100);
        }

        using (_thisLock.EnterScope())
        {
            if (_backgroundScavengerTimer != null)
            {
                var d = _backgroundScavengerTimer;
                _backgroundScavengerTimer = null;
                d?.Dispose();
            }
        }

        WantStopScavenge = false;
    }

    private void checkThrowIsDisposed()
    {
        if (IsDisposed)
        {
            throw new ObjectDisposedException(nameof(DataCacheManager));
        }
    }

    private void doDispose()
    {
        if (IsDisposed)
        {
            return;
        }

        // Called while IsDisposed is still false, because StopScavenge returns at once on a
        // disposed manager.
        StopScavenge();

        IsDisposed = true;
        _isActive = false;

        _backgroundScavengerTimer = null;
        _storage = null;
        _configuration = null;
    }

    internal bool GetDataTable<T>(out T? result, string sql) where T : DataTable
    {
        result = null;

        // These checks come before checkThrowIsDisposed, and disposal sets _isActive to false, so
        // a disposed manager reports a miss here instead of throwing.
        if (!_isActive)
        {
            return false;
        }

        if (_configuration is not { IsEnabled: true })
        {
            return false;
        }

        if (string.IsNullOrEmpty(sql))
        {
            return false;
        }

        checkThrowIsDisposed();

        using (_thisLock.EnterScope())
        {
            if (_storage?.GetDataTable(sql, out var dataItemHolder) != true)
            {
                result = null;

                return false;
            }

            var cachedResult = (T?) dataItemHolder?.Item;

            // DataTable.Copy duplicates structure and rows, so callers can change the returned
            // table without altering the cached one; otherwise every hit returns the same
            // instance.
            if (_configuration.CopyReturnedDataTables)
            {
                result = (T?) cachedResult?.Copy();
            }
            else
            {
                result = cachedResult;
            }
        }

        return true;
    }

    internal void SetDataTable(string sql, object data, IList<string> relatedObjectNames)
    {
        if (!_isActive)
        {
            return;
        }

        if (_configuration is not { IsEnabled: true })
        {
            return;
        }

        if (string.IsNullOrEmpty(sql))
        {
            return;
        }

        checkThrowIsDisposed();

        using (_thisLock.EnterScope())
        {
            var newDataItemHolder = new DataItemHolder<object>(data, relatedObjectNames);

            _storage?.SetDataTable(sql, newDataItemHolder);

            //Prüfe Cache.Count
            var totalItemsInCacheCount = _storage?.TotalItemsInCacheCount ?? 0;
            if (totalItemsInCacheCount <= _configuration.MaximumObjectsInCacheBeforeScavening)
            {
                return;
            }

            // Trims back to the maximum minus ObjectsToRemoveWhenScavening: with the defaults 1000
            // and 100, an insert that brings the count to 1001 gives a target of 900 and 101 items
            // to remove.
            var newItemCountInCache =
                _configuration.MaximumObjectsInCacheBeforeScavening -
                _configuration.ObjectsToRemoveWhenScavening;
            var removeItemCount = totalItemsInCacheCount - newItemCountInCache;

            // The count is negative only when ObjectsToRemoveWhenScavening is negative; the whole
            // cache is then cleared, re-entering _thisLock on the same thread.
            if (removeItemCount < 0)
            {
                InvalidateData();
            }
            else
            {
                _storage?.RemoveOldestNItems(removeItemCount);
            }
        }
    }

    private void cleanupOldEntries()
    {
        checkThrowIsDisposed();

        var storage = _storage;

        if (storage == null || !storage.SupportsCleanupOldEntries || storage.TotalItemsInCacheCount <= 0)
        {
            return;
        }

        if (_configuration == null)
        {
            return;
        }

        if (_configuration is not { AllowBackgroundScavenging: true })
        {
            return;
        }

        // Passes the stop flag as a delegate so the storage reads its current value while it
        // works, not a value captured at the start.
        storage.CleanupOldEntries(() => WantStopScavenge);
    }

    private void doScavenge(object? state)
    {
        if (IsDisposed)
        {
            return;
        }

        //Prüfe ob der Scavender bereits läuft...
        if (IsScavengeRunning)
        {
            return;
        }

        if (WantStopScavenge)
        {
            return;
        }

        IsScavengeRunning = true;

        try
        {
            using (_thisLock.EnterScope())
            {
                cleanupOldEntries();
            }
        }
        catch (Exception ex)
        {
            Trace.TraceWarning($"Error while scavenging DataCacheManager: {ex}");
        }
        finally
        {
            // Reset in finally so that the wait loop in StopScavenge ends even after a failed
            // pass.
            IsScavengeRunning = false;
        }
    }

    #endregion

    /// <summary>
    ///     Returns true if this query can be caching according to the
    ///     state of the cache manager and the passed parameter
    /// </summary>
    /// <param name="dataCacheInformation"></param>
    /// <returns></returns>
    internal bool CheckWantCache(DataCacheInformation dataCacheInformation)
    {
        checkThrowIsDisposed();

        if (!_isActive)
        {
            return false;
        }

        if (_configuration is not { IsEnabled: true })
        {
            return false;
        }

        if (dataCacheInformation == null)
        {
            return false;
        }

        switch (dataCacheInformation.Usage)
        {
            case DataCacheUsage.Default:
            case DataCacheUsage.UseCache:
                return true;
            case DataCacheUsage.BypassCache:
                return false;

            default:
                throw new ArgumentOutOfRangeException(
                    nameof(dataCacheInformation),
                    dataCacheInformation,
                    null);
        }
    }
}
