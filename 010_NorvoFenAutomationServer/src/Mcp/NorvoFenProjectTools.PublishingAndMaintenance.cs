/*
 * Exposes website publishing, Active Directory user import, project maintenance, SQL CE
 * conversion, branch/content re-apply and shop article attribute editing as MCP tools on the
 * NorvoFen project tool class. Each method is a static tool entry point. Its McpServerTool
 * attribute gives clients a tool name, title and behavior hints. Its body passes every argument
 * unchanged to ProjectReadService or AutomationJobService, and the MCP SDK supplies these service
 * parameters from dependency injection rather than from the client's JSON arguments. The
 * synchronous tools also forward a progress reporter and a cancellation token. The "_start" tools
 * instead hand work to the job service, and they first reject any call whose confirmation flag is
 * false. No state is kept in this part of the class.
 */
using System;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using ModelContextProtocol;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
	/// <summary>
	/// Saves publish settings through ProjectReadService and returns its mutation result, which
	/// UseStructuredContent sends back as structured JSON. All optional parameters are nullable,
	/// and null is forwarded as null. The parameter descriptions promise that an omitted value
	/// keeps the stored setting and an empty string clears it. That promise only holds if this
	/// method passes null and "" through as two different values, so any normalization added here
	/// would break the clear-versus-keep behavior. Idempotent=true tells clients that repeating the
	/// same call is harmless.
	/// </summary>
	[McpServerTool(
		Name = "zp_publish_settings_update",
		Title = "Update NorvoFen publish settings",
		ReadOnly = false,
		Idempotent = true,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Creates or updates sanitized publishing configuration for a local NorvoFen project. It saves settings only; it does not test the connection, build output, or upload files.")]
	public static PublishSettingsMutationResult UpdatePublishSettings(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Publishing protocol: Ftp, Ftpssl/ftps, Sftp, FileCopy/file-copy, or ProducerHosting/producer-hosting.")]
		string protocol,
		[Description("Optional server host name. Required for FTP/FTPS/SFTP if not already stored. For ProducerHosting this can also be the account name.")]
		string? serverName = null,
		[Description("Optional target folder. Required for FileCopy if not already stored. For FTP/FTPS/SFTP an empty value is normalized to '/'.")]
		string? serverFolder = null,
		[Description("Optional user name for FTP/FTPS/SFTP/FileCopy. Omit to keep the stored value; pass an empty string to clear.")]
		string? userName = null,
		[Description("Optional password for FTP/FTPS/SFTP/FileCopy. Omit to keep the stored value; pass an empty string to clear. The password is never returned by read tools.")]
		string? password = null,
		[Description("Optional protocol port. Omit to keep the current value or use protocol defaults on protocol changes.")]
		int? port = null,
		[Description("Optional passive mode for FTP/FTPS/SFTP: Automatic, Active, or Passive.")]
		string? passiveMode = null,
		[Description("Optional Windows/domain value for FTP/FTPS/SFTP authentication.")]
		string? domain = null,
		[Description("Optional upload block style: FileByFile or WholeProjectFolder.")]
		string? uploadBlockStyle = null,
		[Description("Optional proxy enable flag. Passing false clears proxy details.")]
		bool? useProxy = null,
		[Description("Optional proxy type: None, Socks4, Socks5, Http, or Socks4A.")]
		string? proxyType = null,
		[Description("Optional proxy host name.")]
		string? proxyName = null,
		[Description("Optional proxy port.")]
		int? proxyPort = null,
		[Description("Optional proxy user name.")]
		string? proxyUserName = null,
		[Description("Optional proxy password. Omit to keep the stored value; pass an empty string to clear. The password is never returned by read tools.")]
		string? proxyPassword = null,
		[Description("Optional maximum transfer rate from the existing publishing model. Omit to keep unchanged.")]
		int? maxTransferRate = null,
		[Description("Optional compression flag for FTP-family protocols.")]
		bool? useCompression = null,
		[Description("Optional SFTP compatibility flag. Applies only to Sftp.")]
		bool? disableSftp4 = null,
		[Description("Optional SFTP compatibility flag that restores Rebex 7 behavior by ignoring failed server-side file close requests. Applies only to Sftp.")]
		bool? ignoreSftpCloseErrors = null,
		[Description("Optional SFTP create-time workaround flag. Applies only to Sftp.")]
		bool? enableRedundantCreateTimeWorkaround = null,
		[Description("Optional FTP-family workaround flag.")]
		bool? enableImproperDataCloseWorkaround = null,
		[Description("Optional FTP-family passive-mode workaround flag.")]
		bool? ignorePassiveModeAddress = null,
		[Description("Optional FTP-family extended passive mode flag.")]
		bool? extendedPassiveMode = null,
		[Description("Optional FTP-family connect-passive-later flag.")]
		bool? connectPassiveLater = null,
		[Description("Optional FTP-family force extended data channel command flag.")]
		bool? forceExtendedDataChannelCommand = null,
		[Description("Optional FTP-family pause-before-upload-close flag.")]
		bool? pauseBeforeUploadClose = null,
		[Description("Optional FTP-family broken-shutdown workaround flag.")]
		bool? enableBrokenShutdownWorkaround = null,
		[Description("Optional alternative-directory-detection flag.")]
		bool? alternativeDirectoryDetection = null,
		[Description("Optional FTPS security mode: Unsecure, Implicit, Explicit, or Secure.")]
		string? ftpSecurity = null,
		[Description("Optional TLS version flag value such as Any, TLS12, TLS13, or comma-separated TLS flags.")]
		string? tlsVersion = null,
		[Description("Optional TLS cipher suite: Secure or All.")]
		string? tlsCipherSuite = null,
		[Description("Optional ignore-certificate-errors flag for FTPS.")]
		bool? ignoreCertificateErrors = null,
		[Description("Optional FTPS compatibility flag required when SSL 3.0 is explicitly selected.")]
		bool? allowDeprecatedSslVersions = null,
		[Description("Optional FTPS client certificate key-file path. Pass empty string to clear.")]
		string? ftpsKeyFilePath = null,
		[Description("Optional FTPS key-file passphrase. Omit to keep unchanged; pass empty string to clear. The passphrase is never returned by read tools.")]
		string? ftpsKeyFilePassphrase = null,
		[Description("Optional SFTP private key-file path. Pass empty string to clear. Imported key-content blobs are not supported by this tool yet.")]
		string? sftpKeyFilePath = null,
		[Description("Optional SFTP key-file passphrase. Omit to keep unchanged; pass empty string to clear. The passphrase is never returned by read tools.")]
		string? sftpKeyFilePassphrase = null,
		[Description("Optional SFTP default host-key algorithm: Default, Rsa, or Dss.")]
		string? sftpDefaultHostKeyAlgorithm = null,
		[Description("Optional Producer Hosting account name. Required for ProducerHosting if not already stored.")]
		string? producerHostingUserName = null,
		[Description("Optional Producer Hosting password. Omit to keep unchanged; pass empty string to clear. The password is never returned by read tools.")]
		string? producerHostingPassword = null,
		[Description("Optional desired Producer Hosting subdomain.")]
		string? producerHostingDesiredSubdomain = null,
		[Description("Optional Producer Hosting Expect: 100-Continue setting.")]
		bool? producerHostingExpect100Continue = null)
	{
		// Every argument is passed by position in the order it is declared, so the service
		// method's parameter order must match exactly. Many neighbors share a type, such as the
		// runs of bool? workaround flags and string? TLS and key-file fields. Moving one of them
		// on either side would still compile but would silently swap values. For example, swapping
		// disableSftp4 and ignoreSftpCloseErrors would store each flag in the other's setting.
		return projectReadService.UpdatePublishSettings(
			projectPath,
			protocol,
			serverName,
			serverFolder,
			userName,
			password,
			port,
			passiveMode,
			domain,
			uploadBlockStyle,
			useProxy,
			proxyType,
			proxyName,
			proxyPort,
			proxyUserName,
			proxyPassword,
			maxTransferRate,
			useCompression,
			disableSftp4,
			ignoreSftpCloseErrors,
			enableRedundantCreateTimeWorkaround,
			enableImproperDataCloseWorkaround,
			ignorePassiveModeAddress,
			extendedPassiveMode,
			connectPassiveLater,
			forceExtendedDataChannelCommand,
			pauseBeforeUploadClose,
			enableBrokenShutdownWorkaround,
			alternativeDirectoryDetection,
			ftpSecurity,
			tlsVersion,
			tlsCipherSuite,
			ignoreCertificateErrors,
			allowDeprecatedSslVersions,
			ftpsKeyFilePath,
			ftpsKeyFilePassphrase,
			sftpKeyFilePath,
			sftpKeyFilePassphrase,
			sftpDefaultHostKeyAlgorithm,
			producerHostingUserName,
			producerHostingPassword,
			producerHostingDesiredSubdomain,
			producerHostingExpect100Continue);
	}

	/// <summary>
	/// Publishes existing output to the saved destination and returns a Task, so the MCP server
	/// awaits the result. It is marked OpenWorld=true and Idempotent=false because each call can
	/// write to an outside server. The defaults "modified" and "Output" apply only when the client
	/// omits the argument. The parameters are nullable, so an explicit null from the client is
	/// forwarded as null. The SDK binds the progress reporter and cancellation token from the
	/// request, so neither appears in the tool's input schema.
	/// </summary>
	[McpServerTool(
		Name = "zp_publish_website",
		Title = "Publish NorvoFen website output",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = true,
		UseStructuredContent = true
	), Description("Publishes existing local output/file-operation jobs synchronously to the saved publish destination. It requires confirmPublishUpload=true and does not build output first. For real/larger projects, UNC/SMB paths, or long uploads, prefer zp_publish_website_start because preparation phases can be quiet and the synchronous call may exceed client timeouts.")]
	public static Task<PublishWebsiteResult> PublishWebsite(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Publish job mode: modified/dirty/simple for current dirty file-operation jobs, or all/complete/full/rebuild to republish all available output jobs.")]
		string? mode = "modified",
		[Description("Output flavor whose file-operation state should be published: Output, Preview, or All. Output is the normal website publish target.")]
		string? outputFlavor = "Output",
		[Description("Must be true because this tool writes to the configured publish destination.")]
		bool confirmPublishUpload = false,
		IProgress<ProgressNotificationValue>? progress = null,
		CancellationToken cancellationToken = default)
	{
		// Returns the service's task directly instead of awaiting it. Because this method is not
		// async, an exception thrown before the service creates its task surfaces straight from
		// this call. confirmPublishUpload is forwarded as received and is not checked at this
		// layer.
		return projectReadService.PublishWebsite(projectPath, mode, outputFlavor, confirmPublishUpload, progress, cancellationToken);
	}

	/// <summary>
	/// Runs a saved Active Directory import configuration in the foreground. The method returns a
	/// plain result, not a Task, so the tool call blocks until the service finishes. The progress
	/// reporter and cancellation token from the request are still passed along, so the service can
	/// report progress during that wait and can observe cancellation.
	/// </summary>
	[McpServerTool(
		Name = "zp_user_management_ad_import_run",
		Title = "Run Active Directory user import",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = true,
		UseStructuredContent = true
	), Description("Runs a saved Active Directory import configuration for user management. This contacts LDAP/Active Directory and can create/update/deactivate users, groups, and memberships; confirmActiveDirectoryImport must be true. Prefer zp_user_management_ad_import_run_start for larger directories.")]
	public static UserManagementActiveDirectoryImportRunResult RunUserManagementActiveDirectoryImport(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Configuration unique_id returned by zp_user_management_ad_import_configs_list.")]
		string configurationUniqueId,
		[Description("Must be true to confirm that LDAP/Active Directory may be contacted and user-management data may be changed.")]
		bool confirmActiveDirectoryImport = false,
		IProgress<ProgressNotificationValue>? progress = null,
		CancellationToken cancellationToken = default)
	{
		// The confirmation flag is forwarded as received, including the default false. This
		// foreground path has no guard of its own, unlike the background variant below, which
		// throws before any job is created.
		return projectReadService.RunUserManagementActiveDirectoryImport(
			projectPath,
			configurationUniqueId,
			confirmActiveDirectoryImport,
			progress,
			cancellationToken);
	}

	/// <summary>
	/// Background counterpart of the import tool above. It takes AutomationJobService instead of
	/// ProjectReadService, has no progress or cancellation parameters, and returns an
	/// AutomationJobStartResult rather than the import result. It also adds jobTimeoutSeconds,
	/// which stays nullable and is forwarded as given.
	/// </summary>
	[McpServerTool(
		Name = "zp_user_management_ad_import_run_start",
		Title = "Start background Active Directory user import job",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = true,
		UseStructuredContent = true
	), Description("Starts zp_user_management_ad_import_run as an in-memory background job and returns immediately with a job_id for polling. Use this for large directories, slow LDAP servers, or short MCP client timeouts.")]
	public static AutomationJobStartResult StartUserManagementActiveDirectoryImportJob(
		AutomationJobService jobService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Configuration unique_id returned by zp_user_management_ad_import_configs_list.")]
		string configurationUniqueId,
		[Description("Must be true to confirm that LDAP/Active Directory may be contacted and user-management data may be changed.")]
		bool confirmActiveDirectoryImport = false,
		[Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")]
		int? jobTimeoutSeconds = null)
	{
		// Rejects unconfirmed calls before the job service is touched. For example, a call that
		// omits confirmActiveDirectoryImport gets the default false, so it throws
		// InvalidOperationException, no job is registered and no job id is returned. Only a call
		// with the flag set to true gets past this check.
		if (!confirmActiveDirectoryImport)
		{
			// The message is German and contains the literal text
			// confirmActiveDirectoryImport=true. This tells the calling agent exactly which
			// argument to add when it retries.
			throw new InvalidOperationException("Active-Directory-Import verändert Benutzer, Gruppen und Mitgliedschaften. Setzen Sie confirmActiveDirectoryImport=true.");
		}

		// Past the guard the flag is always true, but it is still forwarded so the job service
		// keeps the same parameter shape as the foreground tool. A null jobTimeoutSeconds is
		// passed on as null.
		return jobService.StartUserManagementActiveDirectoryImport(
			projectPath,
			configurationUniqueId,
			confirmActiveDirectoryImport,
			jobTimeoutSeconds);
	}

	/// <summary>
	/// Runs the cleanup-and-prepare maintenance step. It is marked Idempotent=true and
	/// OpenWorld=false, so it only works on local project data and repeating it with the same input
	/// is declared harmless. The progress reporter and cancellation token come from the request.
	/// </summary>
	[McpServerTool(
		Name = "zp_project_cleanup_prepare",
		Title = "Run project cleanup and prepare",
		ReadOnly = false,
		Idempotent = true,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Runs the Scheduler cleanup-and-prepare maintenance step. The current Runtime task refreshes stored page keywords for all project pages; confirmCleanupAndPrepare must be true. It does not build or publish.")]
	public static ProjectCleanupPrepareResult CleanupAndPrepareProject(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Must be true to confirm that stored page keyword metadata may be updated.")]
		bool confirmCleanupAndPrepare = false,
		IProgress<ProgressNotificationValue>? progress = null,
		CancellationToken cancellationToken = default)
	{
		// The confirmation flag is forwarded as received, including false; this layer does not
		// check it.
		return projectReadService.CleanupAndPrepareProject(projectPath, confirmCleanupAndPrepare, progress, cancellationToken);
	}

	/// <summary>
	/// Compacts the project database and takes only a path and a confirmation flag. It has no
	/// progress or cancellation parameters, so a call runs to completion once started. It is marked
	/// Idempotent=false. It returns the same ProjectDatabaseMaintenanceResult type as the SQL CE
	/// conversion tools.
	/// </summary>
	[McpServerTool(
		Name = "zp_project_database_compact",
		Title = "Compact project database",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Runs the same database compact hook used by GUI/Scheduler command-line maintenance and reports before/after database file state. confirmCompactDatabase must be true.")]
	public static ProjectDatabaseMaintenanceResult CompactProjectDatabase(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Must be true to confirm that the database compact hook may run.")]
		bool confirmCompactDatabase = false)
	{
		// A synchronous call, so the tool result is ready only after the service's compact call
		// returns. The confirmation flag is not checked here.
		return projectReadService.CompactProjectDatabase(projectPath, confirmCompactDatabase);
	}

	/// <summary>
	/// Converts the project database to SQL CE asynchronously. backupDestinationFolderPath defaults
	/// to null and confirmNoBackup defaults to false, so a client that omits both sends neither a
	/// backup folder nor a waiver. Both values reach the service as they are.
	/// </summary>
	[McpServerTool(
		Name = "zp_project_database_convert_to_sqlce",
		Title = "Convert project database to SQL CE",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Converts a project from SQL Server to SQL CE using the existing ProjectMover path. Requires confirmConvertToSqlCe=true and either backupDestinationFolderPath or confirmNoBackup=true when conversion is needed. Prefer zp_project_database_convert_to_sqlce_start for large databases.")]
	public static Task<ProjectDatabaseMaintenanceResult> ConvertProjectToSqlCe(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Must be true to confirm that the database configuration and database files may be changed.")]
		bool confirmConvertToSqlCe = false,
		[Description("Optional full local folder where a ZIP backup should be created before conversion. Required unless the project is already SQL CE or confirmNoBackup=true.")]
		string? backupDestinationFolderPath = null,
		[Description("Set true only when the caller deliberately waives the pre-conversion backup requirement.")]
		bool confirmNoBackup = false,
		IProgress<ProgressNotificationValue>? progress = null,
		CancellationToken cancellationToken = default)
	{
		// The order matters here: the nullable backup folder comes before confirmNoBackup. The
		// service task is returned without await, and the confirmation flag is forwarded
		// unchecked.
		return projectReadService.ConvertProjectToSqlCe(
			projectPath,
			confirmConvertToSqlCe,
			backupDestinationFolderPath,
			confirmNoBackup,
			progress,
			cancellationToken);
	}

	/// <summary>
	/// Background counterpart of the SQL CE conversion. It drops the progress and cancellation
	/// parameters, adds a nullable jobTimeoutSeconds, and returns a job start result instead of the
	/// maintenance result.
	/// </summary>
	[McpServerTool(
		Name = "zp_project_database_convert_to_sqlce_start",
		Title = "Start background SQL CE conversion job",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Starts zp_project_database_convert_to_sqlce as an in-memory background job and returns immediately with a job_id for polling. Use this for large databases or short MCP client timeouts.")]
	public static AutomationJobStartResult StartProjectSqlCeConversionJob(
		AutomationJobService jobService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Must be true to confirm that the database configuration and database files may be changed.")]
		bool confirmConvertToSqlCe = false,
		[Description("Optional full local folder where a ZIP backup should be created before conversion. Required unless the project is already SQL CE or confirmNoBackup=true.")]
		string? backupDestinationFolderPath = null,
		[Description("Set true only when the caller deliberately waives the pre-conversion backup requirement.")]
		bool confirmNoBackup = false,
		[Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")]
		int? jobTimeoutSeconds = null)
	{
		// Stops an unconfirmed conversion before any job exists. With the default
		// confirmConvertToSqlCe=false the call throws and the job service is never called. The
		// backup folder and waiver arguments are only checked further down, after this guard
		// passes.
		if (!confirmConvertToSqlCe)
		{
			// The German message contains the literal text confirmConvertToSqlCe=true, so the
			// caller can see which argument is missing.
			throw new InvalidOperationException("SQL-CE-Konvertierung verändert Projektkonfiguration und Datenbankdateien. Setzen Sie confirmConvertToSqlCe=true.");
		}

		// Forwards the now-true flag, the backup folder, the waiver and the timeout in the same
		// order as the foreground tool. A null timeout stays null.
		return jobService.StartProjectSqlCeConversion(
			projectPath,
			confirmConvertToSqlCe,
			backupDestinationFolderPath,
			confirmNoBackup,
			jobTimeoutSeconds);
	}

	/// <summary>
	/// Re-applies a branch/content package and returns a Task of the re-apply result. The four
	/// behavior switches (clearImageAssetsBefore, clearFileAssetsBefore, importLogo,
	/// markAllPagesDirty) default to true, so a client that sets only the path, the source and the
	/// confirmation gets all four behaviors. A client has to send false explicitly to turn any of
	/// them off. It is marked OpenWorld=true and Idempotent=false.
	/// </summary>
	[McpServerTool(
		Name = "zp_branch_content_reapply",
		Title = "Re-apply branch/content package",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = true,
		UseStructuredContent = true
	), Description("Re-applies a local branch/content package to a project and then runs cleanup-and-prepare, mirroring the Scheduler re-apply-branch command as an agent-friendly tool. Requires confirmReApplyBranch=true and either backupDestinationFolderPath or confirmNoBackup=true. Prefer zp_branch_content_reapply_start for larger packages.")]
	public static Task<BranchContentReApplyResult> ReApplyBranchContentPackage(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Full local path to a branch/content XML file or to a folder containing branch.xml.")]
		string sourcePath,
		[Description("Must be true because this is a destructive replace-style content import.")]
		bool confirmReApplyBranch = false,
		[Description("Optional full local folder where a ZIP backup should be created before re-applying the branch. Required unless confirmNoBackup=true.")]
		string? backupDestinationFolderPath = null,
		[Description("Set true only when the caller deliberately waives the pre-import backup requirement.")]
		bool confirmNoBackup = false,
		[Description("When true, clears existing image assets and image categories before importing package images. Defaults to true.")]
		bool clearImageAssetsBefore = true,
		[Description("When true, clears existing file assets before importing package file assets. Defaults to true.")]
		bool clearFileAssetsBefore = true,
		[Description("When true, imports the package logo after content import when a logo node is present. Defaults to true.")]
		bool importLogo = true,
		[Description("When true, marks all pages dirty after import so a later build regenerates output. Defaults to true.")]
		bool markAllPagesDirty = true,
		IProgress<ProgressNotificationValue>? progress = null,
		CancellationToken cancellationToken = default)
	{
		// Arguments go by position. The four adjacent bool switches have the same type, so
		// reordering them on either side would compile and silently swap behaviors, for example
		// clearing file assets when only image clearing was asked for. The confirmation flag is
		// forwarded unchecked.
		return projectReadService.ReApplyBranchContentPackage(
			projectPath,
			sourcePath,
			confirmReApplyBranch,
			backupDestinationFolderPath,
			confirmNoBackup,
			clearImageAssetsBefore,
			clearFileAssetsBefore,
			importLogo,
			markAllPagesDirty,
			progress,
			cancellationToken);
	}

	/// <summary>
	/// Background counterpart of the re-apply tool. It repeats the same four switches with the same
	/// true defaults. Keep those defaults in step with the foreground tool, so that a call omitting
	/// them behaves the same whichever entry point is used.
	/// </summary>
	[McpServerTool(
		Name = "zp_branch_content_reapply_start",
		Title = "Start background branch/content re-apply job",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = true,
		UseStructuredContent = true
	), Description("Starts zp_branch_content_reapply as an in-memory background job and returns immediately with a job_id for polling. Use this for larger branch packages, backups, cleanup work, or short MCP client timeouts.")]
	public static AutomationJobStartResult StartBranchContentReApplyJob(
		AutomationJobService jobService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Full local path to a branch/content XML file or to a folder containing branch.xml.")]
		string sourcePath,
		[Description("Must be true because this is a destructive replace-style content import.")]
		bool confirmReApplyBranch = false,
		[Description("Optional full local folder where a ZIP backup should be created before re-applying the branch. Required unless confirmNoBackup=true.")]
		string? backupDestinationFolderPath = null,
		[Description("Set true only when the caller deliberately waives the pre-import backup requirement.")]
		bool confirmNoBackup = false,
		[Description("When true, clears existing image assets and image categories before importing package images. Defaults to true.")]
		bool clearImageAssetsBefore = true,
		[Description("When true, clears existing file assets before importing package file assets. Defaults to true.")]
		bool clearFileAssetsBefore = true,
		[Description("When true, imports the package logo after content import when a logo node is present. Defaults to true.")]
		bool importLogo = true,
		[Description("When true, marks all pages dirty after import so a later build regenerates output. Defaults to true.")]
		bool markAllPagesDirty = true,
		[Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")]
		int? jobTimeoutSeconds = null)
	{
		// Rejects the call when confirmReApplyBranch is false, before the job service sees any
		// argument. Because the switch defaults are true, removing this guard would let an
		// unconfirmed call queue a job that clears assets by default.
		if (!confirmReApplyBranch)
		{
			// The German message contains the literal text confirmReApplyBranch=true, naming the
			// argument the caller must add.
			throw new InvalidOperationException("Branch-Reapply ersetzt Projektinhalte dauerhaft. Setzen Sie confirmReApplyBranch=true.");
		}

		// Forwards ten values in the declared order. The confirmation flag is always true at this
		// point, and a null jobTimeoutSeconds stays null.
		return jobService.StartBranchContentReApply(
			projectPath,
			sourcePath,
			confirmReApplyBranch,
			backupDestinationFolderPath,
			confirmNoBackup,
			clearImageAssetsBefore,
			clearFileAssetsBefore,
			importLogo,
			markAllPagesDirty,
			jobTimeoutSeconds);
	}

	/// <summary>
	/// Creates one attribute definition in the set given by attributeSetId. type is a string, not
	/// an enum, so it reaches the service as raw text for the service to interpret. Nullable
	/// settings such as position, numericMinValue and numericMaxValue are forwarded as null when
	/// omitted. It is marked Idempotent=false, so a repeated call is not declared harmless.
	/// </summary>
	[McpServerTool(
		Name = "zp_shop_article_attribute_create",
		Title = "Create a NorvoFen shop article attribute definition",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Creates one attribute definition inside a reusable shop article attribute set. type can be TextSingleLine, TextMultiLine, Select, or Numeric.")]
	public static ShopArticleAttributeMutationResult CreateShopArticleAttribute(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Numeric attribute set ID returned by zp_shop_article_attribute_sets_list.")]
		int attributeSetId,
		[Description("Localized attribute name.")]
		string name,
		[Description("Attribute type: TextSingleLine, TextMultiLine, Select, or Numeric. German type descriptions are also accepted.")]
		string type,
		[Description("Language code for name/selectListValues, such as DE. Omit to use the shop default language.")]
		string? languageCode = null,
		[Description("Optional 1-based attribute position in the set. Omit to append.")]
		int? position = null,
		[Description("For TextMultiLine: minimum visible row count. Defaults to 4.")]
		int? textMultiLineRowCount = null,
		[Description("For Numeric: whether decimal values are allowed.")]
		bool? numericAllowFloat = null,
		[Description("For Numeric: minimum allowed value. Defaults to 0.")]
		decimal? numericMinValue = null,
		[Description("For Numeric: maximum allowed value. Defaults to 100.")]
		decimal? numericMaxValue = null,
		[Description("For Select: whether values outside selectListValues are allowed.")]
		bool? selectAllowOwnValues = null,
		[Description("For Select: whether the UI should offer an empty value.")]
		bool? selectShowEmpty = null,
		[Description("For Select: semicolon-separated localized list values, for example Rot; Blau; Grün.")]
		string? selectListValues = null)
	{
		// Passes thirteen values by position. The two decimal? bounds sit next to each other, as
		// do the two bool? select flags, so swapping either pair would compile and invert their
		// meaning.
		return projectReadService.CreateShopArticleAttribute(
			projectPath,
			attributeSetId,
			name,
			type,
			languageCode,
			position,
			textMultiLineRowCount,
			numericAllowFloat,
			numericMinValue,
			numericMaxValue,
			selectAllowOwnValues,
			selectShowEmpty,
			selectListValues);
	}

	/// <summary>
	/// Updates one attribute definition by articleAttributeId. That id is the only required
	/// argument apart from the project path, and every other argument is nullable. Unlike the
	/// create tool, name and type are optional here. It is marked Idempotent=true.
	/// </summary>
	[McpServerTool(
		Name = "zp_shop_article_attribute_update",
		Title = "Update a NorvoFen shop article attribute definition",
		ReadOnly = false,
		Idempotent = true,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Updates one reusable shop article attribute definition, localized name/list values, type-specific settings, and/or position.")]
	public static ShopArticleAttributeMutationResult UpdateShopArticleAttribute(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Numeric attribute ID returned by zp_shop_article_attribute_sets_list.")]
		int articleAttributeId,
		[Description("Optional localized attribute name. Omit to keep unchanged.")]
		string? name = null,
		[Description("Optional replacement type: TextSingleLine, TextMultiLine, Select, or Numeric.")]
		string? type = null,
		[Description("Language code for name/selectListValues, such as DE. Omit to use the shop default language.")]
		string? languageCode = null,
		[Description("Optional new 1-based position in the attribute set. Omit to keep unchanged.")]
		int? position = null,
		[Description("For TextMultiLine: minimum visible row count.")]
		int? textMultiLineRowCount = null,
		[Description("For Numeric: whether decimal values are allowed.")]
		bool? numericAllowFloat = null,
		[Description("For Numeric: minimum allowed value.")]
		decimal? numericMinValue = null,
		[Description("For Numeric: maximum allowed value.")]
		decimal? numericMaxValue = null,
		[Description("For Select: whether values outside selectListValues are allowed.")]
		bool? selectAllowOwnValues = null,
		[Description("For Select: whether the UI should offer an empty value.")]
		bool? selectShowEmpty = null,
		[Description("For Select: semicolon-separated localized list values.")]
		string? selectListValues = null)
	{
		// Forwarded in the same parameter order as the create call. The attribute id takes the
		// slot the create call uses for the set id.
		return projectReadService.UpdateShopArticleAttribute(
			projectPath,
			articleAttributeId,
			name,
			type,
			languageCode,
			position,
			textMultiLineRowCount,
			numericAllowFloat,
			numericMinValue,
			numericMaxValue,
			selectAllowOwnValues,
			selectShowEmpty,
			selectListValues);
	}

	/// <summary>
	/// Permanently deletes one attribute definition. The confirmPermanentDelete flag defaults to
	/// false and is forwarded without a check. There is no background variant of this tool.
	/// </summary>
	[McpServerTool(
		Name = "zp_shop_article_attribute_delete",
		Title = "Delete a NorvoFen shop article attribute definition",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Permanently deletes one reusable shop article attribute definition when no article-specific values reference it.")]
	public static ShopArticleAttributeMutationResult DeleteShopArticleAttribute(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Numeric attribute ID returned by zp_shop_article_attribute_sets_list.")]
		int articleAttributeId,
		[Description("Set true to confirm permanent deletion without UI recycler.")]
		bool confirmPermanentDelete = false)
	{
		// A synchronous call that returns the service's mutation result directly.
		return projectReadService.DeleteShopArticleAttribute(projectPath, articleAttributeId, confirmPermanentDelete);
	}

	/// <summary>
	/// The only tool in this group marked ReadOnly=true. It takes just the project path, and its
	/// ids feed the attributeSetId and articleAttributeId arguments of the create, update and
	/// delete tools.
	/// </summary>
	[McpServerTool(
		Name = "zp_shop_article_attribute_sets_list",
		Title = "List NorvoFen shop article attribute sets",
		ReadOnly = true,
		Idempotent = true,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Lists reusable shop article attribute sets including their localized attribute definitions and article assignment count.")]
	public static ShopArticleAttributeSetsListResult ListShopArticleAttributeSets(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath)
	{
		// The result is serialized as structured content because UseStructuredContent is true.
		return projectReadService.ListShopArticleAttributeSets(projectPath);
	}

	/// <summary>
	/// Creates an attribute set from a name alone. Its id can then be passed as attributeSetId to
	/// the attribute create tool. It is marked Idempotent=false, so two identical calls are not
	/// declared equivalent.
	/// </summary>
	[McpServerTool(
		Name = "zp_shop_article_attribute_set_create",
		Title = "Create a NorvoFen shop article attribute set",
		ReadOnly = false,
		Idempotent = false,
		OpenWorld = false,
		UseStructuredContent = true
	), Description("Creates one reusable shop article attribute set. Add attribute definitions afterwards with zp_shop_article_attribute_create.")]
	public static ShopArticleAttributeSetMutationResult CreateShopArticleAttributeSet(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
		string projectPath,
		[Description("Attribute set name shown in the shop backend UI.")]
		string name)
	{
		// Forwards the path and name unchanged.
		return projectReadService.CreateShopArticleAttributeSet(projectPath, name);
	}
}
