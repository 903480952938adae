using System.IO.Compression;
using System.Xml;

using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common.IO;

using NorvoFen.BackendRuntime;
using NorvoFen.AutomationServer.Mcp;
#if AUTOMATION_SERVER_HEADSTART_ZIP
using NorvoFen.RuntimeBusinessLogic.Helper;
#endif
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using System.ComponentModel.DataAnnotations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using System.Text.Json;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
/// <summary>
/// Creates a voucher with a single amount entry. Dates, currency and amount mode are resolved
/// before the model is built, so a bad value throws before anything is stored.
/// </summary>
public ShopDiscountMutationResult CreateShopDiscount(string projectPath, decimal amount, string amountMode = "Percentage", string? currencyCode = null, string? code = null, bool isActive = true, string? validFrom = null, string? validUntil = null, bool noEndDate = false, bool limitCount = true, int usageCount = 1)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnlyIndexWrite, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var controller = new ShopDiscountController(context);
            var today = DateTime.Now.Date;
            DateTime resolvedValidFrom = ParseShopDateOrDefault(validFrom, today, nameof(validFrom));
            // With no validUntil the voucher runs 28 days from its start. For example, validFrom
            // 2024-03-01 gives validUntil 2024-03-29. The default builds on the resolved start,
            // not on today.
            DateTime resolvedValidUntil = ParseShopDateOrDefault(validUntil, resolvedValidFrom.AddDays(28), nameof(validUntil));
            string resolvedCurrencyCode = ResolveShopCurrencyCode(project, context, currencyCode);
            ShopAmountMode resolvedAmountMode = ParseShopAmountMode(amountMode, nameof(amountMode));
            // A blank or whitespace code gets a generated one. A supplied code is only trimmed,
            // never otherwise changed.
            string resolvedCode = string.IsNullOrWhiteSpace(code) ? DiscountCertCodeGenerator.New(context) : code.Trim();
            var discount = new ShopDiscountModel
            {
                CreatedAt = DateTime.Now,
                Code = resolvedCode,
                AmountMode = resolvedAmountMode,
                IsActive = isActive,
                LimitValidFrom = true,
                ValidFrom = resolvedValidFrom,
                LimitValidUntil = !noEndDate,
                ValidUntil = resolvedValidUntil,
                LimitCount = limitCount,
                UsageCount = limitCount ? usageCount : 0,
                Languages = [
                    new ShopDiscountLanguageModel
                    {
                        // The single amount entry is keyed by the resolved currency code.
                        // UpdateShopDiscount finds the amount to change with this same key.
                        LanguageCode = resolvedCurrencyCode,
                        Amount = amount
                    }
                ]
            };
            // Id 0 marks the voucher as new for validation. Updates pass the voucher's own id
            // instead.
            ValidateShopDiscount(context, discount, 0);
            controller.StoreForAutomation(discount);

            var warnings = new List<string>();

            MarkShopDirtyIfPossible(context, "Shop-Gutschein wurde per AutomationServer erstellt.", warnings);

            return CreateShopDiscountMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_discount_create",
                "A shop discount voucher was created through the runtime shop discount model.",
                "create_shop_discount",
                true,
                new[] { "Discount" },
                warnings,
                discount: ToShopDiscountInfo(discount),
                deletedDiscount: null);
        });
    }

