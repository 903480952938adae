/*
 * Builds a fixed catalogue of nine workflow recipes for the automation server. Each recipe is one
 * AutomationWorkflowRecipe built from seven arguments in a fixed order: a short hyphenated key, a
 * title and a one-sentence purpose, then four string arrays. The arrays read as situations that
 * call for the recipe, ordered steps, cautions, and the zp_ tool names the recipe relies on. The
 * text is static data with no project state and no lookups. The only code path is the single
 * factory method below, which returns the whole list at once.
 */
using System.Collections.Generic;
using ModelContextProtocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp
{
    public static partial class AutomationServerDiscovery
    {
        /// <summary>
        /// Allocates a new array and new recipe objects on every call; nothing here caches the
        /// result, so each caller gets its own instance. The IReadOnlyList return type is satisfied
        /// directly by the array. All nine keys are distinct, from "inspect-project" to
        /// "manual-build-review-publish", so a caller may treat the key as an identifier. Any
        /// recipe added here should keep that uniqueness and the same seven-argument order.
        /// </summary>
        private static IReadOnlyList<AutomationWorkflowRecipe> CreateWorkflowRecipes()
        {
            // Array order is the order callers see, starting with project inspection and ending
            // with the build, review and publish paths. Step strings name tools and parameters
            // such as confirmPublishUpload=true as plain text, so renaming a tool or flag
            // elsewhere needs a matching edit in both the step text and the final tool-name array
            // of every recipe that mentions it. The final array is not derived from the steps and
            // can differ from them. For example, "plan-execute-verify" lists
            // zp_project_backup_create without a step naming it. "guarded-build-publish" lists
            // zp_publish_connection_test while its steps use the testConnectionBeforePublish flag
            // instead.
            return new[]
            {
                new AutomationWorkflowRecipe(
                    "inspect-project",
                    "Inspect a local project before changing it",
                    "Validate the project path, understand its structure, and resolve IDs before any mutation.",
                    new[]
                    {
                        "At the beginning of most agent-driven tasks against an existing NorvoFen project.",
                        "Whenever the caller supplied a path but not exact page, article, asset, attribute, or shop IDs."
                    },
                    new[]
                    {
                        "Call zp_project_info with the absolute project path.",
                        "If project.agentInstructions.found is true, call zp_project_agent_instructions_get and apply the project-local AGENTS.md/CODEX.md rules before choosing content, layout, widget, image, or heading tools.",
                        "Call zp_project_search when the user gave a visible text fragment or key but no ID.",
                        "Call the narrow list/read tool for the target domain, such as zp_pages_list, zp_attributes_list, zp_assets_list, or zp_shop_articles_list.",
                        "Only then call the matching write tool with resolved IDs or a known key."
                    },
                    new[]
                    {
                        "Do not read or write project database files directly when an MCP tool can provide structured data.",
                        "Re-read the relevant state after external edits or after a mutation batch."
                    },
                    new[]
                    {
                        "zp_project_info",
                        "zp_project_agent_instructions_get",
                        "zp_project_search",
                        "zp_pages_list",
                        "zp_attributes_list",
                        "zp_assets_list",
                        "zp_usage_guide"
                    }),
                new AutomationWorkflowRecipe(
                    "plan-execute-verify",
                    "Plan, execute, and verify a mutation batch",
                    "Create a reproducible read-only checklist before changing a live project, then verify changed state.",
                    new[]
                    {
                        "When a task requires several write tools.",
                        "When backup, build, or publish gates should be explicit before execution.",
                        "When a coding agent resumes work and needs a compact plan artifact from current tool metadata."
                    },
                    new[]
                    {
                        "Call zp_project_info to validate the project path.",
                        "Call zp_project_health_check when readiness issues should be visible before the mutation batch.",
                        "Call zp_project_snapshot_create when a before-snapshot should be compared after execution.",
                        "Call zp_mutation_plan_create with the intended targetTools and includeBackupStep/includeBuildStep/includePublishStep flags.",
                        "Review required_confirmations and warnings before running mutating tools.",
                        "Execute the planned narrow write tools.",
                        "Call zp_project_snapshot_compare with the before-snapshot when drift should be reviewed.",
                        "Re-run zp_project_health_check or narrower read tools and call zp_error_diagnose for failed tool calls before retrying."
                    },
                    new[]
                    {
                        "zp_mutation_plan_create is a dry-run checklist, not a transaction and not a runtime simulator.",
                        "A plan is point-in-time; refresh IDs and state after external project edits."
                    },
                    new[]
                    {
                        "zp_project_info",
                        "zp_project_health_check",
                        "zp_project_snapshot_create",
                        "zp_project_snapshot_compare",
                        "zp_mutation_plan_create",
                        "zp_project_backup_create",
                        "zp_error_diagnose",
                        "zp_usage_guide"
                    }),
                new AutomationWorkflowRecipe(
                    "import-website-qa",
                    "Import website and run QA",
                    "Import an external website into a new project and immediately run the most useful automated follow-up checks.",
                    new[]
                    {
                        "When a caller gives a source website URL and wants a new NorvoFen project.",
                        "When the import may involve network downloads, dynamic modules, and a final rebuild.",
                        "When the imported output should be checked before any manual follow-up or publishing."
                    },
                    new[]
                    {
                        "Call zp_website_import_start with confirmWebsiteImport=true and poll zp_automation_job_get until final.",
                        "Inspect result.project.projectPath, result.summary counts, warnings, and progress_messages.",
                        "Call zp_project_info or zp_pages_list on the returned project path to inspect the imported structure.",
                        "Call zp_link_check_start for link QA and zp_preview_smoke or zp_project_screenshot_create for generated HTML/visual smoke checks.",
                        "Only plan publish settings and publishing after import QA issues have been reviewed."
                    },
                    new[]
                    {
                        "The import creates a new project; it does not overwrite or merge into an existing one.",
                        "Website import progress is phase-based and can have long quiet phases while spidering or rebuilding.",
                        "Cancellation cannot roll back source downloads, dynamic module/template downloads, or a project folder already created."
                    },
                    new[]
                    {
                        "zp_website_import_start",
                        "zp_automation_job_get",
                        "zp_project_info",
                        "zp_pages_list",
                        "zp_link_check_start",
                        "zp_preview_smoke",
                        "zp_project_screenshot_create"
                    }),
                new AutomationWorkflowRecipe(
                    "scheduler-maintenance",
                    "Run Scheduler-style maintenance",
                    "Use the AutomationServer equivalents for selected Scheduler command-line maintenance tasks with explicit confirmations and backups.",
                    new[]
                    {
                        "When a caller asks for cleanup/prepare, SQL-CE conversion, Active Directory import, or branch re-apply without starting the Scheduler executable.",
                        "When these operations should be visible as structured MCP results and background jobs."
                    },
                    new[]
                    {
                        "Call zp_project_info to validate the project path and current database type.",
                        "For AD import, call zp_user_management_ad_import_configs_list, then zp_user_management_ad_import_run_start with confirmActiveDirectoryImport=true.",
                        "For SQL-CE conversion, call zp_project_database_convert_to_sqlce_start with confirmConvertToSqlCe=true and backupDestinationFolderPath or confirmNoBackup=true.",
                        "For branch re-apply, call zp_branch_content_package_inspect, then zp_branch_content_reapply_start with confirmReApplyBranch=true and backupDestinationFolderPath or confirmNoBackup=true.",
                        "Call zp_project_cleanup_prepare with confirmCleanupAndPrepare=true for the current Scheduler cleanup keyword refresh.",
                        "Poll zp_automation_job_get for background jobs until final, then run zp_build_website when output should reflect the maintenance changes."
                    },
                    new[]
                    {
                        "SQL-CE conversion and branch re-apply require either an explicit backup destination or an explicit backup waiver.",
                        "AD import contacts LDAP and can change users/groups/memberships before a later failure.",
                        "These operations do not build, publish, or upload unless a separate build/publish tool is called afterwards."
                    },
                    new[]
                    {
                        "zp_project_info",
                        "zp_user_management_ad_import_configs_list",
                        "zp_user_management_ad_import_run_start",
                        "zp_project_database_convert_to_sqlce_start",
                        "zp_branch_content_package_inspect",
                        "zp_branch_content_reapply_start",
                        "zp_project_cleanup_prepare",
                        "zp_automation_job_get",
                        "zp_build_website"
                    }),
                new AutomationWorkflowRecipe(
                    "semantic-article-text-edit",
                    "Edit common article text",
                    "Update text-like article content without manually choosing raw field names when the article style is simple enough.",
                    new[]
                    {
                        "When the user asks to change visible headline, body text, teaser, or button label in a normal article.",
                        "When zp_article_values_get shows common text fields but exact field names are not important.",
                        "Before falling back to raw field-value editing for specialized widgets."
                    },
                    new[]
                    {
                        "Call zp_pages_list or zp_project_search to locate the page.",
                        "Call zp_page_articles_list or zp_page_content_structure_get to locate the articleId.",
                        "Call zp_project_content_quality_audit when existing stored article values or supported widget models should be checked for direct img HTML, missing alt text, H1s, empty image references, or Header ambiguity before editing.",
                        "If headings are being added to bodyHtml, prefer H2 or lower unless it is clear that the page/layout does not already render an H1.",
                        "Call zp_article_text_update with articleName/headline/bodyHtml/summary/buttonText as needed.",
                        "Inspect resolved_fields and mutation.warnings to confirm which raw fields were changed.",
                        "Call zp_article_values_get when exact raw payload verification is needed, and call zp_preview_smoke to inspect smoke.heading_analysis plus local HTML references after rendering."
                    },
                    new[]
                    {
                        "Semantic field resolution is heuristic and intentionally scoped to common text-like article styles.",
                        "Use zp_article_values_update for exact field control or specialized compound widget formats.",
                        "Do not use a text article as a general image container; prefer semantic image/header/album widgets when the task is primarily about images."
                    },
                    new[]
                    {
                        "zp_project_search",
                        "zp_pages_list",
                        "zp_page_articles_list",
                        "zp_page_content_structure_get",
                        "zp_project_content_quality_audit",
                        "zp_article_text_update",
                        "zp_article_widget_model_get",
                        "zp_article_widget_model_update",
                        "zp_article_values_get",
                        "zp_article_values_update",
                        "zp_preview_smoke"
                    }),
                new AutomationWorkflowRecipe(
                    "link-qa-after-content-change",
                    "Check links after content changes",
                    "Run a project link audit after page, article, asset, or shop text changes so broken internal references and optional external URL failures are visible before build or publish.",
                    new[]
                    {
                        "After an agent changed links, moved/deleted pages, replaced assets, or edited article/shop HTML.",
                        "Before a publish workflow when link issues should be reviewed.",
                        "When an existing GUI/Task-Bar-Buddy scan should be reused before deciding whether a fresh scan is necessary."
                    },
                    new[]
                    {
                        "Call zp_link_check_results_get if a saved scan may already be enough and inspect scan.is_too_old.",
                        "Call zp_link_check for small internal-only checks, with checkExternalLinks=false unless remote URLs should be contacted.",
                        "Call zp_link_check_start for larger projects or when checkExternalLinks=true; poll zp_automation_job_get until final.",
                        "Inspect scan.issue_count and issues[].page_id/article_id/name/description.",
                        "Use zp_project_search, zp_pages_list, zp_page_articles_list, or zp_article_values_get to locate and fix the source content, then rerun the link check."
                    },
                    new[]
                    {
                        "External URL checks are open-world network checks and can be transient.",
                        "The checker scans stored page/article content and internal object references; it does not render generated HTML first.",
                        "persistResults=true writes the project-local scan cache used by the GUI and Task-Bar-Buddy."
                    },
                    new[]
                    {
                        "zp_link_check_results_get",
                        "zp_link_check",
                        "zp_link_check_start",
                        "zp_automation_job_get",
                        "zp_project_search",
                        "zp_pages_list",
                        "zp_page_articles_list",
                        "zp_article_values_get"
                    }),
                new AutomationWorkflowRecipe(
                    "update-release-attributes-and-publish",
                    "Update release attributes and publish",
                    "Update known global release metadata attributes, rebuild the website output, and publish it.",
                    new[]
                    {
                        "When a project stores a released version number, setup date, or similar release metadata in global/page attributes.",
                        "When the user wants a small metadata update to be visible on the published website."
                    },
                    new[]
                    {
                        "Call zp_project_info to validate the project path.",
                        "Call zp_project_backup_create when the update should be restorable.",
                        "Call zp_attributes_list with scope=global and includeTemplateAttributes=true to discover existing persisted IDs and template fallbacks.",
                        "If exact attribute keys are known, call zp_attribute_upsert once per key with scope=global. If the exact persisted ID must be controlled, call zp_attribute_update instead.",
                        "Call zp_publish_preflight_check when a readiness summary should catch missing publish settings or local shop issues before build/upload.",
                        "Call zp_build_and_publish_website_start with mode=all and outputFlavor=Output when build and upload may run as one confirmed unattended operation; poll zp_automation_job_get until final.",
                        "Use the synchronous zp_build_and_publish_website only for short local workflows where client timeout is not a risk.",
                        "If a manual review gate is needed, call zp_build_website first, inspect the generated output externally, then call zp_publish_website with confirmPublishUpload=true."
                    },
                    new[]
                    {
                        "zp_attribute_upsert creates a persisted override when no persisted attribute exists in the requested scope.",
                        "Template fallback attributes are read-only; override them with a persisted global or page attribute.",
                        "Build/publish progress is approximate; use final job status and nested final counts as authoritative.",
                        "zp_build_and_publish_website_start requires confirmPublishUpload=true and can write to the configured publish destination."
                    },
                    new[]
                    {
                        "zp_project_info",
                        "zp_project_backup_create",
                        "zp_attributes_list",
                        "zp_attribute_upsert",
                        "zp_publish_preflight_check",
                        "zp_build_and_publish_website",
                        "zp_build_and_publish_website_start",
                        "zp_automation_job_get",
                        "zp_build_website",
                        "zp_publish_website"
                    }),
                new AutomationWorkflowRecipe(
                    "guarded-build-publish",
                    "Build and publish with guard rails",
                    "Regenerate local output and publish it while keeping connection-test and failure-skip behavior explicit.",
                    new[]
                    {
                        "When a task asks to publish the current project after controlled changes.",
                        "When an agent should avoid publishing after a failed build or failed connection test."
                    },
                    new[]
                    {
                        "Call zp_publish_preflight_check to summarize publish settings and optional local shop validation.",
                        "Call zp_publish_settings_get when sanitized destination details should be inspected beyond the readiness summary.",
                        "Call zp_build_and_publish_website_start with confirmPublishUpload=true and poll zp_automation_job_get until final.",
                        "Use synchronous zp_build_and_publish_website only when the project and network path are small/fast enough that client timeout is not a risk.",
                        "Set testConnectionBeforePublish=true when the connection should be checked after the build and before the upload.",
                        "Leave publishEvenWhenBuildFailed=false and publishEvenWhenConnectionTestFailed=false unless the caller explicitly accepts stale/partial output risk.",
                        "Inspect workflow.success, workflow.skip_reason, build.error_count, connection_test.success, publish.success, and log excerpts."
                    },
                    new[]
                    {
                        "The composite tool runs build and publish as separate project operations; it is a convenience wrapper, not a transaction.",
                        "Progress totals may change or be exceeded; long quiet phases are expected, especially on UNC/SMB project paths.",
                        "Failed publishes may leave partial remote changes depending on the publish protocol."
                    },
                    new[]
                    {
                        "zp_publish_preflight_check",
                        "zp_publish_settings_get",
                        "zp_publish_connection_test",
                        "zp_build_and_publish_website",
                        "zp_build_and_publish_website_start",
                        "zp_automation_job_get",
                        "zp_build_website",
                        "zp_publish_website"
                    }),
                new AutomationWorkflowRecipe(
                    "manual-build-review-publish",
                    "Build, review, then publish",
                    "Use separate tools when the caller or agent needs to inspect generated output before uploading.",
                    new[]
                    {
                        "When output should be manually or externally checked before upload.",
                        "When a build must be done now but publishing is conditional."
                    },
                    new[]
                    {
                        "Call zp_build_website_start with mode=modified or mode=all and outputFlavor=Output when the build may be long; use mode=all for global attributes, inherited settings, layout/template changes, or release automation.",
                        "Poll zp_automation_job_get until the build reaches a final status; treat intermediate progress as approximate.",
                        "Inspect output_folder, log_excerpt, warning_count, and error_count.",
                        "Call zp_publish_dry_run to review planned publish jobs and, for FileCopy targets, optionally compare the configured destination before uploading.",
                        "Optionally call zp_publish_connection_test before uploading.",
                        "Call zp_publish_website_start with confirmPublishUpload=true only after the review gate is satisfied; poll zp_automation_job_get until final."
                    },
                    new[]
                    {
                        "zp_publish_website_start does not build first; do not skip the build step when recent changes must be reflected.",
                        "Connection tests do not upload generated website output.",
                        "For small local projects, the synchronous zp_build_website and zp_publish_website tools are still available."
                    },
                    new[]
                    {
                        "zp_build_website_start",
                        "zp_automation_job_get",
                        "zp_publish_dry_run",
                        "zp_publish_connection_test",
                        "zp_publish_website_start",
                        "zp_build_website",
                        "zp_publish_website",
                        "zp_publish_settings_get"
                    })
            };
        }
    }
}
