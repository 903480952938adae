/*
 * Shows a notification bar on the main window for server results whose resultType is notifyBar.
 * Each of the four clickable items (two buttons, a right button and a right link) comes from a
 * title getter and a click getter. The title getter turns an empty value into null, and the click
 * getter returns null when that title is missing, so a click delegate exists only alongside a
 * title. Clicks open the matching URL entry through the shell, but only for absolute http or https
 * addresses.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Extensions;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorvoFen.Main.WebNotifications.ResultHandlers
{
    internal sealed class ResultHandlerNotifyBar : ResultHandlerBase
    {
        public override bool CanHandle(InfoValue[] resultValues)
        {
            return resultValues.GetValue("resultType").EqualsNoCase("notifyBar");
        }
        public override bool DoHandle(InfoValue[] infoValues, InfoValue[] resultValues)
        {
            Enqueue(nameof(ResultHandlerNotifyBar) + "." + nameof(DoHandle), () =>
            {
                // With no application context or main form, the queued work ends early, which also
                // skips CheckEnqueueExit for this result.
                var currentMainApplicationContextLocal = MainHost.Instance.ApplicationContext;
                if (currentMainApplicationContextLocal == null)
                    return;

                var currentMainForm = currentMainApplicationContextLocal.MainForm;
                if (currentMainForm == null)
                    return;

                currentMainForm.ShowNotifyBar(
                    new NotifyBarShowInfo
                    {
                        CssInfo = getIcon(resultValues),
                        Text = resultValues.GetValue("text"),
                        ShowCloseButton = getShowCloseButton(resultValues),
                        Button1Click = getButton1Click(resultValues),
                        Button1Title = getButton1Title(resultValues),
                        Button2Click = getButton2Click(resultValues),
                        Button2Title = getButton2Title(resultValues),
                        RightButtonClick = getRightButtonClick(resultValues),
                        RightButtonTitle = getRightButtonTitle(resultValues),
                        RightLinkClick = getRightLinkClick(resultValues),
                        RightLinkTitle = getRightLinkTitle(resultValues),
                    });

                CheckEnqueueExit(resultValues);
            });

            return true;
        }
        private static NotifyBarShowCssInfo getIcon(IEnumerable<InfoValue> infoValues)
        {
            // Only information and success are recognized; any other or missing icon falls back to
            // the information style.
            switch ((infoValues.GetValue("icon") ?? string.Empty).ToLowerInvariant())
            {
                case "information": return NotifyBarKnownCssInfos.Info;
                case "success": return NotifyBarKnownCssInfos.Success;
            }

            return NotifyBarKnownCssInfos.Info;
        }
        private static bool getShowCloseButton(IEnumerable<InfoValue> infoValues)
        {
            return ConvertHelper.ToBoolean(
                infoValues.GetValue("showCloseButton"));
        }
        /// <summary>
        /// The URL is read from the captured result array when the button is clicked, not when the
        /// bar is built.
        /// </summary>
        private static Func<Task> getButton1Click(InfoValue[] infoValues)
        {
            if (string.IsNullOrEmpty(getButton1Title(infoValues)))
                return null;

            return () =>
            {
                openUrl(
                infoValues.GetValue("button1Url"));

                // openUrl runs synchronously, so an already completed task meets the Func<Task>
                // contract.
                return Task.CompletedTask;
            };
        }
        private static string getButton1Title(IEnumerable<InfoValue> infoValues)
        {
            // Returns null for both a missing and an empty title, and getButton1Click relies on
            // this to decide whether to create a handler.
            var result = infoValues.GetValue("button1Title");
            if (!string.IsNullOrEmpty(result))
                return result;

            return null;
        }
        /// <summary>
        /// Same pattern as getButton1Click, keyed on button2Title and button2Url.
        /// </summary>
        private static Func<Task> getButton2Click(InfoValue[] infoValues)
        {
            if (string.IsNullOrEmpty(getButton2Title(infoValues)))
                return null;

            return () =>
            {
                openUrl(
                infoValues.GetValue("button2Url"));

                return Task.CompletedTask;
            };
        }
        private static string getButton2Title(IEnumerable<InfoValue> infoValues)
        {
            var result = infoValues.GetValue("button2Title");
            if (!string.IsNullOrEmpty(result))
                return result;

            return null;
        }
        /// <summary>
        /// Same pattern, keyed on rightButtonTitle and rightButtonUrl.
        /// </summary>
        private static Func<Task> getRightButtonClick(InfoValue[] infoValues)
        {
            if (string.IsNullOrEmpty(getRightButtonTitle(infoValues)))
                return null;

            return () =>
            {
                openUrl(
                infoValues.GetValue("rightButtonUrl"));

                return Task.CompletedTask;
            };
        }
        private static string getRightButtonTitle(IEnumerable<InfoValue> infoValues)
        {
            var result = infoValues.GetValue("rightButtonTitle");
            if (!string.IsNullOrEmpty(result))
                return result;

            return null;
        }
        /// <summary>
        /// Same pattern, keyed on rightLinkTitle and rightLinkUrl.
        /// </summary>
        private static Func<Task> getRightLinkClick(InfoValue[] infoValues)
        {
            if (string.IsNullOrEmpty(getRightLinkTitle(infoValues)))
                return null;

            return () =>
            {
                openUrl(
                infoValues.GetValue("rightLinkUrl"));

                return Task.CompletedTask;
            };
        }
        private static string getRightLinkTitle(IEnumerable<InfoValue> infoValues)
        {
            var result = infoValues.GetValue("rightLinkTitle");
            if (!string.IsNullOrEmpty(result))
                return result;

            return null;
        }
        /// <summary>
        /// Text that does not parse as an absolute URI, or that uses another scheme such as file or
        /// mailto, is ignored without feedback, so such a click does nothing.
        /// </summary>
        private static void openUrl(string url)
        {
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // AbsoluteUri passes on the parsed, normalized form rather than the raw text.
                MainHost.Instance.ShellExecute(uri.AbsoluteUri);
            }
        }
    }
}
