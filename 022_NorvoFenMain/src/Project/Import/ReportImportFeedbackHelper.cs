/*
 * Collects a user's report about a faulty import and sends it to the web service through
 * MiscRestAccess. CreateInformation copies the flags and text from a ReportImportFeedbackInput and
 * adds the build version, the current project's imported-from URL and CMS type, and environment
 * info. Send or SendAsync then posts that object, and HandleAdditionalInfos passes any extra infos
 * in the reply to the web-notification result handler. EnsureProxyConnected pings the same service
 * beforehand, and the e-mail address is saved and restored under one fixed persistence key.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.Main.WebNotifications;
using NorvoFen.Main.WebNotifications.ResultHandlers;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;

namespace NorvoFen.Main.Project.Import
{
    internal static class ReportImportFeedbackHelper
    {
        #region Constants

        /// <summary>
        /// Both RestorePersistedEmail and SavePersistedEmail use this key, so changing it makes
        /// previously saved addresses unreachable.
        /// </summary>
        internal const string PersistedEmailKey = "ReportIssueForm.emailAddressTextBox.Text";

        #endregion

        #region Operations

        internal static string RestorePersistedEmail()
        {
            // The as-cast gives null when nothing is stored under the key or the stored value is
            // not a string.
            return PersistanceHelper.RestoreValue(PersistedEmailKey) as string;
        }

        internal static void SavePersistedEmail(string emailAddress)
        {
            // The address is trimmed before storing, and a null address stays null through the
            // null-conditional call.
            PersistanceHelper.SaveValue(PersistedEmailKey,
                                        emailAddress?.Trim());
        }

        internal static void EnsureProxyConnected(Control owner)
        {
            MiscRestAccess hostingAccess = new MiscRestAccess();
            // The ping result is not used; only the call itself is needed here.
            hostingAccess.Ping(owner,
                               new MiscPingInformation());
        }

        internal static async Task EnsureProxyConnectedAsync(Control owner,
                                                              CancellationToken cancellationToken = default)
        {
            MiscRestAccess hostingAccess = new MiscRestAccess();
            // The awaited ping result goes to a discard, and the cancellation token is passed
            // straight through to PingAsync.
            MiscPingResult _ = await hostingAccess.PingAsync(owner,
                                                              new MiscPingInformation(),
                                                              cancellationToken);
        }

        internal static ReportImportInformation CreateInformation(ReportImportFeedbackInput input)
        {
            return new ReportImportInformation
                   {
                       IsMenuWrong         = input.IsMenuWrong,
                       IsTextWrong         = input.IsTextWrong,
                       IsImagesWrong       = input.IsImagesWrong,
                       IsOtherWrong        = input.IsOtherWrong,
                       IsOtherWrongDetails = input.OtherDetails?.Trim(),
                       EMail               = StringHelper.IsValidEMailAddress(input.EmailAddress?.Trim()) ? input.EmailAddress?.Trim() : null,
                       ApplicationBuildVersionShort = ProducerAssemblyInformation.ApplicationBuildVersionShort,
                       Website                      = ConvertHelper.ToString(MainHost.Instance.Project.SettingsDynamic["ImportedFromUrl"]),
                       CmsType                      = ConvertHelper.ToString(MainHost.Instance.Project.SettingsDynamic["ImportedFromCmsType"]),
                       EnvironmentInfo              = WebServiceHelper.GetEnvironmentInfo4()
                   };
        }

        internal static ReportImportResult Send(ReportImportInformation information)
        {
            MiscRestAccess hostingAccess = new MiscRestAccess();
            return hostingAccess.ReportImport(information);
        }

        internal static async Task<ReportImportResult> SendAsync(Control owner,
                                                                  ReportImportInformation information,
                                                                  CancellationToken cancellationToken = default)
        {
            MiscRestAccess hostingAccess = new MiscRestAccess();
            ReportImportResult result = await hostingAccess.ReportImportAsync(owner,
                                                                               information,
                                                                               cancellationToken);
            return result;
        }

        internal static bool HandleAdditionalInfos(ReportImportResult result)
        {
            // Returns false for a null result, a null AdditionalInfos array or an empty one;
            // otherwise it returns whatever the notification handler reports.
            if ((result?.AdditionalInfos != null) && (result.AdditionalInfos.Length > 0))
            {
                // The project's default notification values are materialised into an array before
                // they go to the handler together with the infos from the reply.
                var defaultValues = WebNotificationsBuilder.GetDefaultValues(MainHost.Instance.Project,
                                                                             false).ToArray();

                bool handleResult = WebNotificationsResultHandler.HandleResult(defaultValues,
                                                                               result.AdditionalInfos);

                return handleResult;
            }

            return false;
        }

        internal static void ShowDefaultThankYou(IWin32Window owner)
        {
            // Shown modally over the given owner with the application title, a single OK button
            // and an information icon.
            MainHost.Instance.MessageBoxShow(owner,
                                             Resources.SR_ThankYouForYourFeedback,
                                             RuntimeBaseConfiguration.ApplicationTitle,
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Information);
        }

        #endregion
    }

    /// <summary>
    /// Holds the raw values the user entered; CreateInformation trims OtherDetails and EmailAddress
    /// itself, so untrimmed text may be stored here.
    /// </summary>
    internal sealed class ReportImportFeedbackInput
    {
        #region Properties

        public bool IsMenuWrong { get; set; }

        public bool IsTextWrong { get; set; }

        public bool IsImagesWrong { get; set; }

        public bool IsOtherWrong { get; set; }

        public string OtherDetails { get; set; }

        public string EmailAddress { get; set; }

        #endregion
    }
}
