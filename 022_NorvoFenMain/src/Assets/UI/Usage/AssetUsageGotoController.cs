/*
 * Routes a jump to the place where an asset is used, either to an attribute editing dialog or to a
 * page or article in the main tree. Goto chooses the attribute route whenever an attribute ID or
 * name is present. That route resolves the attribute through the project's AttributeManager on
 * MainHost.Instance, normalizes its name and picks the owning page. It then opens one of four
 * dialogs: inline web project configuration for known setting names, global attributes, project
 * folder editing or page editing. Otherwise a GotoSelectInfo is handed to MainTreeGotoController.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes.GlobalAttributes;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Pages.UI.PageEditing;
using NorvoFen.Main.Pages.UI.ProjectFolderEditing;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Websites.UI.Configuration;

namespace NorvoFen.Main.Assets.UI.Usage
{
    /// <summary>
    /// Describes the target of a usage jump. The attribute fields take precedence over the page and
    /// article fields.
    /// </summary>
    public sealed class AssetUsageGotoInformation
    {
        public int PageID { get; init; }

        public int ArticleID { get; init; }

        public AreaNodeType GotoType { get; init; }

        public int AttributeID { get; init; }

        public string AttributeName { get; init; }
    }

    public static class AssetUsageGotoController
    {
        public static async Task Goto(IModalService modal, AssetUsageGotoInformation information)
        {
            // A positive AttributeID or a non-blank AttributeName selects the attribute route even
            // when PageID is set. For example, {PageID=5, AttributeName="x"} edits attribute x on
            // page 5 rather than selecting page 5 in the tree.
            if (information.AttributeID > 0 ||
                !string.IsNullOrWhiteSpace(information.AttributeName))
            {
                await gotoAttribute(modal, information);
                return;
            }

            gotoPageOrArticle(information);
        }

        private static async Task gotoAttribute(IModalService modal, AssetUsageGotoInformation information)
        {
            MainHost host = MainHost.Instance;
            var project = host.Project;
            // The lookup runs only for a positive ID. With no ID, attribute stays null and the
            // name supplied in information is used instead.
            var attribute = information.AttributeID > 0
                ? project.AttributeManager.GetAttributeByID(information.AttributeID)
                : null;

            // A resolved attribute's own name wins over the supplied name. For example, a supplied
            // name of "Attribut „web_name“" normalizes to web_name.
            string attributeName = normalizeAttributeName(attribute?.Name ?? information.AttributeName);
            // The attribute's own PageID is preferred when positive, otherwise information.PageID
            // is used.
            int pageID = attribute is not null && attribute.PageID > 0
                ? attribute.PageID
                : information.PageID;

            // Only attributes with no page are matched against known global setting names. For
            // example, pageID 0 with "show_breadcrumb" opens the configuration in Breadcrumb mode.
            if (pageID <= 0 && tryGetKnownGlobalSettingsMode(attributeName, out ConfigureWebProjectInlineEditingMode configurationMode))
            {
                var result = await ConfigureWebProjectComponentHelper.ShowInlineWebProjectConfigurationComponent(
                    modal,
                    configurationMode);

                // A cancelled dialog ends the jump with no further action.
                if (result.Cancelled)
                {
                    return;
                }

                result.GetData<ConfigureWebProjectComponentResult>().OpenAdvancedSettingsIfRequested();
                return;
            }

            // A page-less attribute that is not a known setting opens the general global
            // attributes dialog, and the name passed there may be null.
            if (pageID <= 0)
            {
                await GlobalAttributesComponentHelper.ShowGlobalAttributesComponent(modal, attributeName);
                return;
            }

            // The project folder is checked before the page, so an ID that resolves to a folder
            // always opens the folder editor.
            var projectFolder = project.PageManager.GetProjectFolderByID(pageID);

            if (projectFolder is not null)
            {
                await ProjectFolderEditComponentHelper.ShowProjectFolderEditComponent(
                    modal,
                    pageID,
                    StartAtProjectFolderPage.Attributes,
                    attributeName);
                return;
            }

            var page = project.PageManager.GetPageByID(pageID);
            // An ID that matches neither a folder nor a page ends silently.
            if (page is null)
            {
                return;
            }

            await PageEditCentralUiController.EditPage(
                modal,
                pageID,
                StartAtPage.Attributes,
                attributeName);
        }

        private static void gotoPageOrArticle(AssetUsageGotoInformation information)
        {
            // Without a page there is no tree target, so ArticleID and GotoType are ignored.
            if (information.PageID <= 0)
            {
                return;
            }

            MainTreeGotoController.Goto(new GotoSelectInfo
            {
                PageID = information.PageID,
                ID = information.ArticleID,
                Type = information.GotoType
            });
        }

        /// <summary>
        /// Maps a normalized name to an inline configuration mode, checking extra menu, breadcrumb,
        /// search field, footer and website name in that order. The first match wins. Blank or
        /// unknown names return false with mode left at default.
        /// </summary>
        private static bool tryGetKnownGlobalSettingsMode(
            string attributeName,
            out ConfigureWebProjectInlineEditingMode mode)
        {
            mode = default;

            if (string.IsNullOrWhiteSpace(attributeName))
            {
                return false;
            }

            if (isExtraMenuAttribute(attributeName))
            {
                mode = ConfigureWebProjectInlineEditingMode.ExtraMenu;
                return true;
            }

            if (isBreadcrumbAttribute(attributeName))
            {
                mode = ConfigureWebProjectInlineEditingMode.Breadcrumb;
                return true;
            }

            if (attributeName.Equals("search_field_visible", StringComparison.OrdinalIgnoreCase))
            {
                mode = ConfigureWebProjectInlineEditingMode.SearchField;
                return true;
            }

            if (isFooterAttribute(attributeName))
            {
                mode = ConfigureWebProjectInlineEditingMode.Footer;
                return true;
            }

            if (isWebsiteNameAttribute(attributeName))
            {
                mode = ConfigureWebProjectInlineEditingMode.WebsiteName;
                return true;
            }

            return false;
        }

        private static bool isExtraMenuAttribute(string attributeName)
        {
            // This is a prefix match, so any name starting with "extramenu_" in any case counts as
            // an extra menu attribute.
            return attributeName.StartsWith("extramenu_", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("show_extra_menu", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("show_language_menu", StringComparison.OrdinalIgnoreCase);
        }

        private static bool isBreadcrumbAttribute(string attributeName)
        {
            return attributeName.Equals("show_breadcrumb", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("breadcrumb", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("breadcrumb_separator", StringComparison.OrdinalIgnoreCase);
        }

        private static bool isFooterAttribute(string attributeName)
        {
            return attributeName.Equals("show_copyright", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("copyright_notice", StringComparison.OrdinalIgnoreCase);
        }

        private static bool isWebsiteNameAttribute(string attributeName)
        {
            return attributeName.Equals("web_name", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("web_name_slogan", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("show_web_name", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("show_web_logo", StringComparison.OrdinalIgnoreCase) ||
                   attributeName.Equals("autodarkmode", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Trims the name, removes a leading "Attribut " case-insensitively and trims again, then
        /// strips quote characters. Null or blank input returns null.
        /// </summary>
        private static string normalizeAttributeName(string attributeName)
        {
            attributeName = attributeName?.Trim();

            if (string.IsNullOrEmpty(attributeName))
            {
                return null;
            }

            if (attributeName.StartsWith("Attribut ", StringComparison.OrdinalIgnoreCase))
            {
                attributeName = attributeName.Substring("Attribut ".Length).Trim();
            }

            // Quotes are removed only at the ends. For example, "„show_copyright“" becomes
            // show_copyright.
            return attributeName.Trim('„', '“', '"');
        }
    }
}
