/*
 * Starts the automation server as a Model Context Protocol server over either standard
 * input/output or HTTP, chosen from the parsed command-line options. Main parses arguments,
 * initializes logging and process-wide hooks, then hands off to one transport method. Both
 * transport methods follow the same sequence: license check, console silencing, thread-pool start,
 * service registration, and tool registration with a logging filter. The license object validated
 * at startup is registered as a singleton and reused by the startup log and the health endpoint.
 * ThreadPoolManager is started before hosting and finished from the ApplicationStopping callback.
 * Exit code 2 signals bad arguments or a rejected license, and 0 signals a normal stop.
 */
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer;
using NorvoFen.AutomationServer.Diagnostics;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.Licensing;
using NorvoFen.AutomationServer.ProjectRead;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBase.ThreadPooling;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

/// <summary>
/// Every member is static and the class holds no fields; process-wide state lives in
/// AutomationServerLog, ThreadPoolManager, PersistanceHelper and AutomationServerRuntimeInfo.
/// </summary>
public class Program
{
    /// <summary>
    /// Returns the process exit code: 2 when the arguments cannot be parsed, otherwise whatever the
    /// chosen transport method returns (2 for a rejected license, 0 after a normal stop).
    /// </summary>
    private static async Task<int> Main(string[] args)
    {
        // UTF-8 is set on both console directions first, so the stdio transport streams and any
        // error text written here share one encoding.
        Console.InputEncoding = Encoding.UTF8;
        Console.OutputEncoding = Encoding.UTF8;
        // Runs before argument parsing and before any host is built, so the environment variable
        // and AppDomain data are in place before any service or tool code runs.
        ConfigureMsSqlServerProcessArchitecture();

        AutomationServerLaunchOptions launchOptions;
        try
        {
            // Parse failures surface as InvalidOperationException; the message reaches the real
            // stderr because ConfigureForStdio has not yet replaced Console.Error at this point.
            launchOptions = AutomationServerLaunchOptions.Parse(args);
        }
        catch (InvalidOperationException exception)
        {
            Console.Error.WriteLine(exception.Message);
            return 2;
        }

        // Logging must be initialized before the first Info call and before the exception handlers
        // below, since all of them write through AutomationServerLog.
        AutomationServerLog.Initialize("automation-server");
        // Only the presence of the license and log-folder environment variables is logged, never
        // their values, so the license key is not written to the log file.
        AutomationServerLog.Info(
            $"Startup requested. Mode={launchOptions.TransportModeName}; "
            + $"ExplicitMode={launchOptions.ExplicitTransportMode}; "
            + $"HttpCompatibilityInference={launchOptions.UsedHttpCompatibilityInference}; "
            + $"ArgsCount={args.Length}; "
            + $"LicenseEnvPresent={!string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("ZP_AUTOMATION_LICENSE_KEY"))}; "
            + $"LogFolderOverridePresent={!string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("ZP_AUTOMATION_LOG_FOLDER"))}");
        // These two handlers only log; they do not call SetObserved on unobserved task exceptions
        // and do not stop the process.
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
            AutomationServerLog.Error("Unhandled AppDomain exception.", e.ExceptionObject as Exception);
        TaskScheduler.UnobservedTaskException += (_, e) =>
            AutomationServerLog.Error("Unobserved task exception.", e.Exception);
        // Editor-type resolution for layout configuration items is routed to
        // DefaultLayoutEditorTypeResolver for the whole process, before any project is opened.
        LayoutConfigurationItem.ResolveEditorType += (_, e) =>
            DefaultLayoutEditorTypeResolver.Resolve(e);
        // The storage is assigned once, before either transport starts, so every tool call in this
        // process shares the same PersistanceHelper backing instance.
        PersistanceHelper.Storage = new PersistentInMemoryPairStorage();

        // Any transport mode other than Http falls through to stdio, so stdio is the default.
        if (launchOptions.TransportMode == AutomationServerTransportMode.Http)
        {
            return await RunHttpAsync(launchOptions);
        }

        return await RunStdioAsync(launchOptions);
    }

