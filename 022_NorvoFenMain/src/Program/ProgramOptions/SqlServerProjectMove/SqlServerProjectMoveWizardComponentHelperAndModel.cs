using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.Data.SqlClient;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Data;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove;

/// <summary>
/// Stellt komfortable Extension-Methoden für den SqlServerProjectMoveWizardComponent-Wizard bereit.
/// </summary>
public static class SqlServerProjectMoveWizardComponentHelper
{
	/// <summary>
	/// Zeigt den SqlServerProjectMoveWizardComponent mit internem Zustandsobjekt an.
	/// </summary>
	public static async Task<ModalResult> ShowSqlServerProjectMoveWizardComponent(this IModalService modal)
	{
		// The whole show-and-wait sequence runs inside the guard, so the guard stays active until
		// the dialog has closed and its result is available.
		return await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
		{
			var modalOptions = new ModalOptions
			{
				UseCustomLayout = true
			};

			var parameters = new ModalParameters();

			// The title is empty and no parameters are passed; the custom layout draws the whole
			// dialog, and the component builds its own state.
			var modalReference = modal.Show<SqlServerProjectMoveWizardComponent>(string.Empty, parameters, modalOptions);
			// Completes only when the dialog is closed; the caller gets the modal result
			// unchanged.
			var r = await modalReference.Result;

			return r;
		});
	}
}

/// <summary>
/// Haelt den internen Zustand des SqlServerProjectMoveWizard-Componentes.
/// </summary>
public sealed class SqlServerProjectMoveWizardComponentModel
{
	/// <summary>
	/// Aktueller, typisierter Zustand des SqlServerProjectMoveWizardComponent-Zustandsautomaten.
	/// </summary>
	public SqlServerProjectMoveWizardComponentStateMachineState CurrentState { get; set; }

	/// <summary>
	/// Aktuelle Quell-Datenbankart.
	/// </summary>
	public WebDatabaseType? SourceDatabaseType { get; set; }

	/// <summary>
	/// Aktueller Quell-Connection-String.
	/// </summary>
	public SmartConnectionString SourceConnectionString { get; set; }

	/// <summary>
	/// Gibt an, ob SQL-Server als SqlCe-Ersatz angeboten werden darf.
	/// Bisher ist das ausschliesslich bei SqlCe-Quellen der Fall.
	/// </summary>
	public bool AllowSqlServer { get; set; }

	/// <summary>
	/// Ziel-Datenbankart.
	/// </summary>
	public SqlServerProjectMoveTargetType TargetType { get; set; }

	/// <summary>
	/// Verwendete Authentifizierung.
	/// </summary>
	public SqlServerProjectMoveAuthenticationType AuthenticationType { get; set; }

	/// <summary>
	/// Servername bzw. Adresse des SQL Servers.
	/// </summary>
	public string ServerName { get; set; } = string.Empty;

	/// <summary>
	/// Benutzername für SQL Login.
	/// </summary>
	public string UserName { get; set; } = string.Empty;

	/// <summary>
	/// Passwort für SQL Login.
	/// </summary>
	public string Password { get; set; } = string.Empty;

	/// <summary>
	/// Zu verwendende Datenbank.
	/// </summary>
	public string DatabaseName { get; set; } = string.Empty;

	/// <summary>
	/// Gibt an, ob gerade Server geladen werden.
	/// </summary>
	public bool IsLoadingServers { get; set; }

	/// <summary>
	/// Gibt an, ob gerade Datenbanken geladen werden.
	/// </summary>
	public bool IsLoadingDatabases { get; set; }

	/// <summary>
	/// Gibt an, ob gerade eine Datenbank angelegt wird.
	/// </summary>
	public bool IsCreatingDatabase { get; set; }

	/// <summary>
	/// Fehlertext beim Anlegen.
	/// </summary>
	public string NewDatabaseErrorText { get; set; }

	/// <summary>
	/// Im Moment verfügbare Servernamen.
	/// </summary>
	public List<string> ServerNames { get; } = [];

	/// <summary>
	/// Im Moment verwendete Datenbanknamen.
	/// </summary>
	public List<string> DatabaseNames { get; } = [];

