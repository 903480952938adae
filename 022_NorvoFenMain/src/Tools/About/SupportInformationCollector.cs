/*
 * Builds a plain-text block of "name: value" lines that describes the running application, its
 * license, culture and display scaling. When the host has a loaded project, the block also gives
 * details of that project. GetText reads the host passed to the constructor and several static
 * singletons. It formats dates through makeDateAndAgo and booleans through makeBool, and writes
 * every line through appendPair. The finished text is trimmed, so the last line break is dropped.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using NorvoFen.LicensingV16;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.Main.Tools.About
{
	internal class SupportInformationCollector
	{
		/// <summary>
		/// Read on every GetText call, so the project details reflect whatever project the host
		/// holds at that moment.
		/// </summary>
		private MainHost host;

		public SupportInformationCollector(MainHost host)
		{
			this.host = host;
		}

		public string GetText()
		{
			var text = new StringBuilder();

			appendPair(text, "Titel", RuntimeBaseConfiguration.ApplicationTitle);
			appendPair(text, "Version", ProducerAssemblyInformation.ApplicationBuildVersion.ToString());
			appendPair(text, "Versionsname", LicenseManager.Instance.CurrentVersionName);
			appendPair(text, "PC-ID", LicenseManager.Instance.CurrentHardwareID);
			appendPair(text, "Prozess-ID", Process.GetCurrentProcess().Id.ToString());
			appendPair(text, "Bitness", Environment.Is64BitProcess ? "64-Bit" : "32-Bit");
			appendPair(text, "Datum", makeDateAndAgo(ProducerAssemblyInformation.ApplicationBuildDate));
			appendPair(text, "Lizenz", LicenseManager.Instance.CurrentKey);
			appendPair(text, "Sprache", this.host.UsedUILanguage2);
			appendPair(text, "Kultur", CultureInfo.CurrentCulture.Name);
			appendPair(text, "UI-Kultur", CultureInfo.CurrentUICulture.Name);
			appendPair(text, "Letztes Content-Update", makeDateAndAgo(SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate));
			// Formatted with the current culture, so the decimal separator follows the user's
			// locale, unlike the invariant page counts below.
			appendPair(text, "DPI-Skalierungsfaktor", ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(Form.ActiveForm).ToString(CultureInfo.CurrentCulture));

			// A null project and an unloaded project both take the else branch and print
			// "(keines)".
			if (this.host.Project?.IsLoaded ?? false)
			{
				appendPair(text, "Web-Projekt", this.host.Project.BaseFolderPath?.FullName);

				// A null entry and empty text both print as a dash.
				var templateName = this.host.Project.SettingsDynamic["CreatedWithProjectTemplate"]?.ToString();
				appendPair(text, "Projektvorlage", string.IsNullOrEmpty(templateName) ? "—" : templateName);
				// The ?? covers a null DatabaseInformation, which then prints as a dash.
				appendPair(text, "Datenbank-Typ", this.host.Project.DatabaseInformation?.DatabaseType.ToString() ?? "—");

				appendPair(text, "Web-Adresse", this.host.Project.SettingsGeneral.WwwAddressWithProtocol);

				appendPair(text, "Layout", this.host.Project.SettingsLayout.LayoutFolderName);
				// Only whether the lookup returned an object is reported; the layout itself is not
				// printed.
				appendPair(text, "Layout vorhanden", makeBool(this.host.Project.GetLayout(false) != null));
				appendPair(text, "Variante", this.host.Project.SettingsLayout.VariantFolderName);
				appendPair(text, "Variante vorhanden", makeBool(this.host.Project.GetVariant(true) != null));

				#region Web-Projekt-Statistik

				var stat = this.host.Project == null ? null : new WebProjectStatistics(this.host.Project, false);
				if (stat != null)
				{
					// Counts use InvariantCulture so this part of the text does not vary with the
					// user's culture.
					appendPair(text, "Gesamtanzahl Seiten", stat.TotalPagesCount.ToString(CultureInfo.InvariantCulture));
					appendPair(text, "Anzahl inaktiver Seiten", stat.InactivePagesCount.ToString(CultureInfo.InvariantCulture));
					appendPair(text, "Anzahl aktiver Seiten", stat.ActivePagesCount.ToString(CultureInfo.InvariantCulture));
					appendPair(text, "Anzahl Bilder", stat.ImageAssetsCount.ToString(CultureInfo.InvariantCulture));
					appendPair(text, "Anzahl Dateien", stat.FileAssetsCount.ToString(CultureInfo.InvariantCulture));
					appendPair(text, "Zuletzt geändert", makeDateAndAgo(stat.LastModifiedDate));
					appendPair(text, "Zuletzt veröffentlicht", makeDateAndAgo(stat.LastPublishedDate));
				}

				#endregion Web-Projekt-Statistik
			}
			else
			{
				appendPair(text, "Web-Projekt", "(keines)");
			}

			return text.ToString().Trim();
		}

		private static string makeBool(bool p0) => p0 ? "Ja" : "Nein";

		/// <summary>
		/// Dates before 1 January 2000 print as a dash, and DateTime.MinValue falls in that range.
		/// For example, a 1999 date gives "—", while a later date gives the short general date and
		/// time followed by the relative text in parentheses.
		/// </summary>
		private static string makeDateAndAgo(DateTime p0)
		{
			return p0 < new DateTime(2000, 01, 01) ? "—" : string.Format("{0:g} ({1})", p0, FormattingHelperLanguageAware.FormatAgo(p0, true));
		}

		private static void appendPair(StringBuilder sb, string name, string value)
		{
			// AppendLine adds Environment.NewLine after each pair, which is why GetText trims the
			// final result.
			sb.AppendLine($"{name}: {value}");
		}
	}
}
