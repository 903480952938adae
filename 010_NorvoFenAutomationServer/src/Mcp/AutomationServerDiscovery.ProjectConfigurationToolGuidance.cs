/*
 * Builds the discovery guidance for the project configuration tools as a fixed, in-memory list of
 * AutomationToolGuidance records. The tools covered are project settings, robots.txt, sitemap/RSS,
 * URL rewriting, local output folders, layout selection, branding, logo, favicons and the extra
 * menu. Each record pairs a tool name with a title, a when-to-call sentence, usage situations,
 * returned data, related tool names and limitations. The method keeps no state and reads no
 * project data. Tool names are plain strings, so a renamed tool has to be changed by hand in its
 * own entry and in every related-tools list that mentions it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public static partial class AutomationServerDiscovery
{
	/// <summary>
	/// Returns 22 guidance entries in a fixed order, a new array on each call. Each read tool is
	/// placed directly before its update tool, except branding, whose update entry follows the logo
	/// and favicon entries. All AutomationToolGuidance arguments are given by position. The title
	/// and description are strings and the last four are string arrays, so swapping two of them
	/// still compiles but files the text under the wrong heading.
	/// </summary>
	private static IReadOnlyList<AutomationToolGuidance> CreateProjectConfigurationToolGuidance()
	{
		// All values are literals, so nothing here can fail or come out empty at runtime. The
		// limitations text is where callers learn preconditions and side effects. Examples are the
		// confirmFillRewriteHistory=true and confirmImport=true requirements, the delete-pending
		// flag set when robots.txt or sitemap/RSS generation goes from enabled to disabled, and
		// the rule that omitted trailing extra-menu slots are cleared. Text like this says what
		// the tool does, so it is wrong as soon as that tool's behaviour changes.
		return new[]
		{
			new AutomationToolGuidance(
				"zp_project_settings_get",
				"Read project settings",
				"Call this when you need common website-level project settings before deciding whether to update them.",
				new[]
				{
					"After zp_project_info validated the projectPath.",
					"Before changing website address, robots/RSS/sitemap generation, output compression, text encoding, or general project flags.",
					"When an agent needs current enum names for sitemapGenerationOption or rssGenerationOption."
				},
				new[]
				{
					"Project summary.",
					"Website address and beautified address.",
					"Supported generation, compression, encoding, and general flag values.",
					"metadata with usage_hint, next_steps, related_tools, limitations, and safety."
				},
				new[]
				{
					"zp_project_settings_update",
					"zp_project_robots_txt_get",
					"zp_project_sitemap_rss_get",
					"zp_project_url_rewriting_get",
					"zp_project_url_rewriting_initial_fill",
					"zp_project_output_settings_get",
					"zp_project_info",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Does not return publish destination settings.",
					"The project display name is reported by zp_project_info but is not part of this settings tool.",
					"Use zp_project_robots_txt_get for robots.txt additional lines and delete-pending state.",
					"Use zp_project_sitemap_rss_get for sitemap/RSS delete-pending and generation dirty state.",
					"Use zp_project_url_rewriting_get for Apache URL rewriting state.",
					"Use zp_project_url_rewriting_initial_fill for the explicit first-time rewrite-history fill.",
					"Use zp_project_output_settings_get for local output and preview folders."
				}),
			new AutomationToolGuidance(
				"zp_project_settings_update",
				"Update project settings",
				"Call this to update supported website-level project settings through the runtime settings model.",
				new[]
				{
					"After zp_project_settings_get inspected the current values.",
					"When changing website address, robots/RSS/sitemap generation, compression, text encoding, or supported general flags.",
					"Before zp_build_website when generated output should reflect changed generation settings."
				},
				new[]
				{
					"Mutation metadata with changed fields and warnings.",
					"Project summary after the mutation.",
					"The saved settings, using the same shape as zp_project_settings_get."
				},
				new[]
				{
					"zp_project_settings_get",
					"zp_project_robots_txt_get",
					"zp_project_sitemap_rss_get",
					"zp_project_url_rewriting_get",
					"zp_project_url_rewriting_initial_fill",
					"zp_project_output_settings_get",
					"zp_project_info",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Does not change the project display name.",
					"Does not rebuild local output or publish files.",
					"Only the explicitly supported settings are writable; use narrower tools for pages, content, attributes, assets, shop, and publish settings.",
					"Use zp_project_robots_txt_update for robots.txt additional lines.",
					"Use zp_project_sitemap_rss_update when sitemap/RSS delete-pending flags must be set or cleared explicitly.",
					"Use zp_project_url_rewriting_update for Apache URL rewriting.",
					"Use zp_project_output_settings_update for the local output folder."
				}),
			new AutomationToolGuidance(
				"zp_project_robots_txt_get",
				"Read robots.txt settings",
				"Call this when robots.txt generation, additional lines, delete-pending state, or generation timestamp are needed.",
				new[]
				{
					"After zp_project_settings_get when robots.txt details matter.",
					"Before zp_project_robots_txt_update.",
					"When deciding whether a later build should regenerate or delete robots.txt output."
				},
				new[]
				{
					"Project summary.",
					"generate_robots_txt flag, additional_lines, want_delete_robots_txt, need_generate_robots_txt, and latest_build_date."
				},
				new[]
				{
					"zp_project_robots_txt_update",
					"zp_project_settings_get",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Reads settings/generation state only.",
					"Does not generate robots.txt, build local output, delete output files, or publish files."
				}),
			new AutomationToolGuidance(
				"zp_project_robots_txt_update",
				"Update robots.txt settings",
				"Call this to update robots.txt generation and additional lines through the runtime settings/controller path.",
				new[]
				{
					"After zp_project_robots_txt_get inspected the current state.",
					"When changing additional robots.txt lines.",
					"When enabling or disabling robots.txt generation before a later build."
				},
				new[]
				{
					"Mutation metadata with changed fields.",
					"Project summary after the mutation.",
					"Final robots.txt settings and generation state."
				},
				new[]
				{
					"zp_project_robots_txt_get",
					"zp_project_settings_get",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Does not generate robots.txt, build local output, delete output files immediately, or publish files.",
					"When generation changes from true to false, WantDeleteRobotsTxt is set so the next build can remove an existing output file like the UI path."
				}),
			new AutomationToolGuidance(
				"zp_project_sitemap_rss_get",
				"Read sitemap/RSS settings",
				"Call this when sitemap or RSS generation options, delete-pending flags, dirty state, or generation timestamps are needed.",
				new[]
				{
					"After zp_project_settings_get when sitemap/RSS details matter.",
					"Before zp_project_sitemap_rss_update.",
					"When deciding whether a later build should regenerate or delete sitemap/RSS output."
				},
				new[]
				{
					"Project summary.",
					"sitemap and rss objects with generation_option, enabled, delete-pending flag, need_generate flag, and latest_build_date."
				},
				new[]
				{
					"zp_project_sitemap_rss_update",
					"zp_project_settings_get",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Reads settings/generation state only.",
					"Does not generate sitemap/RSS files, build local output, delete output files, or publish files."
				}),
			new AutomationToolGuidance(
				"zp_project_sitemap_rss_update",
				"Update sitemap/RSS settings",
				"Call this to update sitemap/RSS generation options or explicit delete-pending flags through runtime settings.",
				new[]
				{
					"After zp_project_sitemap_rss_get inspected the current state.",
					"When enabling or disabling sitemap/RSS generation before a later build.",
					"When clearing or setting sitemap/RSS delete-pending state explicitly."
				},
				new[]
				{
					"Mutation metadata with changed fields.",
					"Project summary after the mutation.",
					"Final sitemap/RSS settings and generation state."
				},
				new[]
				{
					"zp_project_sitemap_rss_get",
					"zp_project_settings_get",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Does not generate sitemap/RSS files, build local output, delete output files immediately, or publish files.",
					"When generation changes from enabled to disabled, the matching delete-pending flag is set so the next build can remove existing output files."
				}),
			new AutomationToolGuidance(
				"zp_project_url_rewriting_get",
				"Read URL rewriting settings",
				"Call this when Apache URL rewriting activation or rewrite generation state is needed.",
				new[]
				{
					"After zp_project_settings_get when URL rewriting details matter.",
					"Before zp_project_url_rewriting_update or zp_project_url_rewriting_initial_fill.",
					"When deciding whether a later build should regenerate URL rewrite configuration."
				},
				new[]
				{
					"Project summary.",
					"is_active flag, need_generate_url_rewrite, build/change timestamps, ever_created_rewrite_file, and initial_rewrite_database_filled."
				},
				new[]
				{
					"zp_project_url_rewriting_update",
					"zp_project_url_rewriting_initial_fill",
					"zp_project_settings_get",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Reads settings/generation state only.",
					"Does not build local output, publish files, or fill rewrite history tables."
				}),
			new AutomationToolGuidance(
				"zp_project_url_rewriting_update",
				"Update URL rewriting settings",
				"Call this to enable or disable Apache URL rewriting through SettingsDynamic.",
				new[]
				{
					"After zp_project_url_rewriting_get inspected the current state.",
					"When enabling or disabling URL rewriting before a later build."
				},
				new[]
				{
					"Mutation metadata with changed fields.",
					"Project summary after the mutation.",
					"Final URL rewriting settings and generation state."
				},
				new[]
				{
					"zp_project_url_rewriting_get",
					"zp_project_url_rewriting_initial_fill",
					"zp_project_settings_get",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Does not build local output or publish files.",
					"Does not fill the rewrite history table that the desktop UI may fill on first activation."
				}),
			new AutomationToolGuidance(
				"zp_project_url_rewriting_initial_fill",
				"Fill URL rewrite history",
				"Call this after enabling Apache URL rewriting when the initial rewrite-history flag is still false.",
				new[]
				{
					"After zp_project_url_rewriting_get inspected the current state.",
					"After zp_project_url_rewriting_update enabled URL rewriting.",
					"Before a later build when the project should behave like the desktop UI after first-time activation."
				},
				new[]
				{
					"Mutation metadata with changed fields.",
					"Project summary after the mutation.",
					"Final URL rewriting settings, processed page count, and rewrite-record counts before/after."
				},
				new[]
				{
					"zp_project_url_rewriting_get",
					"zp_project_url_rewriting_update",
					"zp_project_settings_get",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Requires confirmFillRewriteHistory=true.",
					"Requires URL rewriting to be active.",
					"Runs only once while initial_rewrite_database_filled is false; repeated calls are idempotent no-ops.",
					"Does not build local output or publish files."
				}),
			new AutomationToolGuidance(
				"zp_project_output_settings_get",
				"Read local output settings",
				"Call this when local build output or preview folder paths matter before changing settings or building.",
				new[]
				{
					"After zp_project_info validated the projectPath.",
					"Before zp_project_output_settings_update.",
					"Before zp_build_website when the target local output folder should be confirmed."
				},
				new[]
				{
					"Project summary.",
					"Stored raw output folder value, effective output folder, default output folder, preview folder, existence flags, and local preview path template."
				},
				new[]
				{
					"zp_project_output_settings_update",
					"zp_project_settings_get",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Reads settings only.",
					"Does not create folders, build local output, publish files, or inspect remote publish settings.",
					"The preview folder is derived by the runtime from the output folder and is not independently configured."
				}),
			new AutomationToolGuidance(
				"zp_project_output_settings_update",
				"Update local output settings",
				"Call this to set a custom local output base folder or reset it to the runtime default.",
				new[]
				{
					"After zp_project_output_settings_get inspected the current folder state.",
					"When automation should build into a known local folder before a later publish or inspection.",
					"When a project should return to the default sibling output folder."
				},
				new[]
				{
					"Mutation metadata with changed fields and warnings.",
					"Project summary after the mutation.",
					"Final output and preview folder state."
				},
				new[]
				{
					"zp_project_output_settings_get",
					"zp_project_settings_get",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Does not create the output folder, build local output, upload files, or change publish destination settings.",
					"Relative outputBaseFolder values are resolved against the project's content folder; absolute Windows paths are preferred.",
					"Cannot set preview folder independently because the runtime derives it from the output folder parent."
				}),
			new AutomationToolGuidance(
				"zp_project_layout_get",
				"Read project layout selection",
				"Call this when you need the currently selected layout and variant before changing or building a project.",
				new[]
				{
					"After zp_project_info validated the projectPath.",
					"Before zp_project_layout_update when the current layout/variant should be preserved or inspected.",
					"When checking whether the stored layout and variant still resolve through the runtime scope search."
				},
				new[]
				{
					"Project summary.",
					"Stored layout_folder_name and variant_folder_name.",
					"Resolved layout and variant metadata plus available_variant_count."
				},
				new[]
				{
					"zp_layouts_list",
					"zp_project_layout_update",
					"zp_build_website",
					"zp_project_settings_get",
					"zp_usage_guide"
				},
				new[]
				{
					"Does not read layout designer draft state.",
					"Does not build output or validate rendered templates."
				}),
			new AutomationToolGuidance(
				"zp_layouts_list",
				"List layouts and variants",
				"Call this to resolve valid layoutFolderName and variantFolderName values for zp_project_layout_update.",
				new[]
				{
					"Before selecting a new layout or variant.",
					"When checking which project-local, user, layout, or global layouts are runtime-visible.",
					"When a caller needs variant folder names for the selected layout."
				},
				new[]
				{
					"Project summary and current selection.",
					"Layouts with folder_name, name, scope, path, current flag, and optional variants.",
					"Variants with folder_name, name, scope, path, current/protected/automatic flags, and order position."
				},
				new[]
				{
					"zp_project_layout_get",
					"zp_project_layout_update",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Lists local runtime-visible folders only.",
					"Pass packagingFolderPath when running from an isolated build output that has no adjacent Packaging folder.",
					"Does not download missing layouts, upgrade layouts, or expand every layout configuration value."
				}),
			new AutomationToolGuidance(
				"zp_project_layout_update",
				"Update project layout selection",
				"Call this to store a new project layout and/or variant through WebProject.SettingsLayout.",
				new[]
				{
					"After zp_layouts_list resolved a valid layoutFolderName and optional variantFolderName.",
					"When switching the project layout or clearing/changing the selected variant.",
					"Before zp_build_website when generated output should be rebuilt with the new layout selection."
				},
				new[]
				{
					"Mutation metadata with changed fields and warnings.",
					"Project summary after the mutation.",
					"Final resolved layout selection."
				},
				new[]
				{
					"zp_project_layout_get",
					"zp_layouts_list",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Pass packagingFolderPath when running from an isolated build output that has no adjacent Packaging folder.",
					"Does not download, copy, convert, or edit layout files.",
					"Does not build local output or publish files.",
					"If layoutFolderName changes and no variantFolderName is supplied, the first available variant of the new layout is selected when one exists."
				}),
			new AutomationToolGuidance(
				"zp_project_branding_get",
				"Read project branding",
				"Call this before changing website name, slogan, logo/name/search/copyright visibility, Auto-Dark-Mode, or copyright notice.",
				new[]
				{
					"After zp_project_info validated the projectPath.",
					"Before zp_project_branding_update.",
					"When an agent needs the UI-facing branding attributes without reading raw global attributes."
				},
				new[]
				{
					"Project summary.",
					"Website name and slogan.",
					"Boolean visibility flags for logo, website name, search box, Auto-Dark-Mode, and copyright.",
					"Copyright notice."
				},
				new[]
				{
					"zp_project_logo_get",
					"zp_project_logo_import",
					"zp_project_favicons_get",
					"zp_project_favicons_import",
					"zp_project_branding_update",
					"zp_attributes_list",
					"zp_build_website",
					"zp_project_settings_get",
					"zp_usage_guide"
				},
				new[]
				{
					"Reads global attributes only.",
					"Use zp_project_logo_get for actual layout logo file metadata.",
					"Use zp_project_favicons_get for favicon source-image metadata.",
					"The NorvoFen footer-link flag is handled by zp_project_settings_get/update."
				}),
			new AutomationToolGuidance(
				"zp_project_logo_get",
				"Read project logo",
				"Call this when the actual layout logo file, stored display size, or min/max logo constraints are needed.",
				new[]
				{
					"After zp_project_layout_get identified the selected layout/variant.",
					"Before preparing a replacement logo file.",
					"When show_logo is true but the logo file or dimensions need to be inspected."
				},
				new[]
				{
					"Project summary.",
					"Current logo file path/name when one exists.",
					"Stored width/height, min/max constraints, SVG permission, and underlying layout item IDs."
				},
				new[]
				{
					"zp_project_logo_import",
					"zp_project_favicons_get",
					"zp_project_branding_get",
					"zp_project_branding_update",
					"zp_project_layout_get",
					"zp_layouts_list",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Reads layout/variant logo metadata only.",
					"Does not import, crop, resize, build, or publish logo files.",
					"Pass packagingFolderPath when running from an isolated build output that has no adjacent Packaging folder."
				}),
			new AutomationToolGuidance(
				"zp_project_logo_import",
				"Import project logo",
				"Call this to copy a prepared local logo image into the active layout variant and store the display size.",
				new[]
				{
					"After zp_project_logo_get inspected min/max dimensions and SVG permission.",
					"When replacing the actual website logo image file.",
					"Before zp_build_website when generated output should reflect the new logo."
				},
				new[]
				{
					"Mutation metadata with changed fields and warnings.",
					"Source and target size information.",
					"Final logo metadata including imported file path and selected layout variant."
				},
				new[]
				{
					"zp_project_logo_get",
					"zp_project_favicons_get",
					"zp_project_branding_get",
					"zp_project_branding_update",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Requires confirmImport=true.",
					"Copies only web-ready source files; it does not crop, physically resize, or convert images.",
					"May create an automatic editable variant when the current variant is protected.",
					"Does not build local output or publish files.",
					"Pass packagingFolderPath when running from an isolated build output that has no adjacent Packaging folder."
				}),
			new AutomationToolGuidance(
				"zp_project_favicons_get",
				"Read project favicons",
				"Call this when the stored favicon source image, optional 32x32 PNG override, or stale-generation state is needed.",
				new[]
				{
					"After zp_project_info validated the projectPath.",
					"Before preparing or importing replacement favicon source images.",
					"When an agent needs to know whether zp_build_website should regenerate favicon-related files."
				},
				new[]
				{
					"Project summary.",
					"Stored source image path/name and dimensions when readable.",
					"Optional alternative 32x32 PNG path/name and dimensions.",
					"Need-generate and latest import/build timestamps."
				},
				new[]
				{
					"zp_project_favicons_import",
					"zp_project_branding_get",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Reads stored source files and timestamps only.",
					"Does not generate favicon.ico, touch icons, manifest files, generated HTML fragments, build output, or publish files."
				}),
			new AutomationToolGuidance(
				"zp_project_favicons_import",
				"Import project favicons",
				"Call this to copy a prepared local favicon source image into the project and optionally set or clear the 32x32 PNG override.",
				new[]
				{
					"After zp_project_favicons_get inspected the current favicon sources.",
					"When replacing the project favicon source image.",
					"Before zp_build_website when generated output should contain regenerated favicon files."
				},
				new[]
				{
					"Mutation metadata with changed fields and warnings.",
					"Source image dimensions before and after import.",
					"Final favicon source metadata."
				},
				new[]
				{
					"zp_project_favicons_get",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Requires confirmImport=true.",
					"Stores source images only; actual generated favicon files are created by build/publish tools.",
					"The optional alternative file must be an exact 32x32 PNG.",
					"Large raster source images may be reduced to a maximum of 1024x1024 pixels by the runtime helper, like the UI path."
				}),
			new AutomationToolGuidance(
				"zp_project_branding_update",
				"Update project branding",
				"Call this to update supported website branding/global chrome attributes through the runtime attribute manager.",
				new[]
				{
					"After zp_project_branding_get inspected current values.",
					"When changing website name, slogan, visibility flags, Auto-Dark-Mode, or copyright notice.",
					"Before zp_build_website when generated output should reflect changed branding."
				},
				new[]
				{
					"Mutation metadata with changed attribute names.",
					"Project summary after the mutation.",
					"Final branding values."
				},
				new[]
				{
					"zp_project_branding_get",
					"zp_project_logo_get",
					"zp_project_logo_import",
					"zp_project_favicons_get",
					"zp_project_favicons_import",
					"zp_attributes_list",
					"zp_project_backup_create",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"Only the supported global attributes are changed.",
					"Does not import, crop, or delete logo or favicon image files.",
					"Does not build local output or publish files.",
					"websiteName is sanitized like the UI by removing script/style blocks and HTML tags."
				}),
			new AutomationToolGuidance(
				"zp_extra_menu_get",
				"Read extra menu",
				"Call this before changing global or page-specific extra-menu slots.",
				new[]
				{
					"When inspecting the six runtime extra-menu entries.",
					"Before zp_extra_menu_update.",
					"When page-specific inherited extra-menu values should be resolved without reading raw attributes."
				},
				new[]
				{
					"Project summary and optional page summary.",
					"Global menu visibility flags and language-menu capability.",
					"Six extra-menu slots with position, name, URL, target, no-follow flag, and configured flag."
				},
				new[]
				{
					"zp_extra_menu_update",
					"zp_attributes_list",
					"zp_page_effective_attributes_get",
					"zp_pages_list",
					"zp_usage_guide"
				},
				new[]
				{
					"The runtime supports six slots.",
					"Page-specific reads return resolved inherited values."
				}),
			new AutomationToolGuidance(
				"zp_extra_menu_update",
				"Update extra menu",
				"Call this to replace global or page-specific extra-menu slots through the runtime ExtraMenuController.",
				new[]
				{
					"After zp_extra_menu_get inspected current values.",
					"When up to six slots should be replaced or cleared.",
					"When global extra-menu or language-menu visibility flags should be changed."
				},
				new[]
				{
					"Mutation metadata with changed fields and warnings.",
					"Project summary and optional page summary.",
					"Saved/resolved extra-menu slots after the update."
				},
				new[]
				{
					"zp_extra_menu_get",
					"zp_attributes_list",
					"zp_page_effective_attributes_get",
					"zp_build_website",
					"zp_usage_guide"
				},
				new[]
				{
					"The runtime supports six slots; omitted trailing slots are cleared, and an empty items list clears all slots.",
					"Global visibility flags cannot be changed in the same call as a page-specific override.",
					"Does not build or publish output."
				})
		};
	}
}
