using System;
using System.Windows.Forms;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;
using NorvoFen.RuntimeGui.MiscTools;

namespace NorvoFen.Main.ProjectUpgrading
{
	/// <summary>
	/// Prüft ein eben geladenes Webprojekt auf Funktionen, die die lizenzierte Version des Programms
	/// nicht enthält: ein Projekt, das seine Inhalte auf einem SQL Server hält, braucht eine Version
	/// mit SQL-Server-Projekten. Ein solches Projekt wird nicht bearbeitet; <see cref="Check"/> wirft,
	/// und der Aufrufer schließt das Projekt wieder.
	/// </summary>
	internal sealed class WrongVersionFeaturesChecker
	{
		private readonly WebProject _project;

		public WrongVersionFeaturesChecker(WebProject project)
		{
			_project = project ?? throw new ArgumentNullException(nameof(project));
		}

		public void Check()
		{
			if (_project.DatabaseInformation is SqlServerProjectDatabaseInformation &&
				!LicenseManager.Instance.HasFeature(FeatureTypes.FeatureSqlServeProjects))
			{
				throw new MessageBoxException(
					$"Das Webprojekt „{_project.BaseFolderPath?.FullName}“ hält seine Inhalte auf einem SQL Server. " +
					"Projekte auf einem SQL Server sind in Ihrer Version von NorvoFen nicht enthalten.",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
		}
	}
}
