/*
 * Builds one view-model row per page attribute of the current project, pairing the attribute's ID,
 * display name and value with its page's ID, name and tree path, or zero and empty strings without
 * a page.
 */
namespace NorvoFen.Main.Attributes.AttributeOverwrites;

using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public static class AttributeOverwriteViewModelHelper
{
    public static List<AttributeOverwriteViewModel> GetDataSource()
    {
        var wp = AppHost.MainHost.Instance.Project;
        var webAttributeManager = wp.AttributeManager;
        var allPageAttributes = webAttributeManager.GetAllPageAttributes();

        // Caches pages already found, so attributes sharing a PageID reuse the first page object
        // instead of reading attr.Page again.
        var allPages = new List<WebPage>();

        List<AttributeOverwriteViewModel> result = new();

        foreach (var attr in allPageAttributes)
        {
            WebPage? page = allPages.FirstOrDefault(p => p.ID == attr.PageID);
            if (page is null)
            {
                page = attr.Page;
                // Null pages aren't cached, so later attributes with that PageID read attr.Page
                // anew.
                if (page is not null)
                {
                    allPages.Add(page);
                }
            }

            var attrOverwrite = new AttributeOverwriteViewModel
            {
                AttributeId = attr.ID,
                AttributeName = attr.UINameIntelligent,
                AttributeValue = attr.Value,
                PageId = page?.ID ?? 0,
                PageName = page?.Name ?? string.Empty,
                PageHierarchy = page?.TreePath ?? string.Empty,
            };

            result.Add(attrOverwrite);
        }

        return result;
    }
}
