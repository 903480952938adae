/*
 * Reads and writes the layout settings of the selected container, row (a paragraph), column and
 * article for on-page editing in the preview, and splits or merges containers when the "new
 * container" checkbox changes. For reads, the selection is parsed from raw JSON and each selected
 * part is turned into its ID plus two dictionaries of values, with extra values merged only into
 * the part named by the scope. For writes, the raw JSON is deserialized into JsonRoot, and each
 * part with values is looked up, updated and stored, after which the page is marked dirty once.
 * The checkbox methods move paragraphs, their columns and their articles between containers, store
 * each item separately and then notify the preview through PreviewingHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftLayoutSection;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightPreviewing.Helper;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Extensions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using ZetaShortPaths;
using ZetaAsync;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Common;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingLayoutScriptCommunicatonImplementation
    {
        /// <summary>
        /// SetLayoutValues deserializes the raw request into this shape with Json.NET; each of the
        /// four parts is optional.
        /// </summary>
        private sealed class JsonRoot
        {
            public JsonInput Input { get; set; }

            public NotifyMode UpdateMode { get; set; }

            public JsonValues Article { get; set; }
            public JsonValues Column { get; set; }
            public JsonValues Row { get; set; }
            public JsonValues Container { get; set; }
        }

        private sealed class JsonInput
        {
            public string ZpLeEl { get; set; }
            public ScopeType ZpLeScope { get; set; }
            public string ContainerID { get; set; }
            public string RowId { get; set; }
            public string ColumnID { get; set; }
            public string AreaName { get; set; }
            public int ItemArticleID { get; set; }
        }

        /// <summary>
        /// One editable part of a request: ID is the stored object to look up, and in Values the
        /// keys CssClass and InlineCss (any case) go to properties while all other keys go into the
        /// object's Values.
        /// </summary>
        private sealed class JsonValues
        {
            public int ID { get; set; }
            public Dictionary<string, object> Values { get; set; }
        }

        /// <summary>
        /// Resolved from MainHost.Instance on every access, so each call works on the project the
        /// host holds at that moment.
        /// </summary>
        private static WebProject Project => MainHost.Instance.Project;
        private static MainForm MainForm => (MainForm)MainHost.Instance.ApplicationContext.MainForm;

        /// <summary>
        /// Looks up the page by ID, gets its page template info and returns that template's raw
        /// JSON infos in Data.
        /// </summary>
        public OnPageEditingGetLayoutUiSettingsResultApiModel GetLayoutUiSettings(JObject rawModel, OnPageEditingGetLayoutUiSettingsApiModel model, int pageID)
        {
            OnPageEditingGetLayoutUiSettingsResultApiModel result = new OnPageEditingGetLayoutUiSettingsResultApiModel();

            var page = Project.PageManager.GetPageByID(pageID);
            var pageTemplateInfo = PageTemplateFileManager.GetPageTemplateInfo(page);
            var rawJsonInfos = pageTemplateInfo.GetRawJsonInfos();

            result.Data = rawJsonInfos;

            return result;
        }

        public GetLayoutValuesResult GetLayoutValues(JObject rawModel, OnPageEditingGetLayoutValuesApiModel model, int pageID)
        {
            // The selection (container, paragraph, column, article and Scope) is parsed from the
            // raw JSON, and the static core builds the whole answer from it.
            var selectedObj = InlineEditingSelectionInformationHelper.Parse(rawModel);
            GetLayoutValuesResult result = CoreGetLayoutValuesResult(selectedObj);

            return result;
        }

        /// <summary>
        /// For each of container, paragraph, column and article present in the selection, builds
        /// its ID and two value dictionaries. Parts the selection lacks stay null in the result,
        /// and UpdateMode is always Normal.
        /// </summary>
        public static GetLayoutValuesResult CoreGetLayoutValuesResult(InlineEditingSelectionInformation selectedObject)
        {
            {
                // Makes sure joinValues always gets a non-null dictionary; this writes into the
                // selection object passed in.
                selectedObject.AdditionalValuesForSerialization ??= new StringObjectDictionary();
            }

            object containerResult = null;
            if (selectedObject.Container != null)
            {
                var container = selectedObject.Container;
                StringObjectDictionary values = new StringObjectDictionary(container.Values);
                if (selectedObject.Scope == ScopeType.Container)
                {
                    // The additional values are merged only into the part named by Scope, into a
                    // copy of its Values, so the stored values stay unchanged.
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }

                // Both lists have the same keys. The first passes each value's string form through
                // ValueExpander.ExpandImageOidsAndTheLike before GetRealTypedForJson, and the
                // second converts the raw string only, so the client receives both forms side by
                // side. A null value becomes a null string before conversion.
                List<ay<string, object>> vvList0 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(ValueExpander.ExpandImageOidsAndTheLike(v.Value?.ToString())))).ToList();
                List<ay<string, object>> vvList1 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(v.Value?.ToString()))).ToList();

                // CssClass and InlineCss are appended after the stored values. If the values
                // already hold a key spelled exactly CssClass or InlineCss, ToDictionary throws
                // ArgumentException on the duplicate.
                vvList0.Add(new ay<string, object>("CssClass", container.CssClass));
                vvList0.Add(new ay<string, object>("InlineCss", container.InlineCss));

                vvList1.Add(new ay<string, object>("CssClass", container.CssClass));
                vvList1.Add(new ay<string, object>("InlineCss", container.InlineCss));
                // Built from the container ID, then the expanded dictionary, then the unexpanded
                // one, in that order.
                containerResult = new az<int, Dictionary<String, Object>, Dictionary<String, Object>>(container.ID, vvList0.ToDictionary(t => t.key, t => t.value), vvList1.ToDictionary(t => t.key, t => t.value));
            }

            object rowResult = null;
            if (selectedObject.Paragraph != null)
            {
                // The paragraph is reported under "row", which matches SetLayoutValues, where Row
                // is looked up through the paragraph manager.
                WebParagraph paragraph = selectedObject.Paragraph;
                StringObjectDictionary values = new StringObjectDictionary(paragraph.Values);
                // Same merge rule as for the container, here only when Scope is Paragraph.
                if (selectedObject.Scope == ScopeType.Paragraph)
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }

                List<ay<string, object>> vvList0 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(ValueExpander.ExpandImageOidsAndTheLike(v.Value?.ToString())))).ToList();
                List<ay<string, object>> vvList1 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(v.Value?.ToString()))).ToList();

                vvList0.Add(new ay<string, object>("CssClass", paragraph.CssClass));
                vvList0.Add(new ay<string, object>("InlineCss", paragraph.InlineCss));

                vvList1.Add(new ay<string, object>("CssClass", paragraph.CssClass));
                vvList1.Add(new ay<string, object>("InlineCss", paragraph.InlineCss));

                rowResult = new az<int, Dictionary<String, Object>, Dictionary<String, Object>>(paragraph.ID, vvList0.ToDictionary(t => t.key, t => t.value), vvList1.ToDictionary(t => t.key, t => t.value));
            }

            object columnResult = null;
            if (selectedObject.Column != null)
            {
                WebParagraphColumn column = selectedObject.Column;
                StringObjectDictionary values = new StringObjectDictionary(column.Values);
                // Same merge rule, here only when Scope is Column.
                if (selectedObject.Scope == ScopeType.Column)
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }

                List<ay<string, object>> vvList0 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(ValueExpander.ExpandImageOidsAndTheLike(v.Value?.ToString())))).ToList();
                List<ay<string, object>> vvList1 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(v.Value?.ToString()))).ToList();

                vvList0.Add(new ay<string, object>("CssClass", column.CssClass));
                vvList0.Add(new ay<string, object>("InlineCss", column.InlineCss));

                vvList1.Add(new ay<string, object>("CssClass", column.CssClass));
                vvList1.Add(new ay<string, object>("InlineCss", column.InlineCss));

                columnResult = new az<int, Dictionary<String, Object>, Dictionary<String, Object>>(column.ID, vvList0.ToDictionary(t => t.key, t => t.value), vvList1.ToDictionary(t => t.key, t => t.value));
            }

            object articleResult = null;
            if (selectedObject.Article != null)
            {
                WebArticle article = selectedObject.Article;
                // Starts empty instead of copying article values, so the article result holds only
                // the additional values (when Scope is Article) plus CssClass and InlineCss. With
                // Scope Container, for example, both article dictionaries hold exactly those two
                // keys.
                StringObjectDictionary values = new StringObjectDictionary();
                if (selectedObject.Scope == ScopeType.Article)
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }

                List<ay<string, object>> vvList0 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(ValueExpander.ExpandImageOidsAndTheLike(v.Value?.ToString())))).ToList();
                List<ay<string, object>> vvList1 = values.Select(v => new ay<string, object>(v.Key, (object)NorvoFenJsonHelper.GetRealTypedForJson(v.Value?.ToString()))).ToList();

                vvList0.Add(new ay<string, object>("CssClass", article.CssClass));
                vvList0.Add(new ay<string, object>("InlineCss", article.InlineCss));

                vvList1.Add(new ay<string, object>("CssClass", article.CssClass));
                vvList1.Add(new ay<string, object>("InlineCss", article.InlineCss));

                articleResult = new az<int, Dictionary<String, Object>, Dictionary<String, Object>>(article.ID, vvList0.ToDictionary(t => t.key, t => t.value), vvList1.ToDictionary(t => t.key, t => t.value));
            }

            // Row carries the paragraph result; each part is null when the selection did not
            // contain it.
            return new GetLayoutValuesResult
            {
                UpdateMode = NotifyMode.Normal,
                Article = articleResult,
                Column = columnResult,
                Row = rowResult,
                Container = containerResult
            };
        }


        /// <summary>
        /// Ergänzt die Werte des der ersten Referenz um die Werte der zweiten Referenz. Wenn ein Wert doppelt existiert, wird der vorhandene Wert der 
        /// ersten Referenz durch den Wert der zweiten Referenz überschrieben.
        /// </summary>
        /// <param name="self">Der Auffangbehälter für die Werte.</param>
        /// <param name="add">Die Ergänzungswerte.</param>
        private static void joinValues(StringObjectDictionary self, StringObjectDictionary add)
        {
            // A null or empty add leaves self untouched. self must not be null, because values are
            // written through its indexer.
            if (add != null && add.Any())
            {
                add.ForEach(a => self[a.Key] = a.Value);
            }
        }

        /// <summary>
        /// Sent back to the preview script; the JsonProperty names give the lower-case keys, and
        /// Row carries the paragraph.
        /// </summary>
        public sealed class GetLayoutValuesResult
        {
            [JsonProperty("updateMode")]
            public NotifyMode UpdateMode { get; set; }

            [JsonProperty("article")]
            public object Article { get; set; }

            [JsonProperty("column")]
            public object Column { get; set; }

            [JsonProperty("row")]
            public object Row { get; set; }

            [JsonProperty("container")]
            public object Container { get; set; }
        }

        /// <summary>
        /// Applies the parts in the order container, row (paragraph), column, article, storing each
        /// with StoreInformation.All right after its own change, then marks the page dirty once if
        /// anything changed. It always returns true. A missing object throws, leaving any earlier
        /// parts already stored and the page not marked dirty.
        /// </summary>
        public object SetLayoutValues(JObject rawModel, OnPageEditingSetLayoutValuesApiModel model, int pageID)
        {
            // Reports a change for every entry it processes, whether or not the value actually
            // differs, so it returns true exactly when sourceValues is non-empty. Callers pass
            // only non-empty values, so each part found leads to a Store.
            bool putValuesToItem(StringObjectDictionary destValues, Dictionary<string, object> sourceValues, ICssProps item)
            {
                bool changed = false;
                foreach (KeyValuePair<string, Object> v in sourceValues)
                {
                    // Compared without case, so "inlinecss" also sets the property; these two keys
                    // never land in destValues, and a null value clears the property.
                    if (v.Key.EqualsNoCase("InlineCss"))
                    {
                        item.InlineCss = v.Value?.ToString();
                        changed = true;
                    }
                    else if (v.Key.EqualsNoCase("CssClass"))
                    {
                        item.CssClass = v.Value?.ToString();
                        changed = true;
                    }
                    else
                    {
                        // Other keys are added or overwritten; keys already in destValues that the
                        // request does not name keep their values.
                        destValues[v.Key] = v.Value;
                        changed = true;
                    }
                }

                return changed;
            }

            JsonRoot input = rawModel.ToObject<JsonRoot>();
            bool anythingChanged = false;

            JsonValues obj = input?.Container;
            // A part is skipped when it is missing, its ID is zero or negative, or its Values are
            // null or empty; a skipped part is neither looked up nor checked for existence.
            if (obj != null && obj.ID > 0 && obj.Values != null && input.Container.Values.Any())
            {
                var container = Project.ContainerManager.GetContainerByID(input.Container.ID);

                // Throws before anything is written for this part, and the parts after it are not
                // processed.
                if (container == null)
                    throw new Exception($"Container mit ID '{input.Container.ID}' nicht gefunden.");

                if (putValuesToItem(container.Values, input.Container.Values, container))
                {
                    container.Store(StoreInformation.All);
                    anythingChanged = true;
                }
            }

            obj = input?.Row;
            // Row uses the same checks as Container, but is resolved through the paragraph
            // manager.
            if (obj != null && obj.ID > 0 && obj.Values != null && input.Row.Values.Any())
            {
                var paragraph = Project.ParagraphManager.GetParagraphByID(input.Row.ID);

                if (paragraph == null)
                    throw new Exception($"Reihe mit ID '{input.Row.ID}' nicht gefunden.");

                if (putValuesToItem(paragraph.Values, input.Row.Values, paragraph))
                {
                    paragraph.Store(StoreInformation.All);
                    anythingChanged = true;
                }
            }

            obj = input?.Column;
            // Column is resolved through the paragraph column manager.
            if (obj != null && obj.ID > 0 && obj.Values != null && input.Column.Values.Any())
            {
                var paragraphColumn = Project.ParagraphColumnManager.GetParagraphColumnByID(input.Column.ID);

                if (paragraphColumn == null)
                    throw new Exception($"Spalte mit ID '{input.Column.ID}' nicht gefunden.");

                if (putValuesToItem(paragraphColumn.Values, input.Column.Values, paragraphColumn))
                {
                    paragraphColumn.Store(StoreInformation.All);
                    anythingChanged = true;
                }
            }

            obj = input?.Article;
            // Article is resolved through the article manager; its Values, CssClass and InlineCss
            // are written like those of the other parts.
            if (obj != null && obj.ID > 0 && obj.Values != null && input.Article.Values.Any())
            {
                var article = Project.ArticleManager.GetArticleByID(input.Article.ID);

                if (article == null)
                    throw new Exception($"Artikel mit ID '{input.Article.ID}' nicht gefunden.");

                if (putValuesToItem(article.Values, input.Article.Values, article))
                {
                    article.Store(StoreInformation.All);
                    anythingChanged = true;
                }
            }

            if (anythingChanged)
            {
                // The page is looked up only here, once per call, and only when at least one part
                // was stored.
                Project.DependencyManager.SetPageDirty(
                    Project.PageManager.GetPageByID(pageID),
                    StoreInformation.All,
                    "SetLayoutValues im Inline-Editing wurde aufgerufen.",
                    WebDependencyManager.MenuCacheRelevance.NotRelevant);
            }
            
            return true;
        }

        public OnPageEditingGetNewContainerCheckBoxStateResultApiModel GetNewContainerCheckBoxState(OnPageEditingGetNewContainerCheckBoxStateApiModel model, int pageID)
        {
            var webProject = MainHost.Instance.Project;
            WebParagraph paragraph = webProject.ParagraphManager.GetParagraphByID(model.ParagraphID);
            // The IsNewContainerStart extension is asked whether the paragraph begins its
            // container; for an unknown paragraph ID, both paragraph and container are null here.
            bool isChecked = (paragraph?.Container).IsNewContainerStart(paragraph);
            // Keeps the page's paragraphs whose area name matches the selected paragraph's,
            // compared without case.
            List<WebParagraph> paragraphsOnPageAndArea = MainHost.Instance.Project.ParagraphManager.GetParagraphsForPage(pageID)
                                 .Where(p => p.AreaName.EqualsNoCase(paragraph?.AreaName))
                                 .ToList();

            OnPageEditingGetNewContainerCheckBoxStateResultApiModel result = new()
            {
                IsChecked = isChecked,
                IsEnabled = !paragraphsOnPageAndArea.None() && paragraphsOnPageAndArea.First().ID != paragraph?.ID
            };

            return result;
        }


        /// <summary>
        /// A checked box splits the area at the paragraph: a new container is inserted after the
        /// current one and the paragraph and its followers move into it. An unchecked box moves all
        /// paragraphs of the current container behind those of the previous container and deletes
        /// the current one. Both paths end with one notification to the preview.
        /// </summary>
        public OnPageEditingSetNewContainerCheckBoxStateResultApiModel SetNewContainerCheckBoxState(
            OnPageEditingSetNewContainerCheckBoxStateApiModel model, int pageID)
        {
            var webProject = MainHost.Instance.Project;
            WebParagraph paragraph = webProject.ParagraphManager.GetParagraphByID(model.ParagraphID);
            WebContainer container = paragraph?.Container;
            string areaName = paragraph?.AreaName;

            OnPageEditingSetNewContainerCheckBoxStateResultApiModel result = new OnPageEditingSetNewContainerCheckBoxStateResultApiModel();

            // Holds the deleted container in the unchecked path and stays null otherwise, so the
            // notification can tell which path ran.
            WebContainer container1 = null;
            WebContainer _tempContainer = null;
            if (model.IsChecked)
            {
                if (_tempContainer == null)
                {
                    // Both lists are taken before the new container exists.
                    WebParagraphCollection paragraphsOfAreaOnPage = WebArticleParagraphHelper.GetFollowingSiblingsPlusMe(paragraph);
                    WebContainerCollection containersOfAreaOnPage = WebArticleContainerHelper.GetFollowingSiblingsExcludingMe(container);
                    // Example: the current container at position 3 gives the new one position 4;
                    // without a current container the new one gets position 1.
                    int pos = container != null ? container.OrderPosition + 1 : 1;

                    // Den temporären Container erstellen
                    _tempContainer = new WebContainer(webProject)
                    {
                        PageID = pageID,
                        AreaName = areaName,
                        OrderPosition = pos
                    };
                    // Stored before the moves below, whose paragraphs, columns and articles take
                    // its ID.
                    _tempContainer.Store();
                    // pos is now the first position for the containers that follow the new one.
                    pos++;

                    // Danach alle Container hinunterstufen damit der temporäre Container dann an gewünschter Position ist
                    containersOfAreaOnPage.Index(pos).ForEach(c =>
                    {
                        if (c.Value.OrderPosition != c.Key)
                        {
                            c.Value.OrderPosition = c.Key;
                            c.Value.StoreOrderPosition(new OrderPositionStoreInformation { StoreInformation = StoreInformation.All });
                        }
                    });

                    // Danach die Paragraphen unterhalb der aktuellen Position alle auf den temporären Container verschieben
                    paragraphsOfAreaOnPage.ForEach(p =>
                    {
                        // Each paragraph from the list moves to the new container together with
                        // its columns and each column's articles, and every item is stored on its
                        // own.
                        p.ContainerID = _tempContainer.ID;
                        p.Store();

                        p.Columns.ForEach(c =>
                        {
                            c.ContainerID = _tempContainer.ID;
                            c.Store();
                            c.GetArticles().ForEach(a =>
                            {
                                a.ContainerID = _tempContainer.ID;
                                a.Store();
                            });
                        });
                    });
                }
                else
                    throw new Exception($"Unerwarteter Zustand beim Container: Hat bereits einen temporären Container mit ID {_tempContainer.ID} und möchte noch einen haben.");
            }
            else
            {
                // Alle Paragraphen auf den vorhergehenden Container verschieben und hinter dessen letztem Paragraphen einreihen. Danach den Container löschen.
                WebContainer currentContainer = _tempContainer ?? container;
                // Without a previous container, for example for the first container of the area,
                // nothing is moved or deleted and container1 stays null.
                WebContainer previousContainer = currentContainer?.PreviousContainer();
                if (previousContainer != null)
                {
                    // Example: the previous container's last paragraph at 6 and three paragraphs
                    // moving in give them 7, 8 and 9; a previous container with no paragraphs
                    // starts at 1.
                    int orderPosition = (previousContainer.Paragraphs.LastOrDefault()?.OrderPosition ?? 0) + 1;
                    // Index() without a start gives zero-based keys, so the moved paragraphs keep
                    // their current order.
                    currentContainer.Paragraphs.Index().ForEach(p =>
                    {
                        p.Value.OrderPosition = orderPosition + p.Key;
                        p.Value.ContainerID = previousContainer.ID;
                        p.Value.Store();
                        p.Value.Columns.ForEach(c =>
                        {
                            c.ContainerID = previousContainer.ID;
                            c.Store();
                            c.GetArticles().ForEach(a =>
                            {
                                a.ContainerID = previousContainer.ID;
                                a.Store();
                            });
                        });
                    });

                    // Recyceln notifizieren
                    RecyclerItemDeletionNotifier notifier = new RecyclerItemDeletionNotifier(webProject);
                    // The recycler notifier is told about the container before Delete is called,
                    // with false as the second argument.
                    notifier.NotifyAboutToDelete(currentContainer, false);

                    // Container löschen
                    container1 = currentContainer;
                    // Deleted only after all of its paragraphs, columns and articles point to the
                    // previous container.
                    currentContainer.Delete();
                }

                if (_tempContainer == null)
                {
                    container = null;
                    container = previousContainer;
                }
                else
                    _tempContainer = null;
            }

            // Passes the new container (set only in the checked path) and the deleted container
            // (set only in the unchecked path when a previous container existed).
            PreviewingHelper.CoreNotifyContainerOnOffChangedToLayoutInlineEditing(model.IsChecked, _tempContainer, paragraph, container1);

            // Returned without any of its members set.
            return result;
        }
    }
}
