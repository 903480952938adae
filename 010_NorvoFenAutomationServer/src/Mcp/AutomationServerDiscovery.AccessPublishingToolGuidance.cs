/*
 * Supplies the guidance catalogue for the user-management, Active Directory import,
 * page-permission, publish-settings, build/publish and background-job tools as one list of
 * AutomationToolGuidance values. Each entry is built positionally from seven arguments. The first
 * three are a tool name, a short title and a one-line instruction on when to call the tool. The
 * last four are string lists of usage situations, returned content, related tool names and
 * caveats. The method is private to the partial class, so other parts of AutomationServerDiscovery
 * read this list. Entries hold only literal text and refer to one another purely by tool-name
 * strings.
 */
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public static partial class AutomationServerDiscovery {
    /// <summary>
    /// Builds a new list on every call because the return value is a collection expression, and
    /// nothing is cached here. Related tools are plain strings, so renaming or removing a tool
    /// means editing every entry whose strings mention it. No check here confirms that a named tool
    /// exists. When adding entries, keep the argument order: name, title, instruction, situations,
    /// returns, related tools, caveats.
    /// </summary>
    private static IReadOnlyList<AutomationToolGuidance> CreateAccessPublishingToolGuidance() {
        // Entries run in groups: user and group listing and edits, AD import configuration and
        // runs, page permissions, publish settings and checks, synchronous build and publish,
        // their *_start job variants, and the job get/list/cancel tools. Each delete entry names a
        // confirm flag such as confirmDeleteUser=true in its situations and lists
        // zp_project_backup_create among its related tools. Each synchronous build, publish and AD
        // import entry lists a *_start counterpart, and that counterpart's text directs polling
        // through zp_automation_job_get.
        return [
            new AutomationToolGuidance(
                "zp_user_management_users_list",
                "List users",
                "Call this before changing project users or memberships.",
                [
                    "When inspecting sanitized user metadata and group memberships.",
                    "Before zp_user_management_user_update, zp_user_management_memberships_update, or zp_user_management_user_delete.",
                    "When checking whether user management is currently disabled for the project."
                ],
                [
                    "Project summary and user-management summary.",
                    "Users with ID, login name, display name, category, active flags, role booleans, and group IDs.",
                    "No password or password hash values."
                ],
                [
                    "zp_user_management_groups_list",
                    "zp_user_management_user_create",
                    "zp_user_management_user_update",
                    "zp_user_management_memberships_update",
                    "zp_user_management_user_delete",
                    "zp_usage_guide"
                ],
                [
                    "Passwords are never returned.",
                    "Active Directory import configurations are not listed here."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_groups_list",
                "List user groups",
                "Call this before changing project groups or assigning memberships.",
                [
                    "When resolving group IDs for user create/update/membership changes.",
                    "Before zp_user_management_group_update or zp_user_management_group_delete.",
                    "When checking deletion blockers such as users or page permissions."
                ],
                [
                    "Project summary and user-management summary.",
                    "Groups with ID, name, category, role, active flag, member IDs, and deletion blocker flags."
                ],
                [
                    "zp_user_management_users_list",
                    "zp_user_management_group_create",
                    "zp_user_management_group_update",
                    "zp_user_management_group_delete",
                    "zp_user_management_memberships_update",
                    "zp_usage_guide"
                ],
                [
                    "Groups with users or page permissions are intentionally not deleted by the delete tool.",
                    "Page permission details are a separate follow-up tool block."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_settings_update",
                "Update user-management settings",
                "Call this to toggle the project user-management-disabled flag.",
                [
                    "After zp_user_management_users_list or zp_user_management_groups_list inspected the current summary.",
                    "When project user management should be enabled or disabled without changing users, groups, or permissions."
                ],
                [
                    "Mutation metadata.",
                    "User-management summary with the final disabled flag."
                ],
                [
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_project_settings_get",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "Only toggles the project flag.",
                    "Does not create users, groups, permissions, build output, or publish files."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_ad_import_configs_list",
                "List AD import configurations",
                "Call this before changing saved Active Directory import configurations.",
                [
                    "When inspecting LDAP server/base DN/login-domain settings for user import.",
                    "Before zp_user_management_ad_import_config_update or zp_user_management_ad_import_config_delete.",
                    "When checking which import modes and selected AD GUID lists are stored."
                ],
                [
                    "Project summary and user-management summary.",
                    "Available import modes.",
                    "Saved AD import configurations with unique_id, LDAP settings, import modes, selected AD GUID lists, and ldap_password_configured."
                ],
                [
                    "zp_user_management_ad_import_config_create",
                    "zp_user_management_ad_import_config_update",
                    "zp_user_management_ad_import_config_delete",
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_usage_guide"
                ],
                [
                    "LDAP passwords are never returned.",
                    "Does not contact LDAP/Active Directory and does not execute an import."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_ad_import_config_create",
                "Create AD import configuration",
                "Call this to create one saved Active Directory import configuration.",
                [
                    "After zp_user_management_ad_import_configs_list when avoiding duplicate names.",
                    "When LDAP import settings should be saved for later interactive or future automated import."
                ],
                [
                    "Mutation metadata.",
                    "Saved configuration with unique_id and sanitized LDAP password state."
                ],
                [
                    "zp_user_management_ad_import_configs_list",
                    "zp_user_management_ad_import_config_update",
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_usage_guide"
                ],
                [
                    "LDAP password is write-only and never returned.",
                    "Does not contact LDAP/Active Directory and does not execute an import."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_ad_import_config_update",
                "Update AD import configuration",
                "Call this to update one saved Active Directory import configuration.",
                [
                    "After zp_user_management_ad_import_configs_list resolved configurationUniqueId.",
                    "When changing LDAP settings, import modes, selected AD GUID lists, or import behavior flags.",
                    "When changing the LDAP password; omit ldapPassword to leave it unchanged."
                ],
                [
                    "Mutation metadata.",
                    "Saved configuration with sanitized LDAP password state."
                ],
                [
                    "zp_user_management_ad_import_configs_list",
                    "zp_user_management_ad_import_config_create",
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_usage_guide"
                ],
                [
                    "Omitted fields stay unchanged.",
                    "LDAP password is write-only and never returned.",
                    "Does not contact LDAP/Active Directory and does not execute an import."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_ad_import_config_delete",
                "Delete AD import configuration",
                "Call this to delete one saved Active Directory import configuration.",
                [
                    "After zp_user_management_ad_import_configs_list resolved configurationUniqueId.",
                    "Only when confirmDeleteConfiguration=true is intentionally acceptable."
                ],
                [
                    "Mutation metadata.",
                    "Deleted configuration snapshot with sanitized LDAP password state."
                ],
                [
                    "zp_user_management_ad_import_configs_list",
                    "zp_project_backup_create",
                    "zp_usage_guide"
                ],
                [
                    "Deletes the saved configuration only.",
                    "Does not delete imported users or groups."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_ad_import_run",
                "Run AD import",
                "Call this when one saved Active Directory import configuration should be executed now.",
                [
                    "After zp_user_management_ad_import_configs_list resolved configurationUniqueId.",
                    "When confirmActiveDirectoryImport=true is acceptable because LDAP/Active Directory will be contacted and user-management data can change.",
                    "For smaller directories where the MCP client can wait synchronously."
                ],
                [
                    "Project summary.",
                    "Sanitized configuration snapshot.",
                    "Before/after user, group, AD, and membership counts.",
                    "Mutation metadata and import timing."
                ],
                [
                    "zp_user_management_ad_import_run_start",
                    "zp_user_management_ad_import_configs_list",
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "Requires confirmActiveDirectoryImport=true.",
                    "Contacts the configured LDAP/Active Directory server.",
                    "LDAP password values are never returned.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_ad_import_run_start",
                "Start background AD import job",
                "Call this instead of zp_user_management_ad_import_run when LDAP queries or membership reconciliation may exceed MCP client timeouts.",
                [
                    "For larger directories, slow LDAP servers, or UNC/network project paths.",
                    "When the agent can poll zp_automation_job_get until status is final.",
                    "When UI/client responsiveness matters more than immediate synchronous result delivery."
                ],
                [
                    "In-memory job_id and initial job state.",
                    "Polling guidance for zp_automation_job_get.",
                    "Final result later via zp_automation_job_get in the same shape as zp_user_management_ad_import_run."
                ],
                [
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_user_management_ad_import_run",
                    "zp_user_management_ad_import_configs_list",
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list"
                ],
                [
                    "Requires confirmActiveDirectoryImport=true.",
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Cancellation is cooperative and cannot roll back user/group changes already written."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_user_create",
                "Create user",
                "Call this to create one project user through WebUser runtime APIs.",
                [
                    "After zp_user_management_groups_list when groupIds should be assigned immediately.",
                    "When a local or Active Directory project user should be added."
                ],
                [
                    "Mutation metadata.",
                    "Sanitized created user with assigned group IDs."
                ],
                [
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_user_management_memberships_update",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "Local users require a password, but it is write-only and never returned.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_user_update",
                "Update user",
                "Call this to update supported user metadata and optionally replace memberships.",
                [
                    "After zp_user_management_users_list resolved userId.",
                    "After zp_user_management_groups_list when groupIds should be replaced.",
                    "When changing a password; omit password to leave it unchanged."
                ],
                [
                    "Mutation metadata.",
                    "Sanitized updated user."
                ],
                [
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_user_management_memberships_update",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "Omitted fields stay unchanged.",
                    "Password is write-only and never returned.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_memberships_update",
                "Update user memberships",
                "Call this to replace all group memberships for one project user.",
                [
                    "After zp_user_management_users_list resolved userId.",
                    "After zp_user_management_groups_list resolved target group IDs.",
                    "When group membership should change without editing other user fields."
                ],
                [
                    "Mutation metadata.",
                    "Sanitized updated user with final group IDs."
                ],
                [
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_user_management_user_update",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "The provided groupIds list is a full replacement; an empty list removes all memberships.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_user_delete",
                "Delete user",
                "Call this to permanently delete one project user and its memberships.",
                [
                    "After zp_user_management_users_list resolved userId.",
                    "Only when confirmDeleteUser=true is intentionally acceptable."
                ],
                [
                    "Mutation metadata.",
                    "Null user because the user was deleted."
                ],
                [
                    "zp_user_management_users_list",
                    "zp_user_management_groups_list",
                    "zp_project_backup_create",
                    "zp_usage_guide"
                ],
                [
                    "Deletes the user and memberships permanently.",
                    "Does not delete Active Directory import configuration."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_group_create",
                "Create user group",
                "Call this to create one project user group with a NorvoFen role.",
                [
                    "After zp_user_management_groups_list when avoiding duplicate names or categories.",
                    "Before assigning users to a new group."
                ],
                [
                    "Mutation metadata.",
                    "Sanitized created group."
                ],
                [
                    "zp_user_management_groups_list",
                    "zp_user_management_memberships_update",
                    "zp_user_management_user_update",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "Allowed roles are None, Administrator, Webmaster, Editor, and Shop.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_group_update",
                "Update user group",
                "Call this to update supported user-group metadata.",
                [
                    "After zp_user_management_groups_list resolved groupId.",
                    "When changing group name, role, category, or active flag."
                ],
                [
                    "Mutation metadata.",
                    "Sanitized updated group."
                ],
                [
                    "zp_user_management_groups_list",
                    "zp_user_management_users_list",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "Omitted fields stay unchanged.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_user_management_group_delete",
                "Delete user group",
                "Call this to permanently delete one user group after checking deletion blockers.",
                [
                    "After zp_user_management_groups_list shows has_users=false and has_permissions=false.",
                    "Only when confirmDeleteGroup=true is intentionally acceptable."
                ],
                [
                    "Mutation metadata.",
                    "Null group because the group was deleted."
                ],
                [
                    "zp_user_management_groups_list",
                    "zp_user_management_memberships_update",
                    "zp_project_backup_create",
                    "zp_usage_guide"
                ],
                [
                    "Groups with users or page permissions are not deleted.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_page_permissions_list",
                "List page permissions",
                "Call this before creating, changing, or deleting page permissions.",
                [
                    "After zp_pages_list resolved pageId.",
                    "After zp_user_management_groups_list when group IDs or names are relevant.",
                    "When deciding whether a permission is local or inherited."
                ],
                [
                    "Project and page summary.",
                    "Supported permission flags.",
                    "Local and optionally inherited permissions with group IDs and boolean flags."
                ],
                [
                    "zp_pages_list",
                    "zp_user_management_groups_list",
                    "zp_page_permission_set",
                    "zp_page_permission_delete",
                    "zp_usage_guide"
                ],
                [
                    "Inherited permissions are listed by default but cannot be deleted from the child page.",
                    "PseudoForward is not exposed as a supported write flag."
                ]),
            new AutomationToolGuidance(
                "zp_page_permission_set",
                "Set page permission",
                "Call this to create or update the local permission for one group on one page or project folder.",
                [
                    "After zp_page_permissions_list inspected existing local/inherited permissions.",
                    "After zp_user_management_groups_list resolved userGroupId.",
                    "When a local override should be materialized on a child page."
                ],
                [
                    "Mutation metadata.",
                    "Final local permission with boolean flags and entail setting."
                ],
                [
                    "zp_page_permissions_list",
                    "zp_user_management_groups_list",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "This is a full replacement for the supported boolean flags on the local page/group permission.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_page_permission_delete",
                "Delete page permission",
                "Call this to delete the local permission for one group on one page or project folder.",
                [
                    "After zp_page_permissions_list shows is_local_to_requested_page=true.",
                    "Only when confirmDeletePermission=true is intentionally acceptable."
                ],
                [
                    "Mutation metadata.",
                    "Null permission because the local permission was deleted."
                ],
                [
                    "zp_page_permissions_list",
                    "zp_user_management_groups_list",
                    "zp_project_backup_create",
                    "zp_usage_guide"
                ],
                [
                    "Inherited permissions must be deleted on their owning ancestor page.",
                    "Does not build or publish output."
                ]),
            new AutomationToolGuidance(
                "zp_publish_settings_get",
                "Read publish settings",
                "Call this when you need the project's sanitized publish destination and status flags without starting a build, connection test, or upload.",
                [
                    "After zp_project_info validated the projectPath.",
                    "Before planning publish automation, connection validation, or server configuration changes.",
                    "When you need to know whether a project has FTP, SFTP, file-copy, or Producer-Hosting settings configured."
                ],
                [
                    "Project summary.",
                    "Configured flag and publish-dialog status.",
                    "Last server requirements check timestamp/outcome/origin/fingerprint when available.",
                    "Sanitized server settings including protocol, host/folder/user, proxy flags, transfer options, protocol-specific TLS/SFTP/Producer-Hosting metadata, and configured-secret booleans."
                ],
                [
                    "zp_project_info",
                    "zp_publish_settings_update",
                    "zp_publish_folder_browse",
                    "zp_publish_connection_test",
                    "zp_publish_website",
                    "zp_usage_guide"
                ],
                [
                    "Never returns passwords, proxy passwords, key-file passphrases, or private key content.",
                    "Does not test the connection, build output, or upload files."
                ]),
            new AutomationToolGuidance(
                "zp_publish_preflight_check",
                "Check publish readiness",
                "Call this before build/publish automation when an agent needs one local readiness summary for publish settings and optional shop validation.",
                [
                    "After zp_project_info validated the projectPath and before a build/upload workflow.",
                    "When deciding whether to call zp_publish_connection_test, zp_build_website, zp_publish_website, or zp_build_and_publish_website.",
                    "When shop validation issues should be surfaced as publish blockers without contacting the online backend."
                ],
                [
                    "Project summary.",
                    "Readiness object with success flags, blocking/warning counts, issues, and recommended next steps.",
                    "Sanitized publish server summary and optional shop validation issue list."
                ],
                [
                    "zp_publish_settings_get",
                    "zp_shop_validate",
                    "zp_publish_connection_test",
                    "zp_build_website",
                    "zp_publish_website",
                    "zp_build_and_publish_website",
                    "zp_usage_guide"
                ],
                [
                    "Does not build local output, test network connectivity, browse remote folders, or publish files.",
                    "Shop validation is local and does not contact the online shop backend.",
                    "Run again after settings, shop, or project changes because results are point-in-time."
                ]),
            new AutomationToolGuidance(
                "zp_publish_dry_run",
                "Plan publish without upload",
                "Call this when an agent should inspect what zp_publish_website would process before any upload/copy side effect is allowed.",
                [
                    "After zp_publish_settings_get or zp_publish_preflight_check confirmed there is a configured destination.",
                    "After zp_build_website when local output should be current and the next step may be a publish.",
                    "Before zp_publish_website or zp_publish_website_start when job counts, missing local sources, or FileCopy destination drift should be reviewed."
                ],
                [
                    "Project summary and sanitized publish server settings.",
                    "Plan summary with mode, outputFlavor, upload block style, raw/effective job counts, operation/original-type summaries, local source summary, and bounded job rows.",
                    "Optional FileCopy destination diff for local/UNC publish targets without writing files."
                ],
                [
                    "zp_publish_preflight_check",
                    "zp_build_website",
                    "zp_publish_website",
                    "zp_publish_website_start",
                    "zp_publish_settings_get",
                    "zp_internal_lists_get",
                    "zp_usage_guide"
                ],
                [
                    "Does not build local output, test network connectivity, or upload files.",
                    "The runtime publish-job planner only returns jobs while the project is opened writable; this tool still avoids PublishEngineManager.Process and remote side effects.",
                    "FileCopy destination diff reads only local/UNC target files and is unavailable for FTP/SFTP/FTPS/ProducerHosting.",
                    "Results are point-in-time and can change after builds, content edits, or internal-list clears."
                ]),
            new AutomationToolGuidance(
                "zp_publish_settings_update",
                "Update publish settings",
                "Call this to create or update the saved publishing configuration for FTP, FTPS, SFTP, FileCopy, or ProducerHosting.",
                [
                    "After zp_publish_settings_get inspected the current configuration.",
                    "When an automation flow must set a publish target before a later connection-test/build/publish step.",
                    "When changing protocol, server, folder, credentials, proxy, transfer, TLS, SFTP, or Producer-Hosting metadata."
                ],
                [
                    "Mutation metadata with changed fields and warnings.",
                    "Project summary after the settings write.",
                    "The saved sanitized publish settings, using the same no-secret shape as zp_publish_settings_get."
                ],
                [
                    "zp_publish_settings_get",
                    "zp_publish_folder_browse",
                    "zp_publish_connection_test",
                    "zp_publish_website",
                    "zp_project_info",
                    "zp_usage_guide"
                ],
                [
                    "Can write passwords and passphrases but never returns them.",
                    "Does not test the connection, build output, or upload files.",
                    "Imported SFTP private-key content blobs are not supported yet; use a key-file path."
                ]),
            new AutomationToolGuidance(
                "zp_publish_folder_browse",
                "Browse publish folders",
                "Call this to inspect child folders of the configured publish destination before changing serverFolder or publishing.",
                [
                    "After zp_publish_settings_get confirmed a publish destination is configured.",
                    "Before zp_publish_settings_update when an agent needs a concrete existing folder path.",
                    "When FileCopy, FTP, SFTP, FTPS, or Producer Hosting folder capabilities should be probed without publishing website output."
                ],
                [
                    "Project summary and sanitized publish server settings.",
                    "Success/support flags, start folder, item count, folder rows with child-folder hints, and error details when browsing fails."
                ],
                [
                    "zp_publish_settings_get",
                    "zp_publish_settings_update",
                    "zp_publish_connection_test",
                    "zp_publish_website"
                ],
                [
                    "Reads/browses the destination only; it does not build or upload website output.",
                    "Not every publish protocol supports folder browsing.",
                    "For FileCopy, browsing is limited to the configured local serverFolder tree."
                ]),
            new AutomationToolGuidance(
                "zp_publish_connection_test",
                "Test publish connection",
                "Call this to validate the saved publish destination through the runtime connection-test controller without uploading generated website output.",
                [
                    "After zp_publish_settings_get confirmed a publish destination is configured.",
                    "After zp_publish_settings_update changed protocol, host, folder, credentials, proxy, TLS, SFTP, or Producer-Hosting settings.",
                    "Before a later real publish/upload step."
                ],
                [
                    "Project summary.",
                    "Sanitized publish server settings.",
                    "Success flag, quick/full test mode, effective WWW address, duration, and error details when the test fails."
                ],
                [
                    "zp_publish_settings_get",
                    "zp_publish_settings_update",
                    "zp_publish_folder_browse",
                    "zp_build_website",
                    "zp_publish_website",
                    "zp_build_and_publish_website",
                    "zp_project_info"
                ],
                [
                    "quickTestOnly=true is the default and does not send a remote test file.",
                    "quickTestOnly=false requires confirmRemoteTestFileUpload=true because it writes and removes a temporary file on the publish destination and may run DNS/PHP requirement checks.",
                    "Never uploads generated website output."
                ]),
            new AutomationToolGuidance(
                "zp_build_website",
                "Build local website output",
                "Call this for short synchronous local builds. For real/larger projects, UNC/SMB project paths, or release automation, prefer zp_build_website_start and poll zp_automation_job_get.",
                [
                    "After content, asset, shop, or publish-output relevant changes were made.",
                    "Before an external publish step when local output must be current.",
                    "When a targeted page rebuild is enough and the caller has a pageId from zp_pages_list.",
                    "Use mode=all instead of mode=modified for global attributes, inherited settings, layout/template changes, or release automation."
                ],
                [
                    "Project summary after the build.",
                    "Build mode, output flavor, optional page ID, duration, output/preview folders, configured/processed page counts, copy-job count, warning/error counts, and a bounded log excerpt.",
                    "Output and preview file counts when the folders can be counted.",
                    "background_job_alternative naming zp_build_website_start plus polling/cancel tools for longer builds."
                ],
                [
                    "zp_build_website_start",
                    "zp_automation_job_get",
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_publish_settings_get",
                    "zp_publish_connection_test",
                    "zp_publish_website",
                    "zp_build_and_publish_website",
                    "zp_usage_guide"
                ],
                [
                    "This is a writable operation because it updates build state and creates local output files.",
                    "It never uploads to FTP/SFTP/FileCopy/Producer Hosting; use zp_publish_connection_test for connectivity.",
                    "The default outputFlavor is Output; pass All only when preview output is also required.",
                    "Synchronous calls can outlive the MCP client's timeout; a client timeout does not prove the runtime operation stopped.",
                    "Build progress is approximate and phase-based; totals may change, become temporarily unknown, or be exceeded by later copy/bundle/finalization work.",
                    "For UNC/SMB project paths, longer quiet phases and delayed lock release are normal."
                ]),
            new AutomationToolGuidance(
                "zp_publish_website",
                "Publish website output",
                "Call this only for short synchronous uploads/copies when the caller intentionally wants to publish existing local output. For real/larger projects or UNC/SMB paths, prefer zp_publish_website_start and poll zp_automation_job_get.",
                [
                    "After zp_publish_settings_get confirmed the destination and zp_publish_connection_test validated connectivity when needed.",
                    "After zp_build_website when local output must reflect recent content, asset, shop, or setting changes.",
                    "When confirmPublishUpload=true is explicitly acceptable for the target."
                ],
                [
                    "Mutation metadata warning that the publish destination was written.",
                    "Project summary and sanitized publish server settings.",
                    "Publish mode, output flavor, duration, protocol, job counts, processed item count, warnings/errors, log excerpt, and error details when failed.",
                    "background_job_alternative naming zp_publish_website_start plus polling/cancel tools for longer uploads."
                ],
                [
                    "zp_publish_website_start",
                    "zp_automation_job_get",
                    "zp_build_website",
                    "zp_build_and_publish_website",
                    "zp_publish_connection_test",
                    "zp_publish_settings_get",
                    "zp_project_info"
                ],
                [
                    "Requires confirmPublishUpload=true.",
                    "Does not build local output first; it publishes existing output/file-operation jobs.",
                    "Synchronous calls can outlive the MCP client's timeout; a client timeout does not prove the runtime operation stopped.",
                    "Publish may spend several minutes preparing file-operation jobs, comparing remote state, setting up transfer, or finalizing before progress changes.",
                    "Progress totals may be revised or exceeded; final processed_item_count is authoritative.",
                    "Failures can leave partial remote changes depending on the protocol, so do not blindly retry."
                ]),
            new AutomationToolGuidance(
                "zp_build_and_publish_website",
                "Build and publish website output",
                "Call this for short synchronous guarded build+publish operations. For real/larger projects, UNC/SMB paths, or release automation, prefer zp_build_and_publish_website_start and poll zp_automation_job_get.",
                [
                    "After zp_publish_settings_get confirmed the destination and the caller accepts confirmPublishUpload=true.",
                    "After content, attributes, assets, settings, or shop changes when generated output must be current before upload.",
                    "When the workflow should skip publishing automatically if build fails, and optionally if a requested connection test fails.",
                    "Use mode=all for global attributes, inherited settings, layout/template changes, or release automation."
                ],
                [
                    "Mutation metadata warning that the build output and possibly publish target were written.",
                    "Project summary and workflow object with success, skip reason, and phase booleans.",
                    "Nested build, optional connection_test, and optional publish result objects with counts, durations, errors, and log excerpts.",
                    "background_job_alternative naming zp_build_and_publish_website_start plus polling/cancel tools for longer release workflows."
                ],
                [
                    "zp_build_and_publish_website_start",
                    "zp_automation_job_get",
                    "zp_publish_settings_get",
                    "zp_publish_connection_test",
                    "zp_build_website",
                    "zp_publish_website",
                    "zp_project_info",
                    "zp_usage_guide"
                ],
                [
                    "Requires confirmPublishUpload=true because it can write to the configured publish destination.",
                    "This is a convenience wrapper, not a transaction; build and publish are separate short-lived project operations.",
                    "Synchronous calls can outlive the MCP client's timeout; a client timeout does not prove the runtime operation stopped.",
                    "Progress is approximate and phase-based; value > total, changing totals, and long quiet phases are normal for larger projects.",
                    "Leave publishEvenWhenBuildFailed=false and publishEvenWhenConnectionTestFailed=false unless stale/partial output risk is explicitly acceptable.",
                    "Failures can leave partial remote changes depending on the protocol."
                ]),
            new AutomationToolGuidance(
                "zp_build_website_start",
                "Start background build job",
                "Call this instead of zp_build_website as the standard path for real/larger projects, UNC/SMB project paths, full rebuilds, release automation, or when progress should be polled out-of-band.",
                [
                    "For larger projects, full rebuilds, or unattended release automation.",
                    "When the caller wants a short tool call that returns a job_id immediately.",
                    "When the agent can poll zp_automation_job_get until a final status is reached.",
                    "After global attribute, inherited setting, layout/template, or release-relevant changes, prefer mode=all."
                ],
                [
                    "Job metadata with job_id, queued/running status, timeout, and polling instructions.",
                    "Final result later via zp_automation_job_get in the same shape as zp_build_website.",
                    "progress.semantics explaining approximate phase-based progress, changing totals, possible value > total, and final-count authority."
                ],
                [
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_build_website",
                    "zp_publish_website"
                ],
                [
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Build jobs mutate local output/build state and are serialized with other long-running build/publish jobs in this process.",
                    "Progress counters are approximate; do not treat value > total, changing totals, or temporarily unchanged progress as failure.",
                    "UNC/SMB network paths can make opening, finalization, and lock release noticeably slower."
                ]),
            new AutomationToolGuidance(
                "zp_publish_website_start",
                "Start background publish job",
                "Call this instead of zp_publish_website as the standard path for real/larger projects, UNC/SMB project paths, or upload/copy operations that may exceed the MCP client's per-tool timeout.",
                [
                    "After zp_publish_settings_get and optional zp_publish_connection_test when upload should run unattended.",
                    "After zp_build_website or zp_build_website_start completed when local output must be current.",
                    "When confirmPublishUpload=true is explicitly acceptable and the agent will poll job status."
                ],
                [
                    "Job metadata with job_id, queued/running status, timeout, and polling instructions.",
                    "Final result later via zp_automation_job_get in the same shape as zp_publish_website.",
                    "progress.semantics explaining long quiet preparation phases, approximate totals, possible overshoot, and final processed_item_count authority."
                ],
                [
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_publish_website",
                    "zp_build_website_start"
                ],
                [
                    "Requires confirmPublishUpload=true.",
                    "Publish may spend several minutes preparing file-operation jobs, comparing remote state, setting up transfer, or finalizing before progress changes.",
                    "Cancellation and timeouts are cooperative and do not roll back partial remote changes.",
                    "Jobs are in-memory only.",
                    "Progress totals may be revised or exceeded; final processed_item_count is authoritative."
                ]),
            new AutomationToolGuidance(
                "zp_build_and_publish_website_start",
                "Start background build-and-publish job",
                "Call this instead of zp_build_and_publish_website for release-style workflows, real/larger projects, UNC/SMB project paths, or work that may run longer than the MCP client's request timeout.",
                [
                    "When a task wants one unattended guarded build-and-publish operation.",
                    "When a full build, optional connection test, and publish should be tracked through one job_id.",
                    "When the agent can poll zp_automation_job_get and inspect nested final build/publish results.",
                    "Use mode=all for global attributes, inherited settings, layout/template changes, or release automation."
                ],
                [
                    "Job metadata with job_id, queued/running status, timeout, and polling instructions.",
                    "Final result later via zp_automation_job_get in the same shape as zp_build_and_publish_website."
                ],
                [
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_build_and_publish_website",
                    "zp_publish_preflight_check"
                ],
                [
                    "Requires confirmPublishUpload=true.",
                    "The workflow is not transactional; remote publish side effects may be partial on failure, cancellation, or timeout.",
                    "Jobs are in-memory only.",
                    "Progress is approximate and phase-based; use nested final result counts as authoritative.",
                    "Long quiet phases are normal for large or network-hosted projects."
                ]),
            new AutomationToolGuidance(
                "zp_automation_job_get",
                "Get automation job",
                "Call this with a job_id returned by a *_start tool until the job reaches succeeded, failed, canceled, or timed_out.",
                [
                    "After zp_build_website_start, zp_publish_website_start, or zp_build_and_publish_website_start.",
                    "When the original start call has returned but the long-running work is still active.",
                    "When retrieving final result/error data for a background job."
                ],
                [
                    "Job status, progress value/total/percent, latest and recent messages.",
                    "progress.semantics flags such as progress_is_estimate, progress_total_may_change, progress_value_may_exceed_total, final_result_counts_are_authoritative, and do_not_infer_failure_from_stale_progress_before_timeout.",
                    "Final result object when result_available=true.",
                    "Structured error details when status is failed, canceled, or timed_out."
                ],
                [
                    "zp_automation_jobs_list",
                    "zp_automation_job_cancel",
                    "zp_error_diagnose"
                ],
                [
                    "Jobs are process-local memory only.",
                    "Polling too aggressively is unnecessary; use the returned polling recommendation.",
                    "For large projects, poll every 30 seconds or more; for long quiet phases, 60 seconds is usually enough.",
                    "Do not infer failure from stale last_updated_at_utc before the timeout."
                ]),
            new AutomationToolGuidance(
                "zp_automation_jobs_list",
                "List automation jobs",
                "Call this to rediscover active or recently finished AutomationServer background jobs in the current process.",
                [
                    "When an agent lost the job_id but the AutomationServer process is still running.",
                    "Before deciding whether a build/publish operation is already active.",
                    "When only active jobs should be shown with includeFinished=false."
                ],
                [
                    "A bounded list of in-memory job summaries ordered newest first.",
                    "Retention hint for finished jobs."
                ],
                [
                    "zp_automation_job_get",
                    "zp_automation_job_cancel",
                    "zp_build_website_start",
                    "zp_publish_website_start",
                    "zp_build_and_publish_website_start"
                ],
                [
                    "Does not persist across process restarts.",
                    "Very old finished jobs may be pruned."
                ]),
            new AutomationToolGuidance(
                "zp_automation_job_cancel",
                "Cancel automation job",
                "Call this only when a running or queued background build/publish job should be stopped cooperatively.",
                [
                    "When the user or agent explicitly wants to stop a queued/running job.",
                    "When zp_automation_job_get returns can_cancel=true and continued execution is no longer desired."
                ],
                [
                    "Cancellation-request flag and the latest job state.",
                    "Guidance to continue polling until a final status is reached."
                ],
                [
                    "zp_automation_job_get",
                    "zp_automation_jobs_list",
                    "zp_error_diagnose"
                ],
                [
                    "Cancellation is cooperative and may not interrupt every publish protocol immediately.",
                    "It does not roll back generated output or partial remote upload side effects."
                ])
        ];
    }
}
