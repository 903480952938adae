/*
 * Builds a fixed catalog of guidance entries for the shop automation tools, one
 * AutomationToolGuidance per tool, which the partial AutomationServerDiscovery class can hand out.
 * Each entry is built positionally from a tool identifier, a short title and a one-sentence
 * description of when to call it, followed by four string lists: when to use it, what the result
 * contains, related tool identifiers, and caveats. Related tools are named only by string, so
 * renaming a tool means editing every entry that lists it; nothing here checks that those
 * identifiers exist. No state is shared, and nothing has to be called first.
 */
using System.Collections.Generic;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public static partial class AutomationServerDiscovery
{
    /// <summary>
    /// The method is expression-bodied, so each call builds a new list and new entry objects, and
    /// callers receive it as IReadOnlyList. Entries keep their declaration order: overall shop
    /// tools, then remote backend, category, article, image, option, variant and attribute tools.
    /// Parameter names such as confirmPermanentDelete, the numbered order-state values and the XLSX
    /// column order are plain text in these strings. The compiler does not tie them to the
    /// parameters the tools actually accept, so they must be edited here by hand whenever those
    /// parameters change.
    /// </summary>
    private static IReadOnlyList<AutomationToolGuidance> CreateShopCatalogToolGuidance() =>
    [
        new(
            "zp_shop_summary_get",
            "Read shop summary",
                "Call this when you need the project's shop activation state, sanitized settings, database availability, and basic shop object counts.",
            [
                "After zp_project_info validated the projectPath.",
                "Before planning shop CRUD or toggling the shop switch.",
                "When you need to know whether the shop database is readable and how many articles, categories, discounts, payment methods, or shipment cost sets exist."
            ],
            [
                "Project summary.",
                "Shop activation flags and default language/currency metadata.",
                "Shop database path/existence/readability information.",
                "Sanitized shop settings and shop object counts when the shop is active and the database can be read."
            ],
            [
                "zp_shop_settings_get",
                "zp_shop_validate",
                "zp_shop_set_enabled",
                "zp_shop_settings_update",
                "zp_shop_full_export_create",
                "zp_shop_local_data_export_create",
                "zp_shop_remote_data_export_create",
                "zp_shop_remote_backend_session_create",
                "zp_shop_categories_list",
                "zp_shop_articles_list",
                "zp_shop_headstart_articles_import",
                "zp_shop_article_copy",
                "zp_shop_article_images_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_discounts_list",
                "zp_shop_legal_entities_list",
                "zp_shop_payment_methods_list",
                "zp_shop_shipment_cost_sets_list",
                "zp_shop_texts_list",
                "zp_shop_option_values_list",
                "zp_project_info",
                "zp_usage_guide"
            ],
            [
                "Never returns backend passwords, reCAPTCHA secrets, or API key values.",
                "When the shop is active, opening the shop database may run the normal runtime schema/content upgrade path."
            ]
        ),
        new(
            "zp_shop_validate",
            "Validate shop configuration",
                "Call this before build/publish or after shop mutation batches when common local shop configuration problems should be returned as structured issues.",
            [
                "After zp_shop_summary_get shows the shop state.",
                "Before zp_build_website or zp_publish_website when shop output must be reliable.",
                "After shop settings, legal entity, payment, shipment, category, or article changes."
            ],
            [
                "Project summary and current sanitized shop summary.",
                "success=false with issue_count and issues when validation found problems.",
                "Each issue includes code, title, optional description, target kind/id, related_tool, and optional fix_tool."
            ],
            [
                "zp_shop_summary_get",
                "zp_shop_settings_get",
                "zp_shop_settings_update",
                "zp_shop_legal_entities_list",
                "zp_shop_payment_methods_list",
                "zp_shop_shipment_cost_sets_list",
                "zp_shop_categories_list",
                "zp_shop_articles_list",
                "zp_shop_headstart_articles_import",
                "zp_shop_article_copy",
                "zp_shop_option_values_list",
                "zp_build_website",
                "zp_usage_guide"
            ],
            [
                "Read-only; does not run GUI fix actions and does not contact the online shop backend.",
                "quickMode skips option-value, category, and article completeness checks.",
                "IBAN/BIC checksum validation remains in the interactive shop validation for now."
            ]
        ),
        new(
            "zp_shop_settings_get",
            "Read shop settings",
                "Call this before changing global shop settings when the current sanitized values or configured-secret flags matter.",
            [
                "After zp_shop_summary_get shows the shop state.",
                "Before zp_shop_settings_update.",
                "When checking shop name/email, invoice logo OID, stock defaults, invoice offset, default language/currency separators, or configured-secret flags."
            ],
            [
                "Project summary.",
                "Current sanitized shop state and settings.",
                "Configured booleans instead of backend password, postal address, invoice PDF, reCAPTCHA, or API key values."
            ],
            [
                "zp_shop_settings_update",
                "zp_shop_summary_get",
                "zp_shop_set_enabled",
                "zp_shop_validate",
                "zp_assets_list",
                "zp_image_asset_import",
                "zp_build_website",
                "zp_usage_guide"
            ],
            [
                "Never returns backend passwords, postal addresses, reCAPTCHA secrets, API keys, or other secret values.",
                "When the shop is active, opening the shop database may run the normal runtime schema/content upgrade path."
            ]
        ),
        new(
            "zp_shop_set_enabled",
            "Enable or disable shop",
                "Call this to change the project's shop activation switch and optionally activate/deactivate existing shop widget articles.",
            [
                "After zp_shop_summary_get inspected the current shop state.",
                "When automation should enable the shop before later shop content tools are used.",
                "When automation should disable the shop without deleting shop data."
            ],
            [
                "Mutation metadata with changed fields and warnings.",
                "Project summary after the mutation.",
                "The current sanitized shop state, using the same no-secret shape as zp_shop_summary_get."
            ],
            [
                "zp_shop_summary_get",
                "zp_shop_settings_get",
                "zp_shop_validate",
                "zp_shop_settings_update",
                "zp_shop_full_export_create",
                "zp_shop_local_data_export_create",
                "zp_shop_remote_data_export_create",
                "zp_shop_remote_backend_session_create",
                "zp_shop_categories_list",
                "zp_shop_articles_list",
                "zp_shop_headstart_articles_import",
                "zp_shop_article_copy",
                "zp_shop_article_images_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_discounts_list",
                "zp_shop_legal_entities_list",
                "zp_shop_payment_methods_list",
                "zp_shop_shipment_cost_sets_list",
                "zp_shop_texts_list",
                "zp_shop_option_values_list",
                "zp_project_info",
                "zp_usage_guide"
            ],
            [
                "Does not import boilerplate shop pages, run the GUI filling wizard, validate legal configuration completeness, build, publish, or delete shop data.",
                "The tool is intentionally a small activation primitive; richer shop setup tools are later steps."
            ]
        ),
        new(
            "zp_shop_settings_update",
            "Update shop settings",
                "Call this to update supported global shop settings after the shop is enabled and readable.",
            [
                "After zp_shop_settings_get shows enabled=true and database_readable=true.",
                "When changing shop name/email, PDF invoice logo, stock defaults, invoice offset, shop attribute switch, default language/currency separators, or write-only secret fields.",
                "Before zp_build_website when generated shop output should reflect changed settings."
            ],
            [
                "Mutation metadata with changed fields and warnings.",
                "Project summary after the mutation.",
                "The current sanitized shop state, using the same no-secret shape as zp_shop_summary_get."
            ],
            [
                "zp_shop_settings_get",
                "zp_shop_summary_get",
                "zp_shop_validate",
                "zp_shop_set_enabled",
                "zp_assets_list",
                "zp_image_asset_import",
                "zp_build_website",
                "zp_usage_guide"
            ],
            [
                "The shop must already be enabled and readable.",
                "Passwords and secret keys are write-only and are returned only as configured booleans.",
                "Invoice-logo image import/preparation, online backend calls, build, and publish are not performed by this tool; use an existing image asset OID or import the image first."
            ]
        ),
        new(
            "zp_shop_full_export_create",
            "Create full shop export",
                "Call this when automation needs a local folder export of the shop database and referenced CMS objects before archiving, migration, or external inspection.",
            [
                "After zp_shop_summary_get shows enabled=true and database_readable=true.",
                "Before risky shop mutation batches when a shop-specific export is more useful than a whole-project backup.",
                "When local shop data should be transferred to another tool without downloading remote orders/customers."
            ],
            [
                "Mutation metadata for the filesystem export operation.",
                "Project and current sanitized shop summary.",
                "Export folder path, file count, byte size, timing, and exported shop database path."
            ],
            [
                "zp_shop_summary_get",
                "zp_project_backup_create",
                "zp_assets_list",
                "zp_pages_list",
                "zp_usage_guide"
            ],
            [
                "Exports local shop data only; it does not call the online shop backend for orders or customers.",
                "The destination root folder must be outside the project tree.",
                "Existing non-empty export folders are rejected."
            ]
        ),
        new(
            "zp_shop_local_data_export_create",
            "Create local shop Excel export",
                "Call this when automation needs a local XLSX export of shop tables for manual inspection or external processing.",
            [
                "After zp_shop_summary_get shows enabled=true and database_readable=true.",
                "When a spreadsheet-style export is more useful than the full folder export.",
                "Before manually comparing local shop categories, articles, or discounts outside NorvoFen."
            ],
            [
                "Mutation metadata for the filesystem export operation.",
                "Project and current sanitized shop summary.",
                "Export file path, byte size, worksheet names/count, timing, and a flag confirming that remote backend data was skipped."
            ],
            [
                "zp_shop_summary_get",
                "zp_shop_validate",
                "zp_shop_full_export_create",
                "zp_project_backup_create",
                "zp_usage_guide"
            ],
            [
                "Exports local shop tables only; online orders and customers are intentionally not downloaded.",
                "The destination .xlsx file must be outside the project tree.",
                "Existing files are rejected unless overwrite=true."
            ]
        ),
        new(
            "zp_shop_remote_data_export_create",
            "Create remote shop Excel export",
                "Call this when online shop backend data such as remote orders/customers should be downloaded as an XLSX file.",
            [
                "After zp_shop_summary_get shows enabled=true and the shop backend/API key is expected to be deployed.",
                "When an agent needs a reproducible local file containing remote shop backend rows.",
                "Use fetchSource=custom only for controlled preview/test endpoints.",
                "Pass packagingFolderPath when an isolated AutomationServer build cannot resolve shop backend settings through adjacent Packaging files."
            ],
            [
                "Mutation metadata for the downloaded file.",
                "Project and current sanitized shop summary.",
                "Export file path, byte size, worksheet names/count, backend source, and timing."
            ],
            [
                "zp_shop_local_data_export_create",
                "zp_shop_summary_get",
                "zp_publish_settings_get",
                "zp_publish_connection_test",
                "zp_usage_guide"
            ],
            [
                "Contacts the configured online shop backend unless fetchSource=custom is used.",
                "Downloads an XLSX file only; it does not merge order/customer data into the local project.",
                "Existing files are rejected unless overwrite=true."
            ]
        ),
        new(
            "zp_shop_remote_backend_session_create",
            "Create remote shop backend session",
                "Call this when a temporary authenticated URL for the published shop backend dashboard or stock-management overview is needed.",
            [
                "After zp_shop_summary_get shows enabled=true and the shop backend/API key is expected to be deployed.",
                "When an agent or user should open the remote dashboard without manually logging in.",
                "Use fetchSource=custom only for controlled preview/test endpoints.",
                "Pass packagingFolderPath when an isolated AutomationServer build cannot resolve shop backend settings through adjacent Packaging files."
            ],
            [
                "Mutation metadata for the created temporary backend session.",
                "Project and current sanitized shop summary.",
                "Dashboard URL, stock-management overview URL, token presence flags, backend source, and timing."
            ],
            [
                "zp_shop_remote_data_export_create",
                "zp_shop_summary_get",
                "zp_publish_settings_get",
                "zp_publish_connection_test",
                "zp_usage_guide"
            ],
            [
                "Contacts the configured online shop backend unless fetchSource=custom is used.",
                "Returned URLs contain a temporary authentication token; handle them like short-lived credentials.",
                "It opens no browser window and does not import remote order/customer/stock data into the project.",
                "Requires confirmCreateBackendSession=true."
            ]
        ),
        new(
            "zp_shop_remote_orders_list",
            "List remote shop orders",
                "Call this when online shop orders should be read as structured JSON rows directly from the published shop backend.",
            [
                "After zp_shop_summary_get shows enabled=true and the shop backend/API key is expected to be deployed.",
                "When an agent needs order IDs, order summaries, account/address/payment context, positions, or backend events without downloading an XLSX file.",
                "Use maxResults deliberately because the returned rows can contain personenbezogene Daten.",
                "Use fetchSource=custom only for controlled preview/test endpoints."
            ],
            [
                "Project and current sanitized shop summary.",
                "Query metadata with source, timing, personal-data flag, total/returned counts, and truncation flag.",
                "Raw remote order JSON rows as returned by the PHP backend helpers."
            ],
            [
                "zp_shop_remote_order_get",
                "zp_shop_remote_accounts_list",
                "zp_shop_remote_data_export_create",
                "zp_shop_remote_backend_session_create",
                "zp_shop_summary_get",
                "zp_usage_guide"
            ],
            [
                "Contacts the configured online shop backend unless fetchSource=custom is used.",
                "The result can contain personal customer, address, payment, and order data.",
                "Reads only; does not import orders/customers into the local project.",
                "Older published PHP backends may not support this action and should be republished with the current shop backend files."
            ]
        ),
        new(
            "zp_shop_remote_order_get",
            "Get remote shop order",
                "Call this after zp_shop_remote_orders_list when one remote order should be inspected with positions and backend events.",
            [
                "After zp_shop_remote_orders_list identified orderId.",
                "Before zp_shop_remote_order_event_add or zp_shop_remote_order_state_update.",
                "When one order needs detail inspection without exporting all remote shop rows."
            ],
            [
                "Project and current sanitized shop summary.",
                "Query metadata with source, timing, and personal-data flag.",
                "One raw order JSON object plus raw positions and events arrays."
            ],
            [
                "zp_shop_remote_orders_list",
                "zp_shop_remote_order_event_add",
                "zp_shop_remote_order_state_update",
                "zp_shop_remote_data_export_create",
                "zp_usage_guide"
            ],
            [
                "Contacts the configured online shop backend unless fetchSource=custom is used.",
                "The result can contain personal customer, address, payment, and order data.",
                "Reads only; does not import the order into the local project."
            ]
        ),
        new(
            "zp_shop_remote_accounts_list",
            "List remote shop customer accounts",
                "Call this when online shop customer accounts should be read as structured JSON rows directly from the published shop backend.",
            [
                "After zp_shop_summary_get shows enabled=true and the shop backend/API key is expected to be deployed.",
                "When an agent needs customer account IDs or account metadata from the live backend.",
                "Use maxResults deliberately because the returned rows contain personenbezogene Daten.",
                "Use fetchSource=custom only for controlled preview/test endpoints."
            ],
            [
                "Project and current sanitized shop summary.",
                "Query metadata with source, timing, personal-data flag, total/returned counts, and truncation flag.",
                "Raw remote account JSON rows as returned by the PHP backend helpers."
            ],
            [
                "zp_shop_remote_account_get",
                "zp_shop_remote_orders_list",
                "zp_shop_remote_data_export_create",
                "zp_shop_remote_backend_session_create",
                "zp_shop_summary_get",
                "zp_usage_guide"
            ],
            [
                "Contacts the configured online shop backend unless fetchSource=custom is used.",
                "The result contains personal customer data.",
                "Reads only; does not import accounts into the local project.",
                "Older published PHP backends may not support this action and should be republished with the current shop backend files."
            ]
        ),
        new(
            "zp_shop_remote_account_get",
            "Get remote shop customer account",
                "Call this after zp_shop_remote_accounts_list when one remote customer account should be inspected.",
            [
                "After zp_shop_remote_accounts_list identified accountId.",
                "When one customer account needs detail inspection without exporting all remote shop rows."
            ],
            [
                "Project and current sanitized shop summary.",
                "Query metadata with source, timing, and personal-data flag.",
                "One raw account JSON object as returned by the PHP backend helper."
            ],
            [
                "zp_shop_remote_accounts_list",
                "zp_shop_remote_orders_list",
                "zp_shop_remote_data_export_create",
                "zp_usage_guide"
            ],
            [
                "Contacts the configured online shop backend unless fetchSource=custom is used.",
                "The result contains personal customer data.",
                "Reads only; does not import the account into the local project."
            ]
        ),
        new(
            "zp_shop_remote_order_event_add",
            "Add remote shop order event",
                "Call this only when a persistent backend event should be appended to one remote shop order.",
            [
                "After zp_shop_remote_order_get inspected the current order state/events.",
                "When a note or explicit backend event should be visible in the live shop backend.",
                "Only with confirmAddOrderEvent=true because this mutates the remote backend database."
            ],
            [
                "Mutation metadata for the remote backend operation.",
                "mutation.refresh with requires_build=false and zp_shop_remote_order_get as the recommended verification read.",
                "Project and current sanitized shop summary.",
                "Remote operation metadata with order ID, source, timing, and personal-data flag."
            ],
            [
                "zp_shop_remote_order_get",
                "zp_shop_remote_orders_list",
                "zp_shop_remote_backend_session_create",
                "zp_usage_guide"
            ],
            [
                "Contacts and mutates the configured online shop backend unless fetchSource=custom is used.",
                "Does not change the local project database and does not publish files.",
                "Requires confirmAddOrderEvent=true; repeating the call creates duplicate events."
            ]
        ),
        new(
            "zp_shop_remote_order_state_update",
            "Update remote shop order state",
                "Call this only when one remote shop order should receive a persistent state change and matching backend event.",
            [
                "After zp_shop_remote_order_get inspected the current order state/events.",
                "When a live order should be moved to a specific PHP ShopOrderState value.",
                "Only with confirmUpdateOrderState=true because this mutates the remote backend database."
            ],
            [
                "Mutation metadata for the remote backend operation.",
                "mutation.refresh with requires_build=false and zp_shop_remote_order_get as the recommended verification read.",
                "Project and current sanitized shop summary.",
                "Remote operation metadata with order ID, source, timing, and personal-data flag."
            ],
            [
                "zp_shop_remote_order_get",
                "zp_shop_remote_orders_list",
                "zp_shop_remote_backend_session_create",
                "zp_usage_guide"
            ],
            [
                "Contacts and mutates the configured online shop backend unless fetchSource=custom is used.",
                "Does not change the local project database and does not publish files.",
                "Requires confirmUpdateOrderState=true.",
                "State values are 0 Offen, 1 Fehler während der Bestellung, 2 Bestellt, 3 Versandt, 4 Zugestellt, 5 Storniert, 6 In Bearbeitung, 7 Gepackt, 8 Widerruf eingeleitet, 9 Widerruf bestätigt."
            ]
        ),
        new(
            "zp_shop_categories_list",
            "List shop categories",
                "Call this when you need shop category IDs, hierarchy, order positions, localized names, or article-link counts before category mutations.",
            [
                "After zp_shop_summary_get shows enabled=true.",
                "Before zp_shop_category_update or zp_shop_category_delete.",
                "When choosing a parentCategoryId for zp_shop_category_create."
            ],
            [
                "Flat category rows with id, parent_id, order_position, active flag, slug, image object ID, child count, article-link count, and localized fields.",
                "Project summary and current shop summary."
            ],
            [
                "zp_shop_summary_get",
                "zp_shop_articles_list",
                "zp_shop_category_create",
                "zp_shop_category_update",
                "zp_shop_category_delete"
            ],
            [
                "The list is flat; build an ordered tree client-side from parent_id and order_position.",
                "The shop must be enabled and the shop database must be readable."
            ]
        ),
        new(
            "zp_shop_category_create",
            "Create shop category",
                "Call this to add a new shop category below root or an existing parent category.",
            [
                "After zp_shop_categories_list if a parent category is needed.",
                "When shop article automation needs a target category."
            ],
            [
                "The created category row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with changed fields and warnings."
            ],
            [
                "zp_shop_categories_list",
                "zp_shop_articles_list",
                "zp_shop_category_update",
                "zp_shop_category_delete"
            ],
            [
                "Immediate shop HTML rendering is skipped in the AutomationServer; build/publish tooling must regenerate output later."
            ]
        ),
        new(
            "zp_shop_category_update",
            "Update shop category",
                "Call this to rename, activate/deactivate, move, reorder, or edit localized metadata for one shop category.",
            [
                "After zp_shop_categories_list identified categoryId.",
                "When category metadata or sibling order changes are needed without editing shop articles."
            ],
            [
                "The updated category row including parent_id and order_position.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with changed fields and warnings."
            ],
            [
                "zp_shop_categories_list",
                "zp_shop_category_delete"
            ],
            [
                "Omitted optional fields remain unchanged. Empty strings clear string fields.",
                "position is 1-based among siblings under the resulting parent; if the parent changes and position is omitted, the category is appended.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_category_delete",
            "Delete shop category",
                "Call this only after the exact categoryId is known and the caller intentionally wants a permanent category delete.",
            [
                "After zp_shop_categories_list identified the category and its child/article counts.",
                "When removing an obsolete category from the shop database."
            ],
            [
                "The deleted category row as deleted_category.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with warnings about runtime delete behavior."
            ],
            [
                "zp_shop_categories_list",
                "zp_shop_articles_list",
                "zp_shop_summary_get"
            ],
            [
                "Requires confirmPermanentDelete=true. Refuses children unless deleteChildren=true. Refuses article links unless deleteLinkedArticles=true.",
                "Deletion uses the existing runtime behavior: article links are removed and articles assigned only to the deleted category can be deleted too."
            ]
        ),
        new(
            "zp_shop_articles_list",
            "List shop articles",
                "Call this when you need shop article IDs, localized names/prices, active flags, category assignments, or category-specific article order before article mutations.",
            [
                "After zp_shop_summary_get shows enabled=true.",
                "Before zp_shop_article_copy, zp_shop_article_update, or zp_shop_article_delete.",
                "After zp_shop_categories_list when you want to filter by one categoryId or prepare zp_shop_category_articles_order_update."
            ],
            [
                "Article rows with id, number, vendor/EAN/weight, active flags, category_ids, and localized fields.",
                "Project summary and current shop summary.",
                "When categoryId is supplied, articles are returned in the category's stored display order."
            ],
            [
                "zp_shop_summary_get",
                "zp_shop_categories_list",
                "zp_shop_headstart_articles_import",
                "zp_shop_category_articles_order_update",
                "zp_shop_article_images_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_create",
                "zp_shop_article_copy",
                "zp_shop_article_update",
                "zp_shop_article_delete"
            ],
            [
                "The shop must be enabled and the shop database must be readable.",
                "Returns basic article data only; call zp_shop_article_images_list for image references, zp_shop_article_options_list for configurable options, zp_shop_article_variants_list for variants, and zp_shop_article_attribute_values_list for attributes. Inventory transactions and orders are not exposed yet."
            ]
        ),
        new(
            "zp_shop_headstart_articles_import",
            "Import headstart shop articles",
                "Call this when a simple local XLSX file should create multiple shop articles in one existing category.",
            [
                "After zp_shop_categories_list identified destinationCategoryId.",
                "When the source XLSX uses columns 1 Name, 2 Number, 3 ShortDescription, 4 Description, 5 Price, 6 ImageFile.",
                "When confirmImport=true is explicitly acceptable because this creates shop articles and may import referenced images."
            ],
            [
                "Mutation metadata for the import.",
                "Project and current sanitized shop summary.",
                "Source file path, destination category, import count, progress messages, and imported article rows."
            ],
            [
                "zp_shop_categories_list",
                "zp_shop_articles_list",
                "zp_shop_article_images_list",
                "zp_shop_validate",
                "zp_build_website",
                "zp_usage_guide"
            ],
            [
                "Requires confirmImport=true.",
                "This is a minimal headstart import, not a full shop import. Unsupported article fields must be updated afterwards with narrower shop tools.",
                "Relative image file paths are resolved relative to the XLSX file folder.",
                "Immediate shop HTML rendering is skipped in the AutomationServer; build/publish tooling must regenerate output later."
            ]
        ),
        new(
            "zp_shop_category_articles_order_update",
            "Update category article order",
                "Call this to replace the complete ordered article assignment list for one shop category.",
            [
                "After zp_shop_categories_list identified categoryId.",
                "After zp_shop_articles_list identified all article IDs that should remain in the category.",
                "When a category's product display order or membership should be changed."
            ],
            [
                "The selected category row.",
                "The resulting article rows in category display order.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with changed fields and warnings."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_categories_list",
                "zp_shop_article_update",
                "zp_shop_article_create",
                "zp_shop_article_copy"
            ],
            [
                "articleIds is the full desired list for the category; omitted current articles are unlinked from this category.",
                "Pass [] to remove all article links from the category.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_create",
            "Create shop article",
                "Call this to create a basic shop article with localized name/price data and optional category assignments.",
            [
                "After zp_shop_categories_list if the article should be assigned to one or more categories.",
                "When automation needs to seed simple shop products before later build/publish tooling."
            ],
            [
                "The created article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with changed fields and warnings."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_categories_list",
                "zp_shop_article_images_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_attribute_set_assign",
                "zp_shop_article_copy",
                "zp_shop_article_update",
                "zp_shop_article_delete"
            ],
            [
                "Immediate shop HTML rendering is skipped in the AutomationServer; build/publish tooling must regenerate output later.",
                "This tool creates basic articles only; use the shop article image, option, variant, and attribute tools for richer product data."
            ]
        ),
        new(
            "zp_shop_article_copy",
            "Copy shop article",
                "Call this to duplicate an existing shop article with its related options, variants, image references, attribute values, and category assignments.",
            [
                "After zp_shop_articles_list identified the source articleId.",
                "After zp_shop_categories_list if category assignments for the copy should be replaced.",
                "When a new article should start from an existing rich product instead of recreating options/variants/images manually."
            ],
            [
                "The copied article row with its new ID.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with changed fields and warnings."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_categories_list",
                "zp_shop_article_update",
                "zp_shop_article_images_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_attribute_values_list",
                "zp_build_website"
            ],
            [
                "Uses the existing runtime clone controller and skips immediate shop HTML rendering in the AutomationServer.",
                "Image references point to the same image assets; the image assets themselves are not duplicated.",
                "The runtime default number/name suffixes can be overridden with number/name parameters."
            ]
        ),
        new(
            "zp_shop_article_update",
            "Update shop article",
                "Call this to change basic article metadata, localized fields, or category assignments for one shop article.",
            [
                "After zp_shop_articles_list identified articleId.",
                "After zp_shop_categories_list if categoryIds should be replaced."
            ],
            [
                "The updated article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with changed fields and warnings."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_categories_list",
                "zp_shop_article_copy",
                "zp_shop_article_images_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_delete"
            ],
            [
                "Omitted optional fields remain unchanged. Empty strings clear string fields.",
                "If categoryIds is supplied, the assignment set is replaced; omit categoryIds to leave assignments unchanged.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_delete",
            "Delete shop article",
                "Call this only after the exact articleId is known and the caller intentionally wants a permanent article delete.",
            [
                "After zp_shop_articles_list identified the article.",
                "When removing an obsolete article from the shop database."
            ],
            [
                "The deleted article row as deleted_article.",
                "Project and shop summary after the mutation.",
                "Mutation metadata with warnings about runtime delete behavior."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_article_images_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_summary_get"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "Deletion is permanent and removes category links first. Article images are not separately inspected by this basic tool."
            ]
        ),
        new(
            "zp_shop_article_images_list",
            "List shop article images",
                "Call this when you need image reference IDs, image OIDs, order positions, or resolved image asset metadata for one shop article.",
            [
                "After zp_shop_articles_list identified articleId.",
                "Before zp_shop_article_image_update or zp_shop_article_image_delete.",
                "Before adding another image when order position matters."
            ],
            [
                "The selected article row.",
                "Image reference rows with id, article_id, order_position, image_oid, and resolved image_asset when available.",
                "Project summary and current shop summary."
            ],
            [
                "zp_shop_articles_list",
                "zp_assets_list",
                "zp_image_asset_import",
                "zp_shop_article_image_add",
                "zp_shop_article_image_update",
                "zp_shop_article_image_delete"
            ],
            [
                "The shop must be enabled and the shop database must be readable.",
                "Stale image references are reported with image_asset=null; this read tool does not clean them up."
            ]
        ),
        new(
            "zp_shop_article_image_add",
            "Add shop article image",
                "Call this to attach an existing image asset to a shop article as an ordered image reference.",
            [
                "After zp_shop_articles_list identified articleId.",
                "After zp_assets_list or zp_image_asset_import identified the image object ID.",
                "When adding product images to an article."
            ],
            [
                "The added image reference row.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_images_list",
                "zp_assets_list",
                "zp_image_asset_import",
                "zp_shop_article_image_update",
                "zp_shop_article_image_delete"
            ],
            [
                "The image asset must already exist in the project.",
                "This only creates a shop article image reference; it does not import files by itself.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_image_update",
            "Update shop article image",
                "Call this to replace the referenced image asset and/or move an existing shop article image reference.",
            [
                "After zp_shop_article_images_list identified articleImageId.",
                "After zp_assets_list or zp_image_asset_import identified a replacement image asset.",
                "When reordering product images."
            ],
            [
                "The updated image reference row.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_images_list",
                "zp_assets_list",
                "zp_image_asset_import",
                "zp_shop_article_image_delete"
            ],
            [
                "Omitted optional fields remain unchanged.",
                "orderPosition is 1-based and must fit the current article image count.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_image_delete",
            "Delete shop article image",
                "Call this only after the exact articleImageId is known and the caller intentionally wants to remove that image reference from the article.",
            [
                "After zp_shop_article_images_list identified articleImageId.",
                "When removing an obsolete product image reference."
            ],
            [
                "The deleted image reference row as deleted_image.",
                "The selected article row after deletion.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_images_list",
                "zp_assets_list",
                "zp_shop_article_image_add"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "Only the shop article image reference is deleted; the underlying image asset stays in the project.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_options_list",
            "List shop article options",
                "Call this when you need configurable option IDs, localized option names, option value IDs, localized value text, or positions for one shop article.",
            [
                "After zp_shop_articles_list identified articleId.",
                "Before updating or deleting an article option or option value.",
                "Before creating variants that will combine option values."
            ],
            [
                "The selected article row.",
                "Option rows with localized names, 1-based positions, raw order positions, and nested value rows.",
                "Project summary and current shop summary."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_variant_create",
                "zp_shop_article_option_create",
                "zp_shop_article_option_update",
                "zp_shop_article_option_delete",
                "zp_shop_article_option_value_create",
                "zp_shop_article_option_value_update",
                "zp_shop_article_option_value_delete"
            ],
            [
                "The shop must be enabled and the shop database must be readable.",
                "Call zp_shop_article_variants_list before deleting options or values that may already be used by variants."
            ]
        ),
        new(
            "zp_shop_article_option_create",
            "Create shop article option",
                "Call this to create one configurable shop article option with an initial localized name and one or more localized values.",
            [
                "After zp_shop_articles_list identified articleId.",
                "When a product needs selectable choices such as Größe or Farbe."
            ],
            [
                "The created option row with nested values.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_options_list",
                "zp_shop_article_option_update",
                "zp_shop_article_option_value_create",
                "zp_shop_article_variant_create"
            ],
            [
                "valueNames must contain at least one value.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_option_update",
            "Update shop article option",
                "Call this to change one localized option name and/or move the option to a new 1-based position.",
            [
                "After zp_shop_article_options_list identified articleOptionId.",
                "When renaming or reordering product options."
            ],
            [
                "The updated option row.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_option_delete",
                "zp_shop_article_option_value_create"
            ],
            [
                "Omitted optional fields remain unchanged.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_option_delete",
            "Delete shop article option",
                "Call this only after the exact articleOptionId is known and the caller intentionally wants to delete the option and its values.",
            [
                "After zp_shop_article_options_list identified articleOptionId.",
                "When removing an option that is not used by variants."
            ],
            [
                "The deleted option row as deleted_option.",
                "The selected article row after deletion.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_option_create"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "Options used by variants are refused.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_option_value_create",
            "Create shop article option value",
                "Call this to create one localized value below an existing shop article option.",
            [
                "After zp_shop_article_options_list identified articleOptionId.",
                "When adding another selectable value to an option."
            ],
            [
                "The created value row.",
                "The parent option row.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_variant_create",
                "zp_shop_article_option_value_update",
                "zp_shop_article_option_value_delete"
            ],
            [
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_option_value_update",
            "Update shop article option value",
                "Call this to change one localized option value and/or move it to a new 1-based position.",
            [
                "After zp_shop_article_options_list identified articleOptionValueId.",
                "When renaming or reordering selectable values."
            ],
            [
                "The updated value row.",
                "The parent option row.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_option_value_delete"
            ],
            [
                "Omitted optional fields remain unchanged.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_option_value_delete",
            "Delete shop article option value",
                "Call this only after the exact articleOptionValueId is known and the caller intentionally wants to delete the value.",
            [
                "After zp_shop_article_options_list identified articleOptionValueId.",
                "When removing a value that is not used by variants."
            ],
            [
                "The deleted value row as deleted_value.",
                "The parent option row after deletion.",
                "The selected article row after deletion.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_option_value_create"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "Values used by variants are refused.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_variants_list",
            "List shop article variants",
                "Call this when you need variant IDs, selected option-value combinations, prices, image references, or variant order positions for one shop article.",
            [
                "After zp_shop_articles_list identified articleId.",
                "Before zp_shop_article_variant_update or zp_shop_article_variant_delete.",
                "Before deleting options or option values that might be used by variants."
            ],
            [
                "The selected article row.",
                "Variant rows with id, article_id, position, number, price languages, image_oid/image_asset, and selected option_values.",
                "Project summary and current shop summary."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variant_create",
                "zp_shop_article_variant_update",
                "zp_shop_article_variant_delete"
            ],
            [
                "The shop must be enabled and the shop database must be readable.",
                "Use zp_shop_article_options_list for option/value names; variant rows include selected value IDs and language data."
            ]
        ),
        new(
            "zp_shop_article_variant_create",
            "Create shop article variant",
                "Call this to create one product variant from exactly one selected option value per article option.",
            [
                "After zp_shop_article_options_list identified optionValueIds.",
                "When an article has configurable options and needs concrete purchasable combinations."
            ],
            [
                "The created variant row.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_options_list",
                "zp_shop_article_variants_list",
                "zp_shop_article_variant_update",
                "zp_assets_list",
                "zp_image_asset_import"
            ],
            [
                "optionValueIds must contain exactly one value for every article option that has values.",
                "The optional imageOid must reference an existing image asset.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_variant_update",
            "Update shop article variant",
                "Call this to change variant number, selected option values, prices, image reference, position, weight, vendor/EAN, or Grundpreis fields.",
            [
                "After zp_shop_article_variants_list identified articleVariantId.",
                "After zp_shop_article_options_list if optionValueIds should be replaced.",
                "After zp_assets_list or zp_image_asset_import if imageOid should be changed."
            ],
            [
                "The updated variant row.",
                "The selected article row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_variants_list",
                "zp_shop_article_options_list",
                "zp_assets_list",
                "zp_image_asset_import",
                "zp_shop_article_variant_delete"
            ],
            [
                "Omitted optional fields remain unchanged.",
                "If optionValueIds is supplied, it replaces the full selected combination and must contain one value per option.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_variant_delete",
            "Delete shop article variant",
                "Call this only after the exact articleVariantId is known and the caller intentionally wants to delete the variant.",
            [
                "After zp_shop_article_variants_list identified articleVariantId.",
                "When removing an obsolete variant combination."
            ],
            [
                "The deleted variant row as deleted_variant.",
                "The selected article row after deletion.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_variants_list",
                "zp_shop_article_options_list",
                "zp_shop_article_variant_create"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "Referenced image assets remain in the project.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_sets_list",
            "List shop article attribute sets",
                "Call this when you need reusable attribute-set IDs, attribute definition IDs, localized names, type-specific settings, or article assignment counts.",
            [
                "Before creating, updating, deleting, or assigning shop article attributes.",
                "Before setting values on an article when articleAttributeId is unknown."
            ],
            [
                "Attribute-set rows with id, name, article_count, and nested attributes.",
                "Attribute rows with id, type, position, localized names, select values, and numeric/text settings.",
                "Project and shop summary."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_article_attribute_set_create",
                "zp_shop_article_attribute_create",
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_attribute_set_assign"
            ],
            [
                "The shop must be enabled and the shop database must be readable.",
                "This lists reusable definitions; it does not return values stored on a specific article."
            ]
        ),
        new(
            "zp_shop_article_attribute_set_create",
            "Create shop article attribute set",
                "Call this to create a reusable attribute set before adding attribute definitions to it.",
            [
                "When an article group needs a new reusable set of product attributes.",
                "Before zp_shop_article_attribute_create if no suitable set exists."
            ],
            [
                "The created attribute_set row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_create",
                "zp_shop_article_attribute_set_assign"
            ],
            [
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_set_update",
            "Update shop article attribute set",
                "Call this to rename an existing reusable attribute set.",
            [
                "After zp_shop_article_attribute_sets_list identified attributeSetId.",
                "When only the set label should change, not the contained attributes."
            ],
            [
                "The updated attribute_set row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_set_delete"
            ],
            [
                "Omitted optional fields remain unchanged.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_set_delete",
            "Delete shop article attribute set",
                "Call this only after the exact attributeSetId is known and the set is no longer assigned to articles.",
            [
                "After zp_shop_article_attribute_sets_list identified attributeSetId.",
                "When removing an unused reusable attribute set."
            ],
            [
                "The deleted attribute_set row as deleted_attribute_set.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_set_create"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "Deletion is refused while articles or article values still reference the set.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_create",
            "Create shop article attribute definition",
                "Call this to create one attribute definition inside a reusable attribute set.",
            [
                "After zp_shop_article_attribute_sets_list identified attributeSetId.",
                "When a reusable set needs another text, select-list, or numeric product attribute."
            ],
            [
                "The created attribute row.",
                "The parent attribute_set row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_update",
                "zp_shop_article_attribute_set_assign",
                "zp_shop_article_attribute_value_update"
            ],
            [
                "type must be TextSingleLine, TextMultiLine, Select, or Numeric.",
                "Select attributes require selectListValues.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_update",
            "Update shop article attribute definition",
                "Call this to change an attribute definition, localized name/list values, type-specific settings, or position.",
            [
                "After zp_shop_article_attribute_sets_list identified articleAttributeId.",
                "Before changing value validation rules for future article values."
            ],
            [
                "The updated attribute row.",
                "The parent attribute_set row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_attribute_delete"
            ],
            [
                "Omitted optional fields remain unchanged.",
                "Changing a definition does not automatically rewrite existing article values.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_delete",
            "Delete shop article attribute definition",
                "Call this only after the exact articleAttributeId is known and no article-specific values reference it.",
            [
                "After zp_shop_article_attribute_sets_list identified articleAttributeId.",
                "When removing an unused attribute definition from a set."
            ],
            [
                "The deleted attribute row as deleted_attribute.",
                "The parent attribute_set row after deletion.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_attribute_create"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "Deletion is refused while article values reference the attribute.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_values_list",
            "List shop article attribute values",
                "Call this when you need the attribute set assigned to one shop article and the article-specific values already stored.",
            [
                "After zp_shop_articles_list identified articleId.",
                "Before zp_shop_article_attribute_value_update or zp_shop_article_attribute_value_delete.",
                "Before assigning a new set if stale values should be checked."
            ],
            [
                "The selected article row.",
                "The assigned attribute_set row with definitions, or null.",
                "Value rows with id, article_attribute_id, nested attribute, and localized values."
            ],
            [
                "zp_shop_articles_list",
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_set_assign",
                "zp_shop_article_attribute_value_update",
                "zp_shop_article_attribute_value_delete"
            ],
            [
                "Values can only be written for attributes from the article's assigned set.",
                "If attribute_set is null, assign one first."
            ]
        ),
        new(
            "zp_shop_article_attribute_set_assign",
            "Assign shop article attribute set",
                "Call this to assign a reusable attribute set to one shop article or clear the assignment.",
            [
                "After zp_shop_articles_list identified articleId and zp_shop_article_attribute_sets_list identified attributeSetId.",
                "Before zp_shop_article_attribute_value_update on an article without a matching set."
            ],
            [
                "The selected article row after assignment.",
                "The assigned attribute_set row, or null when cleared.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_attribute_value_update"
            ],
            [
                "deleteExistingValuesNotInSet defaults to true to avoid stale values.",
                "Clearing the assignment deletes article-specific attribute values.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_value_update",
            "Update shop article attribute value",
                "Call this to create or update the localized article-specific value for one attribute in the article's assigned set.",
            [
                "After zp_shop_article_attribute_values_list identified articleAttributeId.",
                "After zp_shop_article_attribute_set_assign if the article did not yet have the correct set."
            ],
            [
                "The created or updated value row.",
                "The selected article row.",
                "The assigned attribute_set row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_attribute_sets_list",
                "zp_shop_article_attribute_value_delete"
            ],
            [
                "Numeric and select values are validated against the attribute definition.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        ),
        new(
            "zp_shop_article_attribute_value_delete",
            "Delete shop article attribute value",
                "Call this only after the exact articleAttributeValueId is known and the caller intentionally wants to remove the article-specific value.",
            [
                "After zp_shop_article_attribute_values_list identified articleAttributeValueId.",
                "When clearing one stored product-attribute value without deleting the reusable definition."
            ],
            [
                "The deleted value row as deleted_value.",
                "The selected article row after deletion.",
                "The assigned attribute_set row.",
                "Project and shop summary after the mutation.",
                "Mutation metadata."
            ],
            [
                "zp_shop_article_attribute_values_list",
                "zp_shop_article_attribute_value_update"
            ],
            [
                "Requires confirmPermanentDelete=true.",
                "The reusable attribute definition remains.",
                "Immediate shop HTML rendering is skipped in the AutomationServer."
            ]
        )
    ];
}