/// <summary>
/// Null arguments leave a field as it is. Only fields whose value really changes are listed in
/// changedFields, and the voucher is stored only when that list is not empty.
/// </summary>
public ShopDiscountMutationResult UpdateShopDiscount(string projectPath, int discountId, string? code = null, decimal? amount = null, string? amountMode = null, string? currencyCode = null, bool? isActive = null, string? validFrom = null, string? validUntil = null, bool? noEndDate = null, bool? limitCount = null, int? usageCount = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnlyIndexWrite, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var controller = new ShopDiscountController(context);
            var discount = GetShopDiscount(controller, discountId, nameof(discountId));
            var changedFields = new List<string>();

            SetOptionalStringIfChanged(changedFields, nameof(ShopDiscountModel.Code), () => discount.Code, value => discount.Code = value, code);
            if (amountMode is not null)
            {
                SetIfChanged(changedFields, nameof(ShopDiscountModel.AmountMode), () => discount.AmountMode, value => discount.AmountMode = value, ParseShopAmountMode(amountMode, nameof(amountMode)));
            }

            SetValueIfChanged(changedFields, nameof(ShopDiscountModel.IsActive), () => discount.IsActive, value => discount.IsActive = value, isActive);

            if (validFrom is not null)
            {
                // A validFrom that is given also switches the start limit on. Comparison is by
                // date only, so passing the same day with another time of day is not a change.
                DateTime resolvedValidFrom = ParseShopDateOrDefault(validFrom, DateTime.Now.Date, nameof(validFrom));
                SetIfChanged(changedFields, nameof(ShopDiscountModel.ValidFrom), () => discount.ValidFrom.Date, value => discount.ValidFrom = value, resolvedValidFrom);
                SetIfChanged(changedFields, nameof(ShopDiscountModel.LimitValidFrom), () => discount.LimitValidFrom, value => discount.LimitValidFrom = value, true);
            }
            if (validUntil is not null)
            {
                // This step must run after the validFrom step. The default end date is then 28
                // days after the start that was just set, not the old one.
                DateTime resolvedValidUntil = ParseShopDateOrDefault(validUntil, discount.ValidFrom.Date.AddDays(28), nameof(validUntil));
                SetIfChanged(changedFields, nameof(ShopDiscountModel.ValidUntil), () => discount.ValidUntil.Date, value => discount.ValidUntil = value, resolvedValidUntil);
                SetIfChanged(changedFields, nameof(ShopDiscountModel.LimitValidUntil), () => discount.LimitValidUntil, value => discount.LimitValidUntil = value, true);
            }
            if (noEndDate.HasValue)
            {
                // This step runs after validUntil, so noEndDate wins. validUntil plus
                // noEndDate=true stores the new date but leaves the end limit off.
                SetIfChanged(changedFields, nameof(ShopDiscountModel.LimitValidUntil), () => discount.LimitValidUntil, value => discount.LimitValidUntil = value, !noEndDate.Value);
            }

            if (limitCount.HasValue)
            {
                SetIfChanged(changedFields, nameof(ShopDiscountModel.LimitCount), () => discount.LimitCount, value => discount.LimitCount = value, limitCount.Value);
                // Turning the limit off resets the count to 0. A usageCount given in the same call
                // is applied afterwards and overrides the reset.
                if (!limitCount.Value)
                {
                    SetIfChanged(changedFields, nameof(ShopDiscountModel.UsageCount), () => discount.UsageCount, value => discount.UsageCount = value, 0);
                }
            }
            if (usageCount.HasValue)
            {
                SetIfChanged(changedFields, nameof(ShopDiscountModel.UsageCount), () => discount.UsageCount, value => discount.UsageCount = value, usageCount.Value);
                // A positive count turns the limit back on. So limitCount=false together with
                // usageCount=3 ends with LimitCount=true and UsageCount=3. A count of 0 or less
                // leaves LimitCount as it is.
                if (usageCount.Value > 0)
                {
                    SetIfChanged(changedFields, nameof(ShopDiscountModel.LimitCount), () => discount.LimitCount, value => discount.LimitCount = value, true);
                }
            }

            if (amount.HasValue)
            {
                // The currency defaults the same way as on create, so the amount entry written on
                // create is the one found here.
                string resolvedCurrencyCode = ResolveShopCurrencyCode(project, context, currencyCode);
                var language = GetShopDiscountAmount(discount, resolvedCurrencyCode);
                SetValueIfChanged(changedFields, $"Amounts[{resolvedCurrencyCode}]", () => language.Amount, value => language.Amount = value, amount);
            }

            // Validation runs even when nothing changed, so a voucher that is already invalid
            // still makes the update throw.
            ValidateShopDiscount(context, discount, discount.Id.GetValueOrDefault());

            var warnings = new List<string>();
            if (changedFields.Count > 0)
            {
                controller.StoreForAutomation(discount);

                MarkShopDirtyIfPossible(context, "Shop-Gutschein wurde per AutomationServer geändert.", warnings);
            }

            return CreateShopDiscountMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_discount_update",
                "The requested shop discount voucher was updated through the runtime shop discount model.",
                "update_shop_discount",
                changedFields.Count > 0,
                changedFields,
                warnings,
                discount: ToShopDiscountInfo(discount),
                deletedDiscount: null);
        });
    }