	/// <summary>
	/// Name einer neu zu erstellenden Datenbank.
	/// </summary>
	public string NewDatabaseName { get; set; } = string.Empty;

	/// <summary>
	/// Fortschrittstext für alle Statusanzeigen im SqlServerProjectMoveWizard.
	/// </summary>
	public string ProgressText { get; set; }

	/// <summary>
	/// Fehlertitel.
	/// </summary>
	public string ErrorTitle { get; set; }

	/// <summary>
	/// Fehlertext.
	/// </summary>
	public string ErrorText { get; set; }

	/// <summary>
	/// Technische Fehlerdetails.
	/// </summary>
	public string ErrorDetails { get; set; }

	/// <summary>
	/// Verarbeitungsexception für den Fehler-Text im Bestaetigungs-Control.
	/// </summary>
	public Exception ProcessingException { get; set; }

	/// <summary>
	/// Prüft, ob Windows oder SQL-Server-Authentifizierung aktiv ist.
	/// </summary>
	public bool IsSqlServerAuthentication => AuthenticationType == SqlServerProjectMoveAuthenticationType.SqlServer;

	/// <summary>
	/// Prüft, ob SQL-Server als Ziel gewählt werden kann.
	/// </summary>
	public bool CanSelectSqlServer => AllowSqlServer;

	/// <summary>
	/// Prüft, ob SqlCe als Ziel gewählt werden kann.
	/// </summary>
	public bool CanSelectSqlCe => SourceDatabaseType == WebDatabaseType.SqlServer;

	/// <summary>
	/// Prüft, ob im ersten Schritt ein gültiges Ziel gewählt wurde.
	/// </summary>
	public bool CanGoNextFromWelcome =>
		TargetType == SqlServerProjectMoveTargetType.SqlServer && CanSelectSqlServer ||
		TargetType == SqlServerProjectMoveTargetType.SqlCe && CanSelectSqlCe;

	/// <summary>
	/// Prüft, ob Serverliste und neue Datenbank angelegt werden können.
	/// </summary>
	public bool CanUseDatabaseCommands
	{
		get
		{
			// Windows authentication needs no user name; for SQL Server authentication an empty or
			// whitespace user name blocks the server list and database commands.
			return !string.IsNullOrWhiteSpace(ServerName) &&
				(AuthenticationType == SqlServerProjectMoveAuthenticationType.Windows ||
				 !string.IsNullOrWhiteSpace(UserName));
		}
	}

	/// <summary>
	/// Prüft, ob die SQL-Server-Verschiebung gestartet werden kann.
	/// </summary>
	public bool CanStartSqlServerMove => CanUseDatabaseCommands && !string.IsNullOrWhiteSpace(DatabaseName) && !IsTargetSameAsSourceSqlServerDatabase;

	/// <summary>
	/// Prüft, ob denselbe SQL Server und dieselbe Datenbank als Quelle und Ziel gewählt wurden.
	/// </summary>
	public bool IsTargetSameAsSourceSqlServerDatabase
	{
		get
		{
			// Any incomplete input counts as "not the same", so the validation text stays empty
			// until server, login and database name are all filled in.
			if (TargetType != SqlServerProjectMoveTargetType.SqlServer || SourceDatabaseType != WebDatabaseType.SqlServer || !CanUseDatabaseCommands || string.IsNullOrWhiteSpace(DatabaseName))
			{
				return false;
			}

			// Only reached for a SQL Server target over a SQL Server source with a usable server,
			// login and database name; the target settings include the database so the comparison
			// covers server and catalog together.
			return SqlServerProjectMoveService.IsSameSqlServerDatabase(SourceConnectionString, CreateConnectionStringBuilder(true));
		}
	}

	/// <summary>
	/// Liefert den aktuellen Validierungstext für die Zieldatenbank.
	/// </summary>
	public string TargetDatabaseValidationText
	{
		get
		{
			if (!IsTargetSameAsSourceSqlServerDatabase)
			{
				return null;
			}

			// Shown to the user; non-null exactly when the start check refuses because target and
			// source match.
			return "Die Ziel-Datenbank darf nicht identisch mit der aktuellen Quell-Datenbank sein.";
		}
	}