    /// <summary>
    /// Hosts the MCP server over the process's raw stdin and stdout streams, returning 2 on license
    /// failure and 0 once the host has stopped.
    /// </summary>
    internal static async Task<int> RunStdioAsync(AutomationServerLaunchOptions launchOptions)
    {
        HostApplicationBuilder builder =
            Host.CreateApplicationBuilder(launchOptions.ApplicationArgs);
        builder.Logging.AddProvider(new AutomationServerLoggerProvider());

        // The license is checked against the builder's configuration before anything is started;
        // its failure message still reaches stderr because the console is silenced only
        // afterwards.
        AutomationLicenseInfo? licenseInfo = ValidateStartupLicense(builder.Configuration);
        if (licenseInfo == null)
        {
            return 2;
        }

        LogAcceptedLicense(launchOptions, licenseInfo);
        // The raw standard streams are obtained before ConfigureForStdio swaps Console.Out and
        // Console.Error for null writers. That swap replaces only the TextWriter wrappers, so
        // these streams keep carrying protocol data while stray console writes are discarded.
        Stream input = Console.OpenStandardInput();
        Stream output = Console.OpenStandardOutput();

        ConfigureForStdio(launchOptions);
        // The thread pool is started before the host is built; the matching shutdown is registered
        // on ApplicationStopping below.
        ConfigureRuntime();
        RegisterServices(builder.Services, licenseInfo);

        // Tool registration is identical in both modes except for the transport; here MCP messages
        // travel over the two streams opened above.
        ConfigureToolRegistration(builder.Services)
            .WithStreamServerTransport(input, output)
            .WithTools<NorvoFenProjectTools>();

        // Declared outside the try so the finally block can dispose it even when RunAsync throws;
        // the null check covers a Build call that threw before assignment.
        IHost? host = null;
        try
        {
            host = builder.Build();
            // OnApplicationStopping is registered before RunAsync, so the thread pool is finished
            // as soon as the host begins shutting down, whatever triggers the shutdown.
            host.Services.GetRequiredService<IHostApplicationLifetime>()
                .ApplicationStopping.Register(OnApplicationStopping);
            AutomationServerLog.Info("Starting MCP stdio transport.");
            await host.RunAsync();
            AutomationServerLog.Info("MCP stdio transport stopped.");
            return 0;
        }
        finally
        {
            host?.Dispose();
        }
    }

    /// <summary>
    /// Hosts the MCP server through ASP.NET Core, exposing MCP at /mcp and a JSON health report at
    /// /health; returns 2 on license failure and 0 after the web app stops.
    /// </summary>
    internal static async Task<int> RunHttpAsync(AutomationServerLaunchOptions launchOptions)
    {
        WebApplicationBuilder builder =
            WebApplication.CreateBuilder(launchOptions.ApplicationArgs);
        builder.Logging.AddProvider(new AutomationServerLoggerProvider());

        AutomationLicenseInfo? licenseInfo = ValidateStartupLicense(builder.Configuration);
        if (licenseInfo == null)
        {
            return 2;
        }

        LogAcceptedLicense(launchOptions, licenseInfo);

        // Despite its name, this also runs in HTTP mode, where it silences the console unless
        // ZP_AUTOMATION_KEEP_CONSOLE_LOGS is true.
        ConfigureForStdio(launchOptions);
        ConfigureRuntime();
        RegisterServices(builder.Services, licenseInfo);

        ConfigureToolRegistration(builder.Services)
            .WithHttpTransport(options =>
            {
                // Stateless mode serves each HTTP request without a server-side MCP session, so
                // anything shared between calls comes from singletons such as
                // AutomationJobService.
                options.Stateless = true;
            })
            .WithTools<NorvoFenProjectTools>();

        WebApplication app = builder.Build();
        // This is the same shutdown hook as in stdio mode, registered before RunAsync so the
        // thread pool is finished when the web app stops.
        app.Lifetime.ApplicationStopping.Register(OnApplicationStopping);
        // The license parameter is bound from the service container because RegisterServices added
        // that instance as a singleton, so the endpoint reports the same object accepted at
        // startup.
        app.MapGet("/health", (AutomationLicenseInfo license) =>
            Results.Ok(CreateHealthDocument(license, launchOptions)));
        app.MapMcp("/mcp");
        AutomationServerLog.Info("Starting MCP HTTP transport.");
        await app.RunAsync();
        AutomationServerLog.Info("MCP HTTP transport stopped.");
        return 0;
    }

