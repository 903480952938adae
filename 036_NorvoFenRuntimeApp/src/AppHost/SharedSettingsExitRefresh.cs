using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeApp.AppHost
{
    /// <summary>
    /// Before a program ends, its settings files are read again: the programs share them, and
    /// another one may have written them since this one read them.
    /// </summary>
    public static class SharedSettingsExitRefresh
    {
        /// <summary>
        /// Writes out what is pending in the given storages (null ones are skipped) and reads their
        /// files again; false when a file could not be read, so the caller does not write settings
        /// it could not bring up to date.
        /// </summary>
        public static bool TryRefresh(params PersistentXmlFilePairStorage?[] storages)
        {
            foreach (var storage in storages)
            {
                if (storage == null) continue;

                try
                {
                    storage.RefreshFromFile();
                }
                catch (Exception x)
                {
                    LogCentral.SafeLogWarn(x, $"Could not read the settings file „{storage.FilePath}“ again before exiting.");
                    return false;
                }
            }

            LogAndTraceHelper.LogInfo("Read the shared settings files again before exiting.");
            return true;
        }
    }
}