	/// <summary>
	/// Erstellt einen Connection-String.
	/// </summary>
	public SqlConnectionStringBuilder CreateConnectionStringBuilder(bool includeDatabase)
	{
		var b = new SqlConnectionStringBuilder
		{
			DataSource = ServerName.Trim()
		};

		if (includeDatabase && !string.IsNullOrWhiteSpace(DatabaseName))
		{
			// A blank database name leaves InitialCatalog unset, so the connection opens the
			// login's default database; this is how the server and database list commands connect.
			b.InitialCatalog = DatabaseName.Trim();
		}

		if (AuthenticationType == SqlServerProjectMoveAuthenticationType.Windows)
		{
			b.IntegratedSecurity = true;
		}
		else
		{
			// Set explicitly so the login fields always replace any integrated security flag.
			b.IntegratedSecurity = false;
			b.UserID = UserName.Trim();
			// The password is trimmed like the other fields, so leading or trailing spaces typed
			// by the user never reach the server.
			b.Password = Password.Trim();
		}

		return b;
	}

	/// <summary>
	/// Erstellt die MoveConfiguration für das SqlServer-Zielpersistenz-Factory.
	/// </summary>
	public RuntimeBusinessLogic.Webbing.Projects.Moving.IMoveConfiguration CreateSqlServerMoveConfiguration()
	{
		// The target connection always includes the database name, unlike the list commands.
		var cfg = new RuntimeBusinessLogic.Webbing.Projects.Moving.SqlServerMoveConfiguration();
		cfg.Initialize(CreateConnectionStringBuilder(true));

		return cfg;
	}

	/// <summary>
	/// Speichert Servername, Authentifizierung, Benutzername und zuletzt verwendete Datenbank.
	/// </summary>
	public void SaveSettings()
	{
		PersistanceHelper.SaveValue("SqlServerProjectMoveWizard.Sql.ServerName", ServerName);
		PersistanceHelper.SaveValue("SqlServerProjectMoveWizard.Sql.Authentication", (int)AuthenticationType);
		PersistanceHelper.SaveValue("SqlServerProjectMoveWizard.Sql.UserName", UserName);
		// Only the password is stored encrypted; server, user and database names are saved as
		// plain values.
		PersistanceHelper.SaveValue("SqlServerProjectMoveWizard.Sql.Password", StringHelper.EncryptString(Password));
		PersistanceHelper.SaveValue("SqlServerProjectMoveWizard.Sql.Database", DatabaseName);
	}

	/// <summary>
	/// Restauriert Servername, Authentifizierung, Benutzername und zuletzt verwendete Datenbank.
	/// </summary>
	public void RestoreSettings()
	{
		// Each string is restored with the current value as default; a stored value that is not a
		// string becomes an empty string rather than null.
		ServerName = PersistanceHelper.RestoreValue(
			"SqlServerProjectMoveWizard.Sql.ServerName", ServerName) as string ?? string.Empty;

		// With no stored value the default 0 is cast to the enum, so the enum member with value 0
		// becomes the authentication type.
		AuthenticationType = (SqlServerProjectMoveAuthenticationType)ConvertHelper.ToInt32(
			PersistanceHelper.RestoreValue(
				"SqlServerProjectMoveWizard.Sql.Authentication", 0));

		UserName = PersistanceHelper.RestoreValue(
			"SqlServerProjectMoveWizard.Sql.UserName", UserName) as string ?? string.Empty;

		// The fallback is the current password encrypted with the same helper, so that when
		// nothing is stored, decrypting it yields the current value; a null result falls back to
		// an empty string.
		Password = StringHelper.DecryptString(
			PersistanceHelper.RestoreValue(
				"SqlServerProjectMoveWizard.Sql.Password", StringHelper.EncryptString(Password)) as string,
			false) ?? string.Empty;

		DatabaseName = PersistanceHelper.RestoreValue(
			"SqlServerProjectMoveWizard.Sql.Database", DatabaseName) as string ?? string.Empty;
	}
}
