using System.ComponentModel;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.Main.Project.Creation
{
	/// <summary>
	/// Klasse ist eine Hilfsklasse zur Anzeige von Hinweisdialogen, die über
	/// erweiterte Funktionen der Designs bzw. von Layouts informieren, die in höheren
	/// Lizenzstufen aufgeschlossen sind.
	/// </summary>
	public static partial class LicenseNotifyHelper
	{
		#region Unterstützte Modi

		/// <summary>
		/// Enum-Konstanten, die den Typ der Information beschreibt.
		/// </summary>
		public enum InfoMode
		{
			/// <summary>
			/// Es geht um Designs.
			/// </summary>
			[Description("Design")]
			Design,
			/// <summary>
			/// Es geht um Layouts.
			/// </summary>
			[Description("Layout")]
			Layout,
		}
		#endregion

		#region NotifyLicense

		/// <summary>
		/// Zeigt übergebene Hinweismeldung an.
		/// </summary>
		/// <param name="modal">Modal-Service für den Blazored-Dialog.</param>
		/// <param name="swal">Async SweetAlert-Service für den Bestätigungs-Dialog.</param>
		/// <param name="mode">Modus.</param>
		/// <param name="license">Betroffene Mindest-Lizenzstufe.</param>
		public static async Task NotifyLicenseAsync(IModalService modal, IAsyncSweetAlertService swal, InfoMode mode, MinimumLayoutLicense license)
		{
			await LicenseUpgradeNotificationHelper.ShowUpgradeInformationAsync(
				modal, swal, BuildLicenseUpgradeText(mode, license));
		}

		/// <summary>
		/// Zeigt die Hinweismeldung in einem Fenster des Formulars (ohne Blazor-Dialog) an.
		/// </summary>
		public static void NotifyLicense(System.Windows.Forms.IWin32Window owner, InfoMode mode, MinimumLayoutLicense license)
		{
			LicenseUpgradeNotificationHelper.ShowUpgradeInformationFallback(owner, BuildLicenseUpgradeText(mode, license));
		}
		#endregion

		#region buildMessageText

		/// <summary>
		/// Baut für den übergebenen Modus bzw. die übergebene Lizenzstufe den darzustellenden Text zusammen.
		/// </summary>
		/// <param name="mode">Modus.</param>
		/// <param name="license">Betroffene Lizenzstufe.</param>
		/// <returns>Text.</returns>
		public static string BuildLicenseUpgradeText(InfoMode mode, MinimumLayoutLicense license)
		{
			// Both parts come from the enum Description attributes, so renaming an enum member
			// does not change the text, but changing its Description does.
			string nutzungsart = mode.GetEnumDescription(true);
			string lizenzart = license.GetEnumDescription(true);
			// For InfoMode.Design the sentence begins "Dieses Design ist in der"; the grammatical
			// gender of "Dieses" fits both Design and Layout, so a new mode may need other
			// wording.
			return $"Dieses {nutzungsart} ist in der {lizenzart}-Version von NorvoFen enthalten";
		}
		#endregion
	}
}
