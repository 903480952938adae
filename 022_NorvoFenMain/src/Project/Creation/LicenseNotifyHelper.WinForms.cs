using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.Main.Project.Creation
{
	public static partial class LicenseNotifyHelper
	{
		/// <summary>
		/// Zeigt die Hinweismeldung in einem Meldungsfenster der WinForms-Dialoge an (der Text wie bei
		/// <see cref="NotifyLicenseAsync"/>).
		/// </summary>
		public static void NotifyLicense(IWin32Window owner, InfoMode mode, MinimumLayoutLicense license)
		{
			MainHost.Instance.MessageBoxShow(
				owner ?? MainHost.GetIntelligentActiveForm(),
				BuildLicenseUpgradeText(mode, license) + ".",
				RuntimeBaseConfiguration.ApplicationTitle,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information);
		}
	}
}