private static ShopDiscountMutationResult CreateShopDiscountMutationResult(
        WebProject project,
        string projectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopDiscountInfo? discount,
        ShopDiscountInfo? deletedDiscount,
        IReadOnlyList<string>? limitations = null)
    {
        // The warnings are copied because marking the output dirty can add more warnings. The
        // caller's list stays untouched.
        var resultWarnings = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(project, changed, resultWarnings, "Shop-Gutscheine wurden per AutomationServer geändert.");
        return new ShopDiscountMutationResult(
            Metadata: AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_discounts_list to refresh voucher IDs, values, and restrictions.",
                    "Call zp_shop_summary_get when updated shop counts are needed."
                ],
                ["zp_shop_discounts_list", "zp_shop_discount_restrictions_update", "zp_shop_summary_get", "zp_usage_guide"],
                limitations ?? ["Shop discount writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.", "Use zp_shop_discount_restrictions_update for article/category restrictions; basic create/update only edit voucher master data."]),
            Mutation: new AutomationMutationInfo(operation, changed, changedFields, resultWarnings, refresh),
            Project: BuildProjectInfo(project, projectPath),
            Shop: ToShopStateInfo(project),
            Discount: discount,
            DeletedDiscount: deletedDiscount);
    }

/// <summary>
/// Article and category ids of 0 or less, including missing ids, are left out. Ids are sorted and
/// amounts are ordered by code ignoring case, so the output is stable.
/// </summary>
private static ShopDiscountInfo ToShopDiscountInfo(ShopDiscountModel discount)
    {
        var articleIds = (discount.Articles ?? [])
            .Select(article => article.Id.GetValueOrDefault())
            .Where(id => id > 0)
            .OrderBy(id => id)
            .ToList();
        var categoryIds = (discount.Categories ?? [])
            .Select(category => category.Id.GetValueOrDefault())
            .Where(id => id > 0)
            .OrderBy(id => id)
            .ToList();
        var amounts = (discount.Languages ?? [])
            .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
            .Select(language => new ShopDiscountAmountInfo(language.LanguageCode, language.Amount))
            .ToList();
        return new ShopDiscountInfo(
            discount.Id.GetValueOrDefault(),
            discount.CreatedAt,
            discount.Code,
            discount.AmountMode.ToString(),
            discount.IsActive,
            discount.LimitValidFrom,
            discount.ValidFrom,
            discount.LimitValidUntil,
            discount.ValidUntil,
            discount.LimitCount,
            discount.UsageCount,
            articleIds,
            categoryIds,
            amounts);
    }