    /// <summary>
    /// Wraps the guard so that a rejected license becomes a null result, a log entry, and a stderr
    /// line pointing at the log file; callers treat null as exit code 2. Only
    /// InvalidOperationException is caught here, so other exception types propagate to Main.
    /// </summary>
    internal static AutomationLicenseInfo? ValidateStartupLicense(
        Microsoft.Extensions.Configuration.IConfiguration configuration)
    {
        try
        {
            return AutomationLicenseGuard.ValidateStartupLicense(configuration);
        }
        catch (InvalidOperationException exception)
        {
            AutomationServerLog.Error("License validation failed.", exception);
            Console.Error.WriteLine(exception.Message + " Log=" + AutomationServerLog.FilePath);
            return null;
        }
    }

    /// <summary>
    /// All three registrations are singletons, so one license object, one ProjectReadService and
    /// one AutomationJobService serve every tool call for the life of the process, including across
    /// stateless HTTP requests.
    /// </summary>
    internal static void RegisterServices(
        IServiceCollection services,
        AutomationLicenseInfo licenseInfo)
    {
        services.AddSingleton(licenseInfo);
        services.AddSingleton<ProjectReadService>();
        services.AddSingleton<AutomationJobService>();
    }

    internal static void LogAcceptedLicense(
        AutomationServerLaunchOptions launchOptions,
        AutomationLicenseInfo licenseInfo)
    {
        // The activation fields are read from a single Snapshot() result rather than from the live
        // Activation object.
        AutomationLicenseActivationSnapshot activation = licenseInfo.Activation.Snapshot();
        AutomationServerLog.Info(
            $"License accepted. Mode={launchOptions.TransportModeName}; "
            + $"Prefix={licenseInfo.LicensePrefix}; "
            + $"VersionName={licenseInfo.VersionName}; "
            + $"VersionType={licenseInfo.VersionType}; "
            + $"ActivationStatus={activation.Status}; "
            + $"ActivationRequired={activation.ActivationRequired}; "
            + $"Activated={activation.IsActivated}; "
            + $"ToolCount={AutomationServerRuntimeInfo.ToolCount}");
    }

