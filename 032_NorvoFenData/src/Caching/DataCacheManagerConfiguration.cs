/*
 * Reads the cache settings once, at construction, from appSettings keys; each missing or
 * unparsable value falls back to a default, and parsed numbers are used without any range check.
 */
using System.Configuration;

namespace NorvoFen.Data.Caching;

public class DataCacheManagerConfiguration
{
    public DataCacheManagerConfiguration()
    {
        // DataCacheManager's constructor reads this same key for its own active flag.
        if (bool.TryParse(ConfigurationManager.AppSettings["zeta:dataCache.IsEnabled"], out var isEnabled))
        {
            IsEnabled = isEnabled;
        }
        else
        {
            IsEnabled = true;
        }

        // Off by default, so cache hits return the cached DataTable instance itself unless this is
        // true.
        if (bool.TryParse(ConfigurationManager.AppSettings["zeta:dataCache.CopyReturnedDataTables"], out var copyResult))
        {
            CopyReturnedDataTables = copyResult;
        }
        else
        {
            CopyReturnedDataTables = false;
        }

        if (int.TryParse(
            ConfigurationManager.AppSettings["zeta:dataCache.ObjectInCacheMaxLiveTimeSeconds"],
            out var timeOutSeconds))
        {
            // Maximum age of an entry, read by DataItemHolder.CheckIfRemove through
            // DataCacheManager.ObjectInCacheMaxLiveTimeSeconds.
            ObjectInCacheMaxLiveTimeSeconds = timeOutSeconds;
        }
        else
        {
            ObjectInCacheMaxLiveTimeSeconds = 30; // default = 30 seconds
        }

        if (int.TryParse(
            ConfigurationManager.AppSettings["zeta:dataCache.BackgroundScavengerIntervalSeconds"],
            out var seconds))
        {
            // StartScavenge multiplies this by 1000 to get the timer's due time and period in
            // milliseconds.
            BackgroundScavengerIntervalSeconds = seconds;
        }
        else
        {
            BackgroundScavengerIntervalSeconds = 60; // default = 60 seconds
        }

        if (int.TryParse(
            ConfigurationManager.AppSettings["zeta:dataCache.MaximumObjectsInCacheBeforeScavening"],
            out var value))
        {
            // When an insert pushes the count above this, SetDataTable trims the cache to this
            // value minus ObjectsToRemoveWhenScavening.
            MaximumObjectsInCacheBeforeScavening = value;
        }
        else
        {
            MaximumObjectsInCacheBeforeScavening = 1000; // default = 1000 objects
        }

        if (int.TryParse(
            ConfigurationManager.AppSettings["zeta:dataCache.ObjectsToRemoveWhenScavening"],
            out var objectsToRemoveFromCacheSeconds))
        {
            ObjectsToRemoveWhenScavening = objectsToRemoveFromCacheSeconds;
        }
        else
        {
            ObjectsToRemoveWhenScavening = 100; // default = 100 objects
        }

        if (bool.TryParse(ConfigurationManager.AppSettings["zeta:dataCache.AllowBackgroundScavenging"], out var result))
        {
            AllowBackgroundScavenging = result;
        }
        else
        {
            // Must be true, along with IsEnabled, for StartScavenge to create a timer and for
            // cleanupOldEntries to run.
            AllowBackgroundScavenging = true;
        }
    }

    public bool IsEnabled { get; set; }
    public bool CopyReturnedDataTables { get; set; }
    public int ObjectInCacheMaxLiveTimeSeconds { get; set; }
    public int BackgroundScavengerIntervalSeconds { get; set; }
    public int MaximumObjectsInCacheBeforeScavening { get; set; }
    public int ObjectsToRemoveWhenScavening { get; set; }
    public bool AllowBackgroundScavenging { get; set; }
}