/// <summary>
/// Imports every file entry in the archive as an article. Each entry is handled on its own: a
/// failure is recorded as a "failed:" result and the import moves on to the next entry.
/// </summary>
public ShopHeadstartArticlesImportResult ImportShopHeadstartArticles(
        string projectPath,
        string sourceFilePath,
        int destinationCategoryId,
        bool confirmImport)
    {
        // Both guards run before the project is opened, so a call without confirmation never
        // touches the project.
        if (!confirmImport)
        {
            throw new ArgumentException("Der Headstart-Shop-Artikelimport benötigt confirmImport=true.", nameof(confirmImport));
        }
        if (string.IsNullOrWhiteSpace(sourceFilePath))
        {
            throw new ArgumentException("Ein Quelldateipfad für den Headstart-Shop-Artikelimport muss angegeben werden.", nameof(sourceFilePath));
        }
        // The import runs over the shop's XLSX head-start import (ShopHeadstartArticlesImportScope),
        // the form the tool describes; the ZIP/XML form below stands on a shop data layer that is not
        // part of this build.
#if AUTOMATION_SERVER_HEADSTART_ZIP
        return OpenProject(projectPath, ReadOnlyMode.ReadOnlyIndexWrite, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var searchDb = new SearchDb(context);
            var articleDb = new ArticleDb(context);
            var categoryDb = new CategoryDb(context);
            var attributeDb = new AttributeDb(context);
            var remoteRepositoryDbController = new RemoteRepositoryDbController(context);
            var budgetController = new BudgetController(context);
            var languageController = new LanguageController(context);
            var mediaController = new MediaController(context);
            var allLanguages = languageController.GetAll();
            var remoteRepositories = remoteRepositoryDbController.GetAll(allLanguages);
            var categories = categoryDb.FetchAll().ToList();
            var categoryMap = BuildShopHeadstartCategoryMap(categories);
            var destinationCategory = categoryMap.GetValueOrDefault(destinationCategoryId)
                ?? throw new ArgumentException("Die Zielkategorie wurde im Shop nicht gefunden.", nameof(destinationCategoryId));
            var existingArticles = articleDb.FetchAll().ToList();
            // Article identity is Number, falling back to Key, trimmed and compared ignoring case.
            // Articles with neither can never count as duplicates.
            var existingArticleNumbers = existingArticles
                .Select(article => (article.Number ?? article.Key ?? string.Empty).Trim())
                .Where(number => number.Length > 0)
                .ToHashSet(StringComparer.OrdinalIgnoreCase)
                ;
            int changeNumberBrandId = GetOrCreateShopHeadstartProductChangeNumberBrandId(project, context);
            // Surrounding quotes are removed and environment variables are expanded before the
            // path is made absolute.
            var sourcePath = Path.GetFullPath(Environment.ExpandEnvironmentVariables(sourceFilePath.Trim().Trim('"')));
            if (!File.Exists(sourcePath))
            {
                throw new FileNotFoundException($"Die Headstart-Artikelquelle „{sourcePath}“ wurde nicht gefunden.", sourcePath);
            }
            var sourceFile = new FileInfo(sourcePath);
            var warnings = new List<string>();
            var results = new List<ShopHeadstartArticleImportItemResult>();
            using (var inputStream = sourceFile.OpenRead())
            {
                var zipFile = new ZipArchive(inputStream, ZipArchiveMode.Read);
                // Directory entries, whose names end in "/", are dropped. The list works as a
                // queue rather than being walked with foreach because it is handed to the media
                // import, which may change it.
                var pendingZipFiles = zipFile.Entries
                    .Where(entry => entry is not null && !entry.FullName.EndsWith("/", StringComparison.InvariantCulture))
                    .ToList();
                while (pendingZipFiles.Count > 0)
                {
                    var zipEntry = pendingZipFiles[0];
                    pendingZipFiles.RemoveAt(0);
                    // Backslashes become forward slashes so that reported paths look the same
                    // whatever tool built the archive.
                    string normalizedEntryPath = (zipEntry.FullName ?? string.Empty).Replace("\\", "/");
                    try
                    {
                        using var stream = zipEntry.Open();
                        var article = serializer.ConvertToModel<ShopContext, ArticleModel>(context, System.Xml.XmlReader.Create(stream));
                        // This uses the same Number-then-Key rule as the existing-number set, so
                        // duplicate detection matches.
                        var normalizedNumber = (article.Number ?? article.Key ?? string.Empty).Trim();
                        if (normalizedNumber.Length == 0)
                        {
                            results.Add(new ShopHeadstartArticleImportItemResult(
                                normalizedEntryPath,
                                string.Empty,
                                0,
                                $"ignored:Der Artikel „{normalizedEntryPath}“ hat keine Artikelnummer.",
                                Array.Empty<ShopHeadstartArticleImportMediaResult>()));
                            // An entry with no number is recorded as "ignored:" and nothing is
                            // stored.
                            continue;
                        }
                        if (existingArticleNumbers.Contains(normalizedNumber))
                        {
                            results.Add(new ShopHeadstartArticleImportItemResult(
                                normalizedEntryPath,
                                normalizedNumber,
                                0,
                                $"ignored:Der Artikel „{normalizedNumber}“ ist bereits im Konzepteinsatz vorhanden.",
                                Array.Empty<ShopHeadstartArticleImportMediaResult>()));
                            continue;
                        }
                        var preparedArticle = PrepareShopHeadstartArticleForImport(
                            article,
                            allLanguages,
                            destinationCategory,
                            changeNumberBrandId);
                        NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.SearchableModelHelper.EnsureSearchResultFields(
                            preparedArticle,
                            context);
                        // AlwaysInsert stores a new record. The duplicate check above is the only
                        // thing that keeps an existing number from being inserted again.
                        articleDb.Store(preparedArticle, StoreBaseMode.AlwaysInsert);
                        // The number is added right away, so a second entry with the same number
                        // later in the archive is ignored.
                        existingArticleNumbers.Add(normalizedNumber);
                        // Media is imported only after the store, once the prepared article
                        // exists. The media results go into this article's own result.
                        var mediaResults = ImportShopHeadstartRelatedMedia(
                            zipFile,
                            context,
                            mediaController,
                            preparedArticle,
                            pendingZipFiles,
                            normalizedEntryPath);
                        results.Add(new ShopHeadstartArticleImportItemResult(
                            normalizedEntryPath,
                            normalizedNumber,
                            preparedArticle.Id.GetValueOrDefault(),
                            "imported",
                            mediaResults));
                    }
                    catch (Exception exception)
                    {
                        results.Add(new ShopHeadstartArticleImportItemResult(
                            normalizedEntryPath,
                            string.Empty,
                            0,
                            $"failed:{exception.Message}",
                            Array.Empty<ShopHeadstartArticleImportMediaResult>()));
                    }
                }
                if (zipFile is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
            // Statuses are "imported", "failed:…" or "ignored:…". Everything that is neither
            // imported nor failed counts as ignored. For example, 10 results with 6 imported and 1
            // failed give 3 ignored.
            int importedCount = results.Count(result => result.Status == "imported");
            int failedCount = results.Count(result => result.Status.StartsWith("failed:", StringComparison.OrdinalIgnoreCase));
            int ignoredCount = results.Count - importedCount - failedCount;
            if (results.Count == 0)
            {
                warnings.Add("Das Headstart-Artikelarchiv enthielt keine Artikelmodelle.");
            }
            if (failedCount > 0)
            {
                warnings.Add($"{failedCount} Headstart-Artikel konnten nicht importiert werden.");
            }
            if (importedCount > 0)
            {
                // The shop's deployed HTML state is cleared only when at least one article was
                // actually stored.
                PublishStateService.RemoveShopDeployedState(project, NorvoFen.RuntimeBusinessLogic.Project.ProjectsDetailsKeys.ShopPreviewDeployedValue, NorvoFen.RuntimeBusinessLogic.GuiContracts.Output.ShopDeploySection.Html);
            }
            return new ShopHeadstartArticlesImportResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_import_shop_headstart_articles",
                    "Article models from a Headstart sales-set ZIP archive can be imported into the current shop project.",
                    ["Run a shop build/render tool if generated output must reflect imported articles."],
                    ["zp_machine_release_status_get", "zp_shop_summary_get"],
                    ["The source archive must use the Headstart Xml_norm_artikel/*.article.xml and Xml_rel_artikel/<article-number>/* layout.", "Existing article numbers in the current shop project are not overwritten; projectId and ownerId are stripped so development/saleable items do not include hidden live fields."],
                    false),
                mutation: new AutomationMutationInfo(
                    "import_shop_headstart_articles",
                    importedCount > 0,
                    new[] { "ShopArticles" },
                    warnings.ToArray()),
                project: BuildProjectInfo(project, resolvedProjectPath),
                state: ToShopStateInfo(project),
                sourceFile: new ExternalFileInfo(sourceFile.FullName, sourceFile.Name, sourceFile.Exists),
                destinationCategoryId: destinationCategoryId,
                destinationCategoryPath: BuildShopHeadstartCategoryPath(destinationCategory, categoryMap),
                importedCount: importedCount,
                ignoredCount: ignoredCount,
                failedCount: failedCount,
                results: results.ToArray());
        });
