/*
 * Edits a tabs article by loading each tab's title and HTML content from the article's value
 * collection, using keys numbered from 1, into an in-memory list. The user edits that list through
 * the add, delete and move overrides, and Save writes it back. Rendering binds a title text box
 * and an HTML editor to the selected tab. When ShowMore is set, it also shows a view combobox, an
 * icon checkbox and a colors dropdown. Load must run before rendering produces anything, and Save
 * rebuilds every tab key, then writes the extra settings and an excerpt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Tabs;

public sealed class TabsArticleEditDedicatedContent : ArticleEditDedicatedContentComponentBase
{
    /// <summary>
    /// Working copy of the tabs in display order; SelectedItemIndex indexes into it, and Save turns
    /// position i into the key number i + 1.
    /// </summary>
    private readonly List<TabItem> tabItems = new();
    /// <summary>
    /// Each instance gets its own ids, using the GUID "N" format (32 hex digits without hyphens),
    /// so several editors on one page do not share element ids.
    /// </summary>
    private readonly string colorsButtonId = $"zp-tabs-colors-{Guid.NewGuid():N}";
    private readonly string colorsDropDownId = $"zp-tabs-colors-dd-{Guid.NewGuid():N}";
    private readonly string itemTemplateSelectId = $"zp-tabs-view-{Guid.NewGuid():N}";
    /// <summary>
    /// Open state of the colors dropdown, flipped by the toggle button and set back by the
    /// dropdown's IsOpenChanged callback.
    /// </summary>
    private bool isColorsDropDownOpen;
    /// <summary>
    /// Starts empty so the combobox gets non-null data before loadMoreInformation fills it.
    /// </summary>
    private ItemTemplateName[] itemTemplateNames = Array.Empty<ItemTemplateName>();
    /// <summary>
    /// Extra settings held between Load and Save; they reach the article only in
    /// saveMoreInformation.
    /// </summary>
    private string itemTemplateName;
    private bool showIcons;
    private string colorBackActive;
    private string colorBackInactive;
    private string colorTextActive;
    private string colorTextInactive;
    private string colorBorder;

    public override string EditorLabel => "Tabs";
    /// <summary>
    /// After Load this is at least 1, because Load always adds one or more tabs.
    /// </summary>
    public override int CurrentItemCount => tabItems.Count;

    /// <summary>
    /// CSS id selector for the dropdown's PositionTarget, built from the button id so the popup
    /// anchors to that button.
    /// </summary>
    private string colorsPositionTarget => $"#{colorsButtonId}";
    private string Language2 => Article?.Page?.ProjectFolder?.Language2;

    /// <summary>
    /// Yields null for any out-of-range index, such as -1 or any index into an empty list; the
    /// property setters and BuildRenderTree rely on this null.
    /// </summary>
    private TabItem SelectedTab =>
        SelectedItemIndex < 0 || SelectedItemIndex >= tabItems.Count
            ? null
            : tabItems[SelectedItemIndex];

    private string SelectedTabTitle
    {
        get => SelectedTab?.Title;
        // Writes are dropped when no tab is selected; otherwise the title changes and
        // NotifyChanged runs.
        set
        {
            if (SelectedTab is null)
                return;

            SelectedTab.Title = value;
            NotifyChanged();
        }
    }

    private string SelectedTabDescription
    {
        get => SelectedTab?.Description;
        // Same guard as the title; the value is the HTML produced by the WYSIWYG editor.
        set
        {
            if (SelectedTab is null)
                return;

            SelectedTab.Description = value;
            NotifyChanged();
        }
    }

    public override void Load()
    {
        // The list is cleared first so that calling Load again replaces the tabs instead of
        // appending to them.
        tabItems.Clear();
        loadMoreInformation();

        int tabCount = ConvertHelper.ToInt32(Article?.Values.GetValue("tab-count"));
        // A count of zero or less becomes 1, so the editor always has a tab to show.
        if (tabCount <= 0)
            tabCount = 1;

        // Keys are 1-based: a tab-count of 3 reads tab-title-1 to tab-title-3 and tab-content-1 to
        // tab-content-3.
        for (int i = 1; i <= tabCount; i++)
        {
            tabItems.Add(new TabItem
            {
                Title = ConvertHelper.ToString(Article?.Values.GetValue($"tab-title-{i}")),
                Description = ConvertHelper.ToString(Article?.Values.GetValue($"tab-content-{i}"))
            });
        }

        // Index 0 is valid here because at least one tab was just added.
        SelectedItemIndex = 0;
        NotifyChanged();
    }

    public override void Save()
    {
        WebArticle article = Article;
        if (article is null)
            return;

        // An empty list gets one blank tab, so the stored count is never below 1, matching what
        // Load assumes.
        if (tabItems.Count <= 0)
        {
            tabItems.Add(new TabItem());
            SelectedItemIndex = 0;
        }

        // Stale keys must go first because the list may have shrunk. If 4 stored tabs become 2,
        // tab-title-3 and tab-title-4 would otherwise keep their old text, and this step sets them
        // to null.
        clearExistingTabValues(article);

        // The count is written after clearing; "tab-count" does not start with either cleared
        // prefix, so it is only overwritten here.
        article.Values["tab-count"] = tabItems.Count;

        for (int i = 0; i < tabItems.Count; i++)
        {
            int tabNumber = i + 1;
            TabItem item = tabItems[i];

            article.Values[$"tab-title-{tabNumber}"] = item.Title;
            article.Values[$"tab-content-{tabNumber}"] = item.Description;
        }

        // The excerpt is written last, so it reflects the tab list just saved.
        saveMoreInformation(article);
        writeTabsExcerpt(article);
    }

    public override void AddItem()
    {
        // The new blank tab goes to the end and becomes the selection.
        tabItems.Add(new TabItem());
        SelectedItemIndex = tabItems.Count - 1;
        NotifyChanged();
    }

    public override void DeleteSelectedItem()
    {
        if (IsDeleteDisabled)
            return;

        // After removal the index is clamped to the last item. Deleting index 2 of 3 tabs leaves
        // 2, and Math.Min(2, 1) gives 1. If the list becomes empty the result is -1, so
        // SelectedTab turns null.
        tabItems.RemoveAt(SelectedItemIndex);
        SelectedItemIndex = Math.Min(SelectedItemIndex, tabItems.Count - 1);
        NotifyChanged();
    }

    public override void MoveSelectedItemUp()
    {
        if (IsMoveUpDisabled)
            return;

        (tabItems[SelectedItemIndex - 1], tabItems[SelectedItemIndex]) =
            (tabItems[SelectedItemIndex], tabItems[SelectedItemIndex - 1]);

        SelectedItemIndex--;
        NotifyChanged();
    }

    public override void MoveSelectedItemDown()
    {
        if (IsMoveDownDisabled)
            return;

        (tabItems[SelectedItemIndex + 1], tabItems[SelectedItemIndex]) =
            (tabItems[SelectedItemIndex], tabItems[SelectedItemIndex + 1]);

        SelectedItemIndex++;
        NotifyChanged();
    }

    private void ToggleColorsDropDown()
    {
        // Only flips the flag; the dropdown picks it up through IsOpen on the next render.
        isColorsDropDownOpen = !isColorsDropDownOpen;
    }

    public override string GetItemButtonText(int index)
    {
        // A null, empty or whitespace title falls back to a 1-based label, so index 0 becomes "Tab
        // 1".
        TabItem item = tabItems[index];

        if (!string.IsNullOrWhiteSpace(item.Title))
            return item.Title;

        return $"Tab {index + 1}";
    }

    private void loadMoreInformation()
    {
        // Lists the item templates available for the article's style, without the "none" entry
        // because includeNone is false.
        itemTemplateNames = new ItemTemplateManager(MainHost.Instance.ScopedTemplateContentReadController)
            .GetItemTemplateNames(Article?.StyleName, includeNone: false);

        itemTemplateName = Article?.ItemTemplateName;
        showIcons = ConvertHelper.ToBoolean(Article?.Values.GetValue("show_icons"));

        colorBackActive = readArticleColor("color_back_active");
        colorBackInactive = readArticleColor("color_back_inactive");
        colorTextActive = readArticleColor("color_text_active");
        colorTextInactive = readArticleColor("color_text_inactive");
        colorBorder = readArticleColor("color_border");
    }

    private string readArticleColor(string key)
    {
        // Looks up the key with ArticleStyle passed to GetValueOrDefault as the fallback source,
        // so an unset color can come from the style.
        return ConvertHelper.ToString(
            Article?.Values.GetValueOrDefault(key, ArticleStyle));
    }

    private void saveMoreInformation(WebArticle article)
    {
        // Uses the same keys that loadMoreInformation reads; renaming one side without the other
        // loses the setting.
        article.ItemTemplateName = itemTemplateName;
        article.Values["show_icons"] = showIcons;
        article.Values["color_back_active"] = colorBackActive;
        article.Values["color_back_inactive"] = colorBackInactive;
        article.Values["color_text_active"] = colorTextActive;
        article.Values["color_text_inactive"] = colorTextInactive;
        article.Values["color_border"] = colorBorder;
    }

    private static void clearExistingTabValues(WebArticle article)
    {
        // Removing the placeholder leaves the plain prefixes "tab-title-" and "tab-content-",
        // which match every numbered key.
        string[] prefixes =
        {
        "tab-title-{0}".Replace("{0}", ""),
        "tab-content-{0}".Replace("{0}", "")
    };

        // The keys are copied to an array because the loop assigns into Values while walking them.
        string[] existingKeys = article.Values.Keys.ToArray();

        foreach (string key in existingKeys)
        {
            if (string.IsNullOrWhiteSpace(key))
                continue;

            // Matching is case-insensitive through StartsWithNoCase, and entries are set to null
            // rather than removed.
            if (!prefixes.Any(prefix => key.StartsWithNoCase(prefix)))
                continue;

            article.Values[key] = null;
        }
    }

    private void writeTabsExcerpt(WebArticle article)
    {
        // The target field comes from the Tabs editor type's attribute; with no field name, no
        // excerpt is written.
        string fieldName = ArticleEditorTypeDetailsAttribute
            .Get(ArticleEditorType.Tabs)
            .FormatStringFieldName;

        if (string.IsNullOrWhiteSpace(fieldName))
            return;

        if (tabItems.Count <= 0)
        {
            article.Values[fieldName] = "Keine Tabs";
            return;
        }

        TabItem firstTab = tabItems[0];

        // Prefers the first tab's title and falls back to the plain-text form of its HTML.
        string value =
            string.IsNullOrWhiteSpace(firstTab.Title)
                ? NorvoFen.RuntimeBase.Html.ProducerHtmlHelper.ConvertHtmlToPlainText(firstTab.Description)
                : firstTab.Title;

        if (string.IsNullOrWhiteSpace(value))
            value = tabItems.Count == 1 ? "Ein Tab" : $"{tabItems.Count} Tabs";

        article.Values[fieldName] = value;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing renders without a selected tab, such as before Load or after the last tab was
        // deleted.
        if (SelectedTab is null)
            return;

        // Sequence numbers are fixed literals so Blazor's diff matches elements across renders.
        // The ShowMore branch uses its own range, 17 to 69.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "zp-tabs-dedicated-editor d-flex flex-column gap-2 h-100");

        builder.OpenComponent<DxTextBox>(2);
        builder.AddComponentParameter(3, "NullText", "Tab-Name");
        // OnDelayedInput pushes the title after typing pauses rather than on each keystroke, and
        // each push goes through SelectedTabTitle's setter and NotifyChanged.
        builder.AddComponentParameter(4, "BindValueMode", BindValueMode.OnDelayedInput);
        builder.AddComponentParameter(5, "CssClass", "w-100");
        builder.AddComponentParameter(6, "Text", SelectedTabTitle);
        builder.AddComponentParameter(7, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => SelectedTabTitle = value));
        // The expression identifies the bound property to the text box, alongside Text and
        // TextChanged.
        builder.AddComponentParameter(8, "TextExpression", (Expression<Func<string>>)(() => SelectedTabTitle));
        builder.CloseComponent();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "zp-tabs-dedicated-editor__html flex-grow-1");
        builder.OpenComponent<HtmlWysiwygEditorComponent>(11);
        // The HTML editor gets the style's widget name, the article id and the project folder's
        // language for its own use.
        builder.AddComponentParameter(12, "WidgetName", Article?.ArticleStyle?.WidgetName);
        builder.AddComponentParameter(13, "ArticleId", Article?.ID);
        builder.AddComponentParameter(14, "Language2", Language2);
        builder.AddComponentParameter(15, "Content", SelectedTabDescription);
        builder.AddComponentParameter(16, "ContentChanged",
            EventCallback.Factory.Create<string>(this, value => SelectedTabDescription = value));
        builder.CloseComponent();
        builder.CloseElement();

        if (ShowMore)
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "zp-tabs-dedicated-more");

            builder.OpenElement(19, "button");
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(21, "id", colorsButtonId);
            builder.AddAttribute(22, "class", "btn btn-outline-secondary zp-tabs-dedicated-colors-toggle");
            builder.AddAttribute(23, "aria-controls", colorsDropDownId);
            // aria-expanded mirrors isColorsDropDownOpen, so it stays in step with the dropdown.
            builder.AddAttribute(24, "aria-expanded", isColorsDropDownOpen);
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleColorsDropDown));
            builder.AddMarkupContent(26,
                "<span>Farben</span> <i class=\"bi bi-chevron-down zp-tabs-dedicated-colors-toggle__icon\" aria-hidden=\"true\"></i>");
            builder.CloseElement();

            builder.OpenElement(27, "label");
            builder.AddAttribute(28, "class", "zp-tabs-dedicated-more__label");
            builder.AddAttribute(29, "for", itemTemplateSelectId);
            builder.AddContent(30, "Ansicht:");
            builder.CloseElement();

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "zp-tabs-dedicated-view-select");
            // The combobox shows UIName but binds InternalName, so itemTemplateName holds the
            // internal name that Save writes to ItemTemplateName.
            builder.OpenComponent<DxComboBox<ItemTemplateName, string>>(33);
            builder.AddComponentParameter(34, "Data", (IEnumerable<ItemTemplateName>)itemTemplateNames);
            builder.AddComponentParameter(35, "TextFieldName", "UIName");
            builder.AddComponentParameter(36, "ValueFieldName", "InternalName");
            builder.AddComponentParameter(37, "AllowUserInput", false);
            builder.AddComponentParameter(38, "NullText", "");
            builder.AddComponentParameter(39, "CssClass", "w-100");
            builder.AddComponentParameter(40, "InputId", itemTemplateSelectId);
            builder.AddComponentParameter(41, "Value", itemTemplateName);
            builder.AddComponentParameter(42, "ValueChanged",
                EventCallback.Factory.Create<string>(this, value => itemTemplateName = value));
            builder.AddComponentParameter(43, "ValueExpression", (Expression<Func<string>>)(() => itemTemplateName));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "zp-tabs-dedicated-icons");
            builder.OpenComponent<DxCheckBox<bool>>(46);
            builder.AddComponentParameter(47, "CheckType", CheckType.CheckBox);
            builder.AddComponentParameter(48, "Checked", showIcons);
            builder.AddComponentParameter(49, "CheckedChanged",
                EventCallback.Factory.Create<bool>(this, value => showIcons = value));
            builder.AddComponentParameter(50, "CheckedExpression", (Expression<Func<bool>>)(() => showIcons));
            builder.AddComponentParameter(51, "ChildContent",
                (RenderFragment)(content => content.AddContent(0, "Icons anzeigen")));
            builder.CloseComponent();
            builder.AddMarkupContent(52,
                "<i class=\"bi bi-info-circle\" title=\"Zeigt in der Akkordeon-Ansicht Pfeil-Icons an.\" aria-label=\"Zeigt in der Akkordeon-Ansicht Pfeil-Icons an.\"></i>");
            builder.CloseElement();

            builder.OpenElement(53, "button");
            builder.AddAttribute(54, "type", "button");
            builder.AddAttribute(55, "class", "btn btn-link btn-sm zp-tabs-dedicated-more-link");
            // Raises the base class's "more" notification; this component does not handle it
            // itself.
            builder.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NotifyMoreClicked));
            builder.AddContent(57, "Mehr");
            builder.CloseElement();

            builder.CloseElement();

            // Anchored below the button. PreventCloseOnPositionTargetClick leaves button clicks to
            // ToggleColorsDropDown, so a click does not both close and reopen the popup.
            builder.OpenComponent<DxDropDown>(58);
            builder.AddComponentParameter(59, "Id", colorsDropDownId);
            builder.AddComponentParameter(60, "MinWidth", "320px");
            builder.AddComponentParameter(61, "PositionMode", DropDownPositionMode.Bottom);
            builder.AddComponentParameter(62, "PositionTarget", colorsPositionTarget);
            builder.AddComponentParameter(63, "CloseMode", DropDownCloseMode.Close);
            builder.AddComponentParameter(64, "PreventCloseOnPositionTargetClick", true);
            builder.AddComponentParameter(65, "HeaderVisible", false);
            builder.AddComponentParameter(66, "FooterVisible", false);
            builder.AddComponentParameter(67, "IsOpen", isColorsDropDownOpen);
            builder.AddComponentParameter(68, "IsOpenChanged",
                EventCallback.Factory.Create<bool>(this, value => isColorsDropDownOpen = value));
            builder.AddComponentParameter(69, "BodyContentTemplate",
                (RenderFragment<IPopupElementInfo>)(_ => content =>
                {
                    content.OpenElement(0, "div");
                    content.AddAttribute(1, "class", "zp-tabs-dedicated-colors");
                    buildColorSelect(content, 2, "Hintergrund aktiv", colorBackActive, value => colorBackActive = value);
                    buildColorSelect(content, 3, "Hintergrund inaktiv", colorBackInactive, value => colorBackInactive = value);
                    buildColorSelect(content, 4, "Text aktiv", colorTextActive, value => colorTextActive = value);
                    buildColorSelect(content, 5, "Text inaktiv", colorTextInactive, value => colorTextInactive = value);
                    buildColorSelect(content, 6, "Rahmen", colorBorder, value => colorBorder = value);
                    content.CloseElement();
                }));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    private void buildColorSelect(
        RenderTreeBuilder builder,
        int sequence,
        string label,
        string color,
        Action<string> colorChanged)
    {
        // A region per picker gives its inner sequence numbers 0 to 5 their own scope, so the five
        // calls from the dropdown body, with sequences 2 to 6, do not collide.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddContent(1, label);
        builder.CloseElement();
        builder.OpenComponent<ColorSelectComponent>(2);
        // Transparent is passed as the picker's default color.
        builder.AddComponentParameter(3, "DefaultColor", (System.Drawing.Color?)System.Drawing.Color.Transparent);
        builder.AddComponentParameter(4, "Color", color);
        builder.AddComponentParameter(5, "ColorChanged", EventCallback.Factory.Create(this, colorChanged));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Plain holder for one tab; Description holds HTML, and an all-new TabItem has both values
    /// null.
    /// </summary>
    private sealed class TabItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
