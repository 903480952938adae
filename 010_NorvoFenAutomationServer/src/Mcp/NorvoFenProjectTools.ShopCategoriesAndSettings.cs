/*
 * Exposes shop operations of a local NorvoFen project as MCP tools, covering article variants,
 * categories, shop settings and activation, exports, a remote backend session, headstart article
 * import and discounts. Each tool is a static method that passes its arguments unchanged to the
 * ProjectReadService method of the same name and returns that method's result as structured
 * content. Checks, defaults for omitted values and the actual reading and writing all happen in
 * ProjectReadService. The names, titles, descriptions and hint flags on each method are what MCP
 * clients see when they choose a tool and build its arguments, so editing them changes client
 * behaviour without touching any logic.
 */
using System.ComponentModel;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
	/// <summary>
	/// Marked neither read-only nor idempotent, because each successful call adds one more variant.
	/// The ProjectReadService parameter has no Description because it is meant to come from the
	/// server's services rather than from tool arguments. Parameters with C# defaults become
	/// optional in the client schema, and their null defaults reach the service as "not given". The
	/// service therefore decides what an omitted price, weight or position falls back to.
	/// </summary>
	[McpServerTool(Name = "zp_shop_article_variant_create", Title = "Create a NorvoFen shop article variant", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true), Description("Creates one shop article variant from exactly one selected option value per article option. Call zp_shop_article_options_list first to resolve optionValueIds.")]
	public static ShopArticleVariantMutationResult CreateShopArticleVariant(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId,
		[Description("Required variant article number.")] string number,
		[Description("One selected article option value ID per article option. IDs come from zp_shop_article_options_list.")] int[] optionValueIds,
		[Description("Optional variant price for languageCode. Omit to copy the article price for that language.")] decimal? price = null,
		[Description("Language code for price/nonReducedPrice, such as DE. Omit to use the shop default language.")] string? languageCode = null,
		[Description("Optional non-reduced variant price for languageCode. Omit to copy the article non-reduced price for that language.")] decimal? nonReducedPrice = null,
		[Description("Optional variant vendor.")] string? vendor = null,
		[Description("Optional variant EAN.")] string? ean = null,
		[Description("Optional variant weight in kg. Omit to copy the article weight.")] decimal? weight = null,
		[Description("Optional image object ID or oid://image/... value from zp_assets_list or zp_image_asset_import.")] string? imageOid = null,
		[Description("Optional 1-based variant position. Omit to append.")] int? position = null,
		[Description("Optional flag whether this variant uses Grundpreis calculation.")] bool? useGrundpreis = null,
		[Description("Optional Grundpreis measurement-unit value.")] decimal? grundpreisMasseinheitValue = null,
		[Description("Optional Grundpreis measurement-unit code, for example kg or l.")] string? grundpreisMasseinheitUnit = null,
		[Description("Optional Grundpreis base-unit value.")] decimal? grundpreisBasiseinheitValue = null,
		[Description("Optional Grundpreis base-unit code, for example kg or l.")] string? grundpreisBasiseinheitUnit = null)
	{
		// Arguments are passed by position, so their order must match the service signature
		// exactly. Several neighbours share a type: price and nonReducedPrice are both decimal?,
		// vendor and ean are both string?, and the two Grundpreis value/unit pairs repeat decimal?
		// and string?. Swapping any two of them would still compile while silently storing, say, a
		// net price as the non-reduced one.
		return projectReadService.CreateShopArticleVariant(
			projectPath,
			articleId,
			number,
			optionValueIds,
			price,
			languageCode,
			nonReducedPrice,
			vendor,
			ean,
			weight,
			imageOid,
			position,
			useGrundpreis,
			grundpreisMasseinheitValue,
			grundpreisMasseinheitUnit,
			grundpreisBasiseinheitValue,
			grundpreisBasiseinheitUnit);
	}

	/// <summary>
	/// Marked non-idempotent, since a repeated call targets a variant that no longer exists. The
	/// confirmation flag defaults to false, so a client that omits it sends false.
	/// </summary>
	[McpServerTool(Name = "zp_shop_article_variant_delete", Title = "Delete a NorvoFen shop article variant", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true), Description("Permanently deletes one shop article variant. This does not delete any referenced image asset.")]
	public static ShopArticleVariantMutationResult DeleteShopArticleVariant(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Numeric shop article variant ID returned by zp_shop_article_variants_list.")] int articleVariantId,
		[Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false)
	{
		// No checking happens here. The confirmation flag is forwarded as given, so any refusal of
		// an unconfirmed delete, and the choice to leave a referenced image untouched, happen
		// inside ProjectReadService.DeleteShopArticleVariant.
		return projectReadService.DeleteShopArticleVariant(projectPath, articleVariantId, confirmPermanentDelete);
	}

	/// <summary>
	/// Read-only and idempotent, so clients may call it freely before a variant update or delete to
	/// find articleVariantId values and current option-value selections.
	/// </summary>
	[McpServerTool(Name = "zp_shop_article_variants_list", Title = "List NorvoFen shop article variants", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Lists variants of one shop article, including selected option-value IDs, variant prices, image reference, and 1-based positions.")]
	public static ShopArticleVariantsListResult ListShopArticleVariants(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId)
	{
		// Returns the service's list result unchanged. What it contains for an unknown articleId
		// or an article without variants is decided by ProjectReadService.
		return projectReadService.ListShopArticleVariants(projectPath, articleId);
	}

	/// <summary>
	/// Marked idempotent even though it writes: sending the same update twice leaves the variant in
	/// the same state. Every field except the ID is optional, so an omitted field means "keep". A
	/// replacement optionValueIds must still cover every article option.
	/// </summary>
	[McpServerTool(Name = "zp_shop_article_variant_update", Title = "Update a NorvoFen shop article variant", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Updates a shop article variant. If optionValueIds is supplied, it must again contain exactly one value ID for every article option.")]
	public static ShopArticleVariantMutationResult UpdateShopArticleVariant(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Numeric shop article variant ID returned by zp_shop_article_variants_list.")] int articleVariantId,
		[Description("Optional new variant article number. Omit to keep unchanged.")] string? number = null,
		[Description("Optional replacement selected option value IDs, exactly one per article option. IDs come from zp_shop_article_options_list.")] int[]? optionValueIds = null,
		[Description("Optional variant price for languageCode. Omit to keep unchanged.")] decimal? price = null,
		[Description("Language code for price/nonReducedPrice, such as DE. Omit to use the shop default language.")] string? languageCode = null,
		[Description("Optional non-reduced variant price for languageCode. Omit to keep unchanged.")] decimal? nonReducedPrice = null,
		[Description("Optional variant vendor. Empty string clears the value.")] string? vendor = null,
		[Description("Optional variant EAN. Empty string clears the value.")] string? ean = null,
		[Description("Optional variant weight in kg.")] decimal? weight = null,
		[Description("Optional replacement image object ID or oid://image/... value from zp_assets_list or zp_image_asset_import.")] string? imageOid = null,
		[Description("Set true to clear the image reference. Cannot be combined with imageOid.")] bool clearImage = false,
		[Description("Optional new 1-based variant position. Omit to keep unchanged.")] int? position = null,
		[Description("Optional flag whether this variant uses Grundpreis calculation.")] bool? useGrundpreis = null,
		[Description("Optional Grundpreis measurement-unit value.")] decimal? grundpreisMasseinheitValue = null,
		[Description("Optional Grundpreis measurement-unit code, for example kg or l. Empty string clears the value.")] string? grundpreisMasseinheitUnit = null,
		[Description("Optional Grundpreis base-unit value.")] decimal? grundpreisBasiseinheitValue = null,
		[Description("Optional Grundpreis base-unit code, for example kg or l. Empty string clears the value.")] string? grundpreisBasiseinheitUnit = null)
	{
		// Null and empty string reach the service as different values: null means "leave
		// unchanged", while "" for vendor, ean or a Grundpreis unit means "clear". Nothing here
		// normalises one into the other, and nothing rejects imageOid together with
		// clearImage=true. Both are forwarded so the service can judge the combination. Order
		// matters as in the create call, with clearImage placed between imageOid and position.
		return projectReadService.UpdateShopArticleVariant(
			projectPath,
			articleVariantId,
			number,
			optionValueIds,
			price,
			languageCode,
			nonReducedPrice,
			vendor,
			ean,
			weight,
			imageOid,
			clearImage,
			position,
			useGrundpreis,
			grundpreisMasseinheitValue,
			grundpreisMasseinheitUnit,
			grundpreisBasiseinheitValue,
			grundpreisBasiseinheitUnit);
	}

	/// <summary>
	/// Read-only listing that supplies the category IDs the create, update and delete tools expect
	/// as parentCategoryId or categoryId.
	/// </summary>
	[McpServerTool(Name = "zp_shop_categories_list", Title = "List NorvoFen shop categories", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Lists shop categories with IDs, hierarchy, localized names, and article-link counts. Call zp_shop_summary_get first when the shop state is unknown.")]
	public static ShopCategoriesListResult ListShopCategories(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
	{
		// Forwards only the project path. Hierarchy, localized names and article-link counts come
		// entirely from ProjectReadService.ListShopCategories.
		return projectReadService.ListShopCategories(projectPath);
	}

	/// <summary>
	/// Non-idempotent, since each call can add another category. An omitted parentCategoryId (null)
	/// and an explicit 0 are both passed through. The description tells clients that either one
	/// yields a root category, so the service must handle both. The same applies to slug: omitted
	/// (null) keeps runtime defaults and "" clears it.
	/// </summary>
	[McpServerTool(Name = "zp_shop_category_create", Title = "Create a NorvoFen shop category", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true), Description("Creates a shop category through the runtime shop model. The shop must already be enabled. Immediate shop HTML rendering is skipped; build/publish tooling must regenerate output later.")]
	public static ShopCategoryMutationResult CreateShopCategory(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Required localized category name.")] string name,
		[Description("Optional parent shop category ID returned by zp_shop_categories_list. Omit or pass 0 for a root category.")] int? parentCategoryId = null,
		[Description("Optional language code for name/description fields. Omit to use the shop default language.")] string? languageCode = null,
		[Description("Optional localized category description.")] string? description = null,
		[Description("Whether the category should be active.")] bool isActive = true,
		[Description("Optional public slug. Omit to keep runtime defaults; pass empty string to clear.")] string? slug = null,
		[Description("Optional referenced image object ID.")] string? imageOid = null,
		[Description("Optional localized SEO name.")] string? seoName = null,
		[Description("Optional localized SEO description.")] string? seoDescription = null)
	{
		// The ten arguments are forwarded positionally in declaration order. Four neighbours are
		// string? (slug, imageOid, seoName, seoDescription), so reordering the service signature
		// without updating this call would put values into the wrong field.
		return projectReadService.CreateShopCategory(projectPath, name, parentCategoryId, languageCode, description, isActive, slug, imageOid, seoName, seoDescription);
	}

	/// <summary>
	/// Uses two independent ways to express a parent change. parentCategoryId names a new parent,
	/// and moveToRoot=true sends the category to root level. Both are forwarded as given for the
	/// service to reconcile. Position is 1-based among the siblings under the resulting parent. For
	/// example, moving a category under parent 7 with position omitted appends it after parent 7's
	/// last child.
	/// </summary>
	[McpServerTool(Name = "zp_shop_category_update", Title = "Update a NorvoFen shop category", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Updates shop category metadata and localized fields. Omitted optional fields remain unchanged; pass empty strings to clear string fields.")]
	public static ShopCategoryMutationResult UpdateShopCategory(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Numeric shop category ID returned by zp_shop_categories_list.")] int categoryId,
		[Description("Optional localized category name. Omit to leave unchanged.")] string? name = null,
		[Description("Optional language code for localized field changes. Omit to use the shop default language.")] string? languageCode = null,
		[Description("Optional localized category description. Pass empty string to clear.")] string? description = null,
		[Description("Optional active flag. Omit to leave unchanged.")] bool? isActive = null,
		[Description("Optional public slug. Pass empty string to clear.")] string? slug = null,
		[Description("Optional referenced image object ID. Pass empty string to clear.")] string? imageOid = null,
		[Description("Optional localized SEO name. Pass empty string to clear.")] string? seoName = null,
		[Description("Optional localized SEO description. Pass empty string to clear.")] string? seoDescription = null,
		[Description("Optional new parent shop category ID. Omit to leave unchanged; use moveToRoot=true to move to root.")] int? parentCategoryId = null,
		[Description("Set true to move the category to root level.")] bool moveToRoot = false,
		[Description("Optional new 1-based position among siblings under the resulting parent. If parent changes and position is omitted, the category is appended.")] int? position = null)
	{
		// Thirteen arguments are forwarded positionally. The localized string fields come first,
		// then parent, root flag and position, matching the declaration order above. Any
		// reordering of the service signature must be mirrored here.
		return projectReadService.UpdateShopCategory(projectPath, categoryId, name, languageCode, description, isActive, slug, imageOid, seoName, seoDescription, parentCategoryId, moveToRoot, position);
	}

	/// <summary>
	/// Three separate booleans, all defaulting to false, control this tool. The confirmation flag
	/// allows the delete at all, deleteChildren allows recursion into child categories, and
	/// deleteLinkedArticles allows removing links and deleting articles assigned only to this
	/// category. A client that sends just categoryId therefore asks for the most restrictive
	/// behaviour.
	/// </summary>
	[McpServerTool(Name = "zp_shop_category_delete", Title = "Delete a NorvoFen shop category", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true), Description("Permanently deletes a shop category through the runtime shop model. Refuses deletion unless confirmPermanentDelete is true and contained children/articles are explicitly allowed.")]
	public static ShopCategoryMutationResult DeleteShopCategory(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Numeric shop category ID returned by zp_shop_categories_list.")] int categoryId,
		[Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false,
		[Description("Set true to recursively delete child categories.")] bool deleteChildren = false,
		[Description("Set true to allow removing article links and deleting articles that are only assigned to this category.")] bool deleteLinkedArticles = false)
	{
		// Forwards the flags unchanged. Whether a category with children or linked articles is
		// refused is decided by ProjectReadService.DeleteShopCategory, not here.
		return projectReadService.DeleteShopCategory(projectPath, categoryId, confirmPermanentDelete, deleteChildren, deleteLinkedArticles);
	}

	/// <summary>
	/// Read-only entry point that the list tools' descriptions point clients to first when the shop
	/// state is unknown. Its description promises that shop passwords and secret keys are left out,
	/// a guarantee that rests on the service's result type.
	/// </summary>
	[McpServerTool(Name = "zp_shop_summary_get", Title = "Read NorvoFen shop summary", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Reads the shop activation state and sanitized shop database summary for a local NorvoFen project. It never returns shop passwords or secret keys.")]
	public static ShopSummaryResult GetShopSummary(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
	{
		// The tool adds nothing to the summary. Sanitising and any handling of a project without a
		// shop happen in ProjectReadService.GetShopSummary.
		return projectReadService.GetShopSummary(projectPath);
	}

	/// <summary>
	/// Read-only counterpart to the settings update tool. Values that the update tool accepts as
	/// write-only appear here only in sanitised form.
	/// </summary>
	[McpServerTool(Name = "zp_shop_settings_get", Title = "Read NorvoFen shop settings", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Reads sanitized global shop settings and shop state. It never returns shop passwords, postal addresses, reCAPTCHA secrets, or other secret values.")]
	public static ShopSettingsResult GetShopSettings(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
	{
		// Returns ProjectReadService.GetShopSettings unchanged, so every rule about which values
		// are hidden lives in that method and its result type.
		return projectReadService.GetShopSettings(projectPath);
	}

	/// <summary>
	/// Marked idempotent because setting the same enabled value twice leaves the same state.
	/// syncShopWidgetArticles defaults to true, so unless a client opts out, existing shop widget
	/// articles are switched along with the shop.
	/// </summary>
	[McpServerTool(Name = "zp_shop_set_enabled", Title = "Enable or disable NorvoFen shop", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Sets the NorvoFen shop activation switch and optionally synchronizes existing shop widget articles. It does not import boilerplate shop pages, build, publish, or delete shop data.")]
	public static ShopEnabledMutationResult SetShopEnabled(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("True to enable the shop, false to disable it.")] bool enabled,
		[Description("Whether existing shop widget articles in the project should be activated/deactivated along with the shop switch.")] bool syncShopWidgetArticles = true)
	{
		// Passes the requested state and the sync flag straight through. The tool does no other
		// work, such as importing pages, building or publishing.
		return projectReadService.SetShopEnabled(projectPath, enabled, syncShopWidgetArticles);
	}

	/// <summary>
	/// Every setting is optional, so null means "keep the stored value". For shopName and
	/// emailAddress an empty string means "clear". The postal addresses, backend password and
	/// reCAPTCHA keys are write-only: callers can set them, but reads report at most whether they
	/// are configured. invoiceLogoImageOid and clearInvoiceLogoImage are described as mutually
	/// exclusive.
	/// </summary>
	[McpServerTool(Name = "zp_shop_settings_update", Title = "Update NorvoFen shop settings", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Updates supported global shop settings. The shop must be enabled and readable. Secret values are write-only and are returned only as configured booleans.")]
	public static ShopSettingsMutationResult UpdateShopSettings(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Optional shop display name. Omit to keep unchanged; pass an empty string to clear.")] string? shopName = null,
		[Description("Optional shop email address. Omit to keep unchanged; pass an empty string to clear.")] string? emailAddress = null,
		[Description("Optional multiline owner postal address. Write-only in sanitized responses.")] string? ownerPostalAddressMultiLine = null,
		[Description("Optional single-line owner postal address. Write-only in sanitized responses.")] string? ownerPostalAddressSingleLine = null,
		[Description("Optional backend password. Write-only; sanitized responses expose only backend_password_configured.")] string? backendPassword = null,
		[Description("Optional existing image object ID or oid://image/... reference to use as PDF invoice logo. Import images first with zp_image_asset_import when needed. Pass an empty string to clear.")] string? invoiceLogoImageOid = null,
		[Description("True to clear the PDF invoice logo image reference. Cannot be combined with invoiceLogoImageOid.")] bool clearInvoiceLogoImage = false,
		[Description("Optional invoice number offset.")] int? invoiceNumberOffset = null,
		[Description("Optional global stock-management default.")] bool? useStockManagement = null,
		[Description("Optional global default for allowing orders with zero stock.")] bool? allowOrdersWithZeroInStock = null,
		[Description("Optional flag to show the shop backend help menu.")] bool? showHelpMenu = null,
		[Description("Optional reCAPTCHA website key. Write-only; sanitized responses expose only a configured flag.")] string? recaptchaWebsiteKey = null,
		[Description("Optional reCAPTCHA secret key. Write-only; sanitized responses expose only a configured flag.")] string? recaptchaSecretKey = null,
		[Description("Optional flag to enable shop article attributes.")] bool? wantOnlineShopAttributes = null,
		[Description("Optional default language code, normalized to upper-case.")] string? defaultLanguageCode = null,
		[Description("Optional default currency code, normalized to upper-case.")] string? defaultCurrencyCode = null,
		[Description("Optional default decimal separator.")] string? defaultDecimalSeparator = null,
		[Description("Optional default thousands separator.")] string? defaultThousandsSeparator = null)
	{
		// Nineteen positional arguments, with long runs of string? and bool? next to each other. A
		// misordered pair such as recaptchaWebsiteKey and recaptchaSecretKey, or
		// useStockManagement and allowOrdersWithZeroInStock, would compile and store each value in
		// the other's field. The order must track the service signature exactly.
		return projectReadService.UpdateShopSettings(
			projectPath,
			shopName,
			emailAddress,
			ownerPostalAddressMultiLine,
			ownerPostalAddressSingleLine,
			backendPassword,
			invoiceLogoImageOid,
			clearInvoiceLogoImage,
			invoiceNumberOffset,
			useStockManagement,
			allowOrdersWithZeroInStock,
			showHelpMenu,
			recaptchaWebsiteKey,
			recaptchaSecretKey,
			wantOnlineShopAttributes,
			defaultLanguageCode,
			defaultCurrencyCode,
			defaultDecimalSeparator,
			defaultThousandsSeparator);
	}

	/// <summary>
	/// Marked OpenWorld because it writes outside the project, into a destination folder that must
	/// lie outside the project tree. It is non-idempotent because an omitted exportFolderName
	/// yields a new timestamped folder on each call, and a repeated explicit name hits the rule
	/// that rejects existing non-empty folders.
	/// </summary>
	[McpServerTool(Name = "zp_shop_full_export_create", Title = "Create NorvoFen shop full export", ReadOnly = false, Idempotent = false, OpenWorld = true, UseStructuredContent = true), Description("Creates a local full export folder for the project's local shop database and referenced CMS objects. It does not download remote orders/customers, build output, publish, or upload files.")]
	public static ShopFullExportCreateResult CreateShopFullExport(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Full local destination root folder for the generated shop export folder. The folder is created if missing and must be outside the project tree.")] string destinationFolderPath,
		[Description("Optional single folder name to create inside destinationFolderPath. Omit to generate a timestamped folder name. Existing non-empty folders are rejected.")] string? exportFolderName = null)
	{
		// Forwards the three paths unchanged. The outside-the-tree check, folder creation and name
		// generation happen in ProjectReadService.CreateShopFullExport.
		return projectReadService.CreateShopFullExport(projectPath, destinationFolderPath, exportFolderName);
	}

	/// <summary>
	/// Writes only local shop tables to a single .xlsx file. overwrite defaults to false, so
	/// repeating a call with the same destination is expected to be refused unless the client opts
	/// into replacing the file.
	/// </summary>
	[McpServerTool(Name = "zp_shop_local_data_export_create", Title = "Create NorvoFen shop local Excel export", ReadOnly = false, Idempotent = false, OpenWorld = true, UseStructuredContent = true), Description("Creates a local XLSX export of the project's local shop tables. It intentionally skips remote order/customer backend data and does not build, publish, or upload files.")]
	public static ShopLocalDataExportCreateResult CreateShopLocalDataExport(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Full local destination .xlsx file path. The parent folder is created if missing and must be outside the project tree.")] string destinationFilePath,
		[Description("When true, an existing destination .xlsx file is replaced. Defaults to false to avoid overwriting unrelated files.")] bool overwrite = false)
	{
		// All three arguments go straight to ProjectReadService.CreateShopLocalDataExport, which
		// owns the checks on path, location and overwrite.
		return projectReadService.CreateShopLocalDataExport(projectPath, destinationFilePath, overwrite);
	}

	/// <summary>
	/// Unlike the local export, this one contacts a shop backend. fetchSource defaults to "live",
	/// which targets the project's configured website address. customBaseUrl is needed only for
	/// "custom" and is passed on as null otherwise. packagingFolderPath lets a server running
	/// outside its usual build layout find the Packaging folder.
	/// </summary>
	[McpServerTool(Name = "zp_shop_remote_data_export_create", Title = "Create NorvoFen shop remote Excel export", ReadOnly = false, Idempotent = false, OpenWorld = true, UseStructuredContent = true), Description("Downloads the remote shop backend XLSX export, typically including online orders/customers, into a local .xlsx file. It does not merge remote data into the project.")]
	public static ShopRemoteDataExportCreateResult CreateShopRemoteDataExport(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Full local destination .xlsx file path. The parent folder is created if missing and must be outside the project tree.")] string destinationFilePath,
		[Description("When true, an existing destination .xlsx file is replaced. Defaults to false to avoid overwriting unrelated files.")] bool overwrite = false,
		[Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")] string fetchSource = "live",
		[Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")] string? customBaseUrl = null,
		[Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")] string? packagingFolderPath = null)
	{
		// Six positional arguments, including three string-typed ones in a row (fetchSource,
		// customBaseUrl, packagingFolderPath), so their order must match the service exactly.
		// Validation of fetchSource values is left to the service.
		return projectReadService.CreateShopRemoteDataExport(projectPath, destinationFilePath, overwrite, fetchSource, customBaseUrl, packagingFolderPath);
	}

	/// <summary>
	/// The confirmation flag has no default, so clients must send it on every call instead of
	/// relying on an omitted value. The returned URLs carry a temporary backend token, which makes
	/// the result itself sensitive output.
	/// </summary>
	[McpServerTool(Name = "zp_shop_remote_backend_session_create", Title = "Create NorvoFen shop remote backend session", ReadOnly = false, Idempotent = false, OpenWorld = true, UseStructuredContent = true), Description("Creates temporary authenticated remote shop backend URLs for the dashboard and stock-management overview. Returned URLs contain a temporary backend token.")]
	public static ShopRemoteBackendSessionCreateResult CreateShopRemoteBackendSession(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Required safety switch. Must be true because the remote backend creates a temporary authentication token.")] bool confirmCreateBackendSession,
		[Description("Backend source: live, internal_preview, external_preview, or custom. live uses the project's configured website address.")] string fetchSource = "live",
		[Description("Required when fetchSource=custom. Base URL of a controlled shop backend endpoint, without the serverCodeFolder/web-api suffix.")] string? customBaseUrl = null,
		[Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")] string? packagingFolderPath = null)
	{
		// Forwards the confirmation flag, backend source selection and optional paths in the same
		// order as the remote export tool, after the confirmation argument.
		return projectReadService.CreateShopRemoteBackendSession(projectPath, confirmCreateBackendSession, fetchSource, customBaseUrl, packagingFolderPath);
	}

	/// <summary>
	/// confirmImport has no default and must be given explicitly, like the backend-session switch.
	/// The sheet columns are Name, Number, ShortDescription, Description, Price and ImageFile. A
	/// relative ImageFile such as images/a.png resolves against the folder holding sourceFilePath,
	/// not against the project.
	/// </summary>
	[McpServerTool(Name = "zp_shop_headstart_articles_import", Title = "Import NorvoFen shop headstart articles", ReadOnly = false, Idempotent = false, OpenWorld = true, UseStructuredContent = true), Description("Imports simple shop articles from a local XLSX file into one existing shop category. Format columns are Name, Number, ShortDescription, Description, Price, ImageFile. It does not build, publish, or contact the online shop backend.")]
	public static ShopHeadstartArticlesImportResult ImportShopHeadstartArticles(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Full local path to the source .xlsx file. Relative ImageFile values inside the sheet are resolved relative to this file's folder.")] string sourceFilePath,
		[Description("Destination shop category ID returned by zp_shop_categories_list or zp_shop_category_create.")] int destinationCategoryId,
		[Description("Required safety switch. Must be true because this tool creates shop articles and may import referenced images.")] bool confirmImport)
	{
		// The destination category must already exist. Its ID and the confirmation flag are passed
		// on unchanged, and checks on both happen in
		// ProjectReadService.ImportShopHeadstartArticles.
		return projectReadService.ImportShopHeadstartArticles(projectPath, sourceFilePath, destinationCategoryId, confirmImport);
	}

	/// <summary>
	/// Read-only listing that supplies discount IDs together with the article and category
	/// restriction IDs already attached to each voucher.
	/// </summary>
	[McpServerTool(Name = "zp_shop_discounts_list", Title = "List NorvoFen shop discounts", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true), Description("Lists shop discount vouchers with IDs, codes, amount modes, currency amounts, validity windows, usage limits, and article/category restriction IDs. Call zp_shop_summary_get first when the shop state is unknown.")]
	public static ShopDiscountsListResult ListShopDiscounts(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
	{
		// Forwards the project path only, so the returned voucher data comes unchanged from
		// ProjectReadService.ListShopDiscounts.
		return projectReadService.ListShopDiscounts(projectPath);
	}

	/// <summary>
	/// Most parameters have defaults, so a call with only amount asks for an active percentage
	/// voucher with a runtime-generated code, usable once. For that call, amountMode is
	/// "Percentage", limitCount is true and usageCount is 1, while validFrom and validUntil are
	/// null and left for the service to fill in. Restrictions are set afterwards through a separate
	/// tool.
	/// </summary>
	[McpServerTool(Name = "zp_shop_discount_create", Title = "Create a NorvoFen shop discount", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true), Description("Creates a basic shop discount voucher through the runtime shop model. The shop must already be enabled. Use zp_shop_discount_restrictions_update afterwards for article/category restrictions.")]
	public static ShopDiscountMutationResult CreateShopDiscount(
		ProjectReadService projectReadService,
		[Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
		[Description("Required voucher amount. For amountMode='Percentage' this is a percentage value up to 100; for amountMode='Absolute' it is the currency amount.")] decimal amount,
		[Description("Amount mode. Use 'Percentage' or 'Absolute'.")] string amountMode = "Percentage",
		[Description("Optional currency code for the amount, such as EUR. Omit to use the shop default currency.")] string? currencyCode = null,
		[Description("Optional voucher code. Omit to let the runtime generate a unique code.")] string? code = null,
		[Description("Whether the voucher should be active.")] bool isActive = true,
		[Description("Optional valid-from date, preferably yyyy-MM-dd. Omit to use today.")] string? validFrom = null,
		[Description("Optional valid-until date, preferably yyyy-MM-dd. Omit to use validFrom plus 28 days.")] string? validUntil = null,
		[Description("Set true for a voucher without an end date.")] bool noEndDate = false,
		[Description("Whether the usage count should be limited.")] bool limitCount = true,
		[Description("Allowed usage count when limitCount=true. Must be at least 1.")] int usageCount = 1)
	{
		// Forwards all eleven arguments unchanged. The mode string, the percentage cap, date
		// parsing and the minimum usage count are validated by
		// ProjectReadService.CreateShopDiscount, not here.
		return projectReadService.CreateShopDiscount(projectPath, amount, amountMode, currencyCode, code, isActive, validFrom, validUntil, noEndDate, limitCount, usageCount);
	}

}