#else
        var scope = new ShopHeadstartArticlesImportScope { sourceFilePath = sourceFilePath, destinationCategoryId = destinationCategoryId };
        return OpenProject(projectPath, ReadOnlyMode.ReadOnlyIndexWrite, scope.ImportHeadstartArticles);
#endif
    }

/// <summary>
/// Downloads the backend's XLSX export to a file outside the project. The local project is not
/// changed.
/// </summary>
public ShopRemoteDataExportCreateResult CreateShopRemoteDataExport(
        string projectPath,
        string destinationFilePath,
        bool overwrite = false,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        if (string.IsNullOrWhiteSpace(destinationFilePath))
        {
            throw new ArgumentException("Ein Zieldateipfad für den Remote-Shop-Excel-Export muss angegeben werden.", nameof(destinationFilePath));
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadOnlyIndexWrite, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var parsedFetchSource = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            // With the custom source there is no other address to call, so a base URL is required.
            if (parsedFetchSource == ShopBackendWebApiCallerFetchSource.CustomUrl && string.IsNullOrWhiteSpace(customBaseUrl))
            {
                throw new ArgumentException("customBaseUrl muss angegeben werden, wenn fetchSource=custom ist.", nameof(customBaseUrl));
            }

            var destinationFile = new FileInfo(Path.GetFullPath(Environment.ExpandEnvironmentVariables(destinationFilePath.Trim().Trim('\"'))));
            if (!string.Equals(destinationFile.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Der Remote-Shop-Excel-Export muss eine .xlsx-Datei sein.", nameof(destinationFilePath));
            }
            var destinationDirectory = destinationFile.Directory
                ?? throw new ArgumentException("Der Zieldateipfad muss einen Ordner enthalten.", nameof(destinationFilePath));
            var projectDirectory = new DirectoryInfo(resolvedProjectPath);
            // The target may not be the project folder or any folder below it.
            if (IsSameOrChildDirectory(projectDirectory, destinationDirectory))
            {
                throw new ArgumentException("Die Remote-Shop-Excel-Exportdatei darf nicht innerhalb des Projekts liegen.", nameof(destinationFilePath));
            }

            // The folder is created before the existence check. An existing file is deleted before
            // the download starts, so if the download throws, neither the old file nor a new one
            // remains.
            destinationDirectory.Create();
            if (destinationFile.Exists)
            {
                if (!overwrite)
                {
                    throw new IOException($"Die Remote-Shop-Excel-Exportdatei „{destinationFile.FullName}“ existiert bereits.");
                }

                destinationFile.Delete();
            }

            var createdAt = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, context, parsedFetchSource, customBaseUrl);
            var export = caller.GetExcelExport();
            // A null or empty payload is treated as an error, so no zero-byte file is written.
            if (export.XlsxContent is null || export.XlsxContent.Length <= 0)
            {
                throw new InvalidOperationException("Das Online-Shop-Backend hat keine Excel-Daten zurückgegeben.");
            }

            File.WriteAllBytes(destinationFile.FullName, export.XlsxContent);
            var completedAt = DateTime.UtcNow;
            // Refresh is needed so that Length and the worksheet read reflect the bytes just
            // written, not the state before the write.
            destinationFile.Refresh();
            var worksheetNames = ReadExcelWorksheetNames(destinationFile);

            return new ShopRemoteDataExportCreateResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_data_export_create",
                    "An Excel export was downloaded from the published shop backend. This is the explicit online data path for remote shop orders/customers.",
                    [
                        "Use export.file_path as the generated XLSX file for manual inspection or external processing.",
                        "Call zp_shop_local_data_export_create separately when local shop configuration tables are needed."
                    ],
                    ["zp_shop_local_data_export_create", "zp_shop_summary_get", "zp_publish_settings_get", "zp_publish_connection_test", "zp_usage_guide"],
                    [
                        "This tool contacts the configured online shop backend unless fetchSource=custom is supplied for a controlled endpoint.",
                        "It downloads an XLSX export only; it does not merge remote orders/customers back into the local project.",
                        "The destination file must be outside the project tree and existing files are rejected unless overwrite=true."
                    ],
                    false),
                Mutation: new AutomationMutationInfo(
                    "create_shop_remote_data_export",
                    true,
                    new[] { "ExportFile" },
                    Array.Empty<string>()),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                Export: new ShopRemoteDataExportInfo(
                    destinationFile.FullName,
                    destinationFile.Name,
                    destinationDirectory.FullName,
                    destinationFile.Length,
                    worksheetNames.Count,
                    worksheetNames,
                    parsedFetchSource.ToString(),
                    customBaseUrl,
                    createdAt,
                    completedAt));
        });
    }

