/*
 * Collects diagnostic facts about the running application, licence, culture, display scaling and,
 * when a project is loaded, the current web project into plain-text "Name: value" lines. GetText
 * appends each pair through appendPair in a fixed order. Dates are formatted by makeDateAndAgo and
 * flags by makeBool. The MainHost given to the constructor supplies the UI language and the
 * project.
 */
using System;
using System.Diagnostics;
using System.Text;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using CultureInfo = System.Globalization.CultureInfo;

namespace NorvoFen.Main.Program.SupportInformation;

internal class SupportInformationCollector
{
    /// <summary>
    /// Read on every GetText call, so the text reflects the host's state at the moment of the call.
    /// </summary>
    private MainHost _host;

    public SupportInformationCollector(MainHost host)
    {
        this._host = host;
    }

    public string GetText()
    {
        var sb = new StringBuilder();

        appendPair(sb, "Titel", RuntimeBaseConfiguration.ApplicationTitle);
        appendPair(sb, "Version", ProducerAssemblyInformation.ApplicationBuildVersion.ToString());
        appendPair(sb, "Versionsname", LicenseManager.Instance.CurrentVersionName);
        appendPair(sb, "PC-ID", LicenseManager.Instance.CurrentHardwareID);
        appendPair(sb, "Prozess-ID", Process.GetCurrentProcess().Id.ToString());
        appendPair(sb, "Bitness", Environment.Is64BitProcess ? "64-Bit" : "32-Bit");
        appendPair(sb, "Datum", makeDateAndAgo(ProducerAssemblyInformation.ApplicationBuildDate));

        appendPair(sb, "Lizenz", LicenseManager.Instance.CurrentKey);

        // Localization
        appendPair(sb, "Sprache", _host.UsedUILanguage2);
        appendPair(sb, "Kultur", CultureInfo.CurrentCulture.Name);
        appendPair(sb, "UI-Kultur", CultureInfo.CurrentUICulture.Name);

        appendPair(sb, "Letztes Content-Update", makeDateAndAgo(SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate));

        // Desktop / UI environment
        appendPair(sb, "DPI-Skalierungsfaktor", NorvoFen.ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(System.Windows.Forms.Form.ActiveForm).ToString(CultureInfo.CurrentCulture));

        // Project details are written only for a loaded project. Otherwise a single "Web-Projekt:
        // (keines)" line is written.
        if (_host.Project.IsLoaded)
        {
            appendPair(sb, "Web-Projekt", _host.Project.BaseFolderPath?.FullName);
            // Optional project info
            var templateName = _host.Project.SettingsDynamic["CreatedWithProjectTemplate"]?.ToString();
            // A null or empty template name is shown as a dash instead of an empty value.
            appendPair(sb, "Projektvorlage", string.IsNullOrEmpty(templateName) ? "—" : templateName);

            appendPair(sb, "Datenbank-Typ", _host.Project.DatabaseInformation?.DatabaseType.ToString() ?? "—");
            appendPair(sb, "Web-Adresse", _host.Project.SettingsGeneral.WwwAddressWithProtocol);

            // Layout
            appendPair(sb, "Layout", _host.Project.SettingsLayout.LayoutFolderName);
            // Reports only whether GetLayout returns an object, shown as "Ja" or "Nein".
            appendPair(sb, "Layout vorhanden", makeBool(_host.Project.GetLayout(false) != null));

            // Page Variant
            appendPair(sb, "Variante", _host.Project.SettingsLayout.VariantFolderName);
            appendPair(sb, "Variante vorhanden", makeBool(_host.Project.GetVariant(true) != null));


            // Statistics are gathered only inside this branch, for the project that is currently
            // loaded.
            var statistics = new WebProjectStatistics(_host.Project, false);

            // Counts use the invariant culture so their digits do not depend on the user's
            // settings.
            appendPair(sb, "Gesamtanzahl Seiten", statistics.TotalPagesCount.ToString(CultureInfo.InvariantCulture));
            appendPair(sb, "Anzahl inaktiver Seiten", statistics.InactivePagesCount.ToString(CultureInfo.InvariantCulture));
            appendPair(sb, "Anzahl aktiver Seiten", statistics.ActivePagesCount.ToString(CultureInfo.InvariantCulture));
            appendPair(sb, "Anzahl Bilder", statistics.ImageAssetsCount.ToString(CultureInfo.InvariantCulture));
            appendPair(sb, "Anzahl Dateien", statistics.FileAssetsCount.ToString(CultureInfo.InvariantCulture));
            appendPair(sb, "Zuletzt geändert", makeDateAndAgo(statistics.LastModifiedDate));
            appendPair(sb, "Zuletzt veröffentlicht", makeDateAndAgo(statistics.LastPublishedDate));
        }
        else
        {
            appendPair(sb, "Web-Projekt", "(keines)");
        }

        return sb.ToString().Trim();        // Text-Ausgabe ohne überflüssige Leerzeichen 
    }

    /// <summary>
    /// Renders a flag in the same German wording as the labels.
    /// </summary>
    private static string makeBool(bool p0)
    {
        return p0 ? "Ja" : "Nein";
    }

    /// <summary>
    /// Any date before the year 2000, including DateTime.MinValue for an unset value, prints as a
    /// dash. Other dates use the culture's short date and time, followed by a relative text from
    /// FormatAgo in parentheses.
    /// </summary>
    private static string makeDateAndAgo(DateTime p0)
    {
        return p0 < new DateTime(2000, 01, 01) ? "—" : $"{p0:g} ({p0.FormatAgo(true)})";
    }

    /// <summary>
    /// Every pair ends with a line break. A null value yields "name: " because interpolation writes
    /// null as empty text.
    /// </summary>
    private static void appendPair(StringBuilder sb, string name, string value)
    {
        sb.AppendLine($"{name}: {value}");
    }

}
