/*
 * Builds the built-in guidance catalogue that describes this server's core project tools to MCP
 * clients. It holds one record per tool name, giving a title, when to call it, typical situations,
 * what it returns, related tool names and limitations. The first record, zp_usage_guide, carries
 * the full tool map as its related-tool list. Most long-running tools come in pairs: a synchronous
 * tool, then a `_start` variant whose text points to zp_automation_job_get for polling and
 * promises the same result shape. Each write tool's limitations name the confirm flag the caller
 * must pass, for example confirmProjectUpgrade=true.
 */
using System.Collections.Generic;
using ModelContextProtocol.Protocol;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public static partial class AutomationServerDiscovery {
    /// <summary>
    /// Allocates a new array and new AutomationToolGuidance instances on every call, so callers
    /// receive separate objects each time. The array is returned as IReadOnlyList, which gives
    /// callers indexed, ordered access. The order of entries is the order clients see. General
    /// helpers come first, then project creation and import, inspection, upgrade and dependency
    /// tools, rendering checks, link checks, internal queues, backup and restore, branch/content
    /// packages, and database maintenance.
    /// </summary>
    private static IReadOnlyList<AutomationToolGuidance> CreateCoreToolGuidance() {
        // Judged by the values passed, each AutomationToolGuidance takes seven arguments in this
        // order: tool name, title, when-to-call sentence, usage situations, return-shape lines,
        // related tool names and limitations. Related tool names are plain strings and are not
        // checked against the entries in this array. The zp_usage_guide related list is kept by
        // hand, separately from the records below it. When a new tool is added, give it its own
        // record and also add its name to that list where it belongs. For a `_start` job variant,
        // keep its related list pointing back to its synchronous counterpart.
        return new[] {
            new AutomationToolGuidance(
                "zp_usage_guide",
                "Usage guide and tool map",
                "Call this tool when the client or agent needs self-discovery beyond tools/list metadata.",
                new[] {
                    "At the beginning of a new MCP session.",
                    "When deciding which project inspection tool should be called next.",
                    "When extending the server and checking the expected self-discovery pattern."
                },
                new[] {
                    "Server mode and safety model.",
                    "Recommended workflows.",
                    "Per-tool usage hints, return shapes, related tools, and limitations."
                },
                new[] {
                    "zp_project_templates_list",
                    "zp_project_create_from_template",
                    "zp_website_import",
                    "zp_website_import_start",
                    "zp_project_info",
                    "zp_project_agent_instructions_get",
                    "zp_project_health_check",
                    "zp_project_snapshot_create",
                    "zp_project_snapshot_compare",
                    "zp_project_search",
                    "zp_project_upgrade_check",
                    "zp_project_upgrade",
                    "zp_project_upgrade_start",
                    "zp_project_dependency_status_get",
                    "zp_project_dependency_repair",
                    "zp_project_dependency_repair_start",
                    "zp_preview_smoke",
                    "zp_preview_smoke_start",
                    "zp_project_screenshot_create",
                    "zp_project_screenshot_create_start",
                    "zp_project_visual_regression_compare",
                    "zp_project_visual_regression_compare_start",
                    "zp_link_check",
                    "zp_link_check_start",
                    "zp_link_check_results_get",
                    "zp_internal_lists_get",
                    "zp_internal_lists_clear",
                    "zp_project_backup_create",
                    "zp_project_cleanup_prepare",
                    "zp_project_database_compact",
                    "zp_project_database_convert_to_sqlce",
                    "zp_project_database_convert_to_sqlce_start",
                    "zp_branch_content_package_inspect",
                    "zp_branch_content_export_create",
                    "zp_branch_content_import_replace",
                    "zp_branch_content_reapply",
                    "zp_branch_content_reapply_start",
                    "zp_project_settings_get",
                    "zp_project_settings_update",
                    "zp_project_robots_txt_get",
                    "zp_project_robots_txt_update",
                    "zp_project_sitemap_rss_get",
                    "zp_project_sitemap_rss_update",
                    "zp_project_url_rewriting_get",
                    "zp_project_url_rewriting_update",
                    "zp_project_url_rewriting_initial_fill",
                    "zp_project_output_settings_get",
                    "zp_project_output_settings_update",
                    "zp_project_layout_get",
                    "zp_layouts_list",
                    "zp_project_layout_update",
                    "zp_project_branding_get",
                    "zp_project_logo_get",
                    "zp_project_logo_import",
                    "zp_project_favicons_get",
                    "zp_project_favicons_import",
                    "zp_project_branding_update",
                    "zp_extra_menu_get",
                    "zp_extra_menu_update",
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_user_management_settings_update",
                    "zp_user_management_ad_import_configs_list",
                    "zp_user_management_ad_import_config_create",
                    "zp_user_management_ad_import_config_update",
                    "zp_user_management_ad_import_config_delete",
                    "zp_user_management_ad_import_run",
                    "zp_user_management_ad_import_run_start",
                    "zp_user_management_user_create",
                    "zp_user_management_user_update",
                    "zp_user_management_memberships_update",
                    "zp_user_management_user_delete",
                    "zp_user_management_group_create",
                    "zp_user_management_group_update",
                    "zp_user_management_group_delete",
                    "zp_page_permissions_list",
                    "zp_page_permission_set",
                    "zp_page_permission_delete",
                    "zp_publish_settings_get",
                    "zp_publish_settings_update",
                    "zp_publish_preflight_check",
                    "zp_publish_folder_browse",
                    "zp_publish_connection_test",
                    "zp_build_website",
                    "zp_publish_website",
                    "zp_build_and_publish_website",
                    "zp_build_website_start",
                    "zp_publish_website_start",
                    "zp_build_and_publish_website_start",
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_shop_summary_get",
                    "zp_shop_settings_get",
                    "zp_shop_validate",
                    "zp_shop_set_enabled",
                    "zp_shop_settings_update",
                    "zp_shop_full_export_create",
                    "zp_shop_local_data_export_create",
                    "zp_shop_remote_data_export_create",
                    "zp_shop_remote_backend_session_create",
                    "zp_shop_categories_list",
                    "zp_shop_category_create",
                    "zp_shop_category_update",
                    "zp_shop_category_delete",
                    "zp_shop_articles_list",
                    "zp_shop_headstart_articles_import",
                    "zp_shop_category_articles_order_update",
                    "zp_shop_article_create",
                    "zp_shop_article_copy",
                    "zp_shop_article_update",
                    "zp_shop_article_delete",
                    "zp_shop_article_images_list",
                    "zp_shop_article_image_add",
                    "zp_shop_article_image_update",
                    "zp_shop_article_image_delete",
                    "zp_shop_article_options_list",
                    "zp_shop_article_option_create",
                    "zp_shop_article_option_update",
                    "zp_shop_article_option_delete",
                    "zp_shop_article_option_value_create",
                    "zp_shop_article_option_value_update",
                    "zp_shop_article_option_value_delete",
                    "zp_shop_article_variants_list",
                    "zp_shop_article_variant_create",
                    "zp_shop_article_variant_update",
                    "zp_shop_article_variant_delete",
                    "zp_shop_article_attribute_sets_list",
                    "zp_shop_article_attribute_set_create",
                    "zp_shop_article_attribute_set_update",
                    "zp_shop_article_attribute_set_delete",
                    "zp_shop_article_attribute_create",
                    "zp_shop_article_attribute_update",
                    "zp_shop_article_attribute_delete",
                    "zp_shop_article_attribute_values_list",
                    "zp_shop_article_attribute_set_assign",
                    "zp_shop_article_attribute_value_update",
                    "zp_shop_article_attribute_value_delete",
                    "zp_shop_discounts_list",
                    "zp_shop_discount_create",
                    "zp_shop_discount_update",
                    "zp_shop_discount_restrictions_update",
                    "zp_shop_discount_delete",
                    "zp_shop_legal_entities_list",
                    "zp_shop_legal_entity_create",
                    "zp_shop_legal_entity_update",
                    "zp_shop_legal_entity_references_update",
                    "zp_shop_legal_entity_delete",
                    "zp_shop_payment_methods_list",
                    "zp_shop_payment_method_create",
                    "zp_shop_payment_method_update",
                    "zp_shop_payment_method_delete",
                    "zp_shop_shipment_cost_sets_list",
                    "zp_shop_shipment_cost_set_create",
                    "zp_shop_shipment_cost_set_update",
                    "zp_shop_shipment_cost_set_delete",
                    "zp_shop_shipment_cost_create",
                    "zp_shop_shipment_cost_update",
                    "zp_shop_shipment_cost_delete",
                    "zp_shop_texts_list",
                    "zp_shop_text_update",
                    "zp_shop_option_values_list",
                    "zp_shop_option_value_update",
                    "zp_pages_list",
                    "zp_page_seo_get",
                    "zp_page_seo_update",
                    "zp_open_graph_get",
                    "zp_open_graph_update",
                    "zp_page_layout_settings_get",
                    "zp_page_layout_settings_update",
                    "zp_page_areas_list",
                    "zp_article_styles_list",
                    "zp_article_groups_list",
                    "zp_article_group_insert",
                    "zp_page_articles_list",
                    "zp_page_content_structure_get",
                    "zp_content_layout_settings_get",
                    "zp_content_layout_settings_update",
                    "zp_content_container_create",
                    "zp_content_paragraph_create",
                    "zp_content_paragraph_column_create",
                    "zp_content_layout_element_copy",
                    "zp_content_layout_element_move",
                    "zp_content_layout_element_reorder",
                    "zp_content_layout_element_delete",
                    "zp_article_values_get",
                    "zp_article_widget_model_get",
                    "zp_article_widget_model_update",
                    "zp_article_values_update",
                    "zp_article_layout_settings_get",
                    "zp_article_layout_settings_update",
                    "zp_attributes_list",
                    "zp_page_effective_attributes_get",
                    "zp_attribute_create",
                    "zp_attribute_update",
                    "zp_attribute_upsert",
                    "zp_bulk_attributes_validate",
                    "zp_bulk_attributes_upsert",
                    "zp_attribute_delete",
                    "zp_assets_list",
                    "zp_asset_usages_get",
                    "zp_asset_export",
                    "zp_asset_file_replace",
                    "zp_asset_categories_list",
                    "zp_page_create",
                    "zp_page_copy",
                    "zp_project_folder_copy",
                    "zp_project_folder_create",
                    "zp_project_folder_settings_get",
                    "zp_project_folder_settings_update",
                    "zp_page_update",
                    "zp_page_move",
                    "zp_page_delete",
                    "zp_article_create",
                    "zp_article_update",
                    "zp_article_copy",
                    "zp_article_move",
                    "zp_article_delete",
                    "zp_asset_category_create",
                    "zp_asset_category_update",
                    "zp_asset_category_delete",
                    "zp_image_asset_import",
                    "zp_file_asset_import",
                    "zp_asset_update",
                    "zp_asset_delete"
                },
                new[] {
                    "Does not inspect a concrete project; it only describes the server contract."
                }
            ),
            new AutomationToolGuidance(
                "zp_mutation_plan_create",
                "Create mutation plan",
                "Call this read-only helper before a multi-step mutation batch so the agent can expose intended tool order, backup/build/publish gates, and required confirmations.",
                new[] {
                    "Before executing several write tools in sequence.",
                    "When the caller asks for a dry-run style plan without changing the project.",
                    "When an agent wants to validate target tool names against current self-discovery guidance."
                },
                new[] {
                    "Project summary after read-only path validation.",
                    "Ordered plan steps with phase, tool, side-effect flags, and extracted confirm parameters.",
                    "Warnings for unknown tool names or mutation plans without backup."
                },
                new[] {
                    "zp_usage_guide",
                    "zp_project_info",
                    "zp_project_backup_create",
                    "zp_publish_preflight_check",
                    "zp_build_website",
                    "zp_publish_website",
                    "zp_build_and_publish_website"
                },
                new[] {
                    "Does not execute tools, simulate runtime validation, lock project state, or guarantee that later mutations will still succeed.",
                    "Use the resulting plan as a reproducible checklist, not as a transaction."
                }
            ),
            new AutomationToolGuidance(
                "zp_error_diagnose",
                "Diagnose AutomationServer error",
                "Call this after a failed MCP tool call when the agent needs a structured likely cause, retry-safety recommendation, and next steps.",
                new[] {
                    "After any tool returns an exception or JSON-RPC error and the next action is unclear.",
                    "When distinguishing missing confirmation, stale IDs, publish connection problems, older remote shop backend files, build/render failures, and license/startup issues.",
                    "Before blindly retrying a mutating or remote tool."
                },
                new[] {
                    "Diagnostic category.",
                    "Retry-safety classification.",
                    "Likely cause, matched signals, next steps, and related tools."
                },
                new[] {
                    "zp_usage_guide",
                    "zp_project_info",
                    "zp_mutation_plan_create",
                    "zp_publish_settings_get",
                    "zp_publish_connection_test",
                    "zp_build_website"
                },
                new[] {
                    "Heuristic text-based diagnosis only; it does not replay the failed tool and does not inspect project state.",
                    "For repeated valid-input failures, capture exact tool name, parameters, and message for code-level debugging."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_templates_list",
                "List project templates",
                "Call this before creating a new project so the agent can select a concrete template path or display name.",
                new[] {
                    "When a task starts from a new project instead of an existing projectPath.",
                    "Before zp_project_create_from_template.",
                    "When checking which local built-in or custom templates are visible to the server."
                },
                new[] {
                    "Template rows with folder name, display name, path, scope, URL part, version, license requirement, selectability, protection flag, order, and tags.",
                    "metadata with next-step and safety guidance."
                },
                new[] {
                    "zp_project_create_from_template",
                    "zp_usage_guide"
                },
                new[] {
                    "Lists local template folders only; it does not download missing templates or upgrade template packages."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_create_from_template",
                "Create project from template",
                "Call this to create a new local NorvoFen project from a template returned by zp_project_templates_list.",
                new[] {
                    "After zp_project_templates_list identified the templateSelector/path.",
                    "When automation should start with a fresh project root and then mutate pages, articles, or assets.",
                    "When a caller explicitly provides projectsRootPath for the new project folder."
                },
                new[] {
                    "Project summary for the created project.",
                    "The selected template metadata.",
                    "Mutation metadata and progress messages from the shared runtime creation controller."
                },
                new[] {
                    "zp_project_templates_list",
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_page_create"
                },
                new[] {
                    "Project creation is serialized inside the server because the existing runtime uses process-level folder override settings. By default no full build is run; set wantFullBuild only when the server process can spend the extra time.",
                    "Templates that require a converter upgrade or online download are not handled by this tool yet."
                }
            ),
            new AutomationToolGuidance(
                "zp_website_import",
                "Import website into new project",
                "Call this when an external URL or local downloaded website folder should be migrated into a new NorvoFen project through the existing Runtime import flow.",
                new[] {
                    "When a caller provides a source website URL and wants a new NorvoFen project from it.",
                    "When a local folder produced by a previous download-only import should be converted into a project.",
                    "For small imports where a synchronous MCP call can wait for spidering, dynamic modules, project creation, import, and optional rebuild."
                },
                new[] {
                    "Project summary for the created project when downloadOnlyNoImport=false.",
                    "Import source, template, options, temp/download/project paths, progress messages, warnings, and import counts.",
                    "Mutation metadata showing whether a new project or template dependency content was written."
                },
                new[] {
                    "zp_website_import_start",
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_link_check",
                    "zp_preview_smoke",
                    "zp_project_screenshot_create",
                    "zp_build_website",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmWebsiteImport=true.",
                    "Creates a new project only; it does not overwrite or import into an existing project.",
                    "Can contact the source website, Zeta backend services, and dynamic module downloads.",
                    "No remote publish/upload is performed.",
                    "Cancellation is cooperative and cannot roll back files already downloaded or a project already created."
                }
            ),
            new AutomationToolGuidance(
                "zp_website_import_start",
                "Start background website import job",
                "Call this instead of zp_website_import when the source website, dynamic module downloads, or final rebuild may exceed MCP client timeouts.",
                new[] {
                    "For remote websites, larger imports, dynamic module downloads, final rebuilds, or UNC/network project roots.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate synchronous result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_website_import."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_website_import",
                    "zp_project_info",
                    "zp_link_check",
                    "zp_preview_smoke"
                },
                new[] {
                    "Requires confirmWebsiteImport=true.",
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Server-side cancellation is cooperative and cannot roll back downloaded source files, template/module downloads, or a partially created project."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_info",
                "Read project info and counts",
                "Call this first for a concrete project to validate the path, detect project-local agent instruction files, and collect a compact project summary.",
                new[] {
                    "Before planning documentation, audits, migrations, or broader project analysis.",
                    "When you only need project title, database type, website address, object counts, and a summary of AGENTS.md/CODEX.md presence."
                },
                new[] {
                    "Project path and title.",
                    "Website address and database type.",
                    "Counts for pages, project folders, articles, image assets, and file assets.",
                    "agentInstructions summary showing whether AGENTS.md, CODEX.md, or .codex project guidance exists.",
                    "metadata with usage_hint, next_steps, related_tools, limitations, and safety."
                },
                new[] {
                    "zp_project_agent_instructions_get",
                    "zp_project_health_check",
                    "zp_project_snapshot_create",
                    "zp_project_search",
                    "zp_project_backup_create",
                    "zp_project_settings_get",
                    "zp_publish_settings_get",
                    "zp_pages_list",
                    "zp_assets_list"
                },
                new[] {
                    "Does not return page-level details, article bodies, or full instruction file contents."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_agent_instructions_get",
                "Read project-local agent instructions",
                "Call this after zp_project_info reports agentInstructions.found=true, or whenever a concrete project may contain AGENTS.md/CODEX.md rules that should steer content and layout work.",
                new[] {
                    "Before content, layout, widget, heading, image, or asset mutations.",
                    "When a project root contains AGENTS.md, CODEX.md, or .codex/project.md.",
                    "When the agent must distinguish website-specific rules from repository development rules."
                },
                new[] {
                    "Project summary.",
                    "Summary of found instruction files.",
                    "Instruction file rows with name, path, relative_path, last_write_time_utc, size_bytes, content, and truncated."
                },
                new[] {
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_page_areas_list",
                    "zp_article_styles_list",
                    "zp_article_groups_list",
                    "zp_assets_list",
                    "zp_usage_guide"
                },
                new[] {
                    "Reads Markdown files only; it does not parse them into enforceable runtime validation rules.",
                    "Instruction content can be truncated by maxContentChars."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_health_check",
                "Check project health",
                "Call this read-only rollup before or after MCP mutation batches when an agent needs a compact readiness view across upgrade state, publish settings, dependencies, internal queues, and saved link-check state.",
                new[] {
                    "Before a broader edit, build, publish, or migration workflow.",
                    "After a mutation batch when the agent needs to decide which validation tool should run next.",
                    "When a support or CI-style caller wants one structured health summary without starting fresh link checks or builds."
                },
                new[] {
                    "Overall status, counts, and recommended next steps.",
                    "Optional summaries for publish preflight, dependency status, internal queues, and persisted link-check state.",
                    "check rows with severity, related_tool, and fix_tool."
                },
                new[] {
                    "zp_project_info",
                    "zp_project_upgrade_check",
                    "zp_project_dependency_status_get",
                    "zp_publish_preflight_check",
                    "zp_internal_lists_get",
                    "zp_link_check_results_get",
                    "zp_project_snapshot_create"
                },
                new[] {
                    "Does not build, render, publish, test network connectivity, or start a fresh link check.",
                    "Shop validation is opt-in because disabled shop functionality is normal for many projects.",
                    "Use narrow tools for full details after this rollup identifies a problem."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_snapshot_create",
                "Create project snapshot",
                "Call this before a mutation batch when an agent needs a stable read-only fingerprint and compact row set for later before/after comparison.",
                new[] {
                    "Before running several write tools.",
                    "Before risky import, cleanup, migration, or content generation work.",
                    "When a caller wants drift detection without writing a branch/content export package."
                },
                new[] {
                    "Top-level project fingerprint.",
                    "Project and settings summary.",
                    "Page, optional article, and optional asset rows with fingerprints but without raw article field values."
                },
                new[] {
                    "zp_project_snapshot_compare",
                    "zp_project_health_check",
                    "zp_mutation_plan_create",
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_assets_list"
                },
                new[] {
                    "Returns JSON only and does not write a snapshot file.",
                    "Fingerprints are for automation drift detection, not cryptographic audit.",
                    "Large projects can truncate returned detail rows while the top-level fingerprint still covers all scanned rows."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_snapshot_compare",
                "Compare project snapshot",
                "Call this after a mutation batch with a previous zp_project_snapshot_create JSON result to detect added, removed, or changed project rows.",
                new[] {
                    "After executing a planned mutation batch.",
                    "When confirming that only expected pages, articles, or assets changed.",
                    "When comparing against a snapshot saved as JSON in an external file."
                },
                new[] {
                    "Baseline and current fingerprints.",
                    "Counts for added, removed, and changed rows.",
                    "Diff rows with section, key, labels, fingerprints, and related inspection tool."
                },
                new[] {
                    "zp_project_snapshot_create",
                    "zp_project_health_check",
                    "zp_pages_list",
                    "zp_page_articles_list",
                    "zp_assets_list"
                },
                new[] {
                    "Compares only AutomationServer snapshot JSON.",
                    "If either snapshot returned truncated row details, row-level changes can be incomplete.",
                    "Does not build, render, publish, or inspect remote destinations."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_search",
                "Search project runtime data",
                "Call this when a text fragment is known but the exact page, article, attribute, asset, or shop ID is not.",
                new[] {
                    "After zp_project_info validated the projectPath.",
                    "Before broad edits when an agent needs to locate likely target objects by text.",
                    "When a user mentions visible content, product names, asset names, attribute keys, or shop values without IDs."
                },
                new[] {
                    "Search hits with scope, entity type, IDs, related_tool, and matched field snippets.",
                    "total_match_count plus truncation information.",
                    "warnings when optional shop search could not run."
                },
                new[] {
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_page_articles_list",
                    "zp_article_values_get",
                    "zp_attributes_list",
                    "zp_assets_list",
                    "zp_shop_articles_list",
                    "zp_usage_guide"
                },
                new[] {
                    "Searches stored runtime data only; it does not render output and does not search generated HTML files.",
                    "Complex widget payloads are searched as raw stored field values.",
                    "Shop search is skipped with a warning if the shop is disabled or unreadable."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_upgrade_check",
                "Check project upgrade requirement",
                "Call this when a project path may be too old for normal AutomationServer tools or when an upgrade/migration workflow needs a read-only gate.",
                new[] {
                    "Before opening an older project that normal project tools reject with an upgrade-required message.",
                    "Before planning a confirmed project upgrade or migration.",
                    "When distinguishing no-upgrade, linked-converter, legacy-converter, and major-version-upgrade cases."
                },
                new[] {
                    "Resolved project path.",
                    "Upgrade flags such as need_upgrade, allow_upgrade, is_major_version_upgrade, need_legacy_converter, and major_upgrade_from_version.",
                    "Warnings explaining why later project tools may be blocked."
                },
                new[] {
                    "zp_project_upgrade",
                    "zp_project_upgrade_start",
                    "zp_project_info",
                    "zp_project_backup_create",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Checks only; it does not migrate, backup, download converter modules, build, or publish.",
                    "If need_upgrade=true, most normal project tools intentionally reject the project until it is upgraded."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_upgrade",
                "Upgrade project runtime",
                "Call this after zp_project_upgrade_check when an older local project should be converted with the current Runtime converter now.",
                new[] {
                    "When a project path is valid but normal project tools reject it because an upgrade is required.",
                    "When the caller has confirmed that project files may be changed by the Runtime converter.",
                    "For smaller/minor upgrades where the MCP client can wait synchronously."
                },
                new[] {
                    "Before/after upgrade-check flags.",
                    "Mutation summary and warnings.",
                    "Converter kind, rebuild suggestion, errors/warnings, exceptions, ignored validation exceptions, and external-process metadata when used.",
                    "Project summary after upgrade when the project can be opened by the current Runtime."
                },
                new[] {
                    "zp_project_upgrade_start",
                    "zp_project_upgrade_check",
                    "zp_project_dependency_status_get",
                    "zp_build_website",
                    "zp_project_info",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmProjectUpgrade=true.",
                    "Can download and execute the dynamic legacy upgrade module.",
                    "Uses the Runtime converter's own backup/revert flow; it does not create a separate zp_project_backup_create ZIP because outdated projects may not open before upgrade.",
                    "Does not build, publish, or upload after upgrading."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_upgrade_start",
                "Start background project runtime upgrade job",
                "Call this instead of zp_project_upgrade when the conversion may exceed MCP client timeouts or use the legacy external converter.",
                new[] {
                    "For older projects, major upgrades, legacy converter paths, dynamic module downloads, or UNC/network paths.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_project_upgrade."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_project_upgrade",
                    "zp_project_upgrade_check",
                    "zp_project_dependency_status_get"
                },
                new[] {
                    "Requires confirmProjectUpgrade=true.",
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Server-side cancellation is cooperative and cannot roll back converter work already performed."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_dependency_status_get",
                "Get project dependency status",
                "Call this before build/publish when missing or incomplete local layout/widget dependencies are suspected.",
                new[] {
                    "After zp_project_info when output rendering may fail because a layout or widget package is incomplete.",
                    "Before asking a user to run GUI/Scheduler dependency download or a future confirmed AutomationServer repair tool.",
                    "When support automation needs a local dependency snapshot without contacting Zeta servers."
                },
                new[] {
                    "Project summary.",
                    "Current-layout and shared-layout completeness status.",
                    "Incomplete global widget folders with file counts and widget.json presence.",
                    "Summary flags and truncation information."
                },
                new[] {
                    "zp_project_dependency_repair",
                    "zp_project_dependency_repair_start",
                    "zp_project_info",
                    "zp_project_layout_get",
                    "zp_article_styles_list",
                    "zp_build_website",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Local inspection only; it does not contact Zeta servers and does not download dependencies.",
                    "Widget status is based on global widget folders and does not prove every article style can render.",
                    "Projects requiring upgrade must be upgraded before this tool can open them."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_dependency_repair",
                "Repair project dependencies",
                "Call this after zp_project_dependency_status_get when missing or incomplete local layout/widget dependencies should be repaired now.",
                new[] {
                    "When a project can open but build/publish would likely fail because layout or widget dependencies are incomplete.",
                    "After restoring/importing a project on a machine that lacks the required global layouts or widgets.",
                    "For small dependency repairs where a synchronous MCP call can wait for network and archive extraction."
                },
                new[] {
                    "Project summary.",
                    "Mutation summary and warnings.",
                    "Before/after dependency summaries and layout details.",
                    "Per-scope operations for current layout, shared layout, and widgets."
                },
                new[] {
                    "zp_project_dependency_repair_start",
                    "zp_project_dependency_status_get",
                    "zp_build_website",
                    "zp_build_website_start",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmDependencyDownload=true.",
                    "Contacts Zeta servers and can replace local global layout/widget folders.",
                    "Does not upgrade the project runtime, render output, or publish.",
                    "Cancellation cannot roll back a dependency folder that was already replaced."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_dependency_repair_start",
                "Start background dependency repair job",
                "Call this instead of zp_project_dependency_repair when network/download work may exceed the MCP client's per-tool timeout.",
                new[] {
                    "When repairing dependencies on larger projects or slower networks.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI responsiveness matters more than immediate synchronous result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_project_dependency_repair."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_project_dependency_repair",
                    "zp_project_dependency_status_get"
                },
                new[] {
                    "Requires confirmDependencyDownload=true.",
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Server-side cancellation is cooperative and cannot roll back already replaced local dependency folders."
                }
            ),
            new AutomationToolGuidance(
                "zp_preview_smoke",
                "Run page preview smoke check",
                "Call this after content/layout changes when one generated page should be rendered and checked for missing local HTML file references and heading structure before deeper visual or publish checks.",
                new[] {
                    "After zp_build_website or a content mutation when a targeted page-level render sanity check is enough.",
                    "Before zp_project_screenshot_create when you want a faster HTML/file-reference preflight.",
                    "When diagnosing missing local CSS, JS, image, or asset files in generated Output/Preview HTML.",
                    "When an agent changed headings or Header widgets and should verify whether the rendered page has zero, one, or multiple H1 elements."
                },
                new[] {
                    "Project and page summary.",
                    "Generated HTML path and file:// URL.",
                    "HTML title, heading_analysis with H1-H6 counts and returned heading texts, file size, local src/href reference counts, missing-reference rows, warnings, and render log excerpt.",
                    "background_job_alternative naming zp_preview_smoke_start for longer checks."
                },
                new[] {
                    "zp_preview_smoke_start",
                    "zp_project_screenshot_create",
                    "zp_project_content_quality_audit",
                    "zp_article_widget_model_get",
                    "zp_pages_list",
                    "zp_build_website",
                    "zp_link_check",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "allowBuild=true renders local Output/Preview files and updates build state.",
                    "Checks local generated HTML and local src/href targets only; it does not execute JavaScript, validate CSS layout, contact remote HTTP URLs, publish, or upload.",
                    "Heading analysis is structural and based on generated HTML elements; it does not prove visual hierarchy or template intent.",
                    "Uses file:// base URLs instead of starting the GUI/Task-Bar-Buddy PreviewWebServer."
                }
            ),
            new AutomationToolGuidance(
                "zp_preview_smoke_start",
                "Start background page preview smoke job",
                "Call this instead of zp_preview_smoke when rendering may exceed MCP client timeouts or the project is large/remote.",
                new[] {
                    "For larger pages/projects, UNC/SMB project paths, or slow layout/dependency render phases.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_preview_smoke."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_preview_smoke",
                    "zp_project_screenshot_create"
                },
                new[] {
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Server-side cancellation is cooperative and cannot roll back local output files already rendered.",
                    "Progress is phase-based and approximate."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_screenshot_create",
                "Create project page screenshot",
                "Call this when one rendered page should be captured as a PNG through the existing headless screenshot runtime.",
                new[] {
                    "After zp_preview_smoke or zp_build_website when visual evidence of one page is needed.",
                    "When checking that a page can be loaded by WebView2 from generated local Output/Preview files.",
                    "For small pages where a synchronous MCP call can wait for WebView2 and zpss.exe."
                },
                new[] {
                    "Project and page summary.",
                    "Source file URL, source HTML path, target PNG path, file size, pixel dimensions, viewport size, screenshot-engine/WebView2 paths, error message, and render log excerpt.",
                    "background_job_alternative naming zp_project_screenshot_create_start for longer captures."
                },
                new[] {
                    "zp_project_screenshot_create_start",
                    "zp_preview_smoke",
                    "zp_pages_list",
                    "zp_build_website",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires zpss.exe and a usable WebView2 runtime.",
                    "allowBuild=true renders local Output/Preview files and updates build state.",
                    "Uses file:// base URLs instead of starting the GUI/Task-Bar-Buddy PreviewWebServer.",
                    "Creates a PNG but does not compare it against a baseline or perform visual regression assertions."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_screenshot_create_start",
                "Start background project screenshot job",
                "Call this instead of zp_project_screenshot_create when rendering, WebView2 startup, or screenshot capture may exceed MCP client timeouts.",
                new[] {
                    "For larger pages/projects, high viewport sizes, UNC/SMB paths, or slow WebView2 startup.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_project_screenshot_create."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_project_screenshot_create",
                    "zp_preview_smoke"
                },
                new[] {
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Server-side cancellation is cooperative and cannot roll back local output files already rendered.",
                    "Progress is phase-based and approximate."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_visual_regression_compare",
                "Compare page screenshot with baseline",
                "Call this when one rendered page should be captured and asserted against an existing baseline PNG.",
                new[] {
                    "After zp_preview_smoke or zp_build_website when visual regression should gate a content/layout change.",
                    "When the caller has a baseline PNG file and wants pixel metrics plus an optional diff PNG.",
                    "For small pages where a synchronous MCP call can wait for render, WebView2, screenshot capture, and image comparison."
                },
                new[] {
                    "Project, page, and screenshot summary.",
                    "Comparison metrics including dimensions, sampled/full pixel count, mismatch ratio, max channel delta, pass/fail, and optional diff PNG path.",
                    "background_job_alternative naming zp_project_visual_regression_compare_start for longer captures/comparisons."
                },
                new[] {
                    "zp_project_visual_regression_compare_start",
                    "zp_project_screenshot_create",
                    "zp_preview_smoke",
                    "zp_pages_list",
                    "zp_build_website",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires an existing baseline PNG file accessible to the server process.",
                    "allowBuild=true renders local Output/Preview files and updates build state before capture.",
                    "Pixel comparison can be sensitive to dynamic content, font rendering, time-dependent widgets, animations, and WebView2/runtime differences.",
                    "Large images may be sampled when maxPixelsToCompare is exceeded; sampled metrics are approximate and diff PNG generation is skipped."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_visual_regression_compare_start",
                "Start background visual-regression job",
                "Call this instead of zp_project_visual_regression_compare when rendering, WebView2 startup, screenshot capture, or image comparison may exceed MCP client timeouts.",
                new[] {
                    "For larger pages/projects, high viewport sizes, UNC/SMB paths, slow WebView2 startup, or expensive pixel comparisons.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_project_visual_regression_compare."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_project_visual_regression_compare",
                    "zp_project_screenshot_create"
                },
                new[] {
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Server-side cancellation is cooperative and cannot roll back local output, actual PNG, or diff PNG files already written.",
                    "Progress is phase-based and approximate."
                }
            ),
            new AutomationToolGuidance(
                "zp_link_check",
                "Check project links",
                "Call this after content or asset changes when an agent should verify broken internal references and optionally failing external URLs before build or publish.",
                new[] {
                    "After page, article, asset, or shop text changes that may affect links.",
                    "Before publishing when broken internal references should block or warn the workflow.",
                    "For small projects or internal-only checks where a synchronous MCP call is acceptable."
                },
                new[] {
                    "Project summary.",
                    "Scan settings, timing, candidate page/article counts, persisted previous scan metadata, issue counts, truncation flags, and optional error details.",
                    "Issue rows with page/article IDs, name, descriptions, and calculated active/invisible-area hints.",
                    "background_job_alternative naming zp_link_check_start for longer checks."
                },
                new[] {
                    "zp_link_check_start",
                    "zp_link_check_results_get",
                    "zp_project_search",
                    "zp_pages_list",
                    "zp_article_values_get",
                    "zp_publish_preflight_check",
                    "zp_usage_guide"
                },
                new[] {
                    "checkExternalLinks=false by default; enabling it can contact third-party HTTP/HTTPS servers and may be slow or transient.",
                    "The checker scans stored page/article content and internal object references; it does not render generated HTML before scanning.",
                    "persistResults=true writes the same project-local scan cache used by the GUI and Task-Bar-Buddy."
                }
            ),
            new AutomationToolGuidance(
                "zp_link_check_start",
                "Start background link check job",
                "Call this instead of zp_link_check for larger projects, external URL checks, UNC/SMB project paths, or clients with short MCP tool timeouts.",
                new[] {
                    "When checkExternalLinks=true and remote HTTP/HTTPS servers may respond slowly.",
                    "When a full project link audit should run without keeping the original MCP call open.",
                    "When the agent can poll zp_automation_job_get until status is final."
                },
                new[] {
                    "Job metadata with job_id, queued/running status, timeout, and polling instructions.",
                    "Final result later via zp_automation_job_get in the same shape as zp_link_check.",
                    "progress.semantics explaining approximate message-based link-check progress."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_link_check",
                    "zp_link_check_results_get"
                },
                new[] {
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "External URL results can be transient because they depend on network, proxy, rate limits, and remote server behavior.",
                    "persistResults=true writes a project-local scan cache."
                }
            ),
            new AutomationToolGuidance(
                "zp_link_check_results_get",
                "Get persisted link-check results",
                "Call this when the agent needs the most recent saved link-check result without starting a new scan or contacting external URLs.",
                new[] {
                    "After zp_link_check or zp_link_check_start ran with persistResults=true.",
                    "When reusing results from the main GUI or Task-Bar-Buddy is acceptable.",
                    "Before deciding whether a fresh scan is needed."
                },
                new[] {
                    "Project summary.",
                    "Persisted scan timestamp, generator, age flag, issue count, truncation flag, and max-age policy.",
                    "Issue rows with page/article IDs, name, descriptions, and calculated active/invisible-area hints."
                },
                new[] {
                    "zp_link_check",
                    "zp_link_check_start",
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_usage_guide"
                },
                new[] {
                    "Returns only saved scan data; it does not inspect current URLs and does not prove the project has not changed since the scan.",
                    "No external network calls are made.",
                    "If scan.is_too_old=true, prefer a fresh zp_link_check or zp_link_check_start."
                }
            ),
            new AutomationToolGuidance(
                "zp_internal_lists_get",
                "Get internal queues and dirty page states",
                "Call this when an agent needs to inspect the GUI-equivalent internal publish queue, render queue, and pages with changed preview/output build state.",
                new[] {
                    "Before clearing internal lists or diagnosing why build/publish work still appears pending.",
                    "After a build/publish operation when the remaining internal work should be summarized.",
                    "When comparing GUI internal-list rows with automation-observable project state."
                },
                new[] {
                    "Project summary.",
                    "Counts and truncation flags for publish jobs, render jobs, and dirty pages.",
                    "Publish/render job rows with IDs, operation type, paths, origin metadata, and shop/server-backend hints.",
                    "Dirty page rows with page IDs, tree paths, build-state flags, and modify timestamps."
                },
                new[] {
                    "zp_internal_lists_clear",
                    "zp_build_website",
                    "zp_publish_preflight_check",
                    "zp_publish_website",
                    "zp_usage_guide"
                },
                new[] {
                    "Returns a point-in-time snapshot only.",
                    "Does not inspect generated output files or remote publish destinations.",
                    "Large lists are truncated per maxItemsPerList while summary counts keep the full totals."
                }
            ),
            new AutomationToolGuidance(
                "zp_internal_lists_clear",
                "Clear internal queues or dirty page states",
                "Call this only when internal publish/render jobs or dirty page build-state flags should intentionally be marked done without running build or publish processing.",
                new[] {
                    "After zp_internal_lists_get identified the scope or IDs to clear.",
                    "When a user explicitly wants the same kind of internal cleanup that the GUI internal-list dialog allows.",
                    "When stale bookkeeping must be removed before a later full build or publish validation."
                },
                new[] {
                    "Project summary after the cleanup.",
                    "Mutation metadata and warnings.",
                    "Requested scope and IDs.",
                    "Before/after internal-list summaries plus cleared counts."
                },
                new[] {
                    "zp_internal_lists_get",
                    "zp_build_website",
                    "zp_publish_preflight_check",
                    "zp_publish_website",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmClearInternalState=true.",
                    "Does not render, delete local output files, upload, or publish.",
                    "Clearing render delete jobs can leave stale generated files until a full rebuild or manual cleanup."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_backup_create",
                "Create project backup",
                "Call this before larger write batches when the caller wants a restorable local ZIP snapshot of the project.",
                new[] {
                    "After zp_project_info validated the projectPath.",
                    "Before risky or broad mutation batches where an external rollback artifact is useful.",
                    "When a caller explicitly provides a destination folder outside the project tree."
                },
                new[] {
                    "Project summary after the backup.",
                    "Mutation metadata.",
                    "Backup file path, file name, destination folder, size, creation time, and included backup option flags."
                },
                new[] {
                    "zp_project_info",
                    "zp_project_settings_get",
                    "zp_pages_list",
                    "zp_assets_list",
                    "zp_usage_guide"
                },
                new[] {
                    "Creates a local ZIP file only; it does not restore backups.",
                    "Does not download online data, write cloud backup targets, publish, or upload.",
                    "The destination folder must be outside the project tree to avoid recursive backup contents."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_backup_restore_to_folder",
                "Restore project backup to folder",
                "Call this when a local NorvoFen backup ZIP should be restored into an explicit new project folder without overwriting the current project.",
                new[] {
                    "After the caller identified a concrete backupFilePath.",
                    "When destinationFolderPath is a new folder or an existing empty folder with allowEmptyExistingDestination=true.",
                    "Before zp_project_info should inspect a restored backup as a separate project."
                },
                new[] {
                    "Mutation metadata with warnings for skipped unsafe ZIP entries.",
                    "Backup file path/name/size.",
                    "Destination folder, restored file/directory counts, skipped-entry count, timing, and discovered .zpproject files."
                },
                new[] {
                    "zp_project_info",
                    "zp_build_website",
                    "zp_project_backup_create",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmRestoreBackup=true.",
                    "Restores locally only; it does not build, publish, upload, or run GUI upgrade flows.",
                    "Non-empty destination folders are rejected and ZIP entries outside the destination are skipped."
                }
            ),
            new AutomationToolGuidance(
                "zp_branch_content_package_inspect",
                "Inspect branch/content package",
                "Call this before relying on an existing NorvoFen branch/content XML file or package folder.",
                new[] {
                    "When a task receives a local branch/content XML file or a folder containing branch.xml.",
                    "Before archiving, comparing, or later importing a branch/content package.",
                    "When an agent needs counts for contained pages, page items, attributes, images, files, and external media files."
                },
                new[] {
                    "Package source path and XML file path.",
                    "Branch name/version from XML attributes.",
                    "Counts for pages, project folders, page items, containers, paragraphs, columns, attributes, image/file assets, image categories, embedded media data, external media files, and total package size."
                },
                new[] {
                    "zp_branch_content_export_create",
                    "zp_project_info",
                    "zp_project_backup_create",
                    "zp_usage_guide"
                },
                new[] {
                    "Does not open a project and does not modify anything.",
                    "Counts are derived from the XML package shape and do not deeply validate every referenced media path."
                }
            ),
            new AutomationToolGuidance(
                "zp_branch_content_export_create",
                "Create branch/content export",
                "Call this when all project folders, pages, page content, global attributes, and referenced assets should be exported to a local package.",
                new[] {
                    "After zp_project_info validated the projectPath.",
                    "When a caller needs a portable content package for archive, comparison, or a later import workflow.",
                    "When documentation or release automation needs a structured snapshot of pages/content without building or publishing."
                },
                new[] {
                    "Project summary.",
                    "Mutation metadata for the filesystem export.",
                    "Export file/folder path, size, timing, and package counts read back from the generated XML."
                },
                new[] {
                    "zp_branch_content_package_inspect",
                    "zp_project_info",
                    "zp_project_backup_create",
                    "zp_pages_list",
                    "zp_assets_list",
                    "zp_usage_guide"
                },
                new[] {
                    "Exports the whole project content scope supported by the existing runtime branch exporter; it does not export an arbitrary single page subset yet.",
                    "Existing target files/folders are rejected.",
                    "Writes only to the local destination folder and does not mutate, build, publish, or upload the project."
                }
            ),
            new AutomationToolGuidance(
                "zp_branch_content_import_replace",
                "Replace content from branch/content package",
                "Call this only when a branch/content package should intentionally replace the project's current pages.",
                new[] {
                    "After zp_project_backup_create created a restorable ZIP when rollback matters.",
                    "After zp_branch_content_package_inspect confirmed the package contents are the expected scope.",
                    "When confirmReplaceProjectContent=true is acceptable because project pages will be replaced."
                },
                new[] {
                    "Package summary.",
                    "Project summary before and after the import.",
                    "Mutation metadata with warnings.",
                    "Import timing and flags such as clearImageAssetsBefore, clearFileAssetsBefore, importLogo, markAllPagesDirty, and updateKeywords."
                },
                new[] {
                    "zp_project_backup_create",
                    "zp_branch_content_package_inspect",
                    "zp_pages_list",
                    "zp_assets_list",
                    "zp_build_website",
                    "zp_usage_guide"
                },
                new[] {
                    "Destructive replace operation for project pages.",
                    "Root-level file assets are imported by the AutomationServer after the runtime page/image import.",
                    "Does not build, publish, upload, or download online data."
                }
            ),
            new AutomationToolGuidance(
                "zp_branch_content_reapply",
                "Re-apply branch/content package",
                "Call this when a branch/content package should be applied like the Scheduler re-apply-branch command, including logo import and cleanup/prepare.",
                new[] {
                    "After zp_branch_content_package_inspect confirmed the package contents are expected.",
                    "When confirmReApplyBranch=true is acceptable because project content will be replaced.",
                    "For smaller branch packages where the MCP client can wait synchronously."
                },
                new[] {
                    "Optional backup ZIP information.",
                    "Package summary.",
                    "Project summary before and after re-apply.",
                    "Import and cleanup/prepare summaries with warnings."
                },
                new[] {
                    "zp_branch_content_reapply_start",
                    "zp_branch_content_package_inspect",
                    "zp_project_backup_create",
                    "zp_pages_list",
                    "zp_assets_list",
                    "zp_build_website",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmReApplyBranch=true.",
                    "Requires backupDestinationFolderPath or confirmNoBackup=true.",
                    "Destructive replace-style operation for project content.",
                    "Does not build, publish, or upload."
                }
            ),
            new AutomationToolGuidance(
                "zp_branch_content_reapply_start",
                "Start background branch/content re-apply job",
                "Call this instead of zp_branch_content_reapply when backup creation, package import, asset/logo handling, or cleanup may exceed MCP client timeouts.",
                new[] {
                    "For larger branch/content packages or slower project paths.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate synchronous result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_branch_content_reapply."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_branch_content_reapply",
                    "zp_branch_content_package_inspect",
                    "zp_project_backup_create"
                },
                new[] {
                    "Requires confirmReApplyBranch=true.",
                    "Requires backupDestinationFolderPath or confirmNoBackup=true.",
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Cancellation is cooperative and cannot roll back imported content already written."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_cleanup_prepare",
                "Run cleanup and prepare",
                "Call this when the Scheduler cleanup-and-prepare maintenance step should refresh stored page keywords without build or publish.",
                new[] {
                    "After a branch/content import when page keyword metadata should be refreshed.",
                    "When a caller explicitly asks for the Scheduler cleanup-and-prepare task.",
                    "Before a later build when stored keyword metadata should be normalized."
                },
                new[] {
                    "Project summary.",
                    "Mutation metadata and warnings.",
                    "Visited project folder/page counts and keyword update counts."
                },
                new[] {
                    "zp_build_website",
                    "zp_pages_list",
                    "zp_internal_lists_get",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmCleanupAndPrepare=true.",
                    "Mirrors the current Scheduler task, which refreshes page keywords only.",
                    "Does not build, publish, compact, or repair dependencies."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_database_compact",
                "Compact project database",
                "Call this when the GUI/Scheduler database compact hook should be invoked and before/after database file state should be reported.",
                new[] {
                    "When a caller explicitly asks for the command-line compact-database maintenance action.",
                    "When support automation wants to record current database type and file size around the compact hook."
                },
                new[] {
                    "Project summary.",
                    "Database before/after state and mutation metadata.",
                    "A message explaining whether any file-size change was detected."
                },
                new[] {
                    "zp_project_info",
                    "zp_project_backup_create",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmCompactDatabase=true.",
                    "The current Runtime SQL Server and SQL CE compact implementations do not perform a visible compact operation.",
                    "Does not create a backup, convert databases, build, publish, or upload."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_database_convert_to_sqlce",
                "Convert database to SQL CE",
                "Call this when a SQL Server-backed project should be converted to SQL CE through the existing Scheduler ProjectMover path.",
                new[] {
                    "After zp_project_info shows databaseType is not SqlCe.",
                    "When confirmConvertToSqlCe=true is acceptable and a backupDestinationFolderPath or confirmNoBackup=true has been provided.",
                    "For smaller projects where the MCP client can wait synchronously."
                },
                new[] {
                    "Optional backup ZIP information.",
                    "Project summary after conversion when it can be reopened.",
                    "Database before/after state and conversion timing."
                },
                new[] {
                    "zp_project_database_convert_to_sqlce_start",
                    "zp_project_backup_create",
                    "zp_project_info",
                    "zp_build_website",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[] {
                    "Requires confirmConvertToSqlCe=true.",
                    "Requires backupDestinationFolderPath or confirmNoBackup=true when conversion is needed.",
                    "Mutates database configuration/files through ProjectMover.",
                    "Does not build, publish, or upload."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_database_convert_to_sqlce_start",
                "Start background SQL CE conversion job",
                "Call this instead of zp_project_database_convert_to_sqlce when backup creation or database copy work may exceed MCP client timeouts.",
                new[] {
                    "For larger SQL Server databases or slower project paths.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate synchronous result delivery."
                },
                new[] {
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_project_database_convert_to_sqlce."
                },
                new[] {
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_project_database_convert_to_sqlce",
                    "zp_project_backup_create",
                    "zp_project_info"
                },
                new[] {
                    "Requires confirmConvertToSqlCe=true.",
                    "Requires backupDestinationFolderPath or confirmNoBackup=true when conversion is needed.",
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Cancellation is cooperative and cannot roll back ProjectMover work already performed."
                }
            )
        };
    }
}