/// <summary>
/// Asks the backend for a temporary signed-in session. Confirmation is required because the call
/// makes the backend issue a token.
/// </summary>
public ShopRemoteBackendSessionCreateResult CreateShopRemoteBackendSession(
        string projectPath,
        bool confirmCreateBackendSession,
        string fetchSource = "live",
        string? customBaseUrl = null,
        string? packagingFolderPath = null)
    {
        if (!confirmCreateBackendSession)
        {
            throw new ArgumentException("Der Remote-Shop-Backend-Session-Aufruf benötigt confirmCreateBackendSession=true, weil das Online-Shop-Backend einen temporären Authentifizierungs-Token erzeugt.", nameof(confirmCreateBackendSession));
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadOnlyIndexWrite, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var parsedFetchSource = ParseShopBackendFetchSource(fetchSource, nameof(fetchSource));
            if (parsedFetchSource == ShopBackendWebApiCallerFetchSource.CustomUrl && string.IsNullOrWhiteSpace(customBaseUrl))
            {
                throw new ArgumentException("customBaseUrl muss angegeben werden, wenn fetchSource=custom ist.", nameof(customBaseUrl));
            }

            var createdAt = DateTime.UtcNow;
            var caller = CreateShopBackendWebApiCaller(project, context, parsedFetchSource, customBaseUrl);
            var export = caller.Authenticate();
            var completedAt = DateTime.UtcNow;
            // One URL is enough. Only a result where both the dashboard URL and the stock URL are
            // blank is rejected.
            if (export is null || (string.IsNullOrWhiteSpace(export.DashboardUrl) && string.IsNullOrWhiteSpace(export.StockManagementOverviewUrl)))
            {
                throw new InvalidOperationException("Das Online-Shop-Backend hat keine Dashboard-URL zurückgegeben.");
            }

            // Only flags are returned about the token. The token value itself is not copied into
            // the result apart from the URLs.
            bool hasToken = !string.IsNullOrWhiteSpace(export.Token);
            bool hasTokenUrl =
                ContainsTokenParameter(export.DashboardUrl)
                || ContainsTokenParameter(export.StockManagementOverviewUrl);

            return new ShopRemoteBackendSessionCreateResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_remote_backend_session_create",
                    "A temporary authenticated shop backend session URL was created through the existing runtime backend API.",
                    [
                        "Open session.dashboard_url for the shop backend dashboard or session.stock_management_overview_url for remote stock management.",
                        "Call zp_shop_remote_data_export_create when backend rows should be downloaded as XLSX instead of opened interactively."
                    ],
                    ["zp_shop_remote_data_export_create", "zp_shop_summary_get", "zp_publish_settings_get", "zp_publish_connection_test", "zp_usage_guide"],
                    [
                        "This tool contacts the configured online shop backend unless fetchSource=custom is supplied for a controlled endpoint.",
                        "Returned URLs contain a temporary authentication token and should be handled like short-lived credentials.",
                        "It opens no browser window and does not import remote order/customer/stock data into the project."
                    ],
                    false),
                Mutation: new AutomationMutationInfo(
                    "create_shop_remote_backend_session",
                    true,
                    new[] { "RemoteBackendSession" },
                    Array.Empty<string>()),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Shop: ToShopStateInfo(project),
                Session: new ShopRemoteBackendSessionInfo(
                    export.DashboardUrl,
                    export.StockManagementOverviewUrl,
                    hasToken,
                    hasTokenUrl,
                    parsedFetchSource.ToString(),
                    customBaseUrl,
                    createdAt,
                    completedAt));
        });
    }

