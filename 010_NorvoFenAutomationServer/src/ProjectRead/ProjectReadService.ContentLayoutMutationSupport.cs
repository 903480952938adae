/*
 * Reads and changes the layout of three nested kinds of page element: containers, paragraphs and
 * paragraph columns, each picked by a type string and an ID. The read, update, copy and move
 * methods first normalize the type string. They then switch on it to load the element and the page
 * it sits on, which they hand back through an out parameter, and return a ContentLayoutCssInfo
 * snapshot from one of three overloads. Updates and moves record changed property names in a
 * caller-supplied collection and store only when that collection is non-empty. Copy and move
 * resolve a target page, area and parent, check every article under the source against the target
 * before writing, then run hierarchy helpers so children follow their new parent.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeApp;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Data;
using Microsoft.Extensions.Configuration;
using Zeta.VoyagerLibrary.Core.Common;
namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Collects every article, active and inactive, that sits anywhere under the element. A
    /// container is walked through its paragraphs and their columns, a paragraph through its
    /// columns, and a column returns its own articles. An element with no children yields an empty
    /// result. Expects an already normalized type, so a raw alias such as "column" falls into the
    /// default branch and throws.
    /// </summary>
    private static IReadOnlyList<WebArticle> GetContentLayoutArticles(
        WebProject project,
        string normalizedElementType,
        int elementId)
    {
        switch (normalizedElementType)
        {
            case "container":
                // Flattens two levels. For example, a container with 2 paragraphs of 3 columns
                // each gives the articles of all 6 columns in one list.
                return project.ContainerManager
                    .GetParagraphsForContainer(elementId)
                    .SelectMany(
                        paragraph => project.ParagraphColumnManager.GetParagraphColumns(paragraph.ID))
                    .SelectMany(
                        column => column.GetArticles(ArticleActiveMode.ActiveAndInActive))
                    .ToList();
            case "paragraph":
                return project.ParagraphColumnManager.GetParagraphColumns(elementId)
                    .SelectMany(
                        column => column.GetArticles(ArticleActiveMode.ActiveAndInActive))
                    .ToList();
            case "paragraph_column":
                return GetParagraphColumn(project, elementId, nameof(elementId))
                    .GetArticles(ArticleActiveMode.ActiveAndInActive);
            // The callers in this class pass the output of NormalizeContentLayoutElementType,
            // which can only be one of the three cases above, so this branch is reached only when
            // an unnormalized string is passed in.
            default:
                throw new ArgumentOutOfRangeException(
                    nameof(normalizedElementType),
                    normalizedElementType,
                    "elementType muss container, paragraph oder paragraph_column sein.");
        }
    }

    /// <summary>
    /// Passes the style name of every article under the source element to EnsureArticleStyleAllowed
    /// for the target page and area. Copy and move call this before anything is cloned or stored,
    /// so if that check throws, nothing has been written yet.
    /// </summary>
    private static void EnsureContentLayoutArticlesAllowed(
        WebProject project,
        string normalizedElementType,
        int elementId,
        WebPage targetPage,
        string targetAreaName)
    {
        // An element without articles passes without any style check.
        foreach (WebArticle article in GetContentLayoutArticles(project, normalizedElementType, elementId))
        {
            EnsureArticleStyleAllowed(project, targetPage, targetAreaName, article.StyleName);
        }
    }

    /// <summary>
    /// Sets the order position of one element and returns its layout snapshot, with the element's
    /// page as the out value. The store happens only when the value differs. For example, a
    /// paragraph already at position 3 with position 3 requested is not stored, changedFields stays
    /// as it was, and the snapshot is still returned. There is no upper bound on position here.
    /// </summary>
    private static ContentLayoutCssInfo UpdateContentLayoutOrderPosition(
        WebProject project,
        string elementType,
        int elementId,
        int position,
        ICollection<string> changedFields,
        out WebPage page)
    {
        // Checked before the type is parsed, so position -1 with an unknown elementType reports
        // the position error first.
        if (position < 0)
        {
            throw new ArgumentOutOfRangeException(
                nameof(position),
                position,
                "position darf nicht negativ sein.");
        }

        string normalizedElementType = NormalizeContentLayoutElementType(elementType, nameof(elementType));

        switch (normalizedElementType)
        {
            case "container":
                WebContainer container = GetContainer(project, elementId, nameof(elementId));
                // The page is taken from the element's own PageID, so the caller learns which page
                // the element belongs to even when nothing changes.
                page = GetNormalPage(project, container.PageID, nameof(elementId));

                // The field name is added only on a real change, so callers can tell a no-op from
                // an update by looking at changedFields.
                if (container.OrderPosition != position)
                {
                    container.OrderPosition = position;
                    changedFields.Add(nameof(WebContainer.OrderPosition));
                    // Each element type stores with a fresh CreateStoreInformation() result rather
                    // than one supplied by the caller, unlike copy and move.
                    container.Store(CreateStoreInformation());
                }

                // The snapshot is taken after any write, so it reflects the value now held in
                // memory.
                return ToContentLayoutCssInfo(container);

            case "paragraph":
                WebParagraph paragraph = GetParagraph(project, elementId, nameof(elementId));
                page = GetNormalPage(project, paragraph.PageID, nameof(elementId));

                if (paragraph.OrderPosition != position)
                {
                    paragraph.OrderPosition = position;
                    changedFields.Add(nameof(WebParagraph.OrderPosition));
                    paragraph.Store(CreateStoreInformation());
                }

                return ToContentLayoutCssInfo(paragraph);

            case "paragraph_column":
                WebParagraphColumn column = GetParagraphColumn(project, elementId, nameof(elementId));
                page = GetNormalPage(project, column.PageID, nameof(elementId));

                if (column.OrderPosition != position)
                {
                    column.OrderPosition = position;
                    changedFields.Add(nameof(WebParagraphColumn.OrderPosition));
                    column.Store(CreateStoreInformation());
                }

                return ToContentLayoutCssInfo(column);

            default:
                throw new ArgumentOutOfRangeException(
                    nameof(elementType),
                    elementType,
                    "elementType muss container, paragraph oder paragraph_column sein.");
        }
    }

    /// <summary>
    /// Read-only counterpart of the update methods: same normalization, element lookup and page
    /// resolution, but it never assigns or stores anything.
    /// </summary>
    private static ContentLayoutCssInfo GetContentLayoutCssInfo(
        WebProject project,
        string elementType,
        int elementId,
        out WebPage page)
    {
        string normalizedElementType = NormalizeContentLayoutElementType(elementType, nameof(elementType));

        switch (normalizedElementType)
        {
            case "container":
                WebContainer container = GetContainer(project, elementId, nameof(elementId));
                page = GetNormalPage(project, container.PageID, nameof(elementId));
                return ToContentLayoutCssInfo(container);

            case "paragraph":
                WebParagraph paragraph = GetParagraph(project, elementId, nameof(elementId));
                page = GetNormalPage(project, paragraph.PageID, nameof(elementId));
                return ToContentLayoutCssInfo(paragraph);

            case "paragraph_column":
                WebParagraphColumn column = GetParagraphColumn(project, elementId, nameof(elementId));
                page = GetNormalPage(project, column.PageID, nameof(elementId));
                return ToContentLayoutCssInfo(column);

            default:
                throw new ArgumentOutOfRangeException(
                    nameof(elementType),
                    elementType,
                    "elementType muss container, paragraph oder paragraph_column sein.");
        }
    }

    /// <summary>
    /// Applies cssClass and inlineCss to one element through SetOptionalStringIfChanged, which gets
    /// the field name to record, a getter and a setter for each property. It then stores the
    /// element once if the changed-field collection is non-empty.
    /// </summary>
    private static ContentLayoutCssInfo UpdateContentLayoutCss(
        WebProject project,
        string elementType,
        int elementId,
        string? cssClass,
        string? inlineCss,
        ICollection<string> changedFields,
        out WebPage page)
    {
        string normalizedElementType = NormalizeContentLayoutElementType(elementType, nameof(elementType));

        switch (normalizedElementType)
        {
            case "container":
                WebContainer container = GetContainer(project, elementId, nameof(elementId));
                page = GetNormalPage(project, container.PageID, nameof(elementId));

                // Class and inline style are handled in this order for every element type, so
                // their names, if recorded, appear in changedFields in that order.
                SetOptionalStringIfChanged(
                    changedFields,
                    nameof(WebContainer.CssClass),
                    () => container.CssClass,
                    value => container.CssClass = value,
                    cssClass);

                SetOptionalStringIfChanged(
                    changedFields,
                    nameof(WebContainer.InlineCss),
                    () => container.InlineCss,
                    value => container.InlineCss = value,
                    inlineCss);

                // The test reads the whole collection, so any entries the caller put in
                // changedFields before this call also cause a store, even when neither CSS value
                // changed.
                if (changedFields.Count > 0)
                {
                    container.Store(CreateStoreInformation());
                }

                return ToContentLayoutCssInfo(container);

            case "paragraph":
                WebParagraph paragraph = GetParagraph(project, elementId, nameof(elementId));
                page = GetNormalPage(project, paragraph.PageID, nameof(elementId));

                SetOptionalStringIfChanged(
                    changedFields,
                    nameof(WebParagraph.CssClass),
                    () => paragraph.CssClass,
                    value => paragraph.CssClass = value,
                    cssClass);

                SetOptionalStringIfChanged(
                    changedFields,
                    nameof(WebParagraph.InlineCss),
                    () => paragraph.InlineCss,
                    value => paragraph.InlineCss = value,
                    inlineCss);

                if (changedFields.Count > 0)
                {
                    paragraph.Store(CreateStoreInformation());
                }

                return ToContentLayoutCssInfo(paragraph);

            case "paragraph_column":
                WebParagraphColumn column = GetParagraphColumn(project, elementId, nameof(elementId));
                page = GetNormalPage(project, column.PageID, nameof(elementId));

                SetOptionalStringIfChanged(
                    changedFields,
                    nameof(WebParagraphColumn.CssClass),
                    () => column.CssClass,
                    value => column.CssClass = value,
                    cssClass);

                SetOptionalStringIfChanged(
                    changedFields,
                    nameof(WebParagraphColumn.InlineCss),
                    () => column.InlineCss,
                    value => column.InlineCss = value,
                    inlineCss);

                if (changedFields.Count > 0)
                {
                    column.Store(CreateStoreInformation());
                }

                return ToContentLayoutCssInfo(column);

            default:
                throw new ArgumentOutOfRangeException(
                    nameof(elementType),
                    elementType,
                    "elementType muss container, paragraph oder paragraph_column sein.");
        }
    }

    /// <summary>
    /// A container fills both the element ID slot and the container ID slot with its own ID, and
    /// leaves the paragraph and column slots at their defaults.
    /// </summary>
    private static ContentLayoutCssInfo ToContentLayoutCssInfo(WebContainer container)
    {
        return new ContentLayoutCssInfo(
            "container",
            container.ID,
            container.PageID,
            container.ID,
            default,
            default,
            container.AreaName,
            container.OrderPosition,
            container.CssClass,
            container.InlineCss);
    }

    /// <summary>
    /// A paragraph reports its parent container's ID, puts its own ID in both the element and
    /// paragraph slots, and leaves only the column slot at its default.
    /// </summary>
    private static ContentLayoutCssInfo ToContentLayoutCssInfo(WebParagraph paragraph)
    {
        return new ContentLayoutCssInfo(
            "paragraph",
            paragraph.ID,
            paragraph.PageID,
            paragraph.ContainerID,
            paragraph.ID,
            default,
            paragraph.AreaName,
            paragraph.OrderPosition,
            paragraph.CssClass,
            paragraph.InlineCss);
    }

    /// <summary>
    /// A column is the deepest level, so all three parent slots are filled: container and paragraph
    /// from its parents, and the column slot with its own ID.
    /// </summary>
    private static ContentLayoutCssInfo ToContentLayoutCssInfo(WebParagraphColumn column)
    {
        return new ContentLayoutCssInfo(
            "paragraph_column",
            column.ID,
            column.PageID,
            column.ContainerID,
            column.ParagraphID,
            column.ID,
            column.AreaName,
            column.OrderPosition,
            column.CssClass,
            column.InlineCss);
    }

    /// <summary>
    /// Maps the accepted spellings to one of exactly three canonical values. The value passes
    /// through NormalizeRequired, then hyphens become underscores, then it is lower-cased with
    /// invariant culture. For example, "Paragraph-Column" becomes "paragraph_column",
    /// "ParagraphColumn" becomes "paragraphcolumn" and then "paragraph_column", "Column" also
    /// becomes "paragraph_column", and "CONTAINER" becomes "container". Anything else throws an
    /// ArgumentException whose message quotes the caller's original, unnormalized value.
    /// </summary>
    private static string NormalizeContentLayoutElementType(string? value, string parameterName)
    {
        string normalized = NormalizeRequired(value, parameterName)
            .Replace("-", "_", StringComparison.Ordinal)
            .ToLowerInvariant();

        if (normalized == "container" || normalized == "paragraph")
        {
            return normalized;
        }

        if (normalized == "paragraphcolumn" || normalized == "paragraph_column" || normalized == "column")
        {
            return "paragraph_column";
        }

        throw new ArgumentException(
            "Der Wert „" + value + "“ ist kein gültiger Inhalts-Layout-Elementtyp. Erlaubt: container, paragraph, paragraph_column.",
            parameterName);
    }

    /// <summary>
    /// Creates a deep copy of an element, assets included and optionally as a symlink, under a new
    /// or the same parent. Each kind accepts only the target that matches its parent level: a page
    /// and area for containers, a container for paragraphs, and a paragraph for columns. When no
    /// target is given, the source's own parent is used, so the copy lands next to the original.
    /// Every write uses the caller's storeInformation.
    /// </summary>
    private static ContentLayoutCssInfo CopyContentLayout(
        WebProject project,
        string elementType,
        int elementId,
        int? position,
        int? targetPageId,
        string? targetAreaName,
        int? targetContainerId,
        int? targetParagraphId,
        bool asSymlink,
        StoreInformation storeInformation,
        out WebPage page)
    {
        // A null position is allowed and means the next position is computed later. Only an
        // explicit negative value is rejected.
        if (position.HasValue && position.Value < 0)
        {
            throw new ArgumentOutOfRangeException(
                nameof(position),
                position,
                "position darf nicht negativ sein.");
        }

        string normalizedElementType = NormalizeContentLayoutElementType(elementType, nameof(elementType));

        switch (normalizedElementType)
        {
            case "container":
                // Containers are placed by page and area only. A targetAreaName is accepted here,
                // but a container or paragraph target is not.
                if (targetContainerId.HasValue || targetParagraphId.HasValue)
                {
                    throw new InvalidOperationException(
                        "Container können nur per targetPageId und targetAreaName kopiert werden.");
                }

                WebContainer sourceContainer = GetContainer(project, elementId, nameof(elementId));
                // Without targetPageId the copy goes onto the source container's own page.
                page = targetPageId.HasValue
                    ? GetNormalPage(project, targetPageId.Value, nameof(targetPageId))
                    : GetNormalPage(project, sourceContainer.PageID, nameof(elementId));
                // The area falls back from targetAreaName to the source container's area and then
                // to an empty string, and the result is passed through ResolveAreaName for the
                // chosen page.
                string resolvedContainerAreaName = ResolveAreaName(
                    page,
                    targetAreaName ?? sourceContainer.AreaName ?? string.Empty);

                // The source container's articles are checked against the destination page and
                // area before any clone exists.
                EnsureContentLayoutArticlesAllowed(
                    project,
                    normalizedElementType,
                    elementId,
                    page,
                    resolvedContainerAreaName);

                // The next position is computed before the copy is created, so the new container
                // is not yet counted among the existing ones.
                int resolvedContainerPosition = position ?? GetNextContainerPosition(project, page.ID, resolvedContainerAreaName);

                WebContainer copiedContainer = new(project);
                // The clone is built by the controller with the resolved page and area and stored
                // there with the given store information.
                ContainerCloneController.CopyAndStoreDeepIncludingAssets(
                    copiedContainer,
                    sourceContainer,
                    page,
                    resolvedContainerAreaName,
                    storeInformation,
                    asSymlink);

                // The position is applied after the deep copy and followed by another Store, so
                // the clone ends up at the resolved position whatever the controller set.
                copiedContainer.OrderPosition = resolvedContainerPosition;
                copiedContainer.Store(storeInformation);

                return ToContentLayoutCssInfo(copiedContainer);

            case "paragraph":
                // A paragraph can only be retargeted by container. Any page, any area (even an
                // empty string, because the test is for null) or any paragraph target is rejected.
                if (targetPageId.HasValue || targetAreaName is not null || targetParagraphId.HasValue)
                {
                    throw new InvalidOperationException(
                        "Absätze können nur per targetContainerId in einen Container kopiert werden.");
                }

                WebParagraph sourceParagraph = GetParagraph(project, elementId, nameof(elementId));
                // Without targetContainerId the copy goes into the source paragraph's current
                // container. If that container cannot be resolved, the copy fails before anything
                // is written.
                WebContainer targetParagraphContainer = targetContainerId.HasValue
                    ? GetContainer(project, targetContainerId.Value, nameof(targetContainerId))
                    : sourceParagraph.Container
                        ?? throw new InvalidOperationException("Der aktuelle Container des Absatzes wurde nicht gefunden.");

                // The page always follows the target container. An error from this lookup names
                // targetContainerId even when the container was taken from the source.
                page = GetNormalPage(project, targetParagraphContainer.PageID, nameof(targetContainerId));

                // A paragraph inherits the area of its container, with null turned into an empty
                // string.
                string resolvedParagraphAreaName = targetParagraphContainer.AreaName ?? string.Empty;

                EnsureContentLayoutArticlesAllowed(
                    project,
                    normalizedElementType,
                    elementId,
                    page,
                    resolvedParagraphAreaName);

                // The next position is computed inside the target container, not across the page.
                int resolvedParagraphPosition = position ?? GetNextParagraphPosition(project, targetParagraphContainer.ID);

                WebParagraph copiedParagraph = new(project);
                ParagraphCloneController.CopyAndStoreDeepIncludingAssets(
                    copiedParagraph,
                    sourceParagraph,
                    page,
                    targetParagraphContainer,
                    storeInformation,
                    asSymlink);

                // Page, container, area and position are set again after the controller's copy and
                // stored, so the clone is tied to the resolved target. EnsureHierachy then runs on
                // the copy so its columns and articles match it; its result is not used here.
                copiedParagraph.PageID = targetParagraphContainer.PageID;
                copiedParagraph.ContainerID = targetParagraphContainer.ID;
                copiedParagraph.AreaName = resolvedParagraphAreaName;
                copiedParagraph.OrderPosition = resolvedParagraphPosition;
                copiedParagraph.Store(storeInformation);
                ParagraphSanityController.EnsureHierachy(storeInformation, copiedParagraph);

                return ToContentLayoutCssInfo(copiedParagraph);

            case "paragraph_column":
                // A column can only be retargeted by paragraph. Page, area and container targets
                // are rejected.
                if (targetPageId.HasValue || targetAreaName is not null || targetContainerId.HasValue)
                {
                    throw new InvalidOperationException(
                        "Absatzspalten können nur per targetParagraphId in einen Absatz kopiert werden.");
                }

                WebParagraphColumn sourceColumn = GetParagraphColumn(project, elementId, nameof(elementId));
                // Without targetParagraphId the copy goes into the column's current paragraph. A
                // missing paragraph throws before any write.
                WebParagraph targetColumnParagraph = targetParagraphId.HasValue
                    ? GetParagraph(project, targetParagraphId.Value, nameof(targetParagraphId))
                    : sourceColumn.Paragraph
                        ?? throw new InvalidOperationException("Der aktuelle Absatz der Spalte wurde nicht gefunden.");

                page = GetNormalPage(project, targetColumnParagraph.PageID, nameof(targetParagraphId));

                // A column takes its area from the target paragraph, with null turned into an
                // empty string.
                string resolvedColumnAreaName = targetColumnParagraph.AreaName ?? string.Empty;

                EnsureContentLayoutArticlesAllowed(
                    project,
                    normalizedElementType,
                    elementId,
                    page,
                    resolvedColumnAreaName);

                int resolvedColumnPosition = position ?? GetNextParagraphColumnPosition(project, targetColumnParagraph.ID);

                WebParagraphColumn copiedColumn = new(project);
                ParagraphColumnCloneController.CopyAndStoreDeepIncludingAssets(
                    copiedColumn,
                    sourceColumn,
                    page,
                    targetColumnParagraph,
                    storeInformation,
                    asSymlink);

                // The container ID comes from the target paragraph, so the column sits in the same
                // container as its paragraph. EnsureHierachy is run on the target paragraph rather
                // than on the column, so it covers all of that paragraph's columns, the new one
                // included.
                copiedColumn.PageID = targetColumnParagraph.PageID;
                copiedColumn.ContainerID = targetColumnParagraph.ContainerID;
                copiedColumn.ParagraphID = targetColumnParagraph.ID;
                copiedColumn.AreaName = resolvedColumnAreaName;
                copiedColumn.OrderPosition = resolvedColumnPosition;
                copiedColumn.Store(storeInformation);
                ParagraphSanityController.EnsureHierachy(storeInformation, targetColumnParagraph);

                return ToContentLayoutCssInfo(copiedColumn);

            default:
                throw new ArgumentOutOfRangeException(
                    nameof(elementType),
                    elementType,
                    "elementType muss container, paragraph oder paragraph_column sein.");
        }
    }

    /// <summary>
    /// Moves an element in place instead of cloning it. Target rules match CopyContentLayout, but
    /// each property goes through SetIfChanged with the field name recorded in changedFields. The
    /// element is stored only when that collection is non-empty, which also gates the hierarchy
    /// sync and the cleanup of an old parent left empty. Notes about those follow-up effects are
    /// appended to warnings.
    /// </summary>
    private static ContentLayoutCssInfo MoveContentLayout(
        WebProject project,
        string elementType,
        int elementId,
        int? position,
        int? targetPageId,
        string? targetAreaName,
        int? targetContainerId,
        int? targetParagraphId,
        ICollection<string> changedFields,
        ICollection<string> warnings,
        StoreInformation storeInformation,
        out WebPage page)
    {
        if (position.HasValue && position.Value < 0)
        {
            throw new ArgumentOutOfRangeException(
                nameof(position),
                position,
                "position darf nicht negativ sein.");
        }

        string normalizedElementType = NormalizeContentLayoutElementType(elementType, nameof(elementType));

        switch (normalizedElementType)
        {
            case "container":
                if (targetContainerId.HasValue || targetParagraphId.HasValue)
                {
                    throw new InvalidOperationException(
                        "Container können nur per targetPageId und targetAreaName verschoben werden.");
                }

                WebContainer container = GetContainer(project, elementId, nameof(elementId));
                // Without targetPageId the container stays on its current page, so a request with
                // only targetAreaName moves it between areas of the same page.
                page = targetPageId.HasValue
                    ? GetNormalPage(project, targetPageId.Value, nameof(targetPageId))
                    : GetNormalPage(project, container.PageID, nameof(elementId));
                // The area falls back from the target to the current area and then to an empty
                // string before ResolveAreaName checks it against the page.
                string resolvedTargetAreaName = ResolveAreaName(
                    page,
                    targetAreaName ?? container.AreaName ?? string.Empty);

                // Runs before any property is touched, so if the check throws, the container keeps
                // its old page and area in memory too.
                EnsureContentLayoutArticlesAllowed(
                    project,
                    normalizedElementType,
                    elementId,
                    page,
                    resolvedTargetAreaName);

                // Each SetIfChanged receives the field name, a getter and a setter. changedFields,
                // filled by these calls, is what the later Count test reads.
                SetIfChanged(
                    changedFields,
                    nameof(WebContainer.PageID),
                    () => container.PageID,
                    value => container.PageID = value,
                    page.ID);
                SetIfChanged(
                    changedFields,
                    nameof(WebContainer.AreaName),
                    () => container.AreaName,
                    value => container.AreaName = value,
                    resolvedTargetAreaName);

                // Unlike copy, a null position means the current order position is kept rather
                // than a new one computed.
                if (position.HasValue)
                {
                    SetIfChanged(
                        changedFields,
                        nameof(WebContainer.OrderPosition),
                        () => container.OrderPosition,
                        value => container.OrderPosition = value,
                        position.Value);
                }

                // As in the CSS update, entries already in changedFields when the method was
                // called also count here.
                if (changedFields.Count > 0)
                {
                    container.Store(storeInformation);

                    // Children are synced only after the container itself is stored with its new
                    // page and area. A true result is reported both as the extra "ChildHierarchy"
                    // entry and as a warning.
                    if (EnsureContainerChildrenHierarchy(project, container, storeInformation))
                    {
                        changedFields.Add("ChildHierarchy");
                        warnings.Add("Kind-Absätze, Spalten und Artikel wurden auf die neue Container-Seite und den neuen Bereich synchronisiert.");
                    }
                }

                return ToContentLayoutCssInfo(container);

            case "paragraph":
                if (targetPageId.HasValue || targetAreaName is not null || targetParagraphId.HasValue)
                {
                    throw new InvalidOperationException(
                        "Absätze können nur per targetContainerId in einen anderen Container verschoben werden.");
                }

                WebParagraph paragraph = GetParagraph(project, elementId, nameof(elementId));
                // The old container is captured before ContainerID is overwritten, so the
                // empty-container check further down can still reach it.
                WebContainer currentParagraphContainer = paragraph.Container;

                // Omitting targetContainerId keeps the paragraph in its container, which lets a
                // request change only its position.
                WebContainer targetParagraphContainer = targetContainerId.HasValue
                    ? GetContainer(project, targetContainerId.Value, nameof(targetContainerId))
                    : currentParagraphContainer
                        ?? throw new InvalidOperationException("Der aktuelle Container des Absatzes wurde nicht gefunden.");

                page = GetNormalPage(project, targetParagraphContainer.PageID, nameof(targetContainerId));

                // The paragraph takes the target container's area, so moving between containers in
                // different areas also changes the paragraph's area.
                string resolvedParagraphAreaName = targetParagraphContainer.AreaName ?? string.Empty;

                EnsureContentLayoutArticlesAllowed(
                    project,
                    normalizedElementType,
                    elementId,
                    page,
                    resolvedParagraphAreaName);

                // Page, container and area are written in this order, and every one that differs
                // is recorded.
                SetIfChanged(
                    changedFields,
                    nameof(WebParagraph.PageID),
                    () => paragraph.PageID,
                    value => paragraph.PageID = value,
                    targetParagraphContainer.PageID);
                SetIfChanged(
                    changedFields,
                    nameof(WebParagraph.ContainerID),
                    () => paragraph.ContainerID,
                    value => paragraph.ContainerID = value,
                    targetParagraphContainer.ID);
                SetIfChanged(
                    changedFields,
                    nameof(WebParagraph.AreaName),
                    () => paragraph.AreaName,
                    value => paragraph.AreaName = value,
                    resolvedParagraphAreaName);

                if (position.HasValue)
                {
                    SetIfChanged(
                        changedFields,
                        nameof(WebParagraph.OrderPosition),
                        () => paragraph.OrderPosition,
                        value => paragraph.OrderPosition = value,
                        position.Value);
                }

                if (changedFields.Count > 0)
                {
                    paragraph.Store(storeInformation);

                    // EnsureHierachy runs on the stored paragraph, and a true result is reported
                    // as a child-hierarchy change.
                    if (ParagraphSanityController.EnsureHierachy(storeInformation, paragraph))
                    {
                        changedFields.Add("ChildHierarchy");
                        warnings.Add("Kind-Spalten und Artikel wurden auf den neuen Absatzkontext synchronisiert.");
                    }

                    // Cleanup is tried only when the paragraph really left for a different
                    // container. A move within the same container never deletes anything. A
                    // warning is added only when CheckDeleteEmptyContainer returns true.
                    if (currentParagraphContainer is not null
                        && currentParagraphContainer.ID != targetParagraphContainer.ID
                        && ContainerDeletionController.CheckDeleteEmptyContainer(currentParagraphContainer, storeInformation))
                    {
                        warnings.Add("Der alte Container wurde gelöscht, weil er nach dem Verschieben leer war.");
                    }
                }

                return ToContentLayoutCssInfo(paragraph);

            case "paragraph_column":
                if (targetPageId.HasValue || targetAreaName is not null || targetContainerId.HasValue)
                {
                    throw new InvalidOperationException(
                        "Absatzspalten können nur per targetParagraphId in einen anderen Absatz verschoben werden.");
                }

                WebParagraphColumn column = GetParagraphColumn(project, elementId, nameof(elementId));
                // The current paragraph is captured before ParagraphID changes, so the later
                // empty-paragraph check can still use it.
                WebParagraph currentParagraph = column.Paragraph;
                WebParagraph targetParagraph = targetParagraphId.HasValue
                    ? GetParagraph(project, targetParagraphId.Value, nameof(targetParagraphId))
                    : currentParagraph
                        ?? throw new InvalidOperationException("Der aktuelle Absatz der Spalte wurde nicht gefunden.");

                // The page follows the target paragraph, which also supplies the area and the
                // container ID assigned below.
                page = GetNormalPage(project, targetParagraph.PageID, nameof(targetParagraphId));

                string resolvedColumnAreaName = targetParagraph.AreaName ?? string.Empty;

                EnsureContentLayoutArticlesAllowed(
                    project,
                    normalizedElementType,
                    elementId,
                    page,
                    resolvedColumnAreaName);

                SetIfChanged(
                    changedFields,
                    nameof(WebParagraphColumn.PageID),
                    () => column.PageID,
                    value => column.PageID = value,
                    targetParagraph.PageID);
                // The column's container is taken from the target paragraph, which keeps column
                // and paragraph in the same container after the move.
                SetIfChanged(
                    changedFields,
                    nameof(WebParagraphColumn.ContainerID),
                    () => column.ContainerID,
                    value => column.ContainerID = value,
                    targetParagraph.ContainerID);
                SetIfChanged(
                    changedFields,
                    nameof(WebParagraphColumn.ParagraphID),
                    () => column.ParagraphID,
                    value => column.ParagraphID = value,
                    targetParagraph.ID);
                SetIfChanged(
                    changedFields,
                    nameof(WebParagraphColumn.AreaName),
                    () => column.AreaName,
                    value => column.AreaName = value,
                    resolvedColumnAreaName);

                if (position.HasValue)
                {
                    SetIfChanged(
                        changedFields,
                        nameof(WebParagraphColumn.OrderPosition),
                        () => column.OrderPosition,
                        value => column.OrderPosition = value,
                        position.Value);
                }

                if (changedFields.Count > 0)
                {
                    column.Store(storeInformation);

                    // As in copy, the sync runs on the target paragraph, which now holds the moved
                    // column, rather than on the column itself.
                    if (ParagraphSanityController.EnsureHierachy(storeInformation, targetParagraph))
                    {
                        changedFields.Add("ChildHierarchy");
                        warnings.Add("Artikel in der verschobenen Spalte wurden auf den neuen Absatzkontext synchronisiert.");
                    }

                    // Only a column that moved to another paragraph can cause the old paragraph to
                    // be checked. A true result from CheckDeleteEmptyParagraph adds a warning.
                    if (currentParagraph is not null
                        && currentParagraph.ID != targetParagraph.ID
                        && ParagraphDeletionController.CheckDeleteEmptyParagraph(currentParagraph, storeInformation))
                    {
                        warnings.Add("Der alte Absatz wurde gelöscht, weil er nach dem Verschieben leer war.");
                    }
                }

                // The snapshot shows the column after the move, with its new paragraph, container
                // and area IDs.
                return ToContentLayoutCssInfo(column);

            default:
                throw new ArgumentOutOfRangeException(
                    nameof(elementType),
                    elementType,
                    "elementType muss container, paragraph oder paragraph_column sein.");
        }
    }
}
