/*
 * Builds a new pair storage on each call. Its FilePath is the shared Settings folder path and it
 * stores asynchronously.
 */
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    public static class TbbGlobalSettings
    {
        public static IPersistentPairStorage GetGlobal()
        {
            return new PersistentXmlFilePairStorage()
            {
                FilePath = TbbSettings.MiscSettingsFolderPath.FullName,
                AsyncStore = true,
            };
        }
    }
}
