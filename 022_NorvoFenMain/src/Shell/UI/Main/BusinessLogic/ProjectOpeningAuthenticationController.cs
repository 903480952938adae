/*
 * Decides which user opens a project before the real load. It quick-loads the project into a
 * throwaway read-only WebProject and checks the write locks. It then tries, in order: the user
 * stored in the project settings, the command-line user and password, auto-login, and finally the
 * login dialog. The temporary project is always fully closed in the finally block, whether the
 * method returns, is cancelled or throws.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.Main.Websites.UI.Login;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Produce;
using NorvoFen.RuntimeBase.Produce.Status;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Tools;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;

/// <summary>
/// The two factories keep Success and Cancelled mutually exclusive. UserSamName is null on cancel.
/// </summary>
internal sealed record ProjectOpenAuthenticationResult(
    bool Success,
    bool Cancelled,
    string UserSamName,
    ZspFileOrDirectoryInfo ProjectPath)
{
    public static ProjectOpenAuthenticationResult Ok(
        string userSamName,
        ZspFileOrDirectoryInfo projectPath)
    {
        return new ProjectOpenAuthenticationResult(
            true,
            false,
            userSamName,
            projectPath);
    }

    public static ProjectOpenAuthenticationResult Cancel(
        ZspFileOrDirectoryInfo projectPath)
    {
        return new ProjectOpenAuthenticationResult(
            false,
            true,
            null,
            projectPath);
    }
}

internal static class ProjectOpenAuthenticationController
{
    public static async Task<ProjectOpenAuthenticationResult> AuthenticateBeforeLoadAsync(
        IModalService modal,
        ZspFileOrDirectoryInfo projectPath)
    {
        // Shares the current host project's context and is opened read-only, because it is used
        // only to read settings and users.
        WebProject temporaryProject = new WebProject(
            MainHost.Instance.Project.Context,
            ReadOnlyMode.Readable);

        // Every CheckOpen raised on this temporary project reports success, so the quick load is
        // not stopped by open checks.
        temporaryProject.Events.CheckOpen.Add((_, e) =>
        {
            e.Success = true;
        }, true);

        try
        {
            // Lock checks run before any login path. Their exceptions reach the caller after the
            // finally block has closed the project.
            temporaryProject.QuickLoad(projectPath);
            temporaryProject.CloudManager.CheckWriteLock();
            temporaryProject.ProjectLockManager.CheckWriteLock();

            string storedAutoLoginUserSamName =
                temporaryProject.SettingsGeneral.CurrentUserSamName;

            // A whitespace-only stored name counts as absent. A usable one is trimmed and accepted
            // without a password.
            if (!string.IsNullOrWhiteSpace(storedAutoLoginUserSamName))
            {
                return ProjectOpenAuthenticationResult.Ok(
                    storedAutoLoginUserSamName.Trim(),
                    projectPath);
            }

            string commandLineUserSamName = ProducerCommandLineInfo.Current.UserName;
            // Once a command-line user name is given, it decides the outcome. The method either
            // succeeds or throws, and never falls through to auto-login or the dialog.
            if (!string.IsNullOrEmpty(commandLineUserSamName))
            {
                WebUser commandLineUser = temporaryProject.UserManager.GetUserBySamName(
                    commandLineUserSamName);

                if (!EmptyHelper.IsNullOrEmpty(commandLineUser) &&
                    commandLineUser.CanLogin(ProducerCommandLineInfo.Current.Password))
                {
                    // The user's stored SamName is preferred. The command-line spelling is used
                    // only when that is null.
                    return ProjectOpenAuthenticationResult.Ok(
                        commandLineUser.SamName ?? commandLineUserSamName,
                        projectPath);
                }

                throw new ApplicationException(
                    $"Anmeldung fehlgeschlagen (Ungültiger Benutzername oder Kennwort wurde über die Befehlszeile übergeben).");
            }

            // Returns null both when auto-login does not apply and when it failed.
            string autoLoginUserSamName = tryAutoLogin(temporaryProject);

            if (!string.IsNullOrWhiteSpace(autoLoginUserSamName))
            {
                return ProjectOpenAuthenticationResult.Ok(
                    autoLoginUserSamName.Trim(),
                    projectPath);
            }

            // The splash screen is hidden only when the interactive dialog is about to be shown.
            SplashScreenController.HideSplashScreen();

            var loginResult = await WebProjectLoginComponentHelper.ShowWebProjectLoginComponent(
                 modal,
                 temporaryProject);

            // A null result means the dialog was dismissed, which is reported as Cancel rather
            // than an error.
            if (loginResult == null)
            {
                return ProjectOpenAuthenticationResult.Cancel(projectPath);
            }

            return ProjectOpenAuthenticationResult.Ok(
                loginResult.UserSamName,
                projectPath);
        }
        finally
        {
            // Temporary project is only used for authentication.
            WebProjectCloseAndOpenController.FullyCloseWebProject(temporaryProject);
        }
    }

    /// <summary>
    /// Returns the auto-logon user name, or null to fall back to normal login. When the configured
    /// user is missing or empty, the method turns user management back on, stores the settings and
    /// throws. The catch below logs that exception and returns null, so the message is logged
    /// rather than shown.
    /// </summary>
    private static string tryAutoLogin(WebProject webProject)
    {
        // Example: if user management is enabled and licensed, the method returns null at once. If
        // user management is disabled, or it is enabled but the feature is not licensed,
        // auto-login is attempted.
        if (!webProject.SettingsGeneral.UserManagementDisabled &&
            LicenseManager.Instance.HasFeature(FeatureTypes.UserManagement))
        {
            return null;
        }

        try
        {
            var currentUser = webProject.UserManager.GetUserBySamName(
                webProject.SettingsGeneral.AutoLogonUserName);

            if (currentUser != null && !currentUser.IsEmpty)
            {
                return webProject.SettingsGeneral.AutoLogonUserName;
            }

            // The settings are stored before the throw, so the change persists even though the
            // exception is caught below.
            webProject.SettingsGeneral.UserManagementDisabled = false;
            webProject.SettingsGeneral.Store();

            throw new ApplicationException(
                "Die automatische Anmeldung mit dem Benutzernamen " +
                $"„{webProject.SettingsGeneral.AutoLogonUserName}“ " +
                "ist fehlgeschlagen (z. B. weil der Benutzer gelöscht oder deaktiviert wurde).\r\n\r\n" +
                "Die automatische Anmeldung wird nun deaktiviert, " +
                "bitte melden Sie sich manuell an.");
        }
        catch (Exception ex)
        {
            // Any failure, including a lookup error, ends in null.
            LogAndTraceHelper.LogInfo(
                ex,
                "Auto login failed. Ignoring and continuing with normal login.");

            return null;
        }
    }
}
