/*
 * Plans and applies bulk creates and updates of project attributes, read either from JSON text or
 * from a CSV file. Arguments are checked by ValidateBulkAttributeArguments, and
 * LoadBulkAttributeInput turns the source into numbered input rows that may already carry parse
 * errors. Those rows then go either to ValidateBulkAttributeRows for a dry run with duplicate-key
 * detection, or to ApplyBulkAttributeRows, which re-plans each row against the project and stores
 * the changes. Both paths end in CreateBulkAttributeValidationSet, which builds counts over every
 * row but returns at most maxChanges row results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead
{
    public sealed partial class ProjectReadService
    {
        #region bulk attribute helpers

        /// <summary>
        /// Dry run: nothing is stored, so the applied count passed on is always 0.
        /// </summary>
        private static BulkAttributeValidationSet ValidateBulkAttributeRows(
            WebProject project,
            IReadOnlyList<BulkAttributeInputRow> input,
            string inputFormat,
            int maxChanges)
        {
            // Rows whose scope or name cannot be parsed get a null key and are left out of the
            // grouping. Keys are compared ignoring case, so "global|0|Color" and "global|0|color"
            // collide. Every row in a colliding group is marked, not only the later ones; for
            // example, rows 2 and 5 sharing a key give {2, 5}.
            var duplicateRowNumbers = input
                .Select(row => new { Row = row, Key = CreateBulkAttributeDuplicateKey(row) })
                .Where(pair => pair.Key != null)
                .GroupBy(pair => pair.Key!, StringComparer.OrdinalIgnoreCase)
                .Where(group => group.Count() > 1)
                .SelectMany(group => group.Select(pair => pair.Row.RowNumber))
                .ToHashSet();

            var changes = new List<BulkAttributeChangeInfo>();
            var warnings = new List<string>();
            // Empty input is not an error: the result has zero counts plus this warning.
            if (input.Count is 0)
            {
                warnings.Add("Die Eingabe enthält keine Datenzeilen.");
            }

            foreach (var row in input)
            {
                changes.Add(ValidateBulkAttributeRow(project, row, duplicateRowNumbers.Contains(row.RowNumber)));
            }

            // Exactly 10000 rows is the largest batch allowed, because EnsureBulkAttributeRowCount
            // already threw for anything larger during loading.
            if (input.Count == 10000)
            {
                warnings.Add("Die Eingabe enthält 10000 Zeilen; größere Batches werden abgelehnt.");
            }

            return CreateBulkAttributeValidationSet(inputFormat, changes, warnings, maxChanges, 0);
        }

        /// <summary>
        /// Each row is re-planned against the project as it stands when that row is reached.
        /// Duplicate keys are not flagged on this path.
        /// </summary>
        private static BulkAttributeValidationSet ApplyBulkAttributeRows(
            WebProject project,
            IReadOnlyList<BulkAttributeInputRow> input,
            string inputFormat,
            int maxChanges)
        {
            var allChanges = new List<BulkAttributeChangeInfo>();
            var warnings = new List<string>();
            var appliedCount = 0;

            foreach (var row in input)
            {
                var planned = ValidateBulkAttributeRow(project, row, false);
                // Invalid and unchanged rows are recorded as planned and never touch the project.
                if (!planned.Valid || planned.Action == "no_change")
                {
                    allChanges.Add(planned);
                    continue;
                }

                var applied = ApplyBulkAttributeRow(project, row, planned);
                // A row counts as applied only if at least one field was actually written.
                if (applied.ChangedFields.Count > 0)
                {
                    appliedCount++;
                }

                allChanges.Add(applied);
            }

            return CreateBulkAttributeValidationSet(inputFormat, allChanges, warnings, maxChanges, appliedCount);
        }

        /// <summary>
        /// Collects every problem for the row instead of stopping at the first one. Parse errors
        /// from loading come first, then scope, name, value, page and duplicate errors.
        /// </summary>
        private static BulkAttributeChangeInfo ValidateBulkAttributeRow(WebProject project, BulkAttributeInputRow row, bool duplicate)
        {
            var errors = new List<string>();
            var warnings = new List<string>();
            var normalizedScope = default(string);
            var normalizedName = default(string);
            var normalizedPageId = row.PageId;
            var scopeObject = default(WebPage);
            var existing = default(WebAttribute);
            var changedFields = new List<string>();

            errors.AddRange(row.Errors);
            try
            {
                // The scope is turned into a lowercase string so it can be compared with "page"
                // below. A parse failure becomes a row error through the exception message.
                normalizedScope = ParseAttributeWriteScope(row.Scope ?? string.Empty, "scope").ToString().ToLowerInvariant();
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }

            try
            {
                normalizedName = NormalizeRequired(row.Name ?? string.Empty, "name");
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }

            // A null value is an error, but an empty string is accepted and stored as an empty
            // value.
            if (row.Value is null)
            {
                errors.Add("value muss angegeben werden. Verwenden Sie eine leere Zeichenfolge, wenn ein leerer Wert gespeichert werden soll.");
            }

            // Only page scope uses a page id. For every other scope the id is cleared, so it does
            // not appear in the result and the lookup below runs with a null scopeObject.
            if (normalizedScope == "page")
            {
                if (normalizedPageId is null)
                {
                    errors.Add("Für scope=page muss page_id/pageId angegeben werden.");
                }
                else
                {
                    try
                    {
                        scopeObject = GetPageOrProjectFolder(project, normalizedPageId.Value, "page_id");
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex.Message);
                    }
                }
            }
            else
            {
                normalizedPageId = null;
            }

            if (duplicate)
            {
                errors.Add("Die Eingabe enthält mehrere Zeilen für denselben Scope/Page/Name-Zielschlüssel.");
            }

            // The diff against the stored attribute runs only for rows without errors, so error
            // rows never report changed fields.
            if (errors.Count == 0 && normalizedName is not null)
            {
                existing = FindPersistedAttributeByName(project, scopeObject, normalizedName);
                if (existing is null)
                {
                    // A new attribute reports all six fields as changed, matching what
                    // ApplyBulkAttributeRow lists on create.
                    changedFields.AddRange(["Name", "Value", "Scope", "CategoryName", "UIName", "Entail"]);
                }
                else
                {
                    // Value is always compared, using exact string equality. The optional fields
                    // below are compared only when given, because null means "keep the stored
                    // value".
                    if (existing.Value != row.Value)
                    {
                        changedFields.Add("Value");
                    }

                    // The comparison uses the same normalization that ApplyBulkAttributeRow
                    // writes, so input that normalizes to the stored text counts as unchanged.
                    if (row.CategoryName is not null && !string.Equals(existing.CategoryName, NormalizeOptionalCategoryName(row.CategoryName), StringComparison.Ordinal))
                    {
                        changedFields.Add("CategoryName");
                    }

                    if (row.UiName is not null && !string.Equals(existing.UIName, NormalizeOptionalText(row.UiName), StringComparison.Ordinal))
                    {
                        changedFields.Add("UIName");
                    }

                    if (row.Entail.HasValue && existing.Entail != row.Entail.Value)
                    {
                        changedFields.Add("Entail");
                    }
                }
            }

            // Errors take precedence over create, and create over update. An existing attribute
            // with no differing fields becomes no_change.
            var plannedAction = errors.Count > 0
                ? "error"
                : existing is null
                    ? "create"
                    : changedFields.Count == 0 ? "no_change" : "update";
            // Normalized scope and name are used when parsing succeeded; otherwise the raw input
            // is echoed, so error rows still show what was sent.
            return new BulkAttributeChangeInfo(
                row.RowNumber,
                normalizedScope ?? row.Scope,
                normalizedPageId,
                normalizedName ?? row.Name,
                row.Value,
                row.CategoryName,
                row.UiName,
                row.Entail,
                errors.Count == 0,
                plannedAction,
                existing?.ID,
                changedFields.Distinct(StringComparer.Ordinal).ToArray(),
                existing is null ? null : ToAttributeInfo(existing, GetAttributeListSource(existing)),
                errors,
                warnings);
        }

        /// <summary>
        /// Scope, page and existing attribute are resolved again instead of being reused from the
        /// plan. An exception from these calls, EnsureAttributeNameAvailable, Validate or Store is
        /// not caught by ApplyBulkAttributeRows, and rows stored before it stay stored.
        /// </summary>
        private static BulkAttributeChangeInfo ApplyBulkAttributeRow(WebProject project, BulkAttributeInputRow row, BulkAttributeChangeInfo planned)
        {
            var scope = ParseAttributeWriteScope(planned.Scope, "scope");
            // PageId is present for every valid page-scope plan, because ValidateBulkAttributeRow
            // reports an error when it is missing.
            var scopeObject = scope == AutomationAttributeWriteScope.Page ? GetPageOrProjectFolder(project, planned.PageId!.Value, "page_id") : null;
            // Attributes outside page scope are stored with PageID 0.
            var pageId = scopeObject?.ID ?? 0;
            var existing = FindPersistedAttributeByName(project, scopeObject, planned.Name!);
            var changedFields = new List<string>();
            if (existing is null)
            {
                EnsureAttributeNameAvailable(project, planned.Name!, pageId, 0);
                // The new attribute is owned by the page or folder for page scope, and by the
                // project otherwise.
                existing = scopeObject is null ? new WebAttribute(project) : new WebAttribute(scopeObject);
                existing.Name = planned.Name!;
                existing.Value = planned.Value ?? string.Empty;
                existing.PageID = pageId;
                // Entail defaults to true when the input leaves it out.
                existing.Entail = planned.Entail ?? true;
                if (planned.CategoryName is not null)
                {
                    existing.CategoryName = NormalizeOptionalCategoryName(planned.CategoryName);
                }

                if (planned.UiName is not null)
                {
                    existing.UIName = NormalizeOptionalText(planned.UiName);
                }

                changedFields.AddRange(["Name", "Value", "Scope", "CategoryName", "UIName", "Entail"]);
            }
            else
            {
                // Null is stored as an empty string. Rows with a null value never get here,
                // because validation rejects them.
                if (existing.Value != planned.Value)
                {
                    existing.Value = planned.Value ?? string.Empty;
                    changedFields.Add("Value");
                }

                // Optional fields are written only when given and only when the normalized text
                // differs from the stored one.
                if (planned.CategoryName is not null)
                {
                    var normalized = NormalizeOptionalCategoryName(planned.CategoryName);
                    if (!string.Equals(existing.CategoryName, normalized, StringComparison.Ordinal))
                    {
                        existing.CategoryName = normalized;
                        changedFields.Add("CategoryName");
                    }
                }

                if (planned.UiName is not null)
                {
                    var normalized = NormalizeOptionalText(planned.UiName);
                    if (!string.Equals(existing.UIName, normalized, StringComparison.Ordinal))
                    {
                        existing.UIName = normalized;
                        changedFields.Add("UIName");
                    }
                }

                if (planned.Entail is not null && existing.Entail != planned.Entail.Value)
                {
                    existing.Entail = planned.Entail.Value;
                    changedFields.Add("Entail");
                }
            }

            // Validate and Store run only if something changed, so unchanged rows cause no write.
            if (changedFields.Count > 0)
            {
                existing.Validate(true);
                existing.Store(CreateStoreInformation());
            }

            // A planned create stays create. Otherwise the action is recomputed from the fields
            // actually written, which can differ from the plan.
            var action = planned.Action == "create" ? "create" : changedFields.Count == 0 ? "no_change" : "update";
            // The with-expression keeps the row number, inputs and errors from the plan. The
            // "Angewendet." warning is added only when fields were written.
            return planned with
            {
                Action = action,
                ExistingAttributeId = existing.ID,
                ChangedFields = changedFields.Distinct(StringComparer.Ordinal).ToArray(),
                Attribute = ToAttributeInfo(existing, GetAttributeListSource(existing)),
                Warnings = changedFields.Count is 0 ? planned.Warnings : planned.Warnings.Concat(["Angewendet."]).ToArray()
            };
        }

        /// <summary>
        /// All counts cover every row, but only the first maxChanges rows are returned. For
        /// example, 250 rows with maxChanges 100 return 100 rows, and the flag after
        /// returned.Length is true.
        /// </summary>
        private static BulkAttributeValidationSet CreateBulkAttributeValidationSet(
            string inputFormat,
            IReadOnlyList<BulkAttributeChangeInfo> allChanges,
            IReadOnlyList<string> warnings,
            int maxChanges,
            int appliedCount)
        {
            var returned = allChanges.Take(maxChanges).ToArray();
            // Duplicate rows are found by the text "mehrere Zeilen" in the error message set by
            // ValidateBulkAttributeRow, so that count changes if the message is reworded.
            var duplicateRowCount = allChanges.Count(change => change.Errors.Any(error => error.Contains("mehrere Zeilen", StringComparison.OrdinalIgnoreCase)));
            var summary = new BulkAttributesSummaryInfo(
                inputFormat,
                allChanges.Count,
                allChanges.Count(change => change.Valid),
                allChanges.Count(change => !change.Valid),
                allChanges.Count(change => change.Action == "create"),
                allChanges.Count(change => change.Action == "update"),
                allChanges.Count(change => change.Action == "no_change"),
                appliedCount,
                duplicateRowCount,
                returned.Length,
                allChanges.Count > returned.Length,
                maxChanges);
            return new BulkAttributeValidationSet(summary, returned, warnings);
        }

        private static void ValidateBulkAttributeArguments(string? changesJson, string? changesCsvPath, string csvDelimiter, int maxChanges)
        {
            // The equality is true when both sources are blank or both are filled, and either case
            // is rejected.
            if (string.IsNullOrWhiteSpace(changesJson) == string.IsNullOrWhiteSpace(changesCsvPath))
            {
                throw new ArgumentException("Geben Sie genau eine Quelle an: changesJson oder changesCsvPath.");
            }

            if (string.IsNullOrEmpty(csvDelimiter) || csvDelimiter.Length != 1)
            {
                throw new ArgumentException("csvDelimiter muss genau ein Zeichen enthalten.", nameof(csvDelimiter));
            }

            // 10000 matches the row limit in EnsureBulkAttributeRowCount.
            if (maxChanges is < 1 or > 10000)
            {
                throw new ArgumentOutOfRangeException(nameof(maxChanges), maxChanges, "maxChanges muss zwischen 1 und 10000 liegen.");
            }
        }

        private static IReadOnlyList<BulkAttributeInputRow> LoadBulkAttributeInput(
            string? changesJson,
            string? changesCsvPath,
            string csvDelimiter,
            out string inputFormat)
        {
            // The JSON source is checked first, so the CSV path is used only when the JSON text is
            // blank.
            if (!string.IsNullOrWhiteSpace(changesJson))
            {
                inputFormat = "json";
                return LoadBulkAttributeJson(changesJson);
            }

            inputFormat = "csv";
            // The path is trimmed and made absolute, so a relative path resolves against the
            // process's current directory.
            var info = new FileInfo(Path.GetFullPath(changesCsvPath!.Trim()));
            if (!info.Exists)
            {
                throw new FileNotFoundException("Die Bulk-Attribut-CSV-Datei wurde nicht gefunden.", info.FullName);
            }

            // The whole file is read into memory, and only the single delimiter character is
            // passed on.
            return LoadBulkAttributeCsv(File.ReadAllText(info.FullName), csvDelimiter[0]);
        }

        private static IReadOnlyList<BulkAttributeInputRow> LoadBulkAttributeJson(string changesJson)
        {
            using var document = JsonDocument.Parse(changesJson);
            var root = document.RootElement;
            // Accepts either a bare array or an object whose "changes" property holds the array.
            if (root.ValueKind is JsonValueKind.Object && root.TryGetProperty("changes", out var changesArray))
            {
                root = changesArray;
            }

            if (root.ValueKind is not JsonValueKind.Array)
            {
                throw new ArgumentException("changesJson muss ein JSON-Array oder ein Objekt mit Array-Eigenschaft changes sein.", nameof(changesJson));
            }

            // Property names match regardless of case. A JSON null literal deserializes to null
            // and is replaced by an empty list.
            var payloads = JsonSerializer.Deserialize<List<BulkAttributeInputPayload>>(root.GetRawText(), new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            }) ?? new List<BulkAttributeInputPayload>();
            // The limit is checked before any rows are built.
            EnsureBulkAttributeRowCount(payloads.Count);

            // Row numbers are the 1-based array positions. When both snake-case and camel-case
            // fields are given, the first-named property wins. JSON rows carry no parse errors.
            return payloads.Select((payload, index) =>
            {
                var rowNumber = index + 1;
                return new BulkAttributeInputRow(
                    rowNumber,
                    payload.Scope,
                    payload.Name,
                    payload.Value,
                    payload.PageId ?? payload.PageIdCamel,
                    payload.CategoryName ?? payload.CategoryNameCamel,
                    payload.UiName ?? payload.UiNameCamel,
                    payload.Entail,
                    Array.Empty<string>());
            }).ToArray();
        }

        /// <summary>
        /// The first parsed row is the header. Columns are matched by normalized header name, not
        /// by position.
        /// </summary>
        private static IReadOnlyList<BulkAttributeInputRow> LoadBulkAttributeCsv(string csvText, char delimiter)
        {
            var rows = ParseCsv(csvText, delimiter);
            if (rows.Count is 0)
            {
                return Array.Empty<BulkAttributeInputRow>();
            }

            // " Page_ID", "page-id" and "PageId" all become "pageid". Headers that are blank after
            // normalization are ignored. Two headers that normalize to the same name make
            // ToDictionary throw.
            var headers = rows[0]
                .Select((name, index) => new { Name = NormalizeBulkAttributeHeader(name), Index = index })
                .Where(header => !string.IsNullOrWhiteSpace(header.Name))
                .ToDictionary(header => header.Name, header => header.Index, StringComparer.OrdinalIgnoreCase);
            var result = new List<BulkAttributeInputRow>();
            foreach (var cells in rows.Skip(1))
            {
                // Rows whose cells are all blank are skipped and use up no row number.
                if (cells.All(string.IsNullOrWhiteSpace))
                {
                    continue;
                }

                // A missing column, or a row too short to reach it, yields null, which means the
                // field was not provided.
                string? Cell(string name)
                    => headers.TryGetValue(name, out var index) && index >= 0 && index < cells.Count ? cells[index] : null;

                // Row numbers count kept data rows, not file lines. For example, a header, a blank
                // line and one data line give row number 1.
                var rowNumber = result.Count + 1;
                // The int and bool parsers add errors to this list, and ValidateBulkAttributeRow
                // copies them into the row's errors.
                var errors = new List<string>();
                result.Add(new BulkAttributeInputRow(
                    rowNumber,
                    Cell("scope"),
                    Cell("name"),
                    Cell("value"),
                    ParseNullableInt(Cell("pageid"), "page_id", rowNumber, errors),
                    Cell("categoryname"),
                    Cell("uiname"),
                    ParseNullableBool(Cell("entail"), "entail", rowNumber, errors),
                    errors));
            }

            // Unlike the JSON path, the limit is checked only after every row has been parsed.
            EnsureBulkAttributeRowCount(result.Count);
            return result;
        }

        /// <summary>
        /// A single-pass parser that tracks whether it is inside quotes and builds the current cell
        /// and the current row.
        /// </summary>
        private static List<IReadOnlyList<string>> ParseCsv(string csvText, char delimiter)
        {
            var rows = new List<IReadOnlyList<string>>();
            var currentRow = new List<string>();
            var current = new StringBuilder();
            var inQuotes = false;
            for (var i = 0; i < csvText.Length; i++)
            {
                var c = csvText[i];
                if (inQuotes)
                {
                    // Inside quotes, a doubled quote adds one literal quote and a single quote
                    // closes quoting. Delimiters and line breaks inside quotes are kept as text.
                    if (c == '"')
                    {
                        if (i + 1 < csvText.Length && csvText[i + 1] == '"')
                        {
                            current.Append('"');
                            i++;
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        current.Append(c);
                    }

                    continue;
                }

                // A quote outside quotes starts quoting even in the middle of a field, and the
                // quote characters are dropped. For example, with a comma delimiter, ab"c,d"e
                // yields the single cell abc,de.
                if (c == '"')
                {
                    inQuotes = true;
                    continue;
                }

                if (c == delimiter)
                {
                    currentRow.Add(current.ToString());
                    current.Clear();
                    continue;
                }

                // CRLF, a lone CR or a lone LF each end the row. The extra LF of a CRLF is skipped
                // so that no empty row appears.
                if (c is '\r' or '\n')
                {
                    if (c == '\r' && i + 1 < csvText.Length && csvText[i + 1] == '\n')
                    {
                        i++;
                    }

                    currentRow.Add(current.ToString());
                    current.Clear();
                    rows.Add(currentRow);
                    currentRow = new List<string>();
                    continue;
                }

                current.Append(c);
            }

            // An unclosed quote rejects the whole input instead of silently joining the rest of
            // the file into one cell.
            if (inQuotes)
            {
                throw new FormatException("CSV enthält ein nicht geschlossenes Anführungszeichen.");
            }

            // This adds the last row when the text has no final line break. A trailing line break
            // adds no extra empty row.
            if (current.Length > 0 || currentRow.Count > 0)
            {
                currentRow.Add(current.ToString());
                rows.Add(currentRow);
            }

            return rows;
        }

        private static string NormalizeBulkAttributeHeader(string header)
            => header.Trim().Replace("_", string.Empty).Replace("-", string.Empty).ToLowerInvariant();

        /// <summary>
        /// Blank input means "not provided". Text that does not parse records an error and returns
        /// null, so validation turns the row into an error row.
        /// </summary>
        private static int? ParseNullableInt(string? value, string fieldName, int rowNumber, ICollection<string> errors)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            if (int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }

            // The message carries the row number, because it is later shown among that row's
            // errors.
            errors.Add($"Zeile {rowNumber}: {fieldName} muss eine ganze Zahl sein.");
            return null;
        }

        private static bool? ParseNullableBool(string? value, string fieldName, int rowNumber, ICollection<string> errors)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            var normalized = value.Trim();
            // Accepted words are true, yes, ja or 1 for true, and false, no, nein or 0 for false,
            // after trimming.
            if (normalized.EqualsNoCase("true") || normalized.EqualsNoCase("yes") || normalized.EqualsNoCase("ja") || normalized == "1")
            {
                return true;
            }

            if (normalized.EqualsNoCase("false") || normalized.EqualsNoCase("no") || normalized.EqualsNoCase("nein") || normalized == "0")
            {
                return false;
            }

            errors.Add($"Zeile {rowNumber}: {fieldName} enthält den ungültigen Boolean-Wert „{value}“.");
            return null;
        }

        private static void EnsureBulkAttributeRowCount(int count)
        {
            if (count > 10000)
            {
                throw new InvalidOperationException("Bulk-Attribut-Batches sind auf 10000 Zeilen begrenzt.");
            }
        }

        /// <summary>
        /// The key has the form scope|pageId|name, for example "page|12|Color". Scopes other than
        /// page use 0. Page rows without an id use "?", so two such rows with the same name
        /// collide.
        /// </summary>
        private static string? CreateBulkAttributeDuplicateKey(BulkAttributeInputRow row)
        {
            try
            {
                var scope = ParseAttributeWriteScope(row.Scope ?? string.Empty, "scope");
                var name = NormalizeRequired(row.Name ?? string.Empty, "name");
                var pageId = scope == AutomationAttributeWriteScope.Page ? row.PageId?.ToString(CultureInfo.InvariantCulture) ?? "?" : "0";
                return $"{scope.ToString().ToLowerInvariant()}|{pageId}|{name}";
            }
            catch
            {
                // Rows with an unparseable scope or name get no key. They are reported through
                // their own row errors instead.
                return null;
            }
        }
        #endregion
    }
}
