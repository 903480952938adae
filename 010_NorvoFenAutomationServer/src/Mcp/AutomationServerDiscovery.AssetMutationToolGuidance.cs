/*
 * Supplies a fixed catalog of usage guidance for the asset, asset-category, page, project-folder
 * and article tools, as one partial piece of the static AutomationServerDiscovery class. A single
 * private factory method builds an array of AutomationToolGuidance values from string literals
 * alone, so nothing here reads project data, services or request state. Each entry pairs a tool
 * name with a short title, a sentence on when to call it, typical call situations, what the result
 * contains, related tool names and caveats. Tool names are matched only as plain text, so a
 * renamed tool must be changed in its own entry and in every related-tools list that names it.
 */
using System.ComponentModel;
using Microsoft.Extensions.DependencyInjection;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public static partial class AutomationServerDiscovery
{
    /// <summary>
    /// Builds a fresh array on every call, with no caching or shared state, and returns it typed as
    /// a read-only list. Each entry passes seven arguments in one fixed order: tool name, title,
    /// when-to-call sentence, call situations, result contents, related tools, then caveats. That
    /// order matters because every argument is a string or a string array, so swapping two of them
    /// would still compile. Caveats such as confirmPermanentDelete=true, deleteChildren or
    /// allowProjectFolderDelete only describe rules the tools themselves apply, and nothing in this
    /// method checks or enforces them.
    /// </summary>
    private static IReadOnlyList<AutomationToolGuidance> CreateAssetMutationToolGuidance()
    {
        // Entries run in groups: first the asset reading and file tools, then the page and
        // project-folder tools, then the article tools, then the asset-category, import, update
        // and delete tools. The same tool is often named across several entries; for example,
        // zp_asset_usages_get is suggested before zp_asset_update, zp_asset_file_replace and
        // zp_asset_delete. A changed workflow therefore usually needs edits in more than one
        // entry. Within an entry, the call situations and the when-to-call sentence hold the
        // prerequisite steps, such as which list tool must first supply the pageId, articleId,
        // categoryId or assetId.
        return new[]
        {
            new AutomationToolGuidance(
                "zp_assets_list",
                "List image and file assets",
                "Call this when you need an asset inventory or want to reason about available images/files in a project.",
                new[]
                {
                    "When checking media availability, categories, source filenames, output filenames, or approximate file sizes.",
                    "When preparing documentation or audits that need a media/file inventory.",
                    "Before zp_asset_usages_get, zp_asset_export, zp_asset_file_replace, zp_asset_update, or zp_asset_delete when a concrete asset ID is needed."
                },
                new[]
                {
                    "Image and file asset rows with ID, object ID, name, category, source/output filenames, and size when available.",
                    "Image/file counts, project summary, and result metadata."
                },
                new[]
                {
                    "zp_asset_usages_get",
                    "zp_asset_export",
                    "zp_asset_file_replace",
                    "zp_asset_categories_list",
                    "zp_image_asset_import",
                    "zp_file_asset_import",
                    "zp_asset_update",
                    "zp_asset_delete",
                    "zp_project_info",
                    "zp_pages_list"
                },
                new[]
                {
                    "Does not resolve usage references; call zp_asset_usages_get for one concrete asset."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_usages_get",
                "Read asset usages",
                "Call this when you need runtime-detected references to one image or file asset, especially before updating or permanently deleting that asset.",
                new[]
                {
                    "After zp_assets_list identified assetType and assetId.",
                    "Before zp_asset_delete when you need to understand whether an asset is still referenced.",
                    "When documenting where a media/file asset is used in pages, articles, attributes, or shop configuration."
                },
                new[]
                {
                    "The selected asset row.",
                    "Total detected usage count, truncated flag, and bounded usage rows.",
                    "Usage rows with type, UI name, page/article IDs, attribute IDs, and shop-reference IDs when present."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_export",
                    "zp_asset_file_replace",
                    "zp_asset_delete",
                    "zp_asset_update",
                    "zp_asset_categories_list"
                },
                new[]
                {
                    "Read-only usage detection uses the existing runtime usage controllers.",
                    "maxUsages bounds the returned rows; count still reports the detected total.",
                    "A zero count reduces delete risk but does not remove the need for explicit confirmPermanentDelete on zp_asset_delete."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_export",
                "Export an asset file",
                "Call this when an existing image or file asset's stored source file should be copied to a local destination folder outside the project.",
                new[]
                {
                    "After zp_assets_list identified assetType and assetId.",
                    "When an agent needs a concrete file artifact from the project media inventory.",
                    "Before replacing or deleting an asset when a local copy should be retained."
                },
                new[]
                {
                    "The selected asset row.",
                    "Export file path, source file path, file name, size, overwrite flag, and selected image version.",
                    "Project summary and mutation metadata for the external file write."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_usages_get",
                    "zp_image_asset_import",
                    "zp_file_asset_import",
                    "zp_asset_update"
                },
                new[]
                {
                    "The destination folder must be outside the project tree.",
                    "For image assets, imageVersion is original or working_copy; the tool does not freshly render responsive output files.",
                    "Existing destination files are rejected unless overwrite=true."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_file_replace",
                "Replace an asset file",
                "Call this when an existing image or file asset should keep its ID/object ID/references but receive new physical file contents.",
                new[]
                {
                    "After zp_assets_list identified assetType and assetId.",
                    "After zp_asset_export if the previous project media file should be kept outside the project.",
                    "After zp_asset_usages_get when the caller wants usage context before changing a referenced asset's contents."
                },
                new[]
                {
                    "The updated asset row with current filenames and file size.",
                    "Project summary after the mutation.",
                    "Mutation metadata for the file replacement."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_usages_get",
                    "zp_asset_export",
                    "zp_asset_update",
                    "zp_build_website"
                },
                new[]
                {
                    "Preserves the asset row, ID, and object ID so references remain connected.",
                    "For images, the existing runtime import settings are reused.",
                    "The runtime may update stored/public filenames when the replacement file extension changes."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_categories_list",
                "List asset categories",
                "Call this when you need image album or file folder category IDs before asset imports, moves, updates, or deletes.",
                new[]
                {
                    "Before zp_image_asset_import or zp_file_asset_import when a specific target category is needed.",
                    "Before zp_asset_category_update or zp_asset_category_delete.",
                    "When inspecting media organization."
                },
                new[]
                {
                    "Image and file category rows with ID, parent ID, names, type, source folder for file categories, direct child count, and direct asset count.",
                    "Project summary and result metadata."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_category_create",
                    "zp_asset_category_update",
                    "zp_asset_category_delete",
                    "zp_image_asset_import",
                    "zp_file_asset_import"
                },
                new[]
                {
                    "Category asset counts are direct counts only, not recursive totals."
                }
            ),
            new AutomationToolGuidance(
                "zp_page_create",
                "Create a page",
                "Call this when you want to add a normal page below an existing page or project folder.",
                new[]
                {
                    "After zp_pages_list has identified the parentPageId.",
                    "When an automation task needs a new empty page before adding content."
                },
                new[]
                {
                    "The created page row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_page_copy",
                    "zp_project_folder_copy",
                    "zp_page_update",
                    "zp_page_delete"
                },
                new[]
                {
                    "Creates an empty normal page; article/content creation is exposed by later tools."
                }
            ),
            new AutomationToolGuidance(
                "zp_page_copy",
                "Copy a page",
                "Call this after zp_pages_list when a normal page and its content should be duplicated below a target page or project folder.",
                new[]
                {
                    "After zp_pages_list identified the source pageId.",
                    "After zp_pages_list identified the target parentPageId.",
                    "When an existing page should be used as a content template for a new page."
                },
                new[]
                {
                    "The copied page row with its new ID.",
                    "Project summary after the mutation.",
                    "Mutation metadata."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_page_content_structure_get",
                    "zp_page_update",
                    "zp_page_move",
                    "zp_page_delete"
                },
                new[]
                {
                    "Only normal pages can be copied; project-folder copying is not part of this tool.",
                    "copyChildren=false copies only the selected page and its content.",
                    "File/folder names and object ID are regenerated/cleared similarly to the UI duplicate flow.",
                    "Creates new rows and is not idempotent."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_folder_copy",
                "Copy a project folder",
                "Call this after zp_pages_list when a root-level project folder and optionally its full contained page tree should be duplicated.",
                new[]
                {
                    "After zp_pages_list identified the source projectFolderId.",
                    "When a language/site root should be cloned as a starting point for a similar tree.",
                    "When local project-folder attributes and permissions should be carried over without re-entering them manually."
                },
                new[]
                {
                    "The copied project-folder row with its new ID.",
                    "Project summary after the mutation.",
                    "Mutation metadata and warnings about template-page reference handling."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_project_folder_create",
                    "zp_page_move",
                    "zp_page_update",
                    "zp_page_delete"
                },
                new[]
                {
                    "Creates new rows and is not idempotent.",
                    "Project folders are copied at the project root only; use zp_page_move with newParentPageId=0 to reorder afterwards.",
                    "When copyPages=false, contained pages are not copied and internal project-folder template-page references are cleared."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_folder_create",
                "Create a project folder",
                "Call this when you want to add a new project folder at the project root.",
                new[]
                {
                    "When a new project-folder root is needed before adding pages.",
                    "Before zp_page_create if the new pages should live in a separate project folder."
                },
                new[]
                {
                    "The created project-folder row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_page_create",
                    "zp_page_copy",
                    "zp_project_folder_copy",
                    "zp_page_update",
                    "zp_page_delete"
                },
                new[]
                {
                    "Creates an empty project folder only; no starter pages are added automatically."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_folder_settings_get",
                "Read project-folder settings",
                "Call this after zp_pages_list when project-folder-specific metadata is needed, such as language, default template page for new pages, or bad-URL fallback settings.",
                new[]
                {
                    "Before changing project-folder-specific values.",
                    "When inspecting multilingual project roots.",
                    "When checking the default page template used for newly created pages."
                },
                new[]
                {
                    "Project-folder row and project summary.",
                    "Language code, template-page ID/object ID/name, bad-URL address, target, and nofollow flag.",
                    "Result metadata with related tools."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_project_folder_settings_update",
                    "zp_page_update",
                    "zp_page_seo_get"
                },
                new[]
                {
                    "Only project-folder-specific settings are returned; common page metadata is handled by zp_page_update/zp_page_seo_get."
                }
            ),
            new AutomationToolGuidance(
                "zp_project_folder_settings_update",
                "Update project-folder settings",
                "Call this to change project-folder-specific values: language code, default template page for new pages, or bad-URL fallback settings.",
                new[]
                {
                    "After zp_project_folder_settings_get when applying a targeted metadata change.",
                    "After zp_pages_list when setting templatePageId to a concrete normal page.",
                    "Before build/publish if output should reflect changed language or fallback behavior."
                },
                new[]
                {
                    "Updated project-folder row and settings.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_project_folder_settings_get",
                    "zp_pages_list",
                    "zp_page_update",
                    "zp_build_website",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Omitted optional values are left unchanged; use an empty string to clear string fields.",
                    "templatePageId=0 clears the stored template-page reference.",
                    "The tool stores metadata only; build/publish remain explicit separate steps."
                }
            ),
            new AutomationToolGuidance(
                "zp_page_update",
                "Update page metadata",
                "Call this when you need to change common page fields such as name, title, filename, folder, target URL, or visibility flags.",
                new[]
                {
                    "After zp_pages_list has identified the pageId.",
                    "When applying small metadata corrections without changing content."
                },
                new[]
                {
                    "The updated page row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_page_seo_get",
                    "zp_open_graph_get",
                    "zp_page_layout_settings_get",
                    "zp_project_folder_settings_get",
                    "zp_page_move",
                    "zp_page_delete"
                },
                new[]
                {
                    "Only fields supplied to the tool are changed. Omitted optional fields are left unchanged.",
                    "Use zp_page_seo_update for SEO-specific metadata beyond the common fields.",
                    "Use zp_project_folder_settings_update for project-folder language/template/bad-URL settings.",
                    "Use zp_page_layout_settings_update for page or area CSS settings."
                }
            ),
            new AutomationToolGuidance(
                "zp_page_move",
                "Move or reorder a page/project folder",
                "Call this when you need to move a normal page below another page/project folder, or reorder a project folder at the project root with newParentPageId=0.",
                new[]
                {
                    "After zp_pages_list has identified pageId and, for normal pages, newParentPageId.",
                    "For project folders, pass newParentPageId=0 and optional newPosition.",
                    "When changing navigation structure without editing content."
                },
                new[]
                {
                    "The moved page or project-folder row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_page_copy",
                    "zp_project_folder_copy",
                    "zp_project_folder_create",
                    "zp_page_update"
                },
                new[]
                {
                    "Project folders stay at the project root and cannot be nested below normal pages or other project folders through this tool.",
                    "newPosition is a sibling/root-level position; the tool does not edit content."
                }
            ),
            new AutomationToolGuidance(
                "zp_page_delete",
                "Delete a page",
                "Call this only after zp_pages_list has identified the exact pageId and the caller intentionally wants to delete that page.",
                new[]
                {
                    "When removing a normal page.",
                    "When deleting a subtree and deleteChildren is explicitly true."
                },
                new[]
                {
                    "The deleted page row as deleted_page.",
                    "Project summary after the mutation.",
                    "Mutation metadata with warnings about recursive or project-folder deletion."
                },
                new[]
                {
                    "zp_pages_list",
                    "zp_project_info"
                },
                new[]
                {
                    "Refuses pages with child pages unless deleteChildren is true. Refuses project-folder deletion unless allowProjectFolderDelete is true."
                }
            ),
            new AutomationToolGuidance(
                "zp_article_create",
                "Create an article",
                "Call this when you want to add a default article to a page using an existing article style, optionally in a concrete paragraph column.",
                new[]
                {
                    "After zp_page_areas_list identified the target areaName and style restrictions.",
                    "After zp_page_content_structure_get if the article should be inserted into an existing paragraphColumnId.",
                    "When a new content block should exist before later body/field-value editing."
                },
                new[]
                {
                    "The created article row.",
                    "The owning page row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_page_areas_list",
                    "zp_page_content_structure_get",
                    "zp_page_articles_list",
                    "zp_article_update",
                    "zp_article_copy",
                    "zp_article_move",
                    "zp_article_values_update",
                    "zp_article_delete"
                },
                new[]
                {
                    "Creates default article values from the selected style. Use zp_article_values_update for raw field-value edits.",
                    "When paragraphColumnId is omitted, the tool creates a new paragraph and paragraph column in the selected area if necessary."
                }
            ),
            new AutomationToolGuidance(
                "zp_article_update",
                "Update article metadata",
                "Call this when you need to change lightweight article metadata such as name, active flag, or always-build flag.",
                new[]
                {
                    "After zp_page_articles_list identified the articleId.",
                    "When article body/field values do not need to be edited."
                },
                new[]
                {
                    "The updated article row.",
                    "The owning page row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_page_articles_list",
                    "zp_article_values_get",
                    "zp_article_values_update",
                    "zp_article_layout_settings_get",
                    "zp_article_layout_settings_update",
                    "zp_article_copy",
                    "zp_article_move",
                    "zp_article_delete"
                },
                new[]
                {
                    "Does not edit article field values/body content; use zp_article_values_update for raw field values.",
                    "Use zp_article_layout_settings_update for article CSS settings."
                }
            ),
            new AutomationToolGuidance(
                "zp_article_values_update",
                "Update article field values",
                "Call this to set or remove raw string field values on one article.",
                new[]
                {
                    "After zp_article_values_get identified current field names and values.",
                    "When changing text-like widget content stored directly in FieldValues.",
                    "When clearing a stored raw field value with null or removeFieldNames."
                },
                new[]
                {
                    "The owning page row.",
                    "The updated article row.",
                    "Updated raw field-value rows.",
                    "Style field definitions when available.",
                    "Project summary after the mutation and mutation metadata."
                },
                new[]
                {
                    "zp_article_values_get",
                    "zp_article_layout_settings_get",
                    "zp_page_articles_list",
                    "zp_article_update",
                    "zp_article_copy"
                },
                new[]
                {
                    "Writes raw string values only. It does not validate specialized widget-specific compound formats beyond optional field-name checks."
                }
            ),
            new AutomationToolGuidance(
                "zp_article_copy",
                "Copy an article",
                "Call this when one article should be duplicated into a target paragraph column, optionally as a runtime symlink/reference.",
                new[]
                {
                    "After zp_page_articles_list or zp_page_content_structure_get identified the source articleId.",
                    "After zp_page_content_structure_get identified the target paragraphColumnId.",
                    "When existing field values and article metadata should be cloned before later editing."
                },
                new[]
                {
                    "The copied article row with its new ID.",
                    "The owning target page row.",
                    "Project summary after the mutation.",
                    "Mutation metadata and optional symlink warning."
                },
                new[]
                {
                    "zp_page_content_structure_get",
                    "zp_page_articles_list",
                    "zp_article_values_get",
                    "zp_article_update",
                    "zp_article_move",
                    "zp_article_delete"
                },
                new[]
                {
                    "Validates the copied article style against the target page area.",
                    "Same-project copies keep shared asset references, following runtime clone behavior.",
                    "Creates a new row and is not idempotent."
                }
            ),
            new AutomationToolGuidance(
                "zp_article_move",
                "Move an article",
                "Call this when you need to change an article's order or move it into another paragraph column.",
                new[]
                {
                    "After zp_page_articles_list identified the articleId.",
                    "After zp_page_content_structure_get if paragraphColumnId should be changed.",
                    "When the article position should change."
                },
                new[]
                {
                    "The moved article row.",
                    "The owning page row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_page_content_structure_get",
                    "zp_page_articles_list",
                    "zp_article_copy",
                    "zp_article_update"
                },
                new[]
                {
                    "Does not automatically renumber sibling articles; pass the intended position explicitly.",
                    "The target column's page and area become the article's page and area."
                }
            ),
            new AutomationToolGuidance(
                "zp_article_delete",
                "Delete an article",
                "Call this only after zp_page_articles_list identified the exact articleId and the caller intentionally wants to delete that article.",
                new[]
                {
                    "When removing one article from a page.",
                    "When cleaning up a default article created by automation."
                },
                new[]
                {
                    "The deleted article row as deleted_article.",
                    "The owning page row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_page_articles_list",
                    "zp_project_info"
                },
                new[]
                {
                    "Deletion is permanent in this automation layer and does not move the article into the UI recycler."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_category_create",
                "Create an asset category",
                "Call this to create an image album or file-folder category before importing or organizing assets.",
                new[]
                {
                    "When a target image album should exist before zp_image_asset_import.",
                    "When a target file folder should exist before zp_file_asset_import or zp_asset_update."
                },
                new[]
                {
                    "The created category row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_asset_categories_list",
                    "zp_image_asset_import",
                    "zp_file_asset_import"
                },
                new[]
                {
                    "Image categories are root-level; file categories may be nested."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_category_update",
                "Update an asset category",
                "Call this to rename an asset category or move a file category below another file category.",
                new[]
                {
                    "After zp_asset_categories_list identified the categoryId.",
                    "When reorganizing file asset folders."
                },
                new[]
                {
                    "The updated category row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_asset_categories_list",
                    "zp_assets_list",
                    "zp_asset_category_delete"
                },
                new[]
                {
                    "Renaming file categories may rename project media folders on disk. Image categories cannot be nested."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_category_delete",
                "Delete an asset category",
                "Call this only after the exact categoryId is known and the caller intentionally wants a permanent delete.",
                new[]
                {
                    "When removing an empty asset category.",
                    "When recursively deleting category trees and contained assets with explicit flags."
                },
                new[]
                {
                    "The deleted category row as deleted_category.",
                    "Project summary after the mutation.",
                    "Mutation metadata with warnings about recursive or asset deletion."
                },
                new[]
                {
                    "zp_asset_categories_list",
                    "zp_assets_list",
                    "zp_project_info"
                },
                new[]
                {
                    "Requires confirmPermanentDelete=true. Refuses contained assets or children unless deleteAssets/deleteChildren are true."
                }
            ),
            new AutomationToolGuidance(
                "zp_image_asset_import",
                "Import an image asset",
                "Call this to copy a local image into the project media/images folder and register it as a NorvoFen image asset.",
                new[]
                {
                    "When automation needs a project-local image asset for later content operations.",
                    "After zp_asset_categories_list if a specific target album is needed."
                },
                new[]
                {
                    "The imported asset row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_categories_list",
                    "zp_asset_update",
                    "zp_asset_delete"
                },
                new[]
                {
                    "The source file must be readable by the server process. Very large images may be scaled according to project settings and optional import limits."
                }
            ),
            new AutomationToolGuidance(
                "zp_file_asset_import",
                "Import a file asset",
                "Call this to copy a local file into the project media/files folder and register it as a NorvoFen file asset.",
                new[]
                {
                    "When automation needs a project-local downloadable file asset.",
                    "When categoryPath should create missing nested file folders on import."
                },
                new[]
                {
                    "The imported asset row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_categories_list",
                    "zp_asset_update",
                    "zp_asset_delete"
                },
                new[]
                {
                    "The source file must be readable by the server process."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_update",
                "Update asset metadata",
                "Call this to rename an image/file asset, set its object ID or description, or move it to another category of the same asset type.",
                new[]
                {
                    "After zp_assets_list identified the assetId and type.",
                    "After zp_asset_categories_list identified a target categoryId.",
                    "After zp_asset_usages_get when the caller wants usage context before changing a referenced asset."
                },
                new[]
                {
                    "The updated asset row.",
                    "Project summary after the mutation.",
                    "Mutation metadata with changed fields and warnings."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_usages_get",
                    "zp_asset_export",
                    "zp_asset_file_replace",
                    "zp_asset_categories_list",
                    "zp_asset_delete"
                },
                new[]
                {
                    "Does not replace physical file contents. Moving a file asset to another category moves its stored source file."
                }
            ),
            new AutomationToolGuidance(
                "zp_asset_delete",
                "Delete an asset",
                "Call this only after zp_assets_list identified the exact asset, zp_asset_usages_get was considered, and the caller intentionally wants a permanent delete.",
                new[]
                {
                    "When removing one imported or obsolete asset.",
                    "When cleaning up assets created during automation tests.",
                    "After zp_asset_usages_get when usage references must be inspected before deletion."
                },
                new[]
                {
                    "The deleted asset row as deleted_asset.",
                    "Project summary after the mutation.",
                    "Mutation metadata with usage-risk warning."
                },
                new[]
                {
                    "zp_assets_list",
                    "zp_asset_usages_get",
                    "zp_project_info"
                },
                new[]
                {
                    "Requires confirmPermanentDelete=true. Does not automatically block on detected usage references."
                }
            )
        };
    }
}