    /// <summary>
    /// Fills in PROCESSOR_ARCHITECTURE when it is absent and stores the application base directory
    /// under the SQLServerCompactEditionUnderWebHosting AppDomain key. When the base directory is
    /// blank, neither step runs.
    /// </summary>
    internal static void ConfigureMsSqlServerProcessArchitecture()
    {
        string? appDirectory = AppContext.BaseDirectory;
        if (string.IsNullOrWhiteSpace(appDirectory))
        {
            return;
        }

        // An existing value is left untouched; only a missing or blank variable is filled in.
        if (string.IsNullOrWhiteSpace(
            Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE")))
        {
            // The names follow the Windows spelling of PROCESSOR_ARCHITECTURE, so an x64 process
            // gets "AMD64" and an Arm64 process gets "ARM64". Any other architecture falls back to
            // its enum name.
            string architecture = RuntimeInformation.ProcessArchitecture switch
            {
                Architecture.X64 => "AMD64",
                Architecture.X86 => "x86",
                Architecture.Arm64 => "ARM64",
                Architecture.Arm => "ARM",
                _ => RuntimeInformation.ProcessArchitecture.ToString()
            };
            // Without a target argument this changes only the current process environment, which
            // child processes started afterwards inherit.
            Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE", architecture);
        }

        // This runs whenever the base directory is non-blank, whether or not the architecture
        // variable was already set.
        AppDomain.CurrentDomain.SetData("SQLServerCompactEditionUnderWebHosting", appDirectory);
    }

    /// <summary>
    /// Builds the MCP server registration shared by both transports: server identity, the
    /// instructions text, and a filter around every tool call. The caller then adds the transport
    /// and the tool class.
    /// </summary>
    internal static IMcpServerBuilder ConfigureToolRegistration(IServiceCollection services)
    {
        return services
            .AddMcpServer(options =>
            {
                // This is the identity reported to MCP clients during initialization; the HTTP
                // health document uses its own name string, not this one.
                options.ServerInfo = new ModelContextProtocol.Protocol.Implementation
                {
                    Name = "norvofen-automation",
                    Title = "NorvoFen Automation Server",
                    Version = "17.2-automation",
                    Description =
                        "MCP server for inspecting and mutating local NorvoFen projects "
                        + "through structured tools."
                };
                // Free-text guidance sent to clients, with lines separated by \r\n. The tool names
                // inside it are plain string literals, so renaming or removing a tool in
                // NorvoFenProjectTools does not update this text.
                options.ServerInstructions =
                    "This server exposes NorvoFen project automation tools.\r\n"
                    + "Start with zp_usage_guide when you need to understand available tools, "
                    + "expected projectPath values, safety rules, and recommended call sequences.\r\n"
                    + "All project tools require a local NorvoFen project folder or project configuration path.\r\n"
                    + "The server opens the live project directly through NorvoFen runtime APIs. Read tools do not intentionally mutate data; write tools mutate the specified project.\r\n"
                    + "If an AGENTS.md exists in the NorvoFen project root folder, the agent must read and consider it as project-local website guidance before content, layout, widget, heading, image, or asset mutations; use zp_project_info to detect such files and zp_project_agent_instructions_get to read them.\r\n"
                    + "For real or long-running build/publish/upgrade/import/preview/screenshot/visual-regression/admin work, especially full rebuilds, release automation, "
                    + "project runtime upgrades, website imports, Active Directory imports, SQL-CE conversions, branch re-apply operations, dynamic module downloads, "
                    + "WebView2 screenshot startup, image comparisons, or UNC/SMB project paths, prefer the *_start job tools "
                    + "(zp_build_website_start, zp_publish_website_start, zp_build_and_publish_website_start, zp_project_upgrade_start, zp_website_import_start, zp_preview_smoke_start, zp_project_screenshot_create_start, zp_project_visual_regression_compare_start, zp_user_management_ad_import_run_start, zp_project_database_convert_to_sqlce_start, zp_branch_content_reapply_start); "
                    + "poll zp_automation_job_get until the job reaches a final status. "
                    + "Build/publish/upgrade/import/preview/screenshot/visual-regression/admin progress is approximate and phase-based: totals may change, become temporarily unknown, or be exceeded; "
                    + "long quiet phases are expected and final result counts are authoritative.\r\n"
                    + "Prefer narrow tools over guessing internal file formats: "
                    + "use zp_mutation_plan_create before multi-step mutation batches when a dry-run/checklist is useful, "
                    + "use zp_error_diagnose after failed tool calls when retry safety is unclear, "
                    + "use zp_project_templates_list before zp_project_create_from_template, "
                    + "use zp_website_import or zp_website_import_start with confirmWebsiteImport=true when an external URL or local downloaded website folder should become a new project, "
                    + "zp_project_info for orientation, zp_project_agent_instructions_get when project.agentInstructions.found is true or when project-local AGENTS.md/CODEX.md rules may exist, "
                    + "zp_project_health_check before/after broader batches when a compact readiness rollup is useful, "
                    + "zp_project_snapshot_create before mutations and zp_project_snapshot_compare afterwards when before/after drift should be detected, "
                    + "zp_project_upgrade_check when a project may need a runtime upgrade before normal tools can open it, "
                    + "zp_project_upgrade or zp_project_upgrade_start only with confirmProjectUpgrade=true when an older project should be converted by the Runtime upgrade flow, "
                    + "zp_project_dependency_status_get when incomplete local layout/widget dependencies are suspected, "
                    + "zp_project_dependency_repair or zp_project_dependency_repair_start only with confirmDependencyDownload=true when local layout/widget dependency folders should be downloaded/repaired, "
                    + "zp_preview_smoke or zp_preview_smoke_start when generated HTML, heading structure, and local src/href references should be smoke-checked, "
                    + "zp_project_screenshot_create or zp_project_screenshot_create_start when a PNG screenshot through zpss.exe/WebView2 is needed, "
                    + "zp_project_visual_regression_compare or zp_project_visual_regression_compare_start when a current screenshot should be compared with a baseline PNG, "
                    + "zp_project_search when content or IDs must be located from text, "
                    + "zp_link_check or zp_link_check_start after content/link changes when internal references and optional external URLs should be validated, "
                    + "zp_link_check_results_get when a persisted GUI/Task-Bar-Buddy/AutomationServer scan is enough, "
                    + "zp_internal_lists_get before diagnosing or clearing internal publish/render queues or dirty page build-state flags, "
                    + "zp_internal_lists_clear only after explicit confirmation when this internal bookkeeping should be removed without rendering/publishing, "
                    + "zp_project_cleanup_prepare when the Scheduler cleanup-and-prepare keyword refresh should run, "
                    + "zp_project_database_compact when the Scheduler compact hook should be invoked, "
                    + "zp_project_database_convert_to_sqlce or zp_project_database_convert_to_sqlce_start only with confirmConvertToSqlCe=true and backupDestinationFolderPath or confirmNoBackup=true when SQL Server project storage should be converted to SQL CE, "
                    + "zp_project_backup_create before risky batches when a restorable ZIP is desired, "
                    + "zp_project_backup_restore_to_folder when a local backup ZIP should be restored into a separate explicit folder, "
                    + "zp_branch_content_package_inspect before relying on an existing branch/content XML package, "
                    + "zp_branch_content_export_create when a local package of pages/content/assets is needed, "
                    + "zp_project_backup_create and zp_branch_content_package_inspect before zp_branch_content_import_replace because import replaces project pages, "
                    + "zp_branch_content_reapply or zp_branch_content_reapply_start with confirmReApplyBranch=true and backupDestinationFolderPath or confirmNoBackup=true when the Scheduler re-apply-branch flow should run, "
                    + "zp_project_settings_get before zp_project_settings_update, "
                    + "zp_project_robots_txt_get before zp_project_robots_txt_update, "
                    + "zp_project_sitemap_rss_get before zp_project_sitemap_rss_update, "
                    + "zp_project_url_rewriting_get before zp_project_url_rewriting_update or zp_project_url_rewriting_initial_fill, "
                    + "zp_project_output_settings_get before zp_project_output_settings_update, "
                    + "zp_project_layout_get and zp_layouts_list before zp_project_layout_update, "
                    + "zp_project_branding_get and zp_project_logo_get before zp_project_branding_update or zp_project_logo_import, "
                    + "zp_project_favicons_get before zp_project_favicons_import, "
                    + "zp_extra_menu_get before zp_extra_menu_update, "
                    + "zp_user_management_users_list and zp_user_management_groups_list before user/group/settings changes, "
                    + "zp_user_management_ad_import_configs_list before Active Directory import configuration changes or zp_user_management_ad_import_run, "
                    + "zp_user_management_ad_import_run or zp_user_management_ad_import_run_start only with confirmActiveDirectoryImport=true when a saved AD import should execute, "
                    + "zp_page_permissions_list before page-permission changes, "
                    + "zp_publish_settings_get before zp_publish_settings_update, "
                    + "zp_publish_preflight_check before build/publish automation when readiness should be summarized, "
                    + "zp_publish_folder_browse, zp_publish_connection_test, "
                    + "zp_publish_website, or zp_build_and_publish_website, "
                    + "zp_build_website when local output should be regenerated before upload, "
                    + "zp_build_and_publish_website only when build and upload should run as one confirmed operation, "
                    + "zp_shop_summary_get, zp_shop_settings_get, and zp_shop_validate "
                    + "before zp_shop_settings_update, zp_shop_full_export_create, "
                    + "zp_shop_local_data_export_create, zp_shop_remote_data_export_create, "
                    + "zp_shop_remote_backend_session_create, zp_shop_remote_orders_list, "
                    + "zp_shop_remote_accounts_list, and other shop changes, "
                    + "zp_shop_remote_order_get before remote order event/state mutations, "
                    + "zp_shop_categories_list, zp_shop_articles_list, "
                    + "zp_shop_headstart_articles_import, "
                    + "zp_shop_article_images_list, zp_shop_article_options_list, "
                    + "zp_shop_article_variants_list, zp_shop_article_attribute_sets_list, "
                    + "zp_shop_article_attribute_values_list, zp_shop_discounts_list, "
                    + "zp_shop_legal_entities_list, zp_shop_payment_methods_list, "
                    + "zp_shop_shipment_cost_sets_list, zp_shop_texts_list, and "
                    + "zp_shop_option_values_list before shop changes, "
                    + "zp_pages_list to find page IDs, "
                    + "zp_page_seo_get before SEO/output metadata changes, "
                    + "zp_open_graph_get before social-media preview metadata changes, "
                    + "zp_page_layout_settings_get before page or area CSS metadata changes, "
                    + "zp_page_areas_list and zp_article_styles_list before article creation, "
                    + "zp_project_content_quality_audit before or after content edits when direct img HTML, missing img alt text, H1 use, empty semantic image references, or Header ambiguity should be checked, "
                    + "zp_article_groups_list before zp_article_group_insert, "
                    + "zp_page_content_structure_get when content layout elements should be created/copied/moved/reordered/deleted or when an article group or article should be placed/copied/moved to concrete page content, "
                    + "zp_page_articles_list for one page's article summary, "
                    + "zp_article_widget_model_get before structured article widget edits, "
                    + "zp_article_widget_model_update for supported semantic widget model writes, "
                    + "zp_article_values_get before raw article field-value writes, "
                    + "zp_article_text_update for common text-like article edits when "
                    + "semantic slots are enough, "
                    + "zp_article_layout_settings_get before article CSS metadata changes, "
                    + "zp_attributes_list and zp_page_effective_attributes_get before "
                    + "project/page attribute changes, use zp_attribute_upsert for known "
                    + "attribute keys when create-or-update behavior is desired, "
                    + "zp_bulk_attributes_validate before JSON/CSV attribute batches and "
                    + "zp_bulk_attributes_upsert with confirmBulkAttributeUpsert=true when "
                    + "such a batch should be applied, "
                    + "zp_assets_list, zp_asset_usages_get, zp_asset_export, "
                    + "zp_asset_file_replace, and zp_asset_categories_list for media/file inventory, export, "
                    + "replacement, and usage checks, "
                    + "and explicit page/project-folder/article/attribute/asset/shop/user-management tools for mutations. "
                    + "Pass packagingFolderPath to layout/template/article-group/logo tools, remote shop export/session/order/customer tools, "
                    + "and remote article-group import when the server runs from an isolated "
                    + "build output that has no adjacent Packaging folder.\r\n"
                    + "For page content layout metadata, call zp_page_content_structure_get "
                    + "before changing container, paragraph, or paragraph-column "
                    + "CSS settings or before passing paragraphColumnId to article tools, then "
                    + "call zp_content_layout_settings_get before zp_content_layout_settings_update.";
            })
            .WithRequestFilters(filters => filters.AddCallToolFilter(next =>
                async (request, cancellationToken) =>
                {
                    // The filter wraps every tool call: next runs the actual tool, and the filter
                    // only adds timing, logging and exception translation. A missing tool name is
                    // logged as "<unknown>".
                    string toolName = request.Params.Name ?? "<unknown>";
                    Stopwatch stopwatch = Stopwatch.StartNew();
                    try
                    {
                        ModelContextProtocol.Protocol.CallToolResult result =
                            await next(request, cancellationToken);
                        stopwatch.Stop();
                        // IsError is nullable, so comparing with true treats null as success.
                        // Successful calls are not logged at all, and their duration is discarded.
                        if (result.IsError == true)
                        {
                            AutomationServerLog.Warning(
                                $"MCP tool returned error. Tool={toolName}; DurationMs={stopwatch.ElapsedMilliseconds}");
                        }
                        return result;
                    }
                    catch (Exception exception)
                    {
                        stopwatch.Stop();
                        AutomationServerLog.Error(
                            $"MCP tool threw exception. Tool={toolName}; DurationMs={stopwatch.ElapsedMilliseconds}",
                            exception);
                        // Instead of rethrowing, the exception is turned into a tool error result,
                        // so the client receives a normal tool response. The stack trace and
                        // duration appear only in the log.
                        return AutomationToolErrorResultFactory.Create(toolName, exception);
                    }
                }));
    }

    /// <summary>
    /// Decides whether console output stays visible. Console output is kept only in HTTP mode with
    /// ZP_AUTOMATION_KEEP_CONSOLE_LOGS equal to "true" in any casing; every other case replaces
    /// Console.Out and Console.Error with null writers.
    /// </summary>
    internal static void ConfigureForStdio(AutomationServerLaunchOptions launchOptions)
    {
        // A missing variable compares as unequal to "true", so by default the console is silenced.
        bool keepConsoleLogs = string.Equals(
            Environment.GetEnvironmentVariable("ZP_AUTOMATION_KEEP_CONSOLE_LOGS"),
            "true",
            StringComparison.OrdinalIgnoreCase);
        if (keepConsoleLogs
            && launchOptions.TransportMode == AutomationServerTransportMode.Http)
        {
            return;
        }
        if (keepConsoleLogs
            && launchOptions.TransportMode == AutomationServerTransportMode.Stdio)
        {
            // In stdio mode the flag is only logged as ignored, and execution falls through to
            // silencing. The German message says stdout must carry only MCP protocol data.
            AutomationServerLog.Warning(
                "ZP_AUTOMATION_KEEP_CONSOLE_LOGS=true wird im stdio-Modus ignoriert, "
                + "damit stdout ausschließlich MCP-Protokolldaten enthält.");
        }

        // Both writers are replaced, so any later Console.WriteLine or Console.Error.WriteLine
        // from any code in the process is discarded.
        Console.SetOut(TextWriter.Null);
        Console.SetError(TextWriter.Null);
    }

    /// <summary>
    /// The environment must be set before Start; OnApplicationStopping undoes these two steps in
    /// reverse order.
    /// </summary>
    internal static void ConfigureRuntime()
    {
        ThreadPoolManager.Instance.SetEnvironment(new AutomationThreadPoolEnvironment());
        ThreadPoolManager.Instance.Start();
    }

    /// <summary>
    /// Runs on host shutdown in both transports: Finish is called with WaitFinishedInfo.None before
    /// the environment is cleared to null.
    /// </summary>
    internal static void OnApplicationStopping()
    {
        AutomationServerLog.Info("Application stopping.");
        ThreadPoolManager.Instance.Finish(WaitFinishedInfo.None);
        ThreadPoolManager.Instance.SetEnvironment(null);
    }

    /// <summary>
    /// Builds the /health response as nested dictionaries that Results.Ok serializes to JSON. The
    /// keys form the response layout, and schema_version labels that layout.
    /// </summary>
    internal static Dictionary<string, object?> CreateHealthDocument(
        AutomationLicenseInfo license,
        AutomationServerLaunchOptions launchOptions)
    {
        // Each request takes a fresh activation snapshot, so the activation section reflects
        // request time, while the license section comes from the singleton license object accepted
        // at startup.
        AutomationLicenseActivationSnapshot activation = license.Activation.Snapshot();
        // critical_tools maps each of the six listed tool names to whether
        // AutomationServerRuntimeInfo.HasTool finds it. The license section exposes only
        // MaskedLicenseKey, never an unmasked key.
        return new Dictionary<string, object?>
        {
            ["success"] = true,
            ["name"] = "NorvoFen Automation Server",
            ["mode"] = launchOptions.TransportModeName,
            ["schema_version"] = "2026-05-09-diagnostics-v1",
            ["started_utc"] = AutomationServerRuntimeInfo.StartedUtc,
            ["process_id"] = Environment.ProcessId,
            ["base_directory"] = AppContext.BaseDirectory,
            ["executable_path"] = Environment.ProcessPath,
            ["log_file_path"] = AutomationServerLog.FilePath,
            ["tool_count"] = AutomationServerRuntimeInfo.ToolCount,
            ["critical_tools"] = new Dictionary<string, bool>
            {
                ["zp_publish_preflight_check"] =
                    AutomationServerRuntimeInfo.HasTool("zp_publish_preflight_check"),
                ["zp_build_website"] = AutomationServerRuntimeInfo.HasTool("zp_build_website"),
                ["zp_publish_website"] =
                    AutomationServerRuntimeInfo.HasTool("zp_publish_website"),
                ["zp_build_and_publish_website"] =
                    AutomationServerRuntimeInfo.HasTool("zp_build_and_publish_website"),
                ["zp_project_backup_create"] =
                    AutomationServerRuntimeInfo.HasTool("zp_project_backup_create"),
                ["zp_attribute_upsert"] =
                    AutomationServerRuntimeInfo.HasTool("zp_attribute_upsert")
            },
            ["license"] = new Dictionary<string, string>
            {
                ["VersionName"] = license.VersionName,
                ["VersionType"] = license.VersionType,
                ["LicensePrefix"] = license.LicensePrefix,
                ["MaskedLicenseKey"] = license.MaskedLicenseKey
            },
            ["activation"] = new Dictionary<string, object?>
            {
                ["status"] = activation.Status,
                ["activation_required"] = activation.ActivationRequired,
                ["is_activated"] = activation.IsActivated,
                ["source"] = activation.Source,
                ["last_attempt_utc"] = activation.LastAttemptUtc,
                ["next_attempt_utc"] = activation.NextAttemptUtc,
                ["last_error_type"] = activation.LastErrorType,
                ["last_error_message"] = activation.LastErrorMessage,
                ["cache_file_path"] = activation.CacheFilePath
            }
        };
    }
}
