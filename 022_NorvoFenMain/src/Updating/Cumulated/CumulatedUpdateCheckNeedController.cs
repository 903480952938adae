/*
 * Decides whether a cumulated update check is due. A true forceCumulatedUpdateCheck app setting
 * always forces the check. Otherwise the check is due once a day has passed since the local time
 * that MarkAsUpdateCheckPerformed stored.
 */
using System;
using System.Configuration;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Updating.Cumulated {
    internal static class CumulatedUpdateCheckNeedController {
        public static void MarkAsUpdateCheckPerformed() {
            PersistanceHelper.SaveValue("LastUpdateCheckDateCumulated", DateTime.Now);
        }

        private static DateTime getLastUpdateCheckDate() {
            return ConvertHelper.ToDateTime(PersistanceHelper.RestoreValue("LastUpdateCheckDateCumulated"), DateTime.MinValue);
        }

        public static bool NeedCheckForUpdates {
            get {
                if (ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["forceCumulatedUpdateCheck"])) {
                    LogAndTraceHelper.LogInfo("Need check for cumulated updates, because forced by App.config.");
                    return true;
                }
                // Example: a check stored at 09:00 yesterday makes a new check due from 09:00
                // today.
                var need = getLastUpdateCheckDate().AddDays(1) <= DateTime.Now;
                LogAndTraceHelper.LogInfo((need ? "NEED" : "DO NOT NEED") + " check for cumulated updates, because of date.");
                return need;
            }
        }
    }
}
