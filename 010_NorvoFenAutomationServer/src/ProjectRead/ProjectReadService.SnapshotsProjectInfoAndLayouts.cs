/*
 * Builds, fingerprints and compares project snapshots, reports project facts and project-local
 * agent instruction files, and reads or changes the project's selected layout and variant. Each
 * asset's identifying fields are joined into a canonical string and hashed by HashCanonical.
 * BuildSnapshotCanonical turns a whole snapshot into ordered text lines. A stored baseline is
 * loaded by ReadBaselineSnapshot and compared with current rows through AddSnapshotChanges. The
 * public methods all run inside OpenProject, which passes a callback the opened WebProject and its
 * resolved path. Their results pair AutomationServerDiscovery metadata with BuildProjectInfo.
 * Apart from the read-only list of instruction paths, no state is shared.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Candidate instruction files, relative to the project root, in the order they are probed and
    /// reported. Path.Combine gives the nested entry the platform's directory separator.
    /// </summary>
    private static readonly string[] ProjectAgentInstructionRelativePaths =
    [
        "AGENTS.md",
        "CODEX.md",
        Path.Combine(".codex", "project.md")
    ];

    /// <summary>
    /// Copies an asset into its snapshot form and adds a SHA-256 fingerprint of its identifying
    /// fields, so that a change to any of those fields changes the fingerprint.
    /// </summary>
    private static ProjectAssetSnapshotInfo CreateAssetSnapshot(AssetInfo asset)
    {
            // The ASCII unit-separator control character keeps field boundaries apart: "ab"+"c"
            // and "a"+"bc" join to different strings, unless a value itself contains this
            // character.
            const char separator = '\u001f';
            // string.Join writes null fields as empty text, and a missing size is written as 0. A
            // null size and a size of 0 therefore give the same fingerprint.
            string canonical = string.Join(
                separator,
                asset.Type,
                asset.Id,
                asset.ObjectId,
                asset.Name,
                asset.CategoryId,
                asset.CategoryName,
                asset.SourceFileName,
                asset.VisualOutputFileName,
                asset.SizeInBytes ?? 0);

        return new ProjectAssetSnapshotInfo(
            asset.Type,
            asset.Id,
            asset.ObjectId,
            asset.Name,
            asset.CategoryId,
            asset.CategoryName,
            asset.SourceFileName,
            asset.VisualOutputFileName,
            asset.SizeInBytes ?? 0,
            HashCanonical(canonical));
    }

    /// <summary>
    /// Serialises a snapshot into line-oriented text with one line per project, settings, page,
    /// article and asset record. Items appear in list order, so the same data in a different order
    /// gives different text.
    /// </summary>
    private static string BuildSnapshotCanonical(
        ProjectSnapshotProjectInfo project,
        ProjectSnapshotSettingsInfo settings,
        IReadOnlyList<ProjectPageSnapshotInfo> pages,
        IReadOnlyList<ProjectArticleSnapshotInfo> articles,
        IReadOnlyList<ProjectAssetSnapshotInfo> assets,
        ProjectSnapshotOptionsInfo options)
    {
        StringBuilder builder = new();
        // A leading schema marker makes text built under a later line layout differ from this one,
        // even for identical data.
        builder.AppendLine("schema=1");
        // Booleans are interpolated as "True" or "False", so toggling either option changes the
        // canonical text even when the lists are identical.
        builder.AppendLine($"options|articles={options.IncludeArticleFingerprints}|assets={options.IncludeAssets}");
        builder.AppendLine($"project|{project.ProjectName}|{project.WwwAddress}|{project.DatabaseType}|{project.PageCount}|{project.ArticleCount}|{project.ImageAssetCount}|{project.FileAssetCount}");
        builder.AppendLine($"settings|{settings.WwwAddress}|{settings.SitemapGenerationOption}|{settings.RssGenerationOption}|{settings.GenerateRobotsTxt}|{settings.CompressCssFiles}|{settings.CompressJavaScriptFiles}|{settings.CompressHtmlFiles}|{settings.WrittenTextFileEncoding}");
        foreach (ProjectPageSnapshotInfo page in pages)
        {
            // A page contributes only its id and precomputed fingerprint, for example "page|12|"
            // followed by its hex hash. Its other fields count only through that fingerprint.
            builder.AppendLine($"page|{page.Id}|{page.Fingerprint}");
        }

        foreach (ProjectArticleSnapshotInfo article in articles)
        {
            builder.AppendLine($"article|{article.Id}|{article.Fingerprint}");
        }

        foreach (ProjectAssetSnapshotInfo asset in assets)
        {
            // The asset type is included because ids are compared per type elsewhere (see
            // AddAssetSnapshotChanges).
            builder.AppendLine($"asset|{asset.Type}|{asset.Id}|{asset.Fingerprint}");
        }

        return builder.ToString();
    }

    /// <summary>
    /// Returns SHA-256 over the UTF-8 bytes as 64 lowercase hex characters. Lowercase keeps the
    /// fingerprints comparable with the ordinal comparison in AddSnapshotChanges.
    /// </summary>
    private static string HashCanonical(string value)
    {
        byte[] bytes = SHA256.HashData(Encoding.UTF8.GetBytes(value));
        return Convert.ToHexString(bytes).ToLowerInvariant();
    }

    /// <summary>
    /// Loads a baseline snapshot from exactly one source: inline JSON or a file. JSON syntax errors
    /// become InvalidOperationException with the parser message. File I/O exceptions are not caught
    /// and propagate as thrown.
    /// </summary>
    private static ProjectSnapshotInfo ReadBaselineSnapshot(string? baselineSnapshotJson, string? baselineSnapshotFilePath)
    {
        bool hasInlineSnapshot = !string.IsNullOrWhiteSpace(baselineSnapshotJson);
        bool hasSnapshotFile = !string.IsNullOrWhiteSpace(baselineSnapshotFilePath);
        // True when both sources are given or both are blank, so supplying both is rejected just
        // like supplying neither.
        if (hasInlineSnapshot == hasSnapshotFile)
        {
            throw new ArgumentException(
                "Geben Sie genau einen Wert an: baselineSnapshotJson oder baselineSnapshotFilePath.");
        }

        // Trims whitespace and then surrounding double quotes, so a pasted value such as
        // "\"snap.json\"" still opens snap.json. A relative path is resolved against the process's
        // current directory.
        string snapshotJson = hasSnapshotFile
            ? File.ReadAllText(Path.GetFullPath(baselineSnapshotFilePath!.Trim().Trim('"')), Encoding.UTF8)
            : baselineSnapshotJson!;
        JsonSerializerOptions jsonOptions = new()
        {
            PropertyNameCaseInsensitive = true
        };

        try
        {
            using JsonDocument document = JsonDocument.Parse(snapshotJson);
            // Accepts either a wrapper object with a "snapshot" property, such as a saved tool
            // result, or the bare snapshot object at the root.
            if (document.RootElement.TryGetProperty("snapshot", out JsonElement snapshotElement))
            {
                // Deserialize yields null only for a JSON null literal, which is turned into an
                // explicit error here rather than a null snapshot.
                return JsonSerializer.Deserialize<ProjectSnapshotInfo>(snapshotElement, jsonOptions)
                    ?? throw new InvalidOperationException("Das Snapshot-JSON enthält kein lesbares snapshot-Objekt.");
            }

            return JsonSerializer.Deserialize<ProjectSnapshotInfo>(document.RootElement, jsonOptions)
                ?? throw new InvalidOperationException("Das Snapshot-JSON konnte nicht gelesen werden.");
        }
        catch (JsonException exception)
        {
            throw new InvalidOperationException(
                "Das Snapshot-JSON ist ungültig: " + exception.Message,
                exception);
        }
    }

    /// <summary>
    /// Condenses a snapshot into a reference record for results. It keeps its fingerprint, creation
    /// time, project path and summary counts, tagged with the caller-supplied source label.
    /// </summary>
    private static ProjectSnapshotReferenceInfo CreateSnapshotReference(
        ProjectSnapshotInfo snapshot,
        string source)
        => new(
            source,
            snapshot.CreatedUtc,
            snapshot.Fingerprint,
            snapshot.Project.ProjectPath,
            snapshot.Summary.PageCount,
            snapshot.Summary.ArticleCount,
            snapshot.Summary.AssetCount,
            snapshot.Summary.Truncated);

    /// <summary>
    /// Diffs pages by their invariant-culture numeric id. The label falls back from Title to Name
    /// to FileName, and changes point to zp_pages_list.
    /// </summary>
    private static void AddPageSnapshotChanges(
        ICollection<ProjectSnapshotChangeInfo> changes,
        IReadOnlyList<ProjectPageSnapshotInfo> baseline,
        IReadOnlyList<ProjectPageSnapshotInfo> current)
    {
        AddSnapshotChanges(
            changes,
            "pages",
            baseline,
            current,
            page => page.Id.ToString(CultureInfo.InvariantCulture),
            page => page.Fingerprint,
            page => page.Title ?? page.Name ?? page.FileName,
            "zp_pages_list");
    }

    /// <summary>
    /// Diffs articles by numeric id. The label uses Name, falling back to StyleName.
    /// </summary>
    private static void AddArticleSnapshotChanges(
        ICollection<ProjectSnapshotChangeInfo> changes,
        IReadOnlyList<ProjectArticleSnapshotInfo> baseline,
        IReadOnlyList<ProjectArticleSnapshotInfo> current)
    {
        AddSnapshotChanges(
            changes,
            "articles",
            baseline,
            current,
            article => article.Id.ToString(CultureInfo.InvariantCulture),
            article => article.Fingerprint,
            article => article.Name ?? article.StyleName,
            "zp_page_articles_list");
    }

    /// <summary>
    /// Keys assets as "Type:Id", so an image and a file that share an Id are tracked as separate
    /// entries rather than colliding.
    /// </summary>
    private static void AddAssetSnapshotChanges(
        ICollection<ProjectSnapshotChangeInfo> changes,
        IReadOnlyList<ProjectAssetSnapshotInfo> baseline,
        IReadOnlyList<ProjectAssetSnapshotInfo> current)
    {
        AddSnapshotChanges(
            changes,
            "assets",
            baseline,
            current,
            asset => $"{asset.Type}:{asset.Id}",
            asset => asset.Fingerprint,
            asset => asset.Name ?? asset.SourceFileName,
            "zp_assets_list");
    }

    /// <summary>
    /// Appends an "added", "removed" or "changed" record for each key whose presence or fingerprint
    /// differs between baseline and current. Unchanged items produce nothing. Keys match
    /// case-insensitively, but fingerprints must match exactly (ordinal). For example, baseline
    /// {1:a, 2:b} and current {2:c, 3:d} yield 1 removed, 2 changed (b to c) and 3 added.
    /// </summary>
    private static void AddSnapshotChanges<T>(
        ICollection<ProjectSnapshotChangeInfo> changes,
        string section,
        IReadOnlyList<T> baseline,
        IReadOnlyList<T> current,
        Func<T, string> keySelector,
        Func<T, string> fingerprintSelector,
        Func<T, string?> labelSelector,
        string relatedTool)
    {
        // ToDictionary throws ArgumentException if two items in one list share a key under
        // case-insensitive comparison, so each list must have unique keys.
        Dictionary<string, T> baselineItems = baseline.ToDictionary(keySelector, StringComparer.OrdinalIgnoreCase);
        Dictionary<string, T> currentItems = current.ToDictionary(keySelector, StringComparer.OrdinalIgnoreCase);

        // Sorting the key union makes the output order deterministic. The sort is textual, not
        // numeric, so "10" comes before "2".
        foreach (string id in baselineItems.Keys.Union(currentItems.Keys, StringComparer.OrdinalIgnoreCase)
            .OrderBy(key => key, StringComparer.OrdinalIgnoreCase))
        {
            bool hadBaselineItem = baselineItems.TryGetValue(id, out T? baselineItem);
            bool hasCurrentItem = currentItems.TryGetValue(id, out T? currentItem);
            if (!hadBaselineItem && hasCurrentItem)
            {
                // For additions only the current label and fingerprint are set, and the baseline
                // slots stay null. Removals mirror this.
                changes.Add(new ProjectSnapshotChangeInfo(
                    section,
                    id,
                    "added",
                    null,
                    labelSelector(currentItem!),
                    null,
                    fingerprintSelector(currentItem!),
                    relatedTool));
            }
            else if (hadBaselineItem && !hasCurrentItem)
            {
                changes.Add(new ProjectSnapshotChangeInfo(
                    section,
                    id,
                    "removed",
                    labelSelector(baselineItem!),
                    null,
                    fingerprintSelector(baselineItem!),
                    null,
                    relatedTool));
            }
            else if (hadBaselineItem
                && hasCurrentItem
                && !string.Equals(
                    fingerprintSelector(baselineItem!),
                    fingerprintSelector(currentItem!),
                    StringComparison.Ordinal))
            {
                changes.Add(new ProjectSnapshotChangeInfo(
                    section,
                    id,
                    "changed",
                    labelSelector(baselineItem!),
                    labelSelector(currentItem!),
                    fingerprintSelector(baselineItem!),
                    fingerprintSelector(currentItem!),
                    relatedTool));
            }
        }
    }

    /// <summary>
    /// Opens the project read-only and returns the counts and instruction summary from
    /// BuildProjectInfo, wrapped in metadata that suggests follow-up tools.
    /// </summary>
    public ProjectInfoResult GetProjectInfo(string projectPath)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
            new ProjectInfoResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_info",
                    "Use this result as the starting point for a project inspection. It confirms the project can be opened, reports whether project-local agent instructions exist, and provides counts that help decide which narrower tool to call next.",
                    [
                        "If project.agentInstructions.found is true, call zp_project_agent_instructions_get and apply those project-local website rules before content or layout mutations.",
                        "Call zp_project_backup_create before larger write batches when a local backup ZIP is desired.",
                        "Call zp_project_settings_get to inspect website-level settings.",
                        "Call zp_pages_list to inspect pages and discover page IDs.",
                        "Call zp_assets_list when you need image/file inventory details."
                    ],
                    [
                        "zp_project_agent_instructions_get",
                        "zp_project_backup_create",
                        "zp_project_settings_get",
                        "zp_pages_list",
                        "zp_assets_list",
                        "zp_usage_guide"
                    ],
                    [
                        "This result contains counts, project-level fields, and only a summary of project-local agent instruction files; call zp_project_agent_instructions_get for full instruction contents.",
                        "It does not include page rows, article rows, or full asset rows."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath)));
    }

    /// <summary>
    /// Returns the full text of each found instruction file, each capped at maxContentChars
    /// characters, plus a summary and the file count.
    /// </summary>
    public ProjectAgentInstructionsResult GetProjectAgentInstructions(string projectPath, int maxContentChars = 65536)
    {
        // Validated before OpenProject, so a negative limit fails without opening the project.
        // DiscoverProjectAgentInstructionFiles repeats the check for its own public callers.
        if (maxContentChars < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(maxContentChars), maxContentChars, "Die maximale Inhaltslänge darf nicht negativ sein.");
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            IReadOnlyList<ProjectAgentInstructionsFileInfo> files = DiscoverProjectAgentInstructionFiles(resolvedProjectPath, maxContentChars);
            return new ProjectAgentInstructionsResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_agent_instructions_get",
                    "Use these project-local instructions as website-specific rules for this NorvoFen project before planning or executing content/layout mutations.",
                    files.Count > 0
                        ?
                        [
                            "Apply the returned AGENTS.md/CODEX.md rules before choosing article styles, article groups, widgets, headings, images, or layout changes.",
                            "Call zp_pages_list, zp_page_areas_list, zp_article_styles_list, zp_article_groups_list, and zp_assets_list next when content changes are planned."
                        ]
                        :
                        [
                            "No project-local agent instruction file was found; continue with zp_pages_list, zp_page_areas_list, zp_article_styles_list, zp_article_groups_list, and zp_assets_list as needed."
                        ],
                    [
                        "zp_project_info",
                        "zp_pages_list",
                        "zp_page_areas_list",
                        "zp_article_styles_list",
                        "zp_article_groups_list",
                        "zp_assets_list",
                        "zp_usage_guide"
                    ],
                    [
                        "Reads Markdown instruction files only; it does not parse them into enforceable validation rules.",
                        "Instruction content may be truncated when maxContentChars is lower than the file length."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                CreateProjectAgentInstructionsSummary(files.Select(file => new FileInfo(file.Path)).ToArray()),
                files.Count,
                files);
        });
    }

    /// <summary>
    /// Gathers counts and headline settings for an opened project. Article counts come from one
    /// GetArticles call per page in Standard active mode, so the cost grows with the number of
    /// pages. Null entries in the flat page list are skipped.
    /// </summary>
    private static ProjectInfo BuildProjectInfo(WebProject project, string projectPath)
    {
        WebPageCollection pages = project.PageManager.GetAllPagesFlat();
        int articleCount = pages.Where(page => page is not null)
            .Sum(page => project.PageManager.GetArticles(page!, PageActiveMode.Standard).Count);
        int imageAssetCount = project.AssetManager.GetAllImageAssets().Count();
        int fileAssetCount = project.AssetManager.GetAllFileAssets().Count();

        // A missing title or database information becomes an empty string. The instruction summary
        // is computed from the resolved project path on each call.
        return new ProjectInfo(
            projectPath,
            project.SettingsGeneral.Title ?? string.Empty,
            project.SettingsGeneral.WwwAddress,
            project.DatabaseInformation?.DatabaseType.ToString() ?? string.Empty,
            pages.Count,
            project.PageManager.ProjectFolderCount(),
            articleCount,
            imageAssetCount,
            fileAssetCount,
            CreateProjectAgentInstructionsSummary(projectPath));
    }

    /// <summary>
    /// Reads every existing instruction file under the project root, in the order of
    /// ProjectAgentInstructionRelativePaths. A limit of 0 returns empty content and marks every
    /// non-empty file as truncated.
    /// </summary>
    public static IReadOnlyList<ProjectAgentInstructionsFileInfo> DiscoverProjectAgentInstructionFiles(string projectRootPath, int maxContentChars = 65536)
    {
        if (maxContentChars < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(maxContentChars), maxContentChars, "Die maximale Inhaltslänge darf nicht negativ sein.");
        }

        DirectoryInfo projectRoot = ResolveExistingDirectory(projectRootPath, nameof(projectRootPath));
        return FindProjectAgentInstructionFiles(projectRoot)
            .Select(file => ToProjectAgentInstructionsFileInfo(projectRoot, file, maxContentChars))
            .ToArray();
    }

    private static ProjectAgentInstructionsSummary CreateProjectAgentInstructionsSummary(string projectRootPath)
    {
        DirectoryInfo projectRoot = ResolveExistingDirectory(projectRootPath, nameof(projectRootPath));
        return CreateProjectAgentInstructionsSummary(FindProjectAgentInstructionFiles(projectRoot));
    }

    /// <summary>
    /// Found and Count both derive from the same path array, so they always agree. The usage hint
    /// switches text on whether any file exists.
    /// </summary>
    private static ProjectAgentInstructionsSummary CreateProjectAgentInstructionsSummary(IReadOnlyList<FileInfo> files)
    {
        string[] filePaths = files.Select(file => file.FullName).ToArray();
        return new ProjectAgentInstructionsSummary(
            Found: filePaths.Length > 0,
            Count: filePaths.Length,
            Paths: filePaths,
            RecommendedTool: "zp_project_agent_instructions_get",
            UsageHint: filePaths.Length > 0
                ? "Project-local agent instruction files were found. Call zp_project_agent_instructions_get and apply them before content, layout, widget, heading, or asset mutations."
                : "No project-local AGENTS.md, CODEX.md, or .codex/project.md instruction file was found for this project.");
    }

    /// <summary>
    /// Returns only the candidate files that exist. The seen-set, keyed by full path and compared
    /// case-insensitively, stops one physical path from being listed twice.
    /// </summary>
    private static IReadOnlyList<FileInfo> FindProjectAgentInstructionFiles(DirectoryInfo projectRoot)
    {
        List<FileInfo> files = [];
        HashSet<string> seenFilePaths = new(StringComparer.OrdinalIgnoreCase);

        foreach (string relativePath in ProjectAgentInstructionRelativePaths)
        {
            FileInfo file = new(Path.Combine(projectRoot.FullName, relativePath));
            if (file.Exists && seenFilePaths.Add(file.FullName))
            {
                files.Add(file);
            }
        }

        return files;
    }

    /// <summary>
    /// Reads the whole file as UTF-8 and cuts it to at most maxContentChars UTF-16 characters. For
    /// example, a 70000-character file with the default limit of 65536 returns its first 65536
    /// characters with truncated set to true.
    /// </summary>
    private static ProjectAgentInstructionsFileInfo ToProjectAgentInstructionsFileInfo(DirectoryInfo projectRoot, FileInfo file, int maxContentChars)
    {
        string content = File.ReadAllText(file.FullName, Encoding.UTF8);
        bool truncated = content.Length > maxContentChars;
        if (truncated)
        {
            content = content[..maxContentChars];
        }

        // The reported size is file.Length, the byte length on disk, not the length of the
        // possibly truncated content. The relative path is computed against the same root that was
        // probed.
        return new ProjectAgentInstructionsFileInfo(
            file.Name,
            file.FullName,
            Path.GetRelativePath(projectRoot.FullName, file.FullName),
            file.LastWriteTimeUtc,
            file.Length,
            content,
            truncated);
    }


    /// <summary>
    /// Reads the current layout and variant selection read-only, using the OpenProject overload
    /// that also takes an optional packaging folder path.
    /// </summary>
    public ProjectLayoutResult GetProjectLayout(string projectPath, string? packagingFolderPath = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, packagingFolderPath, (project, resolvedProjectPath) =>
            new ProjectLayoutResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_layout_get",
                    "Use this result before changing the selected layout or variant of a project. It resolves the stored layout/variant folder names through the runtime scope search.",
                    [
                        "Call zp_layouts_list when you need all selectable layout and variant folder names.",
                        "Call zp_project_layout_update to change the selected layout or variant.",
                        "Call zp_build_website afterwards when output should reflect changed layout selection."
                    ],
                    [
                        "zp_layouts_list",
                        "zp_project_layout_update",
                        "zp_build_website",
                        "zp_project_settings_get",
                        "zp_usage_guide"
                    ],
                    [
                        "This tool does not read layout designer draft state and does not validate rendered output.",
                        "It reads project-local, user, layout, and global scopes through the runtime locator."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToProjectLayoutSelectionInfo(project)));
    }

    /// <summary>
    /// Lists every layout that GetAllProjectLayouts returns for the project, each mapped through
    /// ToProjectLayoutInfo. includeVariants is passed on so variant lists can be omitted.
    /// </summary>
    public LayoutsListResult ListProjectLayouts(
        string projectPath,
        string? packagingFolderPath = null,
        bool includeVariants = true)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            ProjectLayoutInfo[] layouts = GetAllProjectLayouts(project)
                .Select(layout => ToProjectLayoutInfo(project, layout, includeVariants))
                .ToArray();
            return new LayoutsListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_layouts_list",
                    "Use this result to choose concrete layoutFolderName and variantFolderName values for zp_project_layout_update.",
                    [
                        "Select a layout folder_name from layouts[].folder_name.",
                        "When includeVariants=true, select a variant folder_name from the chosen layout's variants[].folder_name.",
                        "Call zp_project_layout_update to store the selected layout and variant."
                    ],
                    [
                        "zp_project_layout_get",
                        "zp_project_layout_update",
                        "zp_build_website",
                        "zp_usage_guide"
                    ],
                    [
                        "Lists local runtime-visible layout folders only; it does not download missing layouts or upgrade layouts.",
                        "Variant values and layout configuration details are not expanded here."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToProjectLayoutSelectionInfo(project),
                layouts);
        });
    }

    /// <summary>
    /// Changes the stored layout and/or variant. All validation runs before any setter, so a thrown
    /// exception leaves the settings unmodified. Settings are stored, and pages marked dirty, only
    /// when a field actually changed.
    /// </summary>
    public ProjectLayoutMutationResult UpdateProjectLayout(
        string projectPath,
        string? layoutFolderName = null,
        string? variantFolderName = null,
        bool clearVariant = false,
        string? packagingFolderPath = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.SaveChanges, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            // clearVariant and an explicit variant contradict each other, so the combination is
            // rejected before anything is read.
            if (clearVariant && variantFolderName is not null)
            {
                throw new ArgumentException("variantFolderName und clearVariant können nicht gleichzeitig gesetzt werden.", nameof(variantFolderName));
            }

            List<string> changedFields = [];
            List<string> warnings = [];
            string currentLayoutFolderName = project.SettingsLayout.LayoutFolderName;
            string? currentVariantFolderName = project.SettingsLayout.VariantFolderName;
            string targetLayoutFolderName = currentLayoutFolderName;

            // A null layout name keeps the current layout. An explicit name that is blank after
            // trimming is an error rather than a request to keep the current one.
            if (layoutFolderName is not null)
            {
                targetLayoutFolderName = layoutFolderName.Trim();
                if (targetLayoutFolderName.Length == 0)
                {
                    throw new ArgumentException("layoutFolderName darf nicht leer sein.", nameof(layoutFolderName));
                }
            }

            // Covers the case where no name was given and the project has no stored layout, so
            // there is nothing to resolve.
            if (string.IsNullOrWhiteSpace(targetLayoutFolderName))
            {
                throw new InvalidOperationException(
                    "Das Projekt hat kein Layout ausgewählt. Geben Sie layoutFolderName aus zp_layouts_list an.");
            }

            // If the project context or locator is null, the lookup yields null and is reported
            // the same way as an unknown folder name.
            Layout? targetLayout = project.Context?.LayoutAndVariantLocator?.GetLayoutByFolderName(targetLayoutFolderName);
            if (targetLayout is null)
            {
                throw new ArgumentException(
                    $"Das Layout „{targetLayoutFolderName}“ wurde nicht gefunden. Verwenden Sie zp_layouts_list, um gültige layoutFolderName-Werte zu ermitteln.",
                    nameof(layoutFolderName));
            }

            string? targetVariantFolderName = currentVariantFolderName;
            // Compares against the locator's FolderNameIntelligent, case-insensitively, so
            // re-selecting the current layout with different letter case does not count as a
            // layout change.
            bool layoutIdentityChanged = !string.Equals(
                currentLayoutFolderName,
                targetLayout.FolderNameIntelligent,
                StringComparison.OrdinalIgnoreCase);
            // Variant precedence: clearing wins, then an explicit name, then the first variant of
            // a newly chosen layout. Otherwise the current variant is kept. For example, switching
            // from layout A with variant "dark" to layout B without naming a variant selects B's
            // first variant and adds a warning.
            if (clearVariant)
            {
                targetVariantFolderName = null;
            }
            else if (variantFolderName is not null)
            {
                targetVariantFolderName = NormalizeOptionalText(variantFolderName);
            }
            else if (layoutIdentityChanged)
            {
                LayoutVariant? firstVariant = GetAllProjectLayoutVariants(project, targetLayout)
                    .FirstOrDefault();
                targetVariantFolderName = firstVariant?.FolderNameIntelligent;
                warnings.Add(targetVariantFolderName is null
                    ? "Das Ziellayout hat keine Variante; die Projektvariante wurde geleert."
                    : $"Da keine variantFolderName angegeben wurde, wurde die erste Variante „{targetVariantFolderName}“ des Ziellayouts gewählt.");
            }

            // A kept or chosen variant is checked against the target layout. A current variant
            // that does not exist under the layout is rejected even when the layout itself did not
            // change. An empty target skips the check.
            if (!string.IsNullOrWhiteSpace(targetVariantFolderName))
            {
                Layout? variantLayout = project.Context?.LayoutAndVariantLocator?.GetVariantByFolderName(
                    targetLayout.FolderNameIntelligent,
                    targetVariantFolderName);
                if (variantLayout is null)
                {
                    throw new ArgumentException(
                        $"Die Variante „{targetVariantFolderName}“ wurde für Layout „{targetLayout.FolderNameIntelligent}“ nicht gefunden. Verwenden Sie zp_layouts_list, um gültige variantFolderName-Werte zu ermitteln.",
                        nameof(variantFolderName));
                }
            }

            // Stores the locator's FolderNameIntelligent rather than the caller's text, so the
            // saved name follows the locator's spelling.
            SetIfChanged(
                changedFields,
                nameof(project.SettingsLayout.LayoutFolderName),
                () => project.SettingsLayout.LayoutFolderName ?? string.Empty,
                value => project.SettingsLayout.LayoutFolderName = value,
                targetLayout.FolderNameIntelligent);

            // The getter maps null to empty and the setter maps empty back to null, so null and ""
            // compare as equal and the variant is saved as null, never as an empty string.
            SetIfChanged(
                changedFields,
                nameof(project.SettingsLayout.VariantFolderName),
                () => project.SettingsLayout.VariantFolderName ?? string.Empty,
                value => project.SettingsLayout.VariantFolderName = value.Length == 0 ? null : value,
                targetVariantFolderName ?? string.Empty);

            // Store runs only after both fields have been set, and only if at least one changed,
            // so a call that changes nothing writes nothing.
            if (changedFields.Count > 0)
            {
                project.SettingsLayout.Store();
            }
            // A layout change marks all pages dirty and may add to warnings. The refresh info is
            // null when nothing changed.
            AutomationMutationRefreshInfo? refreshInfo = changedFields.Count > 0
                ? MarkAllPagesDirtyForAutomation(project, "Projektlayout wurde per AutomationServer geändert.", warnings, true, null, null)
                : null;

            return new ProjectLayoutMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_layout_update",
                    "The selected project layout and/or variant was stored through the runtime layout settings model.",
                    [
                        "Call zp_project_layout_get to verify the final selection.",
                        "Call zp_build_website afterwards when generated output should reflect the changed layout."
                    ],
                    [
                        "zp_project_layout_get",
                        "zp_layouts_list",
                        "zp_build_website",
                        "zp_project_backup_create",
                        "zp_usage_guide"
                    ],
                    [
                        "This tool changes only the stored layout/variant selection. It does not download layouts, copy layout files, run layout conversion, build output, or publish files."
                    ],
                    false),
                new AutomationMutationInfo(
                    "update_project_layout",
                    changedFields.Count > 0,
                    changedFields.Distinct().ToArray(),
                    warnings,
                    refreshInfo),
                BuildProjectInfo(project, resolvedProjectPath),
                ToProjectLayoutSelectionInfo(project));
        });
    }
}
