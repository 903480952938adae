/*
 * Holds the dialog actions and pure helpers behind the publishing-target settings form. The async
 * handlers open file, folder and message dialogs and write the user's choices into `Model`, then
 * call `InvokeAsync(StateHasChanged)` so the form re-renders. Popup visibility flags are set here
 * and read by the form markup. The validation helpers record messages in `messageStore` through
 * field expressions so the edit form can show them per field. The static helpers derive default
 * server names, ports, folders and remote-folder labels when the protocol or web address changes.
 */
#nullable enable

using System.ComponentModel.DataAnnotations;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Toast.Configuration;
using Blazored.Toast.Services;
using CurrieTechnologies.Razor.Clipboard;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using CurrieTechnologies.Razor.SweetAlert2;
using System.Net;
using System.Net.Sockets;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.Tools.Diagnostics;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.Main.Publishing.Live;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Api;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Protocols;
using FtpProtocol = SyvaZa.Runtime.Protocols.FtpProtocol;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using NorvoFen.Main.FtpTransfer;
using Blazored.Toast;
using NorvoFen.Main.UI.Base;
using SyvaZa.Runtime.Protocols.SftpProtocol;

namespace NorvoFen.Main.Publishing.Configuration;

public sealed partial class ConfigurePublishingComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>Liefert für einen Prüfstatus das passende Symbol.</summary>
    private string GetAddressStateIconCssClass(PublishAddressEvaluationState state)
        => state switch
        {
            PublishAddressEvaluationState.Valid => "bi bi-check-circle-fill text-success",
            PublishAddressEvaluationState.Invalid => "bi bi-exclamation-circle-fill text-danger",
            PublishAddressEvaluationState.Checking => "bi bi-arrow-repeat publishing-config__spinning-icon text-muted",
            _ => "bi bi-dot text-muted"
        };

    /// <summary>Liefert für einen Prüfstatus den passenden Anzeigetext (<paramref name="isWwwAddress"/>: für die Web-Adresse).</summary>
    private string GetAddressStateText(PublishAddressEvaluationState state, bool isWwwAddress)
        => state switch
        {
            PublishAddressEvaluationState.Valid => "DNS-Prüfung erfolgreich",
            PublishAddressEvaluationState.Invalid => isWwwAddress ? "Web-Adresse ungültig oder nicht auflösbar" : "Servername ungültig oder nicht auflösbar",
            PublishAddressEvaluationState.Checking => "Wird geprüft…",
            _ => "Noch nicht geprüft"
        };

    /// <summary>Liefert einen Hinweis, wenn im Servernamen eine Portnummer angegeben wurde.</summary>
    private static string? TryGetServerNamePortHint(string? serverName)
    {
        // Null or blank input gives no hint, so the field simply shows nothing.
        if (string.IsNullOrWhiteSpace(serverName))
            return null;

        // Trailing slashes are dropped first, so "ftp.example.com:2121/" is treated like
        // "ftp.example.com:2121".
        var trimmedServerName = serverName.Trim().Trim('/');
        var separatorIndex = trimmedServerName.LastIndexOf(':');
        // A colon at the very start or end cannot separate a host from a port, so no hint is
        // given.
        if (separatorIndex <= 0 || separatorIndex >= trimmedServerName.Length - 1)
            return null;

        var hostCandidate = trimmedServerName[..separatorIndex];
        var portCandidate = trimmedServerName[(separatorIndex + 1)..];

        // Exactly one colon is required, so inputs with several colons, such as IPv6 literals like
        // "::1", never produce a port hint.
        if (trimmedServerName.Count(c => c == ':') != 1)
            return null;

        // Only a whole number from 1 to 65535 counts as a port. For example, ":0" and ":70000"
        // give no hint.
        if (!int.TryParse(portCandidate, out var parsedPort) || parsedPort <= 0 || parsedPort > 65535)
            return null;

        // The hint appears only if the part before the colon passes the FTP address check. For
        // "ftp.example.com:2121", the hint is "Port 2121 …" only when "ftp.example.com" is
        // accepted.
        if (!WwwHelper.IsValidEnteredFtpAddress(hostCandidate))
            return null;

        return $"Port {parsedPort} bitte im Feld Port angeben, nicht im Servernamen.";
    }

    /// <summary>Öffnet die aktuell eingetragene Web-Adresse in einem separaten Browser-Prozess.</summary>
    private async Task OpenWwwAddressAsync()
    {
        // Returns without opening anything when the `CanOpenWwwAddress` guard fails.
        if (!CanOpenWwwAddress)
            return;

        // The trimmed input is passed through `MakeRealWwwAddress` before it goes to the shell, so
        // the raw text is never executed directly.
        var target = WwwHelper.MakeRealWwwAddress(Model.WwwAddressInput.Trim());
        MainHost.Instance.ShellExecute(target);

        await Task.CompletedTask;
    }

    /// <summary>Startet die Auswahl des Veröffentlichungsordners für FileCopy.</summary>
    private async Task SelectFileCopyFolderAsync()
    {
        // The dialog is disposed by `using` once the method returns, whichever path it takes.
        using var dialog = new FolderBrowserDialog
        {
            Description = "Bitte den Veröffentlichungsordner auswählen.",
            ShowNewFolderButton = true
        };

        // A folder is preselected only if it still exists on disk, so a stale setting does not
        // send the dialog to a missing path.
        if (!string.IsNullOrWhiteSpace(Model.ServerFolder) && Directory.Exists(Model.ServerFolder))
            dialog.SelectedPath = Model.ServerFolder;

        // Any result other than OK, such as Cancel or closing the dialog, leaves the model
        // unchanged.
        if (dialog.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
            return;

        // The folder is stored with `markManualChange: true`, so it counts as a deliberate user
        // choice rather than a derived default.
        setServerFolder(dialog.SelectedPath, markManualChange: true);
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>Startet die Auswahl eines FTPS-Zertifikats.</summary>
    private async Task SelectFtpsCertificateAsync()
    {
        using var dialog = new OpenFileDialog
        {
            CheckFileExists = true,
            CheckPathExists = true,
            Filter = "PFX-Dateien (*.pfx)|*.pfx|Alle Dateien (*.*)|*.*"
        };

        if (dialog.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
            return;

        // Choosing a file also turns on certificate use, so picking a file alone is enough to
        // enable it.
        Model.UseFtpsCertificate = true;
        Model.FtpsKeyFilePath = dialog.FileName;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>Startet die Auswahl eines SSH-Privatschlüssels.</summary>
    private async Task SelectSftpPrivateKeyAsync()
    {
        using var dialog = new OpenFileDialog
        {
            CheckFileExists = true,
            CheckPathExists = true,
            Filter = "Private Schlüssel (*.pem;*.ppk;*.key)|*.pem;*.ppk;*.key|Alle Dateien (*.*)|*.*"
        };

        if (dialog.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
            return;

        // Yes and No are relabelled "Link" and "Import". Yes keeps only the file path; No copies
        // the key into the model.
        var result = await MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new MessageBoxComponentInformation
            {
                Caption = "Schlüsseldatei verwenden",
                Text = "Möchten Sie die Schlüsseldatei verknüpfen oder in das Projekt importieren?",
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button1
            }
            .SetButtonText(DialogResult.Yes, "Verknüpfen")
            .SetButtonText(DialogResult.No, "Importieren"));

        // In link mode any earlier imported key name and content are cleared, so only the path
        // remains as the key source.
        if (result.Result == DialogResult.Yes)
        {
            Model.UseSftpPrivateKey = true;
            Model.SftpKeyFilePath = dialog.FileName;
            Model.SftpImportedKeyFileName = string.Empty;
            Model.SftpImportedKeyFileContent = null;
        }
        else if (result.Result == DialogResult.No)
        {
            // In import mode the path is emptied and the whole file is read into memory.
            // `GetDisplayedSftpKeyFile` then shows the name with an "imported" suffix.
            Model.UseSftpPrivateKey = true;
            Model.SftpKeyFilePath = string.Empty;
            Model.SftpImportedKeyFileName = Path.GetFileName(dialog.FileName);
            Model.SftpImportedKeyFileContent = await File.ReadAllBytesAsync(dialog.FileName);
        }

        // If the question dialog is closed without Yes or No, the model is unchanged but the form
        // still re-renders.
        await InvokeAsync(StateHasChanged);
    }


    /// <summary>Entfernt nach Sicherheitsabfrage alle bisher veröffentlichten Daten auf dem Producer-Hosting.</summary>
    private async Task HandleProducerHostingCleanupAsync()
    {
        // Returns at once when the `CanCleanupRemoteData` guard fails; no confirmation is shown.
        if (!CanCleanupRemoteData)
            return;

        // The default button is Button2 ("Cancel"), so confirming by accident does not delete the
        // remote data.
        var confirmation = await MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new MessageBoxComponentInformation
            {
                Caption = "Veröffentlichte Daten löschen",
                Text = "Möchten Sie wirklich alle bisher veröffentlichten Daten auf dem Hosting löschen?",
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }
            .SetButtonText(DialogResult.Yes, "Daten löschen")
            .SetButtonText(DialogResult.No, "Abbrechen"));

        if (confirmation.Result != DialogResult.Yes)
            return;

        // The running flag and the re-render happen before the server work starts, so the form can
        // show progress while deletion runs.
        isProducerHostingCleanupRunning = true;
        // The two producer-hosting credential settings are captured before any work starts. The
        // `finally` block writes them back, whatever the `try` block left in them.
        var producerHostingCredentialsSnapshot = captureProducerHostingCredentials();
        await InvokeAsync(StateHasChanged);

        try
        {
            // The server is built from the current form inputs, not from saved settings, so
            // unsaved edits apply to the cleanup.
            var publishingServer = buildPublishingServerFromModel();
            await PublishingHelper.RemoveAllFromServerAsync(
                publishingServer,
                new SimpleWwwAddressHolder(Project.SettingsGeneral.WwwAddress));

            await MessageBoxComponentHelper.ShowMessageBox(
                Modal,
                Swal,
                new MessageBoxComponentInformation
                {
                    Caption = "Veröffentlichte Daten löschen",
                    Text = "Die veröffentlichten Daten wurden erfolgreich entfernt.",
                    Buttons = MessageBoxButtons.OK,
                    Icon = MessageBoxIcon.Information,
                    DefaultButton = MessageBoxDefaultButton.Button1
                });
        }
        catch (Exception ex)
        {
            // Errors are reported to the host and not rethrown, so the `finally` block still
            // restores state and clears the running flag.
            MainHost.Instance.NotifyAboutException(ex);
        }
        finally
        {
            // Credentials are restored on success and on failure alike. After that the flag is
            // reset and the form re-renders.
            restoreProducerHostingCredentials(producerHostingCredentialsSnapshot);
            isProducerHostingCleanupRunning = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>Bricht das Bearbeiten im Proxy-Popup ab, ohne bereits eingegebene Werte zu verwerfen.</summary>
    private async Task CancelProxyPopupAsync()
    {
        // Only hides the popup. Values typed into it stay in `Model`.
        showProxyPopup = false;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>Bricht das Bearbeiten im Remote-Ordner-Popup ab, ohne bereits eingegebene Werte zu verwerfen.</summary>
    private async Task CancelRemoteFolderPopupAsync()
    {
        // Only hides the popup. The folder entered so far stays in `Model`.
        showRemoteFolderPopup = false;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>Öffnet einen Hilfe-Dialog zu den effektiv erkannten Server-Fähigkeiten.</summary>
    private void OpenCapabilitiesPopup()
        => showCapabilitiesPopup = true;

    /// <summary>Schließt den Hilfe-Dialog zu den effektiv erkannten Server-Fähigkeiten.</summary>
    private void CloseCapabilitiesPopup()
        => showCapabilitiesPopup = false;

    /// <summary>Schließt den Hilfe-Dialog zu den erkannten Server-Fähigkeiten.</summary>
    private Task CloseCapabilitiesPopupAsync()
    {
        // Lets the synchronous close method be used where a `Task`-returning callback is expected.
        CloseCapabilitiesPopup();
        return Task.CompletedTask;
    }

    /// <summary>Öffnet den Detailfehler-Dialog mit einem vollständigen Fehlertext.</summary>
    private void OpenDetailsPopup(string title, string? text)
    {
        detailsPopupTitle = title;
        // Null text becomes empty and the rest is trimmed, so the popup never holds null.
        detailsPopupText = (text ?? string.Empty).Trim();
        showDetailsPopup = true;
    }

    /// <summary>Schließt den Detailfehler-Dialog.</summary>
    private void CloseDetailsPopup()
        => showDetailsPopup = false;

    /// <summary>Schließt den Detailfehler-Dialog.</summary>
    private Task CloseDetailsPopupAsync()
    {
        // Lets the synchronous close method be used where a `Task`-returning callback is expected.
        CloseDetailsPopup();
        return Task.CompletedTask;
    }

    /// <summary>Kopiert die aktuell angezeigten Fehlerdetails in die Zwischenablage.</summary>
    private async Task CopyDetailsToClipboardAsync()
    {
        // Blank details return early, so nothing is copied and no success toast appears.
        if (string.IsNullOrWhiteSpace(detailsPopupText))
            return;

        await Clipboard.WriteTextAsync(detailsPopupText);
        Toast.ShowSuccess("Fehlerdetails erfolgreich in Zwischenablage kopiert.");
    }

    /// <summary>Liefert eine kurze Zusammenfassung des aktuell konfigurierten Proxy-Zustands.</summary>
    private string GetCurrentProxySummary()
    {
        // Producer hosting and the other protocols keep separate proxy fields. Only the
        // non-producer summary includes the proxy type.
        if (!IsProducerHosting)
        {
            if (!Model.UseProxy)
                return "Kein Proxy konfiguriert";

            // Uses the enum description, or the raw name when none exists. For example: "<type>:
            // proxy.local:3128".
            return $"{Model.ProxyType.GetEnumDescription(rawIfNoDescription: true) ?? Model.ProxyType.ToString()}: {Model.ProxyName}:{Model.ProxyPort}";
        }

        // The producer-hosting summary reads only the `ProducerHosting*` proxy fields.
        if (!Model.ProducerHostingUseProxy)
            return "Kein Proxy konfiguriert";

        return $"{Model.ProducerHostingProxyName}:{Model.ProducerHostingProxyPort}";
    }

    /// <summary>Aktiviert oder deaktiviert das FTPS-Clientzertifikat.</summary>
    private void ToggleUseFtpsCertificate(bool value)
    {
        // The flag is always stored. The path and passphrase are cleared only when the option is
        // turned off.
        Model.UseFtpsCertificate = value;

        // Turning the option off clears the key path and passphrase, so none are left behind.
        if (!value)
        {
            Model.FtpsKeyFilePath = string.Empty;
            Model.FtpsKeyFilePassphrase = string.Empty;
        }
    }

    /// <summary>Aktiviert oder deaktiviert die SSH-Privatschlüssel-Anmeldung.</summary>
    private void ToggleUseSftpPrivateKey(bool value)
    {
        // The flag is always stored. The key fields are cleared only when the option is turned
        // off.
        Model.UseSftpPrivateKey = value;

        // Turning the option off clears both the linked and imported key forms, so a later enable
        // starts empty.
        if (!value)
        {
            Model.SftpKeyFilePath = string.Empty;
            Model.SftpKeyFilePassphrase = string.Empty;
            Model.SftpImportedKeyFileName = string.Empty;
            Model.SftpImportedKeyFileContent = null;
        }
    }

    /// <summary>Setzt oder entfernt eine TLS-Version am Modell.</summary>
    private void ToggleTlsVersion(FtpProtocol.TlsVersion version, bool isSelected)
    {
        // The bit is set with OR or cleared with AND-NOT, so other selected versions stay as they
        // are.
        var normalized = normalizeTlsVersion(Model.TlsVersion);
        normalized = isSelected
            ? normalized | version
            : normalized & ~version;
        Model.TlsVersion = normalized;

        // Selecting SSL3 also enables deprecated SSL versions. Deselecting SSL3 does not turn that
        // setting off.
        if (version == FtpProtocol.TlsVersion.SSL3 && isSelected)
            Model.AllowDeprecatedSslVersions = true;
    }

    /// <summary>Liefert zurück, ob die angegebene TLS-Version aktuell ausgewählt ist.</summary>
    private bool IsTlsVersionSelected(FtpProtocol.TlsVersion version)
        => normalizeTlsVersion(Model.TlsVersion).HasFlag(version);

    /// <summary>Gibt für die UI den angezeigten Schlüsseldateinamen zurück.</summary>
    private string GetDisplayedSftpKeyFile()
    {
        // An imported key with non-empty content takes precedence over a linked path for display.
        if (Model.SftpImportedKeyFileContent != null && Model.SftpImportedKeyFileContent.Length > 0)
            return Model.SftpImportedKeyFileName + " (importiert)";

        return Model.SftpKeyFilePath;
    }


    /// <summary>Merkt sich die aktuell gültigen Producer-Hosting-Zugangsdaten bis ein lokaler Cleanup-Aufruf abgeschlossen ist.</summary>
    private (string UserName, string Password) captureProducerHostingCredentials()
        => (
            Project.SettingsGeneral.NorvoFenOnlineModulesUserName,
            Project.SettingsGeneral.NorvoFenOnlineModulesPassword);

    /// <summary>Setzt die Producer-Hosting-Zugangsdaten wieder auf den gemerkten Wert zurück.</summary>
    private void restoreProducerHostingCredentials((string UserName, string Password) snapshot)
    {
        Project.SettingsGeneral.NorvoFenOnlineModulesUserName = snapshot.UserName;
        Project.SettingsGeneral.NorvoFenOnlineModulesPassword = snapshot.Password;
    }

    /// <summary>Erstellt aus den aktuellen Proxy-Eingaben einen expliziten WebProxy für Producer-Hosting.</summary>
    private System.Net.WebProxy createProducerHostingWebProxy()
    {
        // A port of 0 or less falls back to 8080. The host name is trimmed before the URI is
        // built.
        var uri = new UriBuilder("http",
            Model.ProducerHostingProxyName.Trim(),
            Model.ProducerHostingProxyPort > 0 ? Model.ProducerHostingProxyPort : 8080).Uri;

        // The proxy created here carries credentials only when a user name is entered. The user
        // name is trimmed; the password is used as entered.
        var proxy = new WebProxy(uri);
        if (!string.IsNullOrWhiteSpace(Model.ProducerHostingProxyUserName))
            proxy.Credentials = new NetworkCredential(Model.ProducerHostingProxyUserName.Trim(), Model.ProducerHostingProxyPassword);

        return proxy;
    }

    /// <summary>Zeigt eine einfache Warnmeldung in der gewohnten MessageBox-Komponente.</summary>
    private async Task showSimpleWarningAsync(string text)
    {
        // Every validation warning uses this one caption and a single OK button.
        await MessageBoxComponentHelper.ShowMessageBox(
            Modal,
            Swal,
            new MessageBoxComponentInformation
            {
                Caption = "Veröffentlichungsziel konfigurieren",
                Text = text,
                Buttons = MessageBoxButtons.OK,
                Icon = MessageBoxIcon.Warning,
                DefaultButton = MessageBoxDefaultButton.Button1
            });
    }

    /// <summary>
    /// The expression is compiled to read the current value. The same expression then identifies
    /// the field for the message.
    /// </summary>
    private bool requireText(System.Linq.Expressions.Expression<Func<string?>> accessor, string message)
    {
        // A value that is null, empty or only whitespace counts as missing.
        var value = accessor.Compile().Invoke();
        if (!string.IsNullOrWhiteSpace(value))
            return true;

        // If `messageStore` is null, no message is recorded, but the method still returns false.
        addValidationMessage(accessor, message);
        return false;
    }

    /// <summary>
    /// The value is passed separately. The accessor only names the field that gets the message.
    /// </summary>
    private bool requirePositiveNumber(System.Linq.Expressions.Expression<Func<int>> accessor, int value, string message)
    {
        // Zero and negative numbers both fail, so 0 gets the same message as -1.
        if (value > 0)
            return true;

        addValidationMessage(accessor, message);
        return false;
    }

    /// <summary>
    /// Clears the stored field messages and hides the summary together, so they do not get out of
    /// step.
    /// </summary>
    private void clearValidationMessages()
    {
        messageStore?.Clear();
        showValidationSummary = false;
    }

    /// <summary>
    /// Does nothing when there is no `messageStore`. Otherwise the message is tied to the field the
    /// expression points to.
    /// </summary>
    private void addValidationMessage<TValue>(System.Linq.Expressions.Expression<Func<TValue>> accessor, string message)
    {
        if (messageStore is null)
            return;

        var field = FieldIdentifier.Create(accessor);
        messageStore.Add(field, message);
    }

    /// <summary>
    /// `Distinct` removes repeated enum values, so members that share a number appear once. Each
    /// label is the description or, if none exists, the name.
    /// </summary>
    private static IReadOnlyList<EnumOption<TEnum>> createEnumOptions<TEnum>() where TEnum : struct, Enum
        => Enum.GetValues<TEnum>().Distinct().Select(value => new EnumOption<TEnum>(value.GetEnumDescription(rawIfNoDescription: true) ?? value.ToString(), value)).ToArray();

    /// <summary>
    /// `Unknown` and `NoTLS` are left out, so only real versions are offered as choices.
    /// </summary>
    private static IReadOnlyList<TlsVersionOption> createTlsVersionOptions()
        => Enum.GetValues<FtpProtocol.TlsVersion>()
            .Where(value => value != FtpProtocol.TlsVersion.Unknown && value != FtpProtocol.TlsVersion.NoTLS)
            .Select(value => new TlsVersionOption(value.GetEnumDescription(rawIfNoDescription: true) ?? value.ToString(), value))
            .ToArray();

    /// <summary>
    /// Returns its input as is. Both `ToggleTlsVersion` and `IsTlsVersionSelected` read the model
    /// value through it.
    /// </summary>
    private static FtpProtocol.TlsVersion normalizeTlsVersion(FtpProtocol.TlsVersion value)
        => value;


    /// <summary>
    /// Blank input gives only the prefix "ftp.".
    /// </summary>
    private static string deduceServerName(string? wwwAddress)
    {
        if (string.IsNullOrWhiteSpace(wwwAddress))
            return "ftp.";

        var value = wwwAddress.Trim();
        if (value.StartsWith("http://www.", StringComparison.OrdinalIgnoreCase))
            value = "ftp." + value[11..];
        else if (value.StartsWith("https://www.", StringComparison.OrdinalIgnoreCase))
            value = "ftp." + value[12..];
        else if (value.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            value = "ftp." + value[7..];
        else if (value.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            value = "ftp." + value[8..];
        else if (value.StartsWith("www.", StringComparison.OrdinalIgnoreCase))
            value = "ftp." + value[4..];
        else
            value = "ftp." + value;

        // Everything from the first slash on is cut, which turns "ftp.example.com/path" into
        // "ftp.example.com".
        var slashIndex = value.IndexOf('/');
        return slashIndex >= 0 ? value[..slashIndex] : value;
    }

    /// <summary>
    /// `FileCopy` gets an empty folder. Every other protocol starts at the remote root "/".
    /// </summary>
    private static string defaultFolderFor(WebPublishingProtocolType protocol)
        => protocol switch
        {
            WebPublishingProtocolType.FileCopy => string.Empty,
            _ => "/"
        };

    /// <summary>
    /// Protocols not listed here, such as `FileCopy`, get port 0.
    /// </summary>
    private static int defaultPortFor(WebPublishingProtocolType protocol)
        => protocol switch
        {
            WebPublishingProtocolType.FtpExplicitSsl => 21,
            WebPublishingProtocolType.FtpNormal => 21,
            WebPublishingProtocolType.Sftp => 22,
            _ => 0
        };

    /// <summary>
    /// `FileCopy` and producer hosting always get 0, whatever port was set before.
    /// </summary>
    private static int normalizePortForProtocolChange(WebPublishingProtocolType previousProtocol, WebPublishingProtocolType newProtocol, int currentPort)
    {
        if (newProtocol is WebPublishingProtocolType.FileCopy or WebPublishingProtocolType.ProducerOnlineServiceModules)
            return 0;

        // Innerhalb derselben Protokollfamilie bleibt die vom Nutzer gewählte Portnummer in der Auswahl erhalten.
        if (previousProtocol == newProtocol)
            return currentPort > 0 ? currentPort : defaultPortFor(newProtocol);

        // Between FTP and FTPS a port set by the user is kept. For example, `FtpNormal` on 2121
        // switched to `FtpExplicitSsl` stays 2121, while a port of 0 becomes 21.
        if (isFtpOrFtps(previousProtocol) && isFtpOrFtps(newProtocol))
            return currentPort > 0 ? currentPort : defaultPortFor(newProtocol);

        // Any other switch resets the port to the default. For example, `FtpNormal` on 2121
        // switched to `Sftp` becomes 22.
        return defaultPortFor(newProtocol);
    }

    private static bool isFtpOrFtps(WebPublishingProtocolType protocol)
        => protocol is WebPublishingProtocolType.FtpNormal or WebPublishingProtocolType.FtpExplicitSsl;

    /// <summary>
    /// The server name is trimmed, so entries that differ only in outer spaces map to the same key.
    /// The comparison is still case-sensitive.
    /// </summary>
    private static string getServerFolderChangeKey(string serverName)
        => (@"everChangedFtpFolder-" + serverName.Trim());


    /// <summary>
    /// Always returns exactly one leading slash and no trailing slash. For example, " /a/b/ "
    /// becomes "/a/b", and null becomes "/".
    /// </summary>
    private static string normalizeRemoteFolderPath(string? path)
        => string.IsNullOrWhiteSpace(path) ? "/" : "/" + path.Trim().Trim('/');

    /// <summary>
    /// Shows only the last path segment. For example, "a/b/" becomes "/a/b" and is shown as "b".
    /// The root stays "/".
    /// </summary>
    private static string getRemoteFolderDisplayName(string? folderPath)
    {
        var normalized = normalizeRemoteFolderPath(folderPath);
        if (normalized == "/")
            return "/";

        var trimmed = normalized.Trim('/');
        var lastSlashIndex = trimmed.LastIndexOf('/');
        return lastSlashIndex >= 0 ? trimmed[(lastSlashIndex + 1)..] : trimmed;
    }

}
