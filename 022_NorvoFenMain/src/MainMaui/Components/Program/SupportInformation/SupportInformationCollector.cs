using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeApp;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using System.Globalization;

namespace NorvoFen.Main.MainMaui.Components.Program.SupportInformation;

/// <summary>
/// Helper bzw Collector für die Support-Informationen
/// </summary>
internal class SupportInformationCollector
{
	/// <summary>
	/// Das Host-Objekt
	/// </summary>
	private MainHost _host;

	/// <summary>
	/// Ctor
	/// </summary>
	public SupportInformationCollector(MainHost host)
	{
		this._host = host;
	}

	/// <summary>
	/// Generiert den Text (Spezifikation -> Support-Informationen (2023-03-16):
	/// 
	/// Ausgabe:
	///
	///	• Titel: NorvoFen Desktop
	///	• Version: 16.0.5
	///	• Versionsname: 2023BA
	///	• PC-ID: &lt;Hardware-ID&gt;
	///	• Prozess-ID: 16708
	///	• Bitness: 64-Bit
	///	• Datum: 07.02.23 16:00
	///	• Lizenz: <Lizenzinformation>
	///	• Sprache: Deutsch / Englisch
	///	• Kultur: Deutsch (Deutschland) / en-US
	///	• UI-Kultur: Deutsch (Deutschland) / en-US
	///	• Letztes Content-Update: 17.02.23 09:33
	///	• DPI-Skalierungsfaktor: 1,2500
	///
	///	• Web-Projekt: C:\Users\...\Downloads\xxxx
	///	• Projektvorlage: Standard:Slide
	///	• Datenbank-Typ: SQLite
	///	• Web-Adresse: http://localhost:9000/
	///	• Layout: D:\...
	///	• Layout vorhanden: Ja
	///	• Variante: Ausweichvariante #1
	///	• Variante vorhanden: Ja
	///	• Gesamtanzahl Seiten: 74
	///	• Anzahl inaktiver Seiten: 20
	///	• Anzahl aktiver Seiten: 54
	///	• Anzahl Bilder: 121
	///	• Anzahl Dateien: 43
	///	• Zuletzt geändert: 17.02.23 13:29 (2 Tagen, 4 Stunden zurück)
	///	• Zuletzt veröffentlicht: 09.02.23 11:53 (8 Tagen, 5 Stunden zurück)
	///
	/// </summary>
	public string GetText()
	{
		// Builds one "Name: Value" line per entry; the project lines are added only when a project
		// is loaded, otherwise a single "(keines)" line stands in for them.
		var sb = new StringBuilder();

		appendPair(sb, "Titel", RuntimeBaseConfiguration.ApplicationTitle);
		appendPair(sb, "Version", ProducerAssemblyInformation.ApplicationBuildVersion.ToString());
		appendPair(sb, "Versionsname", LicenseManager.Instance.CurrentVersionName);
		appendPair(sb, "PC-ID", LicenseManager.Instance.CurrentHardwareID);
		// The process ID is formatted with the current culture here, while the page counts below
		// use the invariant culture.
		appendPair(sb, "Prozess-ID", Process.GetCurrentProcess().Id.ToString());
		appendPair(sb, "Bitness", Environment.Is64BitProcess ? "64-Bit" : "32-Bit");
		appendPair(sb, "Datum", makeDateAndAgo(ProducerAssemblyInformation.ApplicationBuildDate));
		appendPair(sb, "Lizenz", LicenseManager.Instance.CurrentKey);
		appendPair(sb, "Sprache", this._host.UsedUILanguage2);
		appendPair(sb, "Kultur", CultureInfo.CurrentCulture.Name);
		appendPair(sb, "UI-Kultur", CultureInfo.CurrentUICulture.Name);
		appendPair(sb, "Letztes Content-Update", makeDateAndAgo(SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate));
		// The DPI factor is measured on Form.ActiveForm and printed in the current culture, for
		// example "1,2500" under German settings.
		appendPair(sb, "DPI-Skalierungsfaktor", HighDpiFormCalculationHelper.DpiScaleFactor(Form.ActiveForm).ToString(CultureInfo.CurrentCulture));
		//----
		if (this._host.Project.IsLoaded)
		{
			appendPair(sb, "Web-Projekt", this._host.Project.BaseFolderPath?.FullName);
			// A missing or empty template setting shows as "—", so the line never appears blank.
			var projectTemplateName = this._host.Project.SettingsDynamic["CreatedWithProjectTemplate"]?.ToString();
			appendPair(sb, "Projektvorlage", string.IsNullOrEmpty(projectTemplateName) ? "—" : projectTemplateName);
			appendPair(sb, "Datenbank-Typ", this._host.Project.DatabaseInformation?.DatabaseType.ToString() ?? "—");
			appendPair(sb, "Web-Adresse", this._host.Project.SettingsGeneral.WwwAddressWithProtocol);
			appendPair(sb, "Layout", this._host.Project.SettingsLayout.LayoutFolderName);
			// Layout and variant presence are checked separately from their folder names, so a
			// configured but missing folder shows up as "Nein".
			appendPair(sb, "Layout vorhanden", makeBool(this._host.Project.GetLayout(false) != null));
			appendPair(sb, "Variante", this._host.Project.SettingsLayout.VariantFolderName);
			appendPair(sb, "Variante vorhanden", makeBool(this._host.Project.GetVariant(true) != null));
			var st = new WebProjectStatistics(this._host.Project);
			appendPair(sb, "Gesamtanzahl Seiten", st.TotalPagesCount.ToString(CultureInfo.InvariantCulture));
			appendPair(sb, "Anzahl inaktiver Seiten", st.InactivePagesCount.ToString(CultureInfo.InvariantCulture));
			appendPair(sb, "Anzahl aktiver Seiten", st.ActivePagesCount.ToString(CultureInfo.InvariantCulture));
			appendPair(sb, "Anzahl Bilder", st.ImageAssetsCount.ToString(CultureInfo.InvariantCulture));
			appendPair(sb, "Anzahl Dateien", st.FileAssetsCount.ToString(CultureInfo.InvariantCulture));
			var dateModified = st.LastModifiedDate;
			appendPair(sb, "Zuletzt geändert", makeDateAndAgo(dateModified));
			var dateLastPublished = st.LastPublishedDate;
			appendPair(sb, "Zuletzt veröffentlicht", makeDateAndAgo(dateLastPublished));
		}
		else
		{
			appendPair(sb, "Web-Projekt", "(keines)");
		}
		//----
		return sb.ToString().Trim();
	}

	/// <summary>
	/// Gets the true/false representation
	/// </summary>
	private static string makeBool(bool p0)
	{
		if (p0)
		{
			return "Ja";
		}
		else
		{
			return "Nein";
		}
	}

	/// <summary>
	/// Gets the users view of the date and ago
	/// </summary>
	private static string makeDateAndAgo(DateTime p0)
	{
		// Any date before 1 January 2000, including DateTime.MinValue, is treated as never set and
		// printed as "—" with no "ago" part.
		if (p0 < new DateTime(2000, 1, 1))
		{
			return "—";
		}
		else
		{
#pragma warning disable format
		// The "g" format uses the current culture, e.g. "17.02.23 13:29" under German settings,
		// followed by the relative age in brackets.
		return $"{p0:g} ({FormattingHelperLanguageAware.FormatAgo(p0, true)})";
#pragma warning restore format
		}
	}

	/// <summary>
	/// Add a pair to the `sb` variable
	/// </summary>
	private static void appendPair(StringBuilder sb, string name, string value)
	{
		// AppendLine puts a line break after every pair, and a null value becomes an empty text
		// after the colon.
		sb.AppendLine($"{name}: {value}");
	}
}
