using System;
using System.Reflection;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeApp.AppHost
{
    /// <summary>
    /// The program's starts and published websites. Whether this is the first start (ever, or of this
    /// version) is decided once per run, when the figures are first read: the start is recorded then,
    /// so the next run is no first start any more.
    /// </summary>
    public sealed partial class SeoReleatedStatistics
    {
        private const string DateFirstStartName = @"SeoReleatedStatistics.DateFirstStart";
        private const string LastStartedVersionName = @"SeoReleatedStatistics.LastStartedVersion";
        private const string DateLastWebsitePublishedName = @"SeoReleatedStatistics.DateLastWebsitePublished";
        private const string LastPublishedWwwAddressName = @"SeoReleatedStatistics.LastPublishedWwwAddress";
        private const string WebsitePublishCountName = @"SeoReleatedStatistics.WebsitePublishCount";

        private readonly object _lock = new();
        private bool _startsChecked;
        private bool _isFirstStart;
        private bool _isFirstStartAtNewVersion;

        /// <summary>
        /// True in the run in which the program was started for the first time on this computer.
        /// </summary>
        public bool IsFirstStart
        {
            get
            {
                checkStarts();
                return _isFirstStart;
            }
        }

        /// <summary>
        /// True in the first run of a version other than the one started before (not at the very first start).
        /// </summary>
        public bool IsFirstStartAtNewVersion
        {
            get
            {
                checkStarts();
                return _isFirstStartAtNewVersion;
            }
        }

        /// <summary>
        /// Records that a website was published: when, its address, and how many were published so far.
        /// </summary>
        public void NotifyWebsitePublished(string wwwAddress)
        {
            PersistanceHelper.SaveValue(DateLastWebsitePublishedName, DateTime.Now);
            PersistanceHelper.SaveValue(LastPublishedWwwAddressName, wwwAddress ?? string.Empty);
            PersistanceHelper.SaveValue(WebsitePublishCountName, PersistanceHelper.RestoreValue(WebsitePublishCountName).ToInt32() + 1);
        }

        private void checkStarts()
        {
            lock (_lock)
            {
                if (_startsChecked) return;
                _startsChecked = true;

                var version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version?.ToString() ?? string.Empty;
                var firstStart = PersistanceHelper.RestoreValue(DateFirstStartName).ToDateTime();
                var lastVersion = PersistanceHelper.RestoreValue(LastStartedVersionName) as string;

                _isFirstStart = firstStart == DateTime.MinValue;
                _isFirstStartAtNewVersion = !_isFirstStart && !string.Equals(lastVersion, version, StringComparison.Ordinal);

                if (_isFirstStart) PersistanceHelper.SaveValue(DateFirstStartName, DateTime.Now);
                PersistanceHelper.SaveValue(LastStartedVersionName, version);
            }
        }
    }
}
