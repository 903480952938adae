using System;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeApp.AppHost
{
    /// <summary>
    /// Figures about the program's use that the programs keep in the default settings storage
    /// (<see cref="PersistanceHelper.Storage"/>, set by the host's start), e.g. when downloaded
    /// content (layouts, widgets, article groups) was last installed.
    /// </summary>
    public sealed partial class SeoReleatedStatistics
    {
        private const string DateLastInstalledContentUpdateName = @"SeoReleatedStatistics.DateLastInstalledContentUpdate";

        private static readonly Lazy<SeoReleatedStatistics> _instance = new(() => new SeoReleatedStatistics());

        public static SeoReleatedStatistics Instance => _instance.Value;

        /// <summary>
        /// When downloaded content was last installed; DateTime.MinValue when never.
        /// </summary>
        public DateTime DateLastInstalledContentUpdate
        {
            get => PersistanceHelper.RestoreValue(DateLastInstalledContentUpdateName).ToDateTime();
            set => PersistanceHelper.SaveValue(DateLastInstalledContentUpdateName, value);
        }
    }
}
