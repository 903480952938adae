/*
 * Builds the static usage guide that tells a connecting agent which project tools exist, in what
 * order to call them and what they cannot do, together with the metadata and safety blocks that
 * tool results carry. CreateUsageGuide fills most guide sections from inline string lists and
 * takes the workflow recipes and the tool guidance from builder methods. CreateToolGuidance joins
 * seven category lists into one array in a fixed order. CreateMetadata and CreateSafetyInfo stamp
 * every result with the shared SchemaVersion value and a safety block whose mutation wording
 * depends on a single readOnly flag. None of these methods reads or changes a project, and each
 * call builds new result records.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public static partial class AutomationServerDiscovery
{
    /// <summary>
    /// Returns the whole guide in one record and takes no input, so the inline text comes out the
    /// same on every call. Clients read the lists as plain strings, and tool names inside them are
    /// string literals. Renaming or removing a tool therefore needs a manual edit here, because
    /// nothing ties these strings to the registered tool names. The guide is marked read-only
    /// because producing it opens no project.
    /// </summary>
    public static UsageGuideResult CreateUsageGuide()
    {
        // The order of GeneralWorkflow entries is meaningful to readers. Template discovery and
        // project creation come first, then opening and inspection, upgrade and dependency gates,
        // preview and link checks, maintenance, backup and branch packages, settings, users and
        // permissions, publishing, shop, content, attributes and assets. The list ends with the
        // rules for reading mutation.refresh after writes and for treating results as
        // point-in-time. Several entries name a confirmation flag that must be true, such as
        // confirmPublishUpload or confirmReplaceProjectContent. Those names must match the
        // parameters the tools actually check, or agents will follow advice that gets rejected.
        // The Limitations text sums up current capabilities and should change when tools are added
        // or removed.
        return new UsageGuideResult(
            Server: "NorvoFen Automation Server",
            Mode: "automation",
            SchemaVersion: SchemaVersion,
            UsageHint: "Use this guide first when a coding agent connects to the server or when you need to decide which NorvoFen project-inspection tool to call next.",
            GeneralWorkflow:
            [
                "Call zp_project_templates_list before creating a project from a template; pass a Packaging/ProjectTemplates path when the server cannot auto-detect local built-in templates.",
                "Call zp_mutation_plan_create before multi-step mutation batches when a reproducible dry-run/checklist should be produced before executing write tools.",
                "Call zp_error_diagnose after failed tool calls when the agent needs a structured error category and retry-safety recommendation.",
                "Call zp_project_create_from_template when a new local project should be created from one of the returned template paths.",
                "Call zp_website_import or zp_website_import_start with confirmWebsiteImport=true when an external URL or local downloaded website folder should be imported into a new NorvoFen project. Prefer the background job for remote websites, dynamic module downloads, final rebuilds, or short MCP client timeouts.",
                "Call zp_project_info with a full project folder or project configuration path to verify that the project can be opened and to get basic counts.",
                "If zp_project_info reports project.agentInstructions.found=true, call zp_project_agent_instructions_get before content, layout, widget, heading, image, or asset mutations and apply the returned project-local website rules. In particular, consider AGENTS.md in the project root folder authoritative for that concrete website.",
                "Call zp_project_health_check before or after broader mutation/build/publish workflows when one read-only readiness rollup should summarize upgrade state, publish readiness, dependencies, internal queues, and persisted link-check state.",
                "Call zp_project_snapshot_create before a mutation batch and zp_project_snapshot_compare afterwards when the agent should prove which pages, article fingerprints, or assets changed without writing a branch/content package.",
                "Call zp_project_upgrade_check when a project may be too old for normal project tools or when an upgrade workflow needs a read-only gate.",
                "Call zp_project_upgrade or zp_project_upgrade_start with confirmProjectUpgrade=true when an older project should be converted by the current Runtime. Prefer the background job for legacy converters, dynamic module downloads, major upgrades, or slow/network project paths.",
                "Call zp_project_dependency_status_get when incomplete local layout or widget dependency folders are suspected before build/publish.",
                "Call zp_project_dependency_repair or zp_project_dependency_repair_start with confirmDependencyDownload=true when local layout/widget dependencies should be downloaded or repaired.",
                "Call zp_preview_smoke or zp_preview_smoke_start when one page's generated Preview/Output HTML should be rendered and checked for heading structure and missing local src/href references.",
                "Call zp_project_screenshot_create or zp_project_screenshot_create_start when a rendered page should be captured as PNG through the headless zpss.exe/WebView2 screenshot runtime.",
                "Call zp_project_visual_regression_compare or zp_project_visual_regression_compare_start when a current rendered page screenshot should be compared with a baseline PNG and optional diff PNG.",
                "Call zp_project_search when a text fragment, product name, asset name, attribute key, or shop value is known but the exact page/article/asset/shop ID is not.",
                "Call zp_link_check or zp_link_check_start after content, asset, or shop text changes when internal references and optional external URLs should be validated before build or publish; call zp_link_check_results_get only when a saved scan from GUI, Task-Bar-Buddy, or AutomationServer is sufficient.",
                "Call zp_internal_lists_get when internal publish/render queues or dirty page build-state flags need diagnosis; call zp_internal_lists_clear only with confirmClearInternalState=true when this bookkeeping should intentionally be cleared without rendering, deleting local output files, or uploading.",
                "Call zp_project_cleanup_prepare with confirmCleanupAndPrepare=true when the Scheduler cleanup-and-prepare keyword refresh should run without build or publish.",
                "Call zp_project_database_compact with confirmCompactDatabase=true when the GUI/Scheduler database compact hook should be invoked and before/after database state should be recorded.",
                "Call zp_project_database_convert_to_sqlce or zp_project_database_convert_to_sqlce_start with confirmConvertToSqlCe=true when a SQL Server-backed project should be converted through the Scheduler ProjectMover path; pass backupDestinationFolderPath or confirmNoBackup=true when conversion is needed.",
                "Call zp_project_backup_create before larger mutation batches when the caller wants a local ZIP backup; pass an explicit destination folder outside the project tree. Call zp_project_backup_restore_to_folder when such a ZIP should be restored into a separate explicit folder before inspection with zp_project_info.",
                "Call zp_branch_content_package_inspect before using or archiving an existing branch/content XML package; pass either the XML file or a folder containing branch.xml.",
                "Call zp_branch_content_export_create when all project folders, pages, page content, global attributes, and referenced assets should be exported to a local branch/content package.",
                "Call zp_branch_content_import_replace only after zp_project_backup_create and zp_branch_content_package_inspect when the project pages should intentionally be replaced from a package; confirmReplaceProjectContent=true is required.",
                "Call zp_branch_content_reapply or zp_branch_content_reapply_start when the Scheduler re-apply-branch flow should import package content, import the logo, mark pages dirty, and run cleanup/prepare; confirmReApplyBranch=true and backupDestinationFolderPath or confirmNoBackup=true are required.",
                "Call zp_project_settings_get before changing website-level project settings; call zp_project_settings_update for supported general settings such as website address, robots/RSS/sitemap generation, compression, text encoding, and common flags. Call zp_project_robots_txt_get before changing robots.txt additional lines or delete-pending state through zp_project_robots_txt_update. Call zp_project_sitemap_rss_get before changing sitemap/RSS delete-pending state or generation options through zp_project_sitemap_rss_update. Call zp_project_url_rewriting_get before changing Apache URL rewriting through zp_project_url_rewriting_update or before the explicit initial rewrite-history fill through zp_project_url_rewriting_initial_fill. Call zp_project_output_settings_get before changing local output folder settings through zp_project_output_settings_update.",
                "Call zp_project_layout_get to inspect the selected layout/variant and zp_layouts_list to resolve valid layoutFolderName and variantFolderName values before zp_project_layout_update; pass packagingFolderPath when the server cannot auto-detect built-in layouts from its installation folder.",
                "Call zp_project_branding_get before changing website name, slogan, logo/name/search/copyright visibility, Auto-Dark-Mode, or copyright notice through zp_project_branding_update. Call zp_project_logo_get when the actual layout logo file, display size, or logo constraints matter; use zp_project_logo_import for local logo file replacement. Call zp_project_favicons_get before replacing favicon source images through zp_project_favicons_import.",
                "Call zp_extra_menu_get before changing global or page-specific extra-menu slots; call zp_extra_menu_update to replace up to six slots or global menu visibility flags.",
                "Call zp_user_management_users_list and zp_user_management_groups_list before changing project users, groups, memberships, or the user-management-disabled flag; passwords are write-only and never returned.",
                "Call zp_user_management_ad_import_configs_list before changing saved Active Directory import configurations or before executing one with zp_user_management_ad_import_run; LDAP passwords are write-only and the configuration list does not contact LDAP.",
                "Call zp_user_management_ad_import_run or zp_user_management_ad_import_run_start with confirmActiveDirectoryImport=true when a saved Active Directory import should create/update/deactivate users, groups, or memberships. Prefer the background job for large directories or slow LDAP servers.",
                "Call zp_page_permissions_list before changing page permissions; use zp_page_permission_set for local page/group permissions and zp_page_permission_delete only for local permissions on the requested page.",
                "Call zp_publish_settings_get when you need sanitized publish destination settings; call zp_publish_preflight_check before build/publish automation when a single local readiness summary is useful; call zp_publish_folder_browse when destination folders should be inspected; call zp_publish_settings_update to create or change the saved publishing configuration, and zp_publish_connection_test when the saved connection should be checked without uploading generated output.",
                "Call zp_build_website when local output should be regenerated through the runtime render engine; this updates build state and local files but never uploads. Call zp_publish_website only after output/settings are intentionally ready and confirmPublishUpload=true is acceptable. Call zp_build_and_publish_website when a task explicitly wants one guarded operation that builds first and then publishes.",
                "For real projects, website imports, full rebuilds, release publishes, visual checks, Active Directory imports, SQL-CE conversions, branch re-apply operations, UNC/SMB project paths, or any build/publish/upgrade/import/preview/screenshot/visual-regression/admin operation that may exceed the MCP client's tool timeout, call the matching *_start tool and then poll zp_automation_job_get with the returned job_id until the status is final. Use zp_automation_job_cancel only when stopping the job is intentionally acceptable.",
                "Call zp_shop_summary_get when you need the shop activation state or sanitized shop counts; call zp_shop_settings_get before changing global shop settings; call zp_shop_validate before build/publish or after shop changes when local configuration issues should be listed; call zp_shop_set_enabled to toggle the shop switch without importing boilerplate pages, building, or publishing; call zp_shop_settings_update for supported global shop settings; call zp_shop_full_export_create when a local full shop export folder is needed; call zp_shop_local_data_export_create when a local Excel export of shop tables is needed; call zp_shop_remote_data_export_create when online backend order/customer data should be downloaded as XLSX; call zp_shop_remote_orders_list, zp_shop_remote_order_get, zp_shop_remote_accounts_list, and zp_shop_remote_account_get when online backend orders/customers should be read as JSON; call zp_shop_remote_order_event_add or zp_shop_remote_order_state_update only after inspecting the order and with explicit confirmation; call zp_shop_remote_backend_session_create when a temporary authenticated backend dashboard or stock-management URL is needed.",
                "Call zp_shop_categories_list before creating, updating, or deleting shop categories so category IDs and parent relationships are known.",
                "Call zp_shop_articles_list before copying/updating/deleting shop articles or reordering articles inside one shop category; call zp_shop_categories_list before assigning article categories.",
                "Call zp_shop_headstart_articles_import when a simple local XLSX file should create multiple shop articles in one existing category.",
                "Call zp_shop_article_images_list before updating or deleting shop article image references; call zp_assets_list or zp_image_asset_import before adding a new image reference.",
                "Call zp_shop_article_options_list before updating or deleting shop article options or option values.",
                "Call zp_shop_article_variants_list before updating or deleting shop article variants; call zp_shop_article_options_list before creating variants so optionValueIds are known.",
                "Call zp_shop_article_attribute_sets_list before creating, updating, deleting, or assigning shop article attributes; call zp_shop_article_attribute_values_list before setting or deleting values on one article.",
                "Call zp_shop_discounts_list before updating, restricting, or deleting shop discount vouchers.",
                "Call zp_shop_legal_entities_list before updating or deleting shop legal entities and before adding payment or shipment tools; use zp_shop_legal_entity_references_update when legal page/article or file attachment references should be resolved from numeric page/article/asset IDs.",
                "Call zp_shop_payment_methods_list before updating or deleting shop payment methods; call zp_shop_legal_entities_list first when legalEntityId is unknown.",
                "Call zp_shop_shipment_cost_sets_list before updating or deleting shipment cost sets or shipment cost rows; call zp_shop_legal_entities_list first when legalEntityId is unknown.",
                "Call zp_shop_texts_list before updating shop text overrides; use zp_shop_text_update to set a language-specific override or reset it to the installed default.",
                "Call zp_shop_option_values_list before updating global shop option values; use zp_shop_option_value_update to set a typed override or reset it to the installed default.",
                "Call zp_pages_list to discover page IDs before requesting page-specific information.",
                "Call zp_page_seo_get before changing SEO/output metadata such as title, description, keywords, file/folder names, sitemap flag, or redirect target.",
                "Call zp_open_graph_get before changing global or page-specific Open Graph metadata; use zp_assets_list or zp_image_asset_import before assigning a new image_oid.",
                "Call zp_page_layout_settings_get before changing page-level or area-level CSS settings.",
                "Call zp_page_areas_list before creating articles to discover valid areaName and article style restrictions.",
                "Call zp_article_styles_list before creating articles or writing raw field values when you need style names, editor types, item templates, or field definitions.",
                "Call zp_project_content_quality_audit before or after content edits when stored article values should be scanned for direct img HTML, missing img alt text, suspicious H1 use, multiple H1s, empty semantic image references, or Header-area ambiguity.",
                "Call zp_article_groups_list before inserting reusable article groups; pass packagingFolderPath when the server cannot auto-detect global article groups from its installation folder. The insert tool rejects incomplete groups that still require online download.",
                "Call zp_page_articles_list only after you know the numeric page ID from zp_pages_list.",
                "Call zp_page_content_structure_get before changing, creating, copying, moving, reordering, or deleting container/paragraph/paragraph-column layout elements and before placing, copying, or moving articles into a concrete paragraphColumnId.",
                "Call zp_content_layout_settings_get before changing CSS settings on one content layout element.",
                "Call zp_article_widget_model_get before structured article widget edits so supported widgets can be changed through semantic fields/items instead of raw FieldValues.",
                "For normal content images prefer image widgets, for multiple images prefer image-album widgets, and for header images in the content area named Header prefer the sliding/header widget model; direct img HTML inside text articles should be an exception only when the project-local instructions explicitly call for it.",
                "Call zp_article_values_get before updating raw article field values so you can inspect raw field keys and optional style field definitions.",
                "Call zp_article_layout_settings_get before changing article-level CSS settings.",
                "Call zp_attributes_list before updating or deleting global/page attributes so persisted IDs and template fallbacks are known.",
                "Call zp_page_effective_attributes_get when page inheritance, global attributes, and template fallbacks must be resolved before an override.",
                "Call zp_bulk_attributes_validate before applying JSON or CSV batches of known global/page attribute keys; call zp_bulk_attributes_upsert only after validation and with confirmBulkAttributeUpsert=true.",
                "Call zp_assets_list when you need a media/file inventory; call zp_asset_export to copy a stored asset file out of the project; call zp_asset_file_replace to replace an asset's physical file while preserving references; call zp_asset_usages_get for a concrete image/file asset before risky updates or deletes.",
                "Call zp_asset_categories_list before importing or moving assets when you need category IDs.",
                "For page changes, call zp_page_create, zp_page_copy, zp_page_update, zp_page_seo_update, zp_open_graph_update, zp_page_move, or zp_page_delete with IDs from zp_pages_list.",
                "For a new project folder, call zp_project_folder_create and then use the returned id as parentPageId for zp_page_create; reorder project folders with zp_page_move using newParentPageId=0.",
                "For content structure changes, use zp_content_container_create, zp_content_paragraph_create, zp_content_paragraph_column_create, zp_content_layout_element_copy, zp_content_layout_element_move, zp_content_layout_element_reorder, and zp_content_layout_element_delete with IDs from zp_page_content_structure_get.",
                "For reusable article group insertion, call zp_page_areas_list and zp_article_groups_list first, then zp_article_group_insert for a concrete pageId, areaName, and articleGroupName.",
                "For article changes, call zp_page_articles_list for flat article IDs and zp_page_content_structure_get when zp_article_create, zp_article_copy, or zp_article_move should target a concrete paragraphColumnId.",
                "For article body/value changes, call zp_project_content_quality_audit when stored direct img/H1/Header risks should be surfaced, call zp_article_widget_model_get/update for supported structured widgets, call zp_article_text_update when common headline/body/summary/button slots are enough, and call zp_article_values_update with raw fieldName -> string values for exact raw fallback control.",
                "When editing text articles, avoid adding an H1 unless it is clear that the page/layout does not already render one; use H2 or lower for normal article sections and validate generated HTML with zp_preview_smoke when heading hierarchy matters.",
                "For project/page attribute changes, call zp_attributes_list or zp_page_effective_attributes_get first, then use zp_attribute_create, zp_attribute_update, zp_attribute_upsert, zp_bulk_attributes_validate/zp_bulk_attributes_upsert, or zp_attribute_delete. For known keys where either create or update is acceptable, zp_attribute_upsert avoids an extra ID-based write decision; for JSON/CSV batches, validate the whole batch before applying it.",
                "For shop article changes, call zp_shop_articles_list and zp_shop_categories_list first, then use zp_shop_article_create, zp_shop_article_copy, zp_shop_headstart_articles_import, zp_shop_article_update, zp_shop_category_articles_order_update, or zp_shop_article_delete.",
                "For shop article image changes, call zp_shop_article_images_list first, then use zp_shop_article_image_add, zp_shop_article_image_update, or zp_shop_article_image_delete with an image asset from zp_assets_list or zp_image_asset_import.",
                "For shop article option changes, call zp_shop_article_options_list first, then use zp_shop_article_option_* or zp_shop_article_option_value_* tools.",
                "For shop article variant changes, call zp_shop_article_options_list and zp_shop_article_variants_list first, then use zp_shop_article_variant_create, zp_shop_article_variant_update, or zp_shop_article_variant_delete.",
                "For shop article attribute changes, call zp_shop_article_attribute_sets_list first, then use zp_shop_article_attribute_set_*, zp_shop_article_attribute_*, zp_shop_article_attribute_set_assign, or zp_shop_article_attribute_value_* tools.",
                "For shop discount changes, call zp_shop_discounts_list first, then use zp_shop_discount_create, zp_shop_discount_update, zp_shop_discount_restrictions_update, or zp_shop_discount_delete.",
                "For shop legal entity changes, call zp_shop_legal_entities_list first, then use zp_shop_legal_entity_create, zp_shop_legal_entity_update, zp_shop_legal_entity_references_update, or zp_shop_legal_entity_delete.",
                "For shop payment method changes, call zp_shop_payment_methods_list first, then use zp_shop_payment_method_create, zp_shop_payment_method_update, or zp_shop_payment_method_delete.",
                "For shop shipment changes, call zp_shop_shipment_cost_sets_list first, then use zp_shop_shipment_cost_set_* and zp_shop_shipment_cost_* tools.",
                "For shop text changes, call zp_shop_texts_list first, then use zp_shop_text_update for a known key and language code.",
                "For global shop option value changes, call zp_shop_option_values_list first, then use zp_shop_option_value_update for a known key.",
                "For asset changes, call zp_image_asset_import, zp_file_asset_import, zp_asset_export, zp_asset_file_replace, zp_asset_update, zp_asset_delete, or the zp_asset_category_* tools after resolving current state and usage references.",
                "For user-management changes, call zp_user_management_users_list and zp_user_management_groups_list first, then use zp_user_management_user_*, zp_user_management_group_*, or zp_user_management_memberships_update.",
                "For Active Directory import configuration changes, call zp_user_management_ad_import_configs_list first, then use zp_user_management_ad_import_config_create, zp_user_management_ad_import_config_update, or zp_user_management_ad_import_config_delete. For live imports, use zp_user_management_ad_import_run or zp_user_management_ad_import_run_start only after resolving the configuration ID.",
                "For page-permission changes, call zp_pages_list, zp_user_management_groups_list, and zp_page_permissions_list first, then use zp_page_permission_set or zp_page_permission_delete.",
                "After write tools, inspect mutation.refresh. If dirty_pages_marked, all_pages_marked, or requires_build is true, generated preview/output or supplemental output is stale until a build or preview refresh is run; follow recommended_tools such as zp_build_website, zp_preview_smoke, or zp_link_check.",
                "Treat every response as point-in-time data from the time of the call. Re-run tools after project changes."
            ],
            WorkflowRecipes: CreateWorkflowRecipes(),
            Tools: CreateToolGuidance(),
            BestPractices:
            [
                "Use absolute Windows paths to avoid ambiguity.",
                "Do not parse project databases or configuration files directly when a tool can provide structured data.",
                "Re-run the relevant tool after external project edits because results are point-in-time.",
                "Before mutating data, use read tools to resolve IDs and inspect the current state.",
                "Treat project-local AGENTS.md/CODEX.md files as rules for the concrete website, separate from repository development rules for the AutomationServer itself.",
                "Disambiguate Header: content area Header and header/sliding-page-header widgets are page content concepts; website header, layout header, logo, site name, and navigation are project/layout concepts.",
                "Prefer narrow mutations over broad changes; each write tool should return the changed object and mutation metadata.",
                "For mutations, check mutation.refresh.dirty_pages_marked, mutation.refresh.all_pages_marked, mutation.refresh.requires_build, and mutation.refresh.recommended_tools before assuming NorvoFen preview/output, supplemental files, or navigation are already up to date.",
                "Prefer background job tools for long-running build/publish/upgrade/import/preview/screenshot/visual-regression/admin workflows and poll with zp_automation_job_get instead of relying on one long request.",
                "Treat build/publish/upgrade/import/preview/screenshot/visual-regression/admin progress as approximate UI telemetry. Do not infer failure from value > total, changing totals, percent reaching 100, or stale progress messages before the job timeout.",
                "For global attributes, inherited settings, layout/template changes, or release automation, prefer mode=all over mode=modified before publishing.",
                "On UNC/SMB project paths, especially over WAN, expect longer project-open, finalization, and lock-release phases."
            ],
            Limitations:
            [
                "The current implementation exposes project creation from local templates, website import into a new project, project inspection, health rollups, snapshot/diff reports, upgrade/dependency diagnostics, confirmed project runtime upgrade, dependency repair/download, preview smoke checks, PNG screenshot generation, screenshot visual-regression comparison, dry-run mutation planning, error diagnosis, project settings, layout and logo inspection, internal-list inspection/cleanup, Scheduler cleanup/prepare, database compact hook, SQL-CE conversion, backup create/restore-to-folder, branch/content package import/export/re-apply, publishing settings/build/upload, page/project-folder CRUD, content layout element CRUD, lightweight article CRUD, semantic common article text updates, semantic article widget models for supported editor shapes, raw article field-value editing, asset/category import/update/delete operations, user-management tools including saved and live Active Directory import, single and bulk project/page attributes, SEO/Open Graph, broad shop content/settings/payment/shipment tools, local shop validation, explicit local/remote shop Excel exports, temporary remote shop backend sessions, and remote shop order/customer reads plus narrowly confirmed order event/state mutations. Full order/customer synchronization remains a future step.",
                "Article semantic text tools are heuristic; raw field-value tools expose raw string values and do not interpret specialized widget models.",
                "Asset delete operations do not currently resolve page-level usage references before deleting.",
                "Tools operate on local files accessible to the server process.",
                "Build/publish/import/preview/screenshot/visual-regression/admin progress values are not strict linear counters; final result objects are the authoritative source."
            ],
            Safety: CreateSafetyInfo(readOnly: true));
    }

    /// <summary>
    /// Builds the Tools section by joining seven category builders with Concat: core, project
    /// configuration, access and publishing, shop catalog, shop commerce, content, and asset
    /// mutation. Concat keeps order and does not remove duplicates. If two builders emit guidance
    /// for the same tool, both entries appear, so a tool's guidance should come from only one
    /// category. ToArray runs the deferred Concat chain once, so each builder is called exactly
    /// once per call to this method. A caller that enumerates the result more than once does not
    /// trigger the builders again.
    /// </summary>
    private static IReadOnlyList<AutomationToolGuidance> CreateToolGuidance()
    {
        // The position of each Concat sets where that category's tools appear in the final list.
        // Core guidance always comes first and asset mutation guidance last. Moving a call changes
        // the order agents see, but not the content.
        return CreateCoreToolGuidance()
            .Concat(CreateProjectConfigurationToolGuidance())
            .Concat(CreateAccessPublishingToolGuidance())
            .Concat(CreateShopCatalogToolGuidance())
            .Concat(CreateShopCommerceToolGuidance())
            .Concat(CreateContentToolGuidance())
            .Concat(CreateAssetMutationToolGuidance())
            .ToArray();
    }

    /// <summary>
    /// Builds the metadata block attached to a single tool's result. The next-step, related-tool
    /// and limitation lists come from the calling tool, and the schema version and safety block
    /// come from the shared values. readOnly defaults to true, so a write tool that leaves it out
    /// reports ReadOnly true and the read-only mutation wording. Write tools must pass false
    /// explicitly. Because safety comes from CreateSafetyInfo, per-call metadata and the usage
    /// guide always use identical policy text for the same flag.
    /// </summary>
    public static AutomationToolResultMetadata CreateMetadata(
        string tool,
        string usageHint,
        IReadOnlyList<string> nextSteps,
        IReadOnlyList<string> relatedTools,
        IReadOnlyList<string> limitations,
        bool readOnly = true)
    {
        // Passes tool, usageHint and the three lists into the record unchanged; only SchemaVersion
        // and Safety are added here. No lists are checked for null or emptiness, so whatever the
        // caller provides is what the client receives.
        return new AutomationToolResultMetadata(
            Tool: tool,
            SchemaVersion: SchemaVersion,
            UsageHint: usageHint,
            NextSteps: nextSteps,
            RelatedTools: relatedTools,
            Limitations: limitations,
            Safety: CreateSafetyInfo(readOnly));
    }

    /// <summary>
    /// Produces the safety block shared by the usage guide and every per-tool metadata record. Only
    /// ReadOnly and MutationPolicy vary with the flag. SnapshotUsed is always false and the
    /// snapshot and license texts are fixed. For example, readOnly false gives ReadOnly false and
    /// the sentence saying write tools change the given local project. readOnly true gives ReadOnly
    /// true and the sentence saying read tools do not intentionally change data.
    /// </summary>
    public static AutomationSafetyInfo CreateSafetyInfo(bool readOnly)
    {
        // These strings only describe policy; this method performs no license or snapshot check.
        // SnapshotUsed false matches the SnapshotPolicy text saying tools open the live project
        // path directly. If the server ever works on copies, the flag and the text need to change
        // together. The MutationPolicy ternary is the only branch, so any new safety mode means
        // adding a parameter here and updating every caller.
        return new AutomationSafetyInfo(
            ReadOnly: readOnly,
            SnapshotUsed: false,
            SnapshotPolicy: "Tools open the live project path directly through NorvoFen runtime APIs. No temporary project snapshot is created.",
            LicensePolicy: "The server requires a valid NorvoFen Business license or higher at startup. Unlicensed, Home/Freeware, and Express licenses are rejected. Activation is reused or attempted best-effort and cached locally without blocking a valid Business-or-higher startup.",
            MutationPolicy: readOnly
                ? "Read tools do not intentionally create, update, delete, publish, or migrate project data."
                : "Write tools mutate the specified local project through the same runtime model used by NorvoFen.");
    }
}
