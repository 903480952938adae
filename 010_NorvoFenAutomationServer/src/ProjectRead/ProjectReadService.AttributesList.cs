/*
 * Lists attributes of a project opened read-only, filtered by a parsed scope and an optional page,
 * and returns them as sorted AttributeInfo records together with project info, the scope used and
 * the page.
 */
#nullable enable

using System;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    public AttributesListResult ListAttributes(
        string projectPath,
        string scope = "all",
        int? pageId = null,
        bool includeTemplateAttributes = true)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var parsedScope = ParseAttributeListScope(scope, nameof(scope));
            WebPage? page = null;
            // The page is resolved only when pageId is given, and an unknown page throws before
            // any listing.
            if (pageId.HasValue)
            {
                page = GetPageOrProjectFolder(project, pageId.Value, nameof(pageId));
            }

            // Sorting is by scope name, then page ID with null counted as 0, then name ignoring
            // case, so within one scope global entries come before page entries.
            var attributes = GetAttributesForList(project, parsedScope, page, includeTemplateAttributes)
                .Select(attribute => ToAttributeInfo(attribute, GetAttributeListSource(attribute)))
                .OrderBy(attribute => attribute.Scope, StringComparer.OrdinalIgnoreCase)
                .ThenBy(attribute => attribute.PageId ?? 0)
                .ThenBy(attribute => attribute.Name, StringComparer.OrdinalIgnoreCase)
                .ToList();

            return new AttributesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_attributes_list",
                    "Use this result to inspect persisted global/page attributes and optional template attributes before changing rendering-related metadata.",
                    new[]
                    {
                        "Use id for zp_attribute_update or zp_attribute_delete.",
                        "Use zp_page_effective_attributes_get when inheritance and template fallback for one page matter.",
                    },
                    new[] { "zp_attribute_create", "zp_attribute_update", "zp_attribute_delete", "zp_page_effective_attributes_get", "zp_pages_list", "zp_usage_guide" },
                    new[] { "Template attributes are read-only and have id=0.", "scope=page without pageId lists persisted page attributes for all pages; it does not expand inheritance." },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                parsedScope.ToString(),
                page is null ? null : ToPageInfo(page),
                includeTemplateAttributes,
                attributes.Count,
                attributes);
        });
    }
}
