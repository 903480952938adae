/*
 * Adds user-management writes and a screenshot-based visual regression check to the project read
 * service. Each user operation runs inside OpenProject with ReadOnlyMode.DemultiplexPageLens. It
 * loads or builds a WebUser, then validates and stores it using CreateStoreInformation, syncs
 * group memberships and returns a result listing the property names that changed. The visual
 * regression path first validates its arguments and calls CreateProjectScreenshot. ComparePngFiles
 * then measures per-channel pixel differences over the area both PNGs share, may write a diff PNG,
 * and everything is wrapped in a result with discovery metadata and accumulated warnings.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.Encodings.Web;
using System.Text.Json;
using ModelContextProtocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.AutomationServer.ProjectRead
{
    public sealed partial class ProjectReadService
    {
        /// <summary>
        /// Creates a new user. Groups are resolved before the WebUser is built, so any failure in
        /// ResolveUserGroups happens before anything is stored. Memberships are written only after
        /// the user itself has been stored.
        /// </summary>
        public UserManagementUserMutationResult CreateUserManagementUser(
            string projectPath,
            string samName,
            string? password = null,
            string? domainName = null,
            string? email = null,
            string? name = null,
            string? categoryName = null,
            bool isActive = true,
            bool isActiveDirectoryUser = false,
            int[]? groupIds = null)
        {
            return OpenProject(projectPath, ReadOnlyMode.DemultiplexPageLens, (project, resolvedProjectPath) =>
            {
                var normalizedSamName = NormalizeRequiredUserName(samName);

                // Only local users need a password; a whitespace-only value counts as missing.
                // Active Directory users may omit it entirely.
                if (!isActiveDirectoryUser && string.IsNullOrWhiteSpace(password))
                {
                    throw new ArgumentException("Für lokale Benutzer muss ein Kennwort angegeben werden.", nameof(password));
                }

                var requestedGroups = ResolveUserGroups(project, groupIds);

                // Active Directory users always get an empty stored password, and local passwords
                // are trimmed. CategoryName falls back to an empty string when
                // NormalizeOptionalText yields null, while the other optional texts keep whatever
                // that helper returns.
                var user = new WebUser(project)
                {
                    SamName = normalizedSamName,
                    Password = isActiveDirectoryUser ? string.Empty : (password ?? string.Empty).Trim(),
                    DomainName = NormalizeOptionalText(domainName),
                    EMail = NormalizeOptionalText(email),
                    Name = NormalizeOptionalText(name),
                    CategoryName = NormalizeOptionalText(categoryName) ?? string.Empty,
                    IsActive = isActive,
                    IsActiveDirectoryUser = isActiveDirectoryUser
                };

                // Validation runs before Store, and the membership update comes after Store, so
                // the user record exists before groups are attached.
                user.Validate(true);
                user.Store(CreateStoreInformation());

                UpdateUserGroupMemberships(user, requestedGroups);

                // On create every scalar field has been assigned, so all eight names are reported
                // whether or not the caller supplied a value.
                var mutatedProperties = new List<string>
                {
                    nameof(WebUser.SamName),
                    nameof(WebUser.Password),
                    nameof(WebUser.DomainName),
                    nameof(WebUser.EMail),
                    nameof(WebUser.Name),
                    nameof(WebUser.CategoryName),
                    nameof(WebUser.IsActive),
                    nameof(WebUser.IsActiveDirectoryUser)
                };

                // GroupIds is reported whenever the caller passed an array, including an empty
                // one, because group assignment was explicitly requested.
                if (groupIds is not null)
                {
                    mutatedProperties.Add("GroupIds");
                }

                // A create always counts as a change.
                return CreateUserManagementUserMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_user_create",
                    "create_user",
                    changed: true,
                    mutatedProperties,
                    warnings: Array.Empty<string>(),
                    user: user);
            });
        }

        /// <summary>
        /// Partial update: a null argument means "leave as is", and a field name is recorded only
        /// when the value really changes. The password is the exception and is recorded whenever
        /// one is supplied.
        /// </summary>
        public UserManagementUserMutationResult UpdateUserManagementUser(
            string projectPath,
            int userId,
            string? samName = null,
            string? password = null,
            string? domainName = null,
            string? email = null,
            string? name = null,
            string? categoryName = null,
            bool? isActive = null,
            bool? isActiveDirectoryUser = null,
            int[]? groupIds = null)
        {
            return OpenProject(projectPath, ReadOnlyMode.DemultiplexPageLens, (project, resolvedProjectPath) =>
            {
                var user = GetUserManagementUser(project, userId);
                var mutatedProperties = new List<string>();

                // Groups are resolved before anything is stored, so an unknown group ID leaves the
                // user unchanged.
                var requestedGroups = ResolveUserGroups(project, groupIds);

                // Comparison is ordinal after normalization, so renaming "Admin" to "admin" counts
                // as a change.
                if (samName is not null)
                {
                    var normalizedSamName = NormalizeRequiredUserName(samName);

                    if (!string.Equals(user.SamName, normalizedSamName, StringComparison.Ordinal))
                    {
                        user.SamName = normalizedSamName;
                        mutatedProperties.Add(nameof(WebUser.SamName));
                    }
                }

                // The Active Directory flag is applied before the password check below, so that
                // check sees the new mode. Switching a user to local while passing a blank
                // password therefore throws.
                if (isActiveDirectoryUser.HasValue
                    && user.IsActiveDirectoryUser != isActiveDirectoryUser.Value)
                {
                    user.IsActiveDirectoryUser = isActiveDirectoryUser.Value;
                    mutatedProperties.Add(nameof(WebUser.IsActiveDirectoryUser));
                }

                // No comparison against the stored password is made, so a supplied password is
                // always reported as mutated.
                if (password is not null)
                {
                    // For Active Directory users a blank value is accepted and trims to an empty
                    // string.
                    if (!user.IsActiveDirectoryUser && string.IsNullOrWhiteSpace(password))
                    {
                        throw new ArgumentException("Für lokale Benutzer darf ein gesetztes Kennwort nicht leer sein.", nameof(password));
                    }

                    user.Password = password.Trim();
                    mutatedProperties.Add(nameof(WebUser.Password));
                }

                // The four optional text fields go through AssignOptionalTextIfChanged. It
                // receives the current value, the caller's candidate, a setter and the shared
                // mutatedProperties list.
                AssignOptionalTextIfChanged(
                    currentValue: user.DomainName,
                    candidateValue: domainName,
                    assign: value => user.DomainName = value,
                    changedFieldName: nameof(WebUser.DomainName),
                    changedFields: mutatedProperties);

                AssignOptionalTextIfChanged(
                    currentValue: user.EMail,
                    candidateValue: email,
                    assign: value => user.EMail = value,
                    changedFieldName: nameof(WebUser.EMail),
                    changedFields: mutatedProperties);

                AssignOptionalTextIfChanged(
                    currentValue: user.Name,
                    candidateValue: name,
                    assign: value => user.Name = value,
                    changedFieldName: nameof(WebUser.Name),
                    changedFields: mutatedProperties);

                // The setter maps null to an empty string, matching the creation rule for
                // CategoryName.
                AssignOptionalTextIfChanged(
                    currentValue: user.CategoryName,
                    candidateValue: categoryName,
                    assign: value => user.CategoryName = value ?? string.Empty,
                    changedFieldName: nameof(WebUser.CategoryName),
                    changedFields: mutatedProperties);

                if (isActive.HasValue && user.IsActive != isActive.Value)
                {
                    user.IsActive = isActive.Value;
                    mutatedProperties.Add(nameof(WebUser.IsActive));
                }

                // The user record is validated and stored only if a scalar field changed. A call
                // that touches only groups skips Store and goes straight to the membership update.
                if (mutatedProperties.Count > 0)
                {
                    user.Validate(true);
                    user.Store(CreateStoreInformation());
                }

                // Group IDs are sorted before and after the update, so only a real difference in
                // the set counts. For example, groups 3 and 1 before and 1 and 3 after both become
                // [1, 3], and GroupIds is not reported.
                if (groupIds is not null)
                {
                    var previousGroupIds = user.Groups
                        .Select(static group => group.ID)
                        .OrderBy(static id => id)
                        .ToArray();

                    UpdateUserGroupMemberships(user, requestedGroups);

                    var currentGroupIds = user.Groups
                        .Select(static group => group.ID)
                        .OrderBy(static id => id)
                        .ToArray();

                    if (!previousGroupIds.SequenceEqual(currentGroupIds))
                    {
                        mutatedProperties.Add("GroupIds");
                    }
                }

                // Changed is true exactly when at least one field or the group set differs, so a
                // call with identical values reports no change.
                return CreateUserManagementUserMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_user_update",
                    "update_user",
                    changed: mutatedProperties.Count > 0,
                    mutatedProperties,
                    warnings: Array.Empty<string>(),
                    user: user);
            });
        }

        /// <summary>
        /// Replaces a user's group memberships only; groupIds is required here. The change flag
        /// comes from comparing sorted ID arrays taken before and after UpdateUserGroupMemberships.
        /// </summary>
        public UserManagementUserMutationResult UpdateUserManagementMemberships(
            string projectPath,
            int userId,
            int[] groupIds)
        {
            return OpenProject(projectPath, ReadOnlyMode.DemultiplexPageLens, (project, resolvedProjectPath) =>
            {
                var user = GetUserManagementUser(project, userId);

                var previousGroupIds = user.Groups
                    .Select(static group => group.ID)
                    .OrderBy(static id => id)
                    .ToArray();

                var requestedGroups = ResolveUserGroups(project, groupIds);
                UpdateUserGroupMemberships(user, requestedGroups);

                var currentGroupIds = user.Groups
                    .Select(static group => group.ID)
                    .OrderBy(static id => id)
                    .ToArray();

                var membershipsChanged = !previousGroupIds.SequenceEqual(currentGroupIds);

                // The changed field list is ["GroupIds"] only when the sorted sets differ,
                // otherwise it is empty.
                return CreateUserManagementUserMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_memberships_update",
                    "update_user_memberships",
                    changed: membershipsChanged,
                    membershipsChanged ? ["GroupIds"] : Array.Empty<string>(),
                    warnings: Array.Empty<string>(),
                    user: user);
            });
        }

        /// <summary>
        /// Deletion needs an explicit confirmation. The flag is checked before OpenProject, so a
        /// false value fails without opening the project.
        /// </summary>
        public UserManagementUserMutationResult DeleteUserManagementUser(
            string projectPath,
            int userId,
            bool confirmDeleteUser)
        {
            if (!confirmDeleteUser)
            {
                throw new ArgumentException("Benutzerlöschung erfordert confirmDeleteUser=true.", nameof(confirmDeleteUser));
            }

            return OpenProject(projectPath, ReadOnlyMode.DemultiplexPageLens, (project, resolvedProjectPath) =>
            {
                var user = GetUserManagementUser(project, userId);
                // After Delete there is no user left to describe, so the result passes user null
                // and reports both the user and its memberships as changed.
                user.Delete(CreateStoreInformation());

                return CreateUserManagementUserMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_user_management_user_delete",
                    "delete_user",
                    changed: true,
                    changedFields: ["User", "UserMemberships"],
                    warnings: Array.Empty<string>(),
                    user: null);
            });
        }

        /// <summary>
        /// Validates arguments, renders a fresh screenshot through CreateProjectScreenshot, then
        /// compares it with the baseline PNG. Screenshot warnings and comparison warnings end up in
        /// one list. A failed screenshot produces an uncompared, failed result instead of an
        /// exception.
        /// </summary>
        public async Task<ProjectVisualRegressionResult> CompareProjectScreenshotVisualRegression(
            string projectPath,
            string baselinePngPath,
            int? pageId = null,
            string outputFlavor = "Output",
            string? actualPngPath = null,
            string? diffPngPath = null,
            bool allowBuild = true,
            bool overwriteActualPng = false,
            bool overwriteDiffPng = false,
            int browserWidth = 1280,
            int browserHeight = 960,
            int sleepSeconds = 3,
            string? webView2RuntimeFolderPath = null,
            int pixelTolerance = 0,
            double allowedDifferenceRatio = 0d,
            int maxPixelsToCompare = 3_000_000,
            IProgress<ProgressNotificationValue>? progress = null,
            CancellationToken cancellationToken = default)
        {
            // Every argument check runs before the screenshot, so bad input fails fast without
            // rendering a page.
            if (string.IsNullOrWhiteSpace(baselinePngPath))
            {
                throw new ArgumentException("baselinePngPath muss angegeben werden.", nameof(baselinePngPath));
            }

            // The tolerance applies to the largest per-channel difference of a pixel, whose range
            // is 0 to 255.
            if (pixelTolerance is < 0 or > 255)
            {
                throw new ArgumentOutOfRangeException(nameof(pixelTolerance), pixelTolerance, "pixelTolerance muss zwischen 0 und 255 liegen.");
            }

            if (allowedDifferenceRatio is < 0 or > 1)
            {
                throw new ArgumentOutOfRangeException(nameof(allowedDifferenceRatio), allowedDifferenceRatio, "allowedDifferenceRatio muss zwischen 0 und 1 liegen.");
            }

            // This bounds how many pixels are read. Above the limit the comparison is sampled, not
            // refused.
            if (maxPixelsToCompare is < 1000 or > 50_000_000)
            {
                throw new ArgumentOutOfRangeException(nameof(maxPixelsToCompare), maxPixelsToCompare, "maxPixelsToCompare muss zwischen 1000 und 50000000 liegen.");
            }

            // The path is trimmed and made absolute. Existence is checked before the extension, so
            // a missing file reports not-found even if its name is wrong too.
            var baselineFile = new FileInfo(Path.GetFullPath(baselinePngPath.Trim()));

            if (!baselineFile.Exists)
            {
                throw new FileNotFoundException("Die Visual-Regression-Baseline-PNG-Datei wurde nicht gefunden.", baselineFile.FullName);
            }

            if (!baselineFile.Extension.Equals(".png", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("baselinePngPath muss auf eine PNG-Datei zeigen.", nameof(baselinePngPath));
            }

            // A null or blank diffPngPath means no diff image is requested.
            var diffFile = string.IsNullOrWhiteSpace(diffPngPath)
                ? null
                : new FileInfo(Path.GetFullPath(diffPngPath.Trim()));

            // An existing diff file is rejected here, before the costly screenshot;
            // WriteVisualRegressionDiffPng repeats the check at write time.
            if (diffFile is not null && diffFile.Exists && !overwriteDiffPng)
            {
                throw new InvalidOperationException($"Die Visual-Regression-Diff-Datei „{diffFile.FullName}“ existiert bereits. Setzen Sie overwriteDiffPng=true oder wählen Sie diffPngPath anders.");
            }

            // Progress uses a total of 4. This method reports only the start (0) and the
            // comparison/final steps (4); the same progress object is passed on to
            // CreateProjectScreenshot.
            progress?.Report(new ProgressNotificationValue
            {
                Progress = 0f,
                Total = 4f,
                Message = "Visual-Regression: Screenshot wird erzeugt."
            });

            var screenshot = await CreateProjectScreenshot(
                projectPath,
                pageId,
                outputFlavor,
                actualPngPath,
                allowBuild,
                overwriteActualPng,
                browserWidth,
                browserHeight,
                sleepSeconds,
                webView2RuntimeFolderPath,
                progress,
                cancellationToken).ConfigureAwait(false);

            // The screenshot's warnings are copied into a mutable list so comparison warnings are
            // appended after them.
            var warnings = screenshot.Warnings.ToList();
            ProjectVisualRegressionComparisonInfo comparison;

            // If capture failed or the PNG path does not exist, no pixels are compared. The result
            // is marked not compared and not passed, using the screenshot's error message or a
            // fallback text.
            if (!screenshot.Screenshot.Success || !File.Exists(screenshot.Screenshot.PngFilePath))
            {
                warnings.Add("Der Screenshot wurde nicht erfolgreich erzeugt; es wurde kein Visual-Regression-Vergleich ausgeführt.");
                comparison = CreateUncomparedVisualRegressionInfo(
                    baselineFile,
                    new FileInfo(screenshot.Screenshot.PngFilePath),
                    diffFile,
                    pixelTolerance,
                    allowedDifferenceRatio,
                    screenshot.Screenshot.ErrorMessage ?? "Die aktuelle Screenshot-Datei fehlt.");
            }
            else
            {
                progress?.Report(new ProgressNotificationValue
                {
                    Progress = 4f,
                    Total = 4f,
                    Message = "Visual-Regression: PNG-Dateien werden verglichen."
                });

                comparison = ComparePngFiles(
                    baselineFile,
                    new FileInfo(screenshot.Screenshot.PngFilePath),
                    diffFile,
                    overwriteDiffPng,
                    pixelTolerance,
                    allowedDifferenceRatio,
                    maxPixelsToCompare,
                    warnings,
                    cancellationToken);
            }

            // The final progress message reflects comparison.Passed, which is false for every
            // uncompared result.
            progress?.Report(new ProgressNotificationValue
            {
                Progress = 4f,
                Total = 4f,
                Message = comparison.Passed ? "Visual-Regression: Vergleich bestanden." : "Visual-Regression: Unterschiede erkannt."
            });

            // The next-step hint in the metadata depends on whether the comparison passed. The
            // remaining entries list related tools and the limits of pixel-based comparison.
            return new ProjectVisualRegressionResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_project_visual_regression_compare",
                    "Creates a current page screenshot and compares it with a baseline PNG using pixel-level visual regression metrics.",
                    [
                        comparison.Passed
                            ? "The screenshot comparison passed under the configured tolerance."
                            : "Inspect comparison metrics, actual_png_path, and optional diff_png_path before accepting the visual change.",
                        "Use zp_project_screenshot_create when you only need a fresh PNG without a baseline assertion.",
                        "Use zp_project_visual_regression_compare_start when rendering, WebView2 startup, or image comparison may exceed the MCP client's per-tool timeout."
                    ],
                    [
                        "zp_project_visual_regression_compare_start",
                        "zp_project_screenshot_create",
                        "zp_preview_smoke",
                        "zp_pages_list",
                        "zp_build_website",
                        "zp_error_diagnose",
                        "zp_usage_guide"
                    ],
                    [
                        "Requires an existing baseline PNG file on the local filesystem.",
                        "allowBuild=true renders local Output/Preview files and updates build state before capture.",
                        "The comparison is pixel-based; dynamic content, fonts, time-dependent widgets, animations, and WebView2 differences can cause intentional diffs.",
                        "When maxPixelsToCompare forces sampling, metrics are approximate and diff image generation may be skipped."
                    ],
                    false),
                Project: screenshot.Project,
                Page: screenshot.Page,
                Screenshot: screenshot.Screenshot,
                Comparison: comparison,
                BackgroundJobAlternative: CreateBackgroundJobAlternative(
                    "zp_project_visual_regression_compare_start",
                    "Start the same screenshot visual-regression comparison as a process-local background job and poll zp_automation_job_get until status is final."),
                Warnings: warnings);
        }

        /// <summary>
        /// Loads both PNGs as bitmaps and walks the pixels they share, optionally every
        /// sampleStep-th row and column. It counts pixels whose largest channel delta exceeds the
        /// tolerance and derives ratio and delta metrics. Any failure other than cancellation
        /// becomes a warning plus an uncompared result.
        /// </summary>
        private static ProjectVisualRegressionComparisonInfo ComparePngFiles(
            FileInfo baselineFile,
            FileInfo actualFile,
            FileInfo? diffFile,
            bool overwriteDiffPng,
            int pixelTolerance,
            double allowedDifferenceRatio,
            int maxPixelsToCompare,
            ICollection<string> warnings,
            CancellationToken cancellationToken)
        {
            try
            {
                using var baselineImage = new Bitmap(baselineFile.FullName);
                using var actualImage = new Bitmap(actualFile.FullName);

                // Only the overlapping area is compared. For a 1280x960 baseline and a 1280x1000
                // capture that is 1280x960 = 1,228,800 pixels, while the size mismatch itself
                // fails the check later.
                var comparableWidth = Math.Min(baselineImage.Width, actualImage.Width);
                var comparableHeight = Math.Min(baselineImage.Height, actualImage.Height);
                var totalPixels = (long)comparableWidth * comparableHeight;

                // This happens when either image has zero width or height, leaving nothing to
                // compare.
                if (totalPixels <= 0)
                {
                    return CreateUncomparedVisualRegressionInfo(baselineFile, actualFile, diffFile, pixelTolerance, allowedDifferenceRatio, "Die PNG-Dateien haben keine vergleichbare Pixelfläche.");
                }

                // A step above 1 means sampling; the sampled flag later also blocks writing the
                // diff PNG.
                var sampleStep = CalculateVisualRegressionSampleStep(totalPixels, maxPixelsToCompare);
                var sampled = sampleStep > 1;

                if (sampled)
                {
                    warnings.Add($"Der Visual-Regression-Vergleich wurde mit sample_step={sampleStep} gesampelt, weil {totalPixels} Pixel über maxPixelsToCompare={maxPixelsToCompare} liegen.");
                }

                long comparedPixels = 0;
                long differingPixels = 0;
                long totalDelta = 0;
                var maxDelta = 0;

                // Cancellation is checked once per sampled row, not per pixel, so a cancel takes
                // effect after at most one row.
                for (var y = 0; y < comparableHeight; y += sampleStep)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    for (var x = 0; x < comparableWidth; x += sampleStep)
                    {
                        var baselinePixel = baselineImage.GetPixel(x, y);
                        var actualPixel = actualImage.GetPixel(x, y);
                        var pixelDelta = CalculatePixelDelta(baselinePixel, actualPixel);

                        comparedPixels++;
                        totalDelta += pixelDelta.Total;
                        maxDelta = Math.Max(maxDelta, pixelDelta.Max);

                        // The comparison is strictly greater than: with tolerance 0 any channel
                        // change marks the pixel, and with tolerance 10 a maximum delta of exactly
                        // 10 still passes.
                        if (pixelDelta.Max > pixelTolerance)
                        {
                            differingPixels++;
                        }
                    }
                }

                // For example, 12 differing pixels out of 1,228,800 compared give a ratio of about
                // 0.0000098.
                var differenceRatio = comparedPixels == 0 ? 0d : (double)differingPixels / comparedPixels;
                var imageSizeMatches = baselineImage.Width == actualImage.Width && baselineImage.Height == actualImage.Height;
                var diffPngCreated = false;

                // A full-resolution diff image is written only when every common pixel was
                // compared.
                if (diffFile is not null)
                {
                    if (sampled)
                    {
                        warnings.Add("Die Diff-PNG-Datei wurde nicht erzeugt, weil der Vergleich gesampelt wurde. Erhöhen Sie maxPixelsToCompare für eine vollständige Diff-Grafik.");
                    }
                    else
                    {
                        diffPngCreated = WriteVisualRegressionDiffPng(baselineImage, actualImage, diffFile, overwriteDiffPng, pixelTolerance, cancellationToken);
                    }
                }

                if (!imageSizeMatches)
                {
                    warnings.Add($"Die PNG-Abmessungen unterscheiden sich: Baseline {baselineImage.Width}x{baselineImage.Height}, aktuell {actualImage.Width}x{actualImage.Height}.");
                }

                // Passing needs both equal dimensions and a difference ratio within the allowed
                // limit, so differing sizes fail even with zero differing pixels. The average
                // delta divides the total by four channels per compared pixel: a single pixel with
                // deltas 0, 10, 20, 30 gives 60 / 4 = 15.
                return new ProjectVisualRegressionComparisonInfo(
                    Compared: true,
                    Passed: imageSizeMatches && differenceRatio <= allowedDifferenceRatio,
                    BaselinePngPath: baselineFile.FullName,
                    ActualPngPath: actualFile.FullName,
                    DiffPngPath: diffFile?.FullName,
                    DiffPngWritten: diffPngCreated,
                    BaselineWidth: baselineImage.Width,
                    BaselineHeight: baselineImage.Height,
                    ActualWidth: actualImage.Width,
                    ActualHeight: actualImage.Height,
                    DimensionsEqual: imageSizeMatches,
                    TotalCommonPixelCount: totalPixels,
                    ComparedPixelCount: comparedPixels,
                    Sampled: sampled,
                    SampleStep: sampleStep,
                    DifferentPixelCount: differingPixels,
                    DifferenceRatio: Math.Round(differenceRatio, 8),
                    AllowedDifferenceRatio: allowedDifferenceRatio,
                    PixelTolerance: pixelTolerance,
                    MaxChannelDelta: maxDelta,
                    AverageChannelDelta: comparedPixels == 0 ? 0d : Math.Round(totalDelta / (double)(comparedPixels * 4), 4),
                    ErrorMessage: null);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown so callers see it as cancellation, not as a failed
                // comparison.
                throw;
            }
            catch (Exception ex)
            {
                // Every other exception is turned into a warning and an uncompared result. This
                // includes the existing-diff-file error from WriteVisualRegressionDiffPng and
                // image-loading errors.
                warnings.Add("Visual-Regression-Vergleich ist fehlgeschlagen: " + ex.Message);
                return CreateUncomparedVisualRegressionInfo(baselineFile, actualFile, diffFile, pixelTolerance, allowedDifferenceRatio, ex.Message);
            }
        }

        /// <summary>
        /// Renders a diff image covering the common area. Pixels beyond the tolerance are painted
        /// opaque red; all others show the actual pixel at one third brightness, for example (150,
        /// 90, 30) becomes (50, 30, 10). Returns true after saving; failures surface as exceptions
        /// caught by ComparePngFiles.
        /// </summary>
        private static bool WriteVisualRegressionDiffPng(
            Bitmap baselineImage,
            Bitmap actualImage,
            FileInfo diffFile,
            bool overwriteDiffPng,
            int pixelTolerance,
            CancellationToken cancellationToken)
        {
            // The diff file may have appeared since the earlier check, so overwrite permission is
            // checked again right before writing.
            if (diffFile.Exists && !overwriteDiffPng)
            {
                throw new InvalidOperationException($"Die Visual-Regression-Diff-Datei „{diffFile.FullName}“ existiert bereits. Setzen Sie overwriteDiffPng=true oder wählen Sie diffPngPath anders.");
            }

            var width = Math.Min(baselineImage.Width, actualImage.Width);
            var height = Math.Min(baselineImage.Height, actualImage.Height);

            using var diffImage = new Bitmap(width, height, PixelFormat.Format32bppArgb);

            for (var y = 0; y < height; y++)
            {
                cancellationToken.ThrowIfCancellationRequested();

                for (var x = 0; x < width; x++)
                {
                    var baselinePixel = baselineImage.GetPixel(x, y);
                    var actualPixel = actualImage.GetPixel(x, y);
                    var pixelDelta = CalculatePixelDelta(baselinePixel, actualPixel);

                    diffImage.SetPixel(
                        x,
                        y,
                        pixelDelta.Max > pixelTolerance
                            ? System.Drawing.Color.FromArgb(255, 255, 0, 0)
                            : System.Drawing.Color.FromArgb(255, actualPixel.R / 3, actualPixel.G / 3, actualPixel.B / 3));
                }
            }

            // The target directory is created first so saving to a new folder does not fail.
            diffFile.Directory?.Create();
            diffImage.Save(diffFile.FullName, ImageFormat.Png);
            return true;
        }

        /// <summary>
        /// Builds the result for a comparison that never ran. It is always not passed, uses a
        /// difference ratio of 1 and a sample step of 1, has null dimensions and zero counts, and
        /// carries the error message.
        /// </summary>
        private static ProjectVisualRegressionComparisonInfo CreateUncomparedVisualRegressionInfo(
            FileInfo baselineFile,
            FileInfo actualFile,
            FileInfo? diffFile,
            int pixelTolerance,
            double allowedDifferenceRatio,
            string errorMessage)
        {
            return new ProjectVisualRegressionComparisonInfo(
                Compared: false,
                Passed: false,
                BaselinePngPath: baselineFile.FullName,
                ActualPngPath: actualFile.FullName,
                DiffPngPath: diffFile?.FullName,
                DiffPngWritten: false,
                BaselineWidth: null,
                BaselineHeight: null,
                ActualWidth: null,
                ActualHeight: null,
                DimensionsEqual: false,
                TotalCommonPixelCount: 0,
                ComparedPixelCount: 0,
                Sampled: false,
                SampleStep: 1,
                DifferentPixelCount: 0,
                DifferenceRatio: 1,
                AllowedDifferenceRatio: allowedDifferenceRatio,
                PixelTolerance: pixelTolerance,
                MaxChannelDelta: 0,
                AverageChannelDelta: 0,
                ErrorMessage: errorMessage);
        }

        /// <summary>
        /// The step applies to both rows and columns, so the square root of the pixel ratio is
        /// taken. For 4000x3000 = 12,000,000 pixels with a limit of 3,000,000, the ratio 4 gives
        /// step 2, which compares 2000x1500 = 3,000,000 pixels.
        /// </summary>
        private static int CalculateVisualRegressionSampleStep(long totalPixels, int maxPixelsToCompare)
        {
            if (totalPixels <= maxPixelsToCompare)
            {
                return 1;
            }

            // Ceiling rounds the step up: for 10,000,000 pixels and a limit of 3,000,000,
            // sqrt(3.33) is about 1.83, which becomes step 2. Math.Max keeps the step at least 1.
            return Math.Max(1, (int)Math.Ceiling(Math.Sqrt(totalPixels / (double)maxPixelsToCompare)));
        }

        /// <summary>
        /// Compares all four ARGB channels, alpha included. Max is the largest single-channel
        /// difference (0 to 255) and Total is their sum (0 to 1020). For example, (255, 200, 100,
        /// 50) against (255, 190, 130, 50) gives deltas 0, 10, 30, 0, so max 30 and total 40.
        /// </summary>
        private static PixelDelta CalculatePixelDelta(System.Drawing.Color baselinePixel, System.Drawing.Color actualPixel)
        {
            var deltaA = Math.Abs(baselinePixel.A - actualPixel.A);
            var deltaR = Math.Abs(baselinePixel.R - actualPixel.R);
            var deltaG = Math.Abs(baselinePixel.G - actualPixel.G);
            var deltaB = Math.Abs(baselinePixel.B - actualPixel.B);
            var max = Math.Max(Math.Max(deltaA, deltaR), Math.Max(deltaG, deltaB));
            var total = deltaA + deltaR + deltaG + deltaB;

            return new PixelDelta(max, total);
        }
    }
}
