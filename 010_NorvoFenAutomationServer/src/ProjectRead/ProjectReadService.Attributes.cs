/*
 * Creates, updates and permanently deletes persisted global and page attributes of a project, and
 * holds the scope parsing, lookup and name-uniqueness helpers that these operations and the
 * attribute listing share. Each write opens the project for writing, checks scope, page and name
 * before touching storage, and validates and stores the attribute only when something was set or
 * changed. Template attributes cannot be written, because GetPersistedAttribute rejects them.
 * Every write ends in CreateAttributeMutationResult, which marks all pages dirty whenever a change
 * happened and derives the preview-smoke flag from the collected warnings.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Scope decides where the attribute lives: global attributes get PageID 0, and page attributes
    /// need a pageId that must resolve to a page or project folder.
    /// </summary>
    public AttributeMutationResult CreateAttribute(
        string projectPath,
        string scope,
        string name,
        string? value = null,
        int? pageId = null,
        string? categoryName = null,
        string? uiName = null,
        bool entail = true)
    {
        return OpenProject(projectPath, ReadOnlyMode.None, (project, resolvedProjectPath) =>
        {
            var attributeScope = ParseAttributeWriteScope(scope, nameof(scope));
            var attributeName = NormalizeRequired(name, nameof(name));
            // The throw inside the null-coalescing expression rejects scope=page without pageId
            // before any lookup or name check takes place.
            var page = attributeScope == ProjectReadService.AutomationAttributeWriteScope.Page
                ? GetPageOrProjectFolder(project, pageId ?? throw new ArgumentException("Für scope=page muss pageId angegeben werden.", nameof(pageId)), nameof(pageId))
                : null;
            var pageIdOrNull = page?.ID ?? 0;

            // The name is checked before the attribute is built; with currentAttributeId 0, any
            // existing attribute of that name in the same place is a conflict.
            EnsureAttributeNameAvailable(project, attributeName, pageIdOrNull, 0);

            // The constructor is chosen by scope, with the page-based one used for page attributes
            // and the project-based one for global attributes.
            var attribute = page is null
                ? new WebAttribute(project)
                : new WebAttribute(page);

            attribute.Name = attributeName;
            attribute.Value = value;
            attribute.PageID = pageIdOrNull;
            attribute.Entail = entail;

            // A null categoryName keeps whatever the constructor set; a supplied one passes
            // through NormalizeOptionalCategoryName, which uses the standard category name when
            // the normalized text is null.
            if (categoryName is not null)
            {
                attribute.CategoryName = NormalizeOptionalCategoryName(categoryName);
            }

            if (uiName is not null)
            {
                attribute.UIName = NormalizeOptionalText(uiName);
            }

            attribute.Validate(true);
            attribute.Store(CreateStoreInformation());

            var warnings = new List<string>();
            // HTML guidance warnings are collected before the result is built, because
            // CreateAttributeMutationResult reads them to decide whether a preview smoke check is
            // required.
            AddHtmlMutationGuidanceWarnings(warnings, value);
            return CreateAttributeMutationResult(
                project,
                resolvedProjectPath,
                toolName: "zp_attribute_create",
                operation: "create_attribute",
                changed: true,
                changedFields: new[] { nameof(WebAttribute.Name), nameof(WebAttribute.Value), "Scope", nameof(WebAttribute.CategoryName), nameof(WebAttribute.UIName), nameof(WebAttribute.Entail) },
                warnings: warnings,
                attribute: attribute,
                deletedAttribute: null,
                usageHint: "The requested project/page attribute was created.",
                readOnly: false);
        });
    }

    /// <summary>
    /// Null arguments leave the corresponding field as it is; clearValue and clearUiName explicitly
    /// set a field to null and take precedence over value and uiName.
    /// </summary>
    public AttributeMutationResult UpdateAttribute(
        string projectPath,
        int attributeId,
        string? name = null,
        string? value = null,
        string? categoryName = null,
        string? uiName = null,
        bool? entail = null,
        string? scope = null,
        int? pageId = null,
        bool clearValue = false,
        bool clearUiName = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.None, (project, resolvedProjectPath) =>
        {
            var attribute = GetPersistedAttribute(project, attributeId, nameof(attributeId));
            var changedFields = new List<string>();

            // The target page starts at the attribute's current page, so passing neither scope nor
            // pageId keeps the attribute where it is.
            var targetPageId = attribute.PageID;
            if (scope is not null)
            {
                var parsedScope = ParseAttributeWriteScope(scope, nameof(scope));
                // An explicit scope wins: scope=global moves the attribute to PageID 0 and ignores
                // any pageId, while scope=page requires pageId and throws without it.
                targetPageId = parsedScope == ProjectReadService.AutomationAttributeWriteScope.Page
                    ? GetPageOrProjectFolder(project, pageId ?? throw new ArgumentException("Für scope=page muss pageId angegeben werden.", nameof(pageId)), nameof(pageId)).ID
                    : 0;
            }
            else if (pageId.HasValue)
            {
                // Without a scope, a pageId alone moves the attribute to that page, even if it is
                // currently global.
                targetPageId = GetPageOrProjectFolder(project, pageId.Value, nameof(pageId)).ID;
            }

            // The page move is applied before the name check, so the uniqueness test below runs
            // against the attribute's new location.
            if (attribute.PageID != targetPageId)
            {
                attribute.PageID = targetPageId;
                changedFields.Add("PageID");
            }

            if (name is not null)
            {
                var normalizedName = NormalizeRequired(name, nameof(name));
                if (!string.Equals(attribute.Name, normalizedName, StringComparison.Ordinal))
                {
                    // Own ID is passed so the attribute does not conflict with itself; only a
                    // different attribute with the same name at the target location throws.
                    EnsureAttributeNameAvailable(project, normalizedName, attribute.PageID, attribute.ID);
                    attribute.Name = normalizedName;
                    changedFields.Add(nameof(WebAttribute.Name));
                }
            }
            else if (changedFields.Contains("PageID"))
            {
                // A move without a rename still has to re-check the existing name at the new
                // location; for example, moving page attribute 7 to global throws if a global
                // attribute of that name exists, before anything is stored.
                EnsureAttributeNameAvailable(project, NormalizeRequired(attribute.Name ?? string.Empty, nameof(attributeId)), attribute.PageID, attribute.ID);
            }

            // clearValue is checked first, so a value passed alongside it is ignored and only a
            // currently non-null value counts as a change.
            if (clearValue)
            {
                if (attribute.Value is not null)
                {
                    attribute.Value = null;
                    changedFields.Add(nameof(WebAttribute.Value));
                }
            }
            else if (value is not null && attribute.Value != value)
            {
                attribute.Value = value;
                changedFields.Add(nameof(WebAttribute.Value));
            }

            // The category name is compared ordinally after normalization, so a differently cased
            // name counts as a change.
            if (categoryName is not null)
            {
                var normalizedCategoryName = NormalizeOptionalCategoryName(categoryName);
                if (!string.Equals(attribute.CategoryName, normalizedCategoryName, StringComparison.Ordinal))
                {
                    attribute.CategoryName = normalizedCategoryName;
                    changedFields.Add(nameof(WebAttribute.CategoryName));
                }
            }

            // Same precedence as for Value: clearing wins over a supplied uiName.
            if (clearUiName)
            {
                if (attribute.UIName is not null)
                {
                    attribute.UIName = null;
                    changedFields.Add(nameof(WebAttribute.UIName));
                }
            }
            else if (uiName is not null)
            {
                var normalizedUiName = NormalizeOptionalText(uiName);
                if (!string.Equals(attribute.UIName, normalizedUiName, StringComparison.Ordinal))
                {
                    attribute.UIName = normalizedUiName;
                    changedFields.Add(nameof(WebAttribute.UIName));
                }
            }

            if (entail.HasValue && attribute.Entail != entail.Value)
            {
                attribute.Entail = entail.Value;
                changedFields.Add(nameof(WebAttribute.Entail));
            }

            // Storing happens only once, after all fields are applied, and validation runs on the
            // combined state rather than per field.
            if (changedFields.Count > 0)
            {
                attribute.Validate(true);
                attribute.Store(CreateStoreInformation());
            }

            var warnings = new List<string>();
            // HTML guidance is given only when the value really changed, and it is checked against
            // the stored value after the update.
            if (changedFields.Contains(nameof(WebAttribute.Value)))
            {
                AddHtmlMutationGuidanceWarnings(warnings, attribute.Value);
            }

            return CreateAttributeMutationResult(
                project,
                resolvedProjectPath,
                toolName: "zp_attribute_update",
                operation: "update_attribute",
                changed: changedFields.Count > 0,
                changedFields: changedFields.Distinct(StringComparer.Ordinal).ToArray(),
                warnings: warnings,
                attribute: attribute,
                deletedAttribute: null,
                usageHint: "The requested project/page attribute was updated.",
                readOnly: false);
        });
    }

    public AttributeMutationResult DeleteAttribute(string projectPath, int attributeId, bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.None, (project, resolvedProjectPath) =>
        {
            // Without confirmation the call throws before the attribute is even looked up.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Attribut-Löschung ist dauerhaft. Setzen Sie confirmPermanentDelete=true, wenn das Attribut wirklich gelöscht werden soll.");
            }

            var attribute = GetPersistedAttribute(project, attributeId, nameof(attributeId));
            // The info record, including its list source, is built before Delete so the result can
            // still describe the removed attribute.
            var deletedInfo = ToAttributeInfo(attribute, GetAttributeListSource(attribute));
            attribute.Delete(CreateStoreInformation());

            // Deletion reports changed=true, which in turn marks all pages dirty in
            // CreateAttributeMutationResult.
            return CreateAttributeMutationResult(
                project,
                resolvedProjectPath,
                toolName: "zp_attribute_delete",
                operation: "delete_attribute",
                changed: true,
                changedFields: new[] { "Attribute" },
                warnings: new List<string>(),
                attribute: null,
                deletedAttribute: deletedInfo,
                usageHint: "The requested persisted project/page attribute was permanently deleted.",
                readOnly: false);
        });
    }


    /// <summary>
    /// Maps case-insensitive aliases onto the three list scopes; anything else throws with a
    /// message listing the canonical values all, global and page.
    /// </summary>
    private static AutomationAttributeListScope ParseAttributeListScope(string value, string parameterName)
    {
        var normalized = NormalizeRequired(value, parameterName);
        if (normalized.EqualsNoCase("all") || normalized.EqualsNoCase("any") || normalized.EqualsNoCase("both"))
        {
            return AutomationAttributeListScope.All;
        }

        if (normalized.EqualsNoCase("global") || normalized.EqualsNoCase("project") || normalized.EqualsNoCase("project-global"))
        {
            return AutomationAttributeListScope.Global;
        }

        if (normalized.EqualsNoCase("page") || normalized.EqualsNoCase("pages") || normalized.EqualsNoCase("page-local"))
        {
            return AutomationAttributeListScope.Page;
        }

        throw new ArgumentException($"Der Wert „{value}“ ist kein gültiger Attribut-Scope. Erlaubt: all, global, page.", parameterName);
    }


    /// <summary>
    /// Resolves the attributes for a listing; a concrete page narrows scope All to Page, so passing
    /// pageId with scope=all returns only that page's attributes.
    /// </summary>
    private static IReadOnlyList<WebAttribute> GetAttributesForList(
        WebProject project,
        AutomationAttributeListScope scope,
        WebPage? page,
        bool includeTemplateAttributes)
    {
        if (page is not null && scope == AutomationAttributeListScope.All)
        {
            scope = AutomationAttributeListScope.Page;
        }

        return scope switch
        {
            AutomationAttributeListScope.All => GetGlobalAttributesForList(project, includeTemplateAttributes)
                .Concat(project.AttributeManager.GetAllPageAttributes())
                .ToList(),
            AutomationAttributeListScope.Global => GetGlobalAttributesForList(project, includeTemplateAttributes),
            AutomationAttributeListScope.Page => page is null
                ? project.AttributeManager.GetAllPageAttributes().ToList()
                : project.AttributeManager.GetAttributes(page),
            _ => throw new ApplicationException($"Unknown attribute list scope „{scope}“."),
        };
    }


    /// <summary>
    /// The template flag switches between the persisted global attributes and the manager's
    /// cumulated effective attributes, which the listing treats as including template attributes.
    /// </summary>
    private static IReadOnlyList<WebAttribute> GetGlobalAttributesForList(WebProject project, bool includeTemplateAttributes)
    {
        if (!includeTemplateAttributes)
        {
            return project.AttributeManager.GetAttributes();
        }

        return project.AttributeManager.GetAllCumulatedEffectiveAttributes();
    }


    /// <summary>
    /// Returns only persisted, writable attributes: IDs of 0 or below are rejected up front, an
    /// unknown ID throws, and a found template attribute throws as read-only.
    /// </summary>
    private static WebAttribute GetPersistedAttribute(WebProject project, int attributeId, string parameterName)
    {
        if (attributeId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, attributeId, "Eine gültige Attribut-ID muss größer als 0 sein. Template-Attribute sind read-only und haben keine persistierte ID.");
        }

        var attribute = project.AttributeManager.GetAttributeByID(attributeId)
            ?? throw new InvalidOperationException($"Das Attribut mit ID {attributeId} wurde nicht gefunden.");

        if (attribute.IsTemplateAttribute)
        {
            throw new InvalidOperationException("Template-Attribute sind read-only. Legen Sie ein globales oder seitenbezogenes Projektattribut an, um einen Template-Wert zu überschreiben.");
        }

        return attribute;
    }


    /// <summary>
    /// Throws when an attribute of this name already exists in the same place, meaning the page
    /// given by pageId or the global attributes when pageId is 0 or below; a match whose ID equals
    /// currentAttributeId is allowed.
    /// </summary>
    private static void EnsureAttributeNameAvailable(WebProject project, string name, int pageId, int currentAttributeId)
    {
        // A positive pageId is resolved again here, so an unknown page fails even when the caller
        // already resolved it.
        var existing = pageId > 0
            ? project.AttributeManager.GetAttributeByName(
                GetPageOrProjectFolder(project, pageId, "pageId"),
                name,
                AttributeSearchMode.Page_Attribute,
                false)
            : project.AttributeManager.GetAttributeByName(name, AttributeSearchMode.Page_Attribute, false);

        if (existing is not null && existing.ID != currentAttributeId)
        {
            var location = pageId > 0 ? $"Seite {pageId}" : "globalen Attributen";
            throw new InvalidOperationException($"Ein Attribut mit Name „{name}“ existiert bereits bei {location}.");
        }
    }


    /// <summary>
    /// Write scopes accept fewer aliases than list scopes: there is no all, any, both or pages, so
    /// an attribute is written either globally or to one page.
    /// </summary>
    private static AutomationAttributeWriteScope ParseAttributeWriteScope(string value, string parameterName)
    {
        var normalized = NormalizeRequired(value, parameterName);
        if (normalized.EqualsNoCase("global") || normalized.EqualsNoCase("project") || normalized.EqualsNoCase("project-global"))
        {
            return AutomationAttributeWriteScope.Global;
        }

        if (normalized.EqualsNoCase("page") || normalized.EqualsNoCase("page-local"))
        {
            return AutomationAttributeWriteScope.Page;
        }

        throw new ArgumentException($"Der Wert „{value}“ ist kein gültiger Attribut-Schreib-Scope. Erlaubt: global, page.", parameterName);
    }


    /// <summary>
    /// Makes an empty category fall back to the attribute's standard category name whenever
    /// NormalizeOptionalText yields null.
    /// </summary>
    private static string? NormalizeOptionalCategoryName(string? value)
    {
        return NormalizeOptionalText(value) ?? WebAttribute.StandardCategoryName;
    }


    /// <summary>
    /// Builds the result for all three attribute writes and, when changed is true, marks every page
    /// dirty instead of only the pages that use the attribute.
    /// </summary>
    private static AttributeMutationResult CreateAttributeMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        WebAttribute? attribute,
        AttributeInfo? deletedAttribute,
        string usageHint,
        bool readOnly = false)
    {
        // The warnings are copied into a new list because the dirty-marking call receives it and
        // may add entries to it, and the final result reports that list.
        var warningList = warnings.ToList();
        var refresh = changed
            ? MarkAllPagesDirtyForAutomation(
                project,
                reason: "Projekt-/Seitenattribute wurden per AutomationServer geändert.",
                warnings: warningList,
                requiresPreviewSmoke: RequiresPreviewSmokeFromWarnings(warningList))
            : null;

        return new AttributeMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[]
                {
                    "Call zp_attributes_list to refresh persisted attribute IDs.",
                    "Call zp_page_effective_attributes_get to verify page-level inheritance and effective values.",
                },
                new[] { "zp_attributes_list", "zp_page_effective_attributes_get", "zp_pages_list", "zp_usage_guide" },
                new[] { "Template attributes are read-only; create project/page attributes to override them.", "Attribute changes affect rendering but do not build or publish output automatically." },
                readOnly),
            new AutomationMutationInfo(operation, changed, changedFields, warningList, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            attribute is null ? null : ToAttributeInfo(attribute, GetAttributeListSource(attribute)),
            deletedAttribute);
    }
}