private static ShopBackendWebApiCallerFetchSource ParseShopBackendFetchSource(string value, string parameterName)
    {
        // Aliases match ignoring case, with or without underscores and the "web_server" suffix.
        // For example, "LiveWebServer" and "live" both map to the live server.
        var normalized = NormalizeRequired(value, parameterName);
        if (normalized.EqualsNoCase("live") || normalized.EqualsNoCase("live_web_server") || normalized.EqualsNoCase("livewebserver"))
        {
            return ShopBackendWebApiCallerFetchSource.LiveWebServer;
        }
        if (normalized.EqualsNoCase("internal_preview") || normalized.EqualsNoCase("internalpreview") || normalized.EqualsNoCase("internal_preview_web_server") || normalized.EqualsNoCase("internalpreviewwebserver"))
        {
            return ShopBackendWebApiCallerFetchSource.InternalPreviewWebServer;
        }
        if (normalized.EqualsNoCase("external_preview") || normalized.EqualsNoCase("externalpreview") || normalized.EqualsNoCase("external_preview_web_server") || normalized.EqualsNoCase("externalpreviewwebserver"))
        {
            return ShopBackendWebApiCallerFetchSource.ExternalPreviewWebServer;
        }
        if (normalized.EqualsNoCase("custom") || normalized.EqualsNoCase("custom_url") || normalized.EqualsNoCase("customurl"))
        {
            return ShopBackendWebApiCallerFetchSource.CustomUrl;
        }

        throw new ArgumentException($"Der Wert „{value}“ ist keine gültige Shop-Backend-Quelle. Erlaubt: live, internal_preview, external_preview, custom.", parameterName);
    }

private static ShopBackendWebApiCaller CreateShopBackendWebApiCaller(
        WebProject project,
        ShopContext context,
        ShopBackendWebApiCallerFetchSource fetchSource,
        string? customBaseUrl)
    {
        // Calls here cannot be cancelled.
        return new ShopBackendWebApiCaller(new ShopBackendWebApiCallerInformation
        {
            Cancelable = new Cancelable(_ => CancelMode.NoCancel),
            Project = context,
            ShopWebApiCallingExecutor = DirectShopWebApiCallingExecutor.Instance,
            LocalWebServerEnvironment = project.Context?.PreviewOutputWebServerEnvironment ?? CreateFolderEnvironment(null),
            FetchFrom = fetchSource,
            CustomUrlToFetchFrom = customBaseUrl
        });
    }

private static bool ContainsTokenParameter(string? url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return false;
        }

        // Only a query parameter named exactly "token" counts. "?token=x" and "&token=x" match,
        // while "?mytoken=x" does not.
        return url.Contains("?token=", StringComparison.OrdinalIgnoreCase)
            || url.Contains("&token=", StringComparison.OrdinalIgnoreCase);
    }
}
