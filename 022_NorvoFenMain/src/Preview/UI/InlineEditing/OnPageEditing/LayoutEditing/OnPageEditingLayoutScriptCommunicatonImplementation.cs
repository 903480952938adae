/*
 * Serves the on-page layout editor's script calls: it reads the layout values of a selected page,
 * container, row (paragraph), column and article into JSON-ready models, writes edited values
 * back, and switches whether a paragraph starts its own container. Reading goes through
 * CoreGetLayoutValuesResult, which copies each level's stored values, adds the selection's extra
 * values only for the level named by its scope, and emits an expanded and an unexpanded
 * dictionary, each also carrying CssClass and InlineCss. Writing goes through SetLayoutValues,
 * which routes each level through putValuesToItem, stores changed objects and then marks the page
 * dirty. The container switch either inserts a container and moves the paragraph and its followers
 * into it, or merges a container into its predecessor and deletes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using ZetaAsync;
using NorvoFen.Main.Display.Editors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Common;
using NotifyMode = NorvoFen.Main.Main.LeftLayoutSection.NotifyMode;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    /// <summary>
    /// Holds no instance state; every call reaches the project through the static Project property
    /// or MainHost.Instance.Project, so instances can be created per call.
    /// </summary>
    internal sealed class OnPageEditingLayoutScriptCommunicatonImplementation
    {
        /// <summary>A stored value as a key and its JSON-ready value, before the values go into the dictionaries sent to the script.</summary>
        private sealed record KeyValue(string key, object value);

        /// <summary>
        /// Read on each access, so each call works against whatever project the host holds at that
        /// moment.
        /// </summary>
        private static WebProject Project => MainHost.Instance.Project;

        /// <summary>
        /// Looks up the page by ID, reads the template info for it, and returns that template's raw
        /// JSON infos; when no template info is found, Data stays null through the ?. operator.
        /// </summary>
        public OnPageEditingGetLayoutUiSettingsResultApiModel GetLayoutUiSettings(int pageID)
        {
            return new OnPageEditingGetLayoutUiSettingsResultApiModel
            {
                Data = PageTemplateFileManager.GetPageTemplateInfo(Project.PageManager.GetPageByID(pageID))?.GetRawJsonInfos(),
            };
        }

        /// <summary>
        /// Parses the raw request JSON into a selection and hands it to the shared static builder,
        /// so this call and the preview-mode script interface produce the same result shape.
        /// </summary>
        public GetLayoutValuesResult GetLayoutValues(JObject rawModel, OnPageEditingGetLayoutValuesApiModel model,
            int pageID)
        {
            // The selection decides which levels appear in the result and which level, through its
            // Scope, receives the extra values.
            var selectedObject = InlineEditingSelectionInformationHelper.Parse(rawModel);

            var newResult = CoreGetLayoutValuesResult(selectedObject);

            return newResult;
        }

        /// <summary>
        /// Wichtig: gleichlautender Name für Preview-Modus-Script-Schnittstelle!
        /// </summary>
        public static GetLayoutValuesResult CoreGetLayoutValuesResult(InlineEditingSelectionInformation selectedObject)
        {
            // Gives the selection a non-null extra-values dictionary so the joinValues calls below
            // have something to merge; this assignment changes the caller's selection object.
            selectedObject.AdditionalValuesForSerialization ??= new();

            // page
            ZpPageInfo? responseValuePage = null;
            // A level missing from the selection leaves its result property null, so the script
            // receives only the levels that were selected.
            if (selectedObject.Page is not null)
            {
                WebPage webPage = selectedObject.Page;
                var values = new StringObjectDictionary();
                // Copying into a fresh dictionary keeps webPage.Values itself unchanged when the
                // extra values are merged in below.
                joinValues(values, webPage.Values);

                // joinValues assigns by key, so an extra value replaces a stored one of the same
                // key: stored Color=red plus extra Color=blue gives Color=blue.
                if (selectedObject.Scope == ScopeType.Page) // den eingetragenen Vorgabewert mit einbeziehen
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }
                
                // Both lists turn each value into a string first (null stays null) and then call
                // GetRealTypedForJson; only the expanded list also passes the string through
                // ExpandImageOidsAndTheLike.
                var expanded = values.Select(v => new KeyValue(v.Key, (v.Value?.ToString()).ExpandImageOidsAndTheLike().GetRealTypedForJson())).ToList();
                var unexpanded = values.Select(v => new KeyValue(v.Key, v.Value?.ToString().GetRealTypedForJson())).ToList();

                // CssClass and InlineCss are appended after the stored keys; because ToDictionary
                // throws on a duplicate key, the merged values must not already hold a key spelled
                // exactly CssClass or InlineCss.
                expanded.Add(new("CssClass", ((ICssProps)webPage).CssClass));
                expanded.Add(new("InlineCss", ((ICssProps)webPage).InlineCss));
                unexpanded.Add(new("CssClass", ((ICssProps)webPage).CssClass));
                unexpanded.Add(new("InlineCss", ((ICssProps)webPage).InlineCss));

                // Both dictionaries carry the same keys, so the script can pair each expanded
                // value with its unexpanded form by key.
                responseValuePage = new ZpPageInfo
                {
                    Id = webPage.ID,
                    Values = expanded.ToDictionary(t => t.key, t => t.value),
                    ValuesUnexpanded = unexpanded.ToDictionary(t => t.key, t => t.value),
                };
            }

            // container
            ZpContainerInfo? responseValueContainer = null;
            // Same steps as the page level, with the extra values merged only when the scope is
            // Container.
            if (selectedObject.Container is not null)
            {
                WebContainer webContainer = selectedObject.Container;
                var values = new StringObjectDictionary();
                joinValues(values, webContainer.Values);

                if (selectedObject.Scope == ScopeType.Container) // den eingetragenen Vorgabewert mit einbeziehen
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }
                
                var expanded = values.Select(v => new KeyValue(v.Key, (v.Value?.ToString()).ExpandImageOidsAndTheLike().GetRealTypedForJson())).ToList();
                var unexpanded = values.Select(v => new KeyValue(v.Key, v.Value?.ToString().GetRealTypedForJson())).ToList();

                expanded.Add(new("CssClass", webContainer.CssClass));
                expanded.Add(new("InlineCss", webContainer.InlineCss));
                unexpanded.Add(new("CssClass", webContainer.CssClass));
                unexpanded.Add(new("InlineCss", webContainer.InlineCss));
                
                responseValueContainer = new ZpContainerInfo
                {
                    Id = webContainer.ID,
                    Values = expanded.ToDictionary(t => t.key, t => t.value),
                    ValuesUnexpanded = unexpanded.ToDictionary(t => t.key, t => t.value),
                };
            }

            // row
            ZpRowInfo? responseValueRow = null;
            // The selected paragraph is reported as the row level of the result; extra values
            // merge only for the Paragraph scope.
            if (selectedObject.Paragraph is not null)
            {
                WebParagraph webRow = selectedObject.Paragraph;
                var values = new StringObjectDictionary();
                joinValues(values, webRow.Values);

                if (selectedObject.Scope == ScopeType.Paragraph) // den eingetragenen Vorgabewert mit einbeziehen
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }
                
                var expanded = values.Select(v => new KeyValue(v.Key, (v.Value?.ToString()).ExpandImageOidsAndTheLike().GetRealTypedForJson())).ToList();
                var unexpanded = values.Select(v => new KeyValue(v.Key, v.Value?.ToString().GetRealTypedForJson())).ToList();
                
                expanded.Add(new("CssClass", webRow.CssClass));
                expanded.Add(new("InlineCss", webRow.InlineCss));
                unexpanded.Add(new("CssClass", webRow.CssClass));
                unexpanded.Add(new("InlineCss", webRow.InlineCss));
                
                responseValueRow = new ZpRowInfo
                {
                    Id = webRow.ID,
                    Values = expanded.ToDictionary(t => t.key, t => t.value),
                    ValuesUnexpanded = unexpanded.ToDictionary(t => t.key, t => t.value),
                };
            }

            // column
            ZpColumnInfo? responseValueColumn = null;
            // Same steps for the selected column, with the extra values merged only under the
            // Column scope.
            if (selectedObject.Column is not null)
            {
                WebParagraphColumn webColumn = selectedObject.Column;
                var values = new StringObjectDictionary();
                joinValues(values, webColumn.Values);
                
                if (selectedObject.Scope == ScopeType.Column) // den eingetragenen Vorgabewert mit einbeziehen
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }
                
                var expanded = values.Select(v => new KeyValue(v.Key, (v.Value?.ToString()).ExpandImageOidsAndTheLike().GetRealTypedForJson())).ToList();
                var unexpanded = values.Select(v => new KeyValue(v.Key, v.Value?.ToString().GetRealTypedForJson())).ToList();
                
                expanded.Add(new("CssClass", webColumn.CssClass));
                expanded.Add(new("InlineCss", webColumn.InlineCss));
                unexpanded.Add(new("CssClass", webColumn.CssClass));
                unexpanded.Add(new("InlineCss", webColumn.InlineCss));
                
                responseValueColumn = new ZpColumnInfo
                {
                    Id = webColumn.ID,
                    Values = expanded.ToDictionary(t => t.key, t => t.value),
                    ValuesUnexpanded = unexpanded.ToDictionary(t => t.key, t => t.value),
                };
            }

            // article
            ZpArticleInfo? responseValueArticle = null;
            // Unlike the other levels, this dictionary starts empty and is filled only from the
            // extra values under the Article scope, so outside that scope the article reports just
            // its CssClass and InlineCss.
            if (selectedObject.Article is not null)
            {
                WebArticle webArticle = selectedObject.Article;
                var values = new StringObjectDictionary();

                if (selectedObject.Scope == ScopeType.Article) // den eingetragenen Vorgabewert mit einbeziehen
                {
                    joinValues(values, selectedObject.AdditionalValuesForSerialization);
                }
                
                var expanded = values.Select(v => new KeyValue(v.Key, (v.Value?.ToString()).ExpandImageOidsAndTheLike().GetRealTypedForJson())).ToList();
                var unexpanded = values.Select(v => new KeyValue(v.Key, v.Value?.ToString().GetRealTypedForJson())).ToList();
                
                expanded.Add(new("CssClass", webArticle.CssClass));
                expanded.Add(new("InlineCss", webArticle.InlineCss));
                unexpanded.Add(new("CssClass", webArticle.CssClass));
                unexpanded.Add(new("InlineCss", webArticle.InlineCss));
                
                responseValueArticle = new ZpArticleInfo()
                {
                    Id = webArticle.ID,
                    Values = expanded.ToDictionary(t => t.key, t => t.value),
                    ValuesUnexpanded = unexpanded.ToDictionary(t => t.key, t => t.value),
                };
            }

            // UpdateMode is set to Normal on every result built here.
            var newResult = new GetLayoutValuesResult()
            {
                UpdateMode = NotifyMode.Normal,
                Article = responseValueArticle,
                Column = responseValueColumn,
                Row = responseValueRow,
                Container = responseValueContainer,
                Page = responseValuePage,
            };

            return newResult;
        }

        /// <summary>
        /// Merges add into self by key, so later calls win on duplicates; a null or empty add
        /// leaves self untouched, while self itself must not be null.
        /// </summary>
        private static void joinValues(StringObjectDictionary self, StringObjectDictionary add)
        {
            if (add is not null && add.Any())
            {
                add.ForEach(a => { self[a.Key] = a.Value; });
            }
        }

        /// <summary>
        /// Public entry that other code can use to apply edited values to any ICssProps item; it
        /// behaves exactly like putValuesToItem.
        /// </summary>
        public static bool PutLayoutValuesToLayoutItem(Dictionary<string, object> sourceValues, ICssProps destItem,
            StringObjectDictionary destValues) => putValuesToItem(sourceValues, destItem, destValues);

        /// <summary>
        /// Returns whether the item needs storing. CssClass and InlineCss keys are matched ignoring
        /// case and count as a change only when they differ from the current property; every other
        /// key is written into destValues and always counts as a change. Example: cssclass=a plus
        /// Color=x on an item whose CssClass is a leaves CssClass alone, writes Color and returns
        /// true. Keys absent from sourceValues are never removed from destValues.
        /// </summary>
        private static bool putValuesToItem(Dictionary<string, object> sourceValues, ICssProps destItem,
            StringObjectDictionary destValues)
        {
            bool result = false;

            foreach (var value in sourceValues)
            {
                if (value.Key.EqualsNoCase("InlineCss"))
                {
                    // A null value clears InlineCss; any other value is written as its ToString
                    // form.
                    var inlineCss = value.Value?.ToString();
                    if (inlineCss != destItem.InlineCss)
                    {
                        destItem.InlineCss = inlineCss;
                        result = true;
                    }
                }
                else if (value.Key.EqualsNoCase("CssClass"))
                {
                    // Same rule as InlineCss: the value is compared as a string and a null value
                    // clears the class.
                    var cssClass = value.Value?.ToString();
                    if (cssClass != destItem.CssClass)
                    {
                        destItem.CssClass = cssClass;
                        result = true;
                    }
                }
                else
                {
                    // The raw deserialized value goes in unchanged; the indexer adds a new key or
                    // replaces an existing one.
                    destValues[value.Key] = value.Value;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Deserializes the raw JSON into JsonRoot and applies each level in the order page,
        /// container, row, column, article. A missing object throws after earlier levels may
        /// already be stored, and then the page is not marked dirty. Otherwise the method returns
        /// true.
        /// </summary>
        public object SetLayoutValues(JObject rawModel, OnPageEditingSetLayoutValuesApiModel model, int pageID)
        {
            var jobj = rawModel.ToObject<JsonRoot>();

            var isDirty = false;

            // page
            var values = jobj?.Page;
            // A level is applied only when it is present, has a positive ID and carries at least
            // one value; for example, a page entry with ID 0 is skipped without error.
            if (values is not null && values.ID > 0 && values.Values is not null && values.Values.Any())
            {
                // The ID is taken from the JSON rather than from pageID, so the edited page can
                // differ from the page that is marked dirty at the end.
                var page = Project.PageManager.GetPageByID(jobj.Page.ID);
                if (page is null)
                {
                    throw new Exception($"Page mit ID '{jobj.Page.ID}' nicht gefunden.");
                }

                // The page serves as the ICssProps target for the two CSS keys, and its Values
                // dictionary receives every other key; it is stored with StoreInformation.All only
                // when something changed.
                if (putValuesToItem(jobj.Page.Values, page, page.Values))
                {
                    ((WebObjectBase)page).Store(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
                    isDirty = true;
                }
            }

            // container
            values = jobj?.Container;
            // Same checks as the page level; the container is looked up by its own ID from the
            // JSON.
            if (values is not null && values.ID > 0 && values.Values is not null && values.Values.Any())
            {
                var container = Project.ContainerManager.GetContainerByID(jobj.Container.ID);
                if (container is null)
                {
                    throw new Exception($"Container mit ID '{jobj.Container.ID}' nicht gefunden.");
                }

                if (putValuesToItem(jobj.Container.Values, container, container.Values))
                {
                    ((WebObjectBase)container).Store(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
                    isDirty = true;
                }
            }

            // row
            values = jobj?.Row;
            // The JSON row entry is resolved to a paragraph through the paragraph manager.
            if (values is not null && values.ID > 0 && values.Values is not null && values.Values.Any())
            {
                var row = Project.ParagraphManager.GetParagraphByID(jobj.Row.ID);
                if (row is null)
                {
                    throw new Exception($"Reihe mit ID '{jobj.Row.ID}' nicht gefunden.");
                }

                if (putValuesToItem(jobj.Row.Values, row, row.Values))
                {
                    ((WebObjectBase)row).Store(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
                    isDirty = true;
                }
            }

            // column
            values = jobj?.Column;
            // Same checks for the column, looked up through the paragraph column manager.
            if (values is not null && values.ID > 0 && values.Values is not null && values.Values.Any())
            {
                var column = Project.ParagraphColumnManager.GetParagraphColumnByID(jobj.Column.ID);
                if (column is null)
                {
                    throw new Exception($"Spalte mit ID '{jobj.Column.ID}' nicht gefunden.");
                }

                if (putValuesToItem(jobj.Column.Values, column, column.Values))
                {
                    ((WebObjectBase)column).Store(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
                    isDirty = true;
                }
            }

            // article
            values = jobj?.Article;
            // Same checks for the article, looked up through the article manager.
            if (values is not null && values.ID > 0 && values.Values is not null && values.Values.Any())
            {
                var article = Project.ArticleManager.GetArticleByID(jobj.Article.ID);
                if (article is null)
                {
                    throw new Exception($"Artikel mit ID '{jobj.Article.ID}' nicht gefunden.");
                }

                // The article's value dictionary is reached through the IArticleLike cast, while
                // the article itself takes the CSS properties.
                if (putValuesToItem(jobj.Article.Values, article, ((NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.IArticleLike)article).Values))
                {
                    ((WebObjectBase)article).Store(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
                    isDirty = true;
                }
            }

            // Only the page given by pageID is marked dirty, once, however many levels were
            // stored.
            if (isDirty) // Seitenrendern, wenn an den Seiten oder den Bereichen (Container, Reihen, Spalten) gearbeitet wurde
            {
                Project.DependencyManager.SetPageDirty(Project.PageManager.GetPageByID(pageID),
                    NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All,
                    "SetLayoutValues im Inline-Editing wurde aufgerufen.");
            }

            return true;
        }

        /// <summary>
        /// IsChecked mirrors whether the paragraph's container starts at this paragraph. IsEnabled
        /// requires at least one paragraph in the same area on the page, with the first one
        /// returned not being this paragraph. Example: area paragraphs returned as IDs 5, 8, 9 give
        /// a disabled box for 5 and an enabled one for 8.
        /// </summary>
        public OnPageEditingGetNewContainerCheckBoxStateResultApiModel GetNewContainerCheckBoxState(
            OnPageEditingGetNewContainerCheckBoxStateApiModel model, int pageID)
        {
            var project = MainHost.Instance.Project;

            var paragraph = project.ParagraphManager.GetParagraphByID(model.ParagraphID);
            var container = paragraph?.Container;

            // paragraph?.Container gives null when the paragraph is not found, and the extension
            // is then called on that null value.
            var newContainerStart = container.IsNewContainerStart(paragraph);

            // Collects all of the page's paragraphs whose area name matches ignoring case; only
            // the first one is used to decide IsEnabled.
            var paragraphsAbove = project.ParagraphManager.GetParagraphsForPage(pageID)
                .Where(p => p.AreaName.EqualsNoCase(paragraph?.AreaName)).ToList();

            var modelResult = new OnPageEditingGetNewContainerCheckBoxStateResultApiModel()
            {
                IsChecked = newContainerStart,
                IsEnabled = !paragraphsAbove.None() && paragraphsAbove.First().ID != paragraph?.ID,
            };

            return modelResult;
        }

        /// <summary>
        /// Checking splits the paragraph's container at this paragraph by creating a new container
        /// behind it; unchecking merges the paragraph's container into the preceding one and
        /// deletes it. Either way, the preview is then told which container appeared or was
        /// removed.
        /// </summary>
        public OnPageEditingSetNewContainerCheckBoxStateResultApiModel SetNewContainerCheckBoxState(
            OnPageEditingSetNewContainerCheckBoxStateApiModel model, int pageID)
        {
            var project = MainHost.Instance.Project;

            var paragraph = project.ParagraphManager.GetParagraphByID(model.ParagraphID);
            var containerCurrent = paragraph?.Container;
            // The new container takes the paragraph's area, so it stays in the same layout area as
            // the paragraphs it will hold.
            var area = paragraph?.AreaName;

            var modelResult = new OnPageEditingSetNewContainerCheckBoxStateResultApiModel();

            var tempContainer = default(WebContainer);
            var containerToDelete = default(WebContainer);

            if (model.IsChecked) // wenn aktiv, legen wir einen temporären Container an
            {
                // der Absatz und alle Absätze nach ihm kriegen den temporären Container zugewiesen
                var followingParagraphs = paragraph?.GetFollowingSiblingsPlusMe();

                // die nachfolgenden Container
                var followingContainerParagraphs = containerCurrent?.GetFollowingSiblingsExcludingMe();

                // wir ermitteln die Order Position im Container
                var containerOrderPosition = containerCurrent is not null ? containerCurrent.OrderPosition + 1 : 1;

                if (tempContainer == null)
                {
                    // The new container sits right after the current one: a current OrderPosition
                    // of 3 gives the new container 4, and 1 is used when there is no current
                    // container. It is stored at once so that its ID exists before anything is
                    // pointed at it.
                    tempContainer = new WebContainer(project)
                    {
                        PageID = pageID,
                        AreaName = area,
                        OrderPosition = containerOrderPosition,
                    };

                    // muss sein wegen Identity:
                    tempContainer.Store();

                    // die Ordnungszahl des ersten folgenden Containers muss für neue Container auch angepasst werden:
                    containerOrderPosition++;

                    // ordnungszahl der Container danach, müssen auch erhöht werden!
                    followingContainerParagraphs?.Index(containerOrderPosition)
                        .ForEach(c =>
                        {
                            // Index numbers the following containers from the raised position, for
                            // example 5, 6, 7, and only containers whose position differs are
                            // rewritten and stored, so containers already in place cause no write.
                            if (c.Value.OrderPosition != c.Key)
                            {
                                c.Value.OrderPosition = c.Key;
                                c.Value.StoreOrderPosition(new OrderPositionStoreInformation
                                {
                                    StoreInformation = NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All
                                });
                            }
                        });

                    // The paragraph, every following sibling, their columns and those columns'
                    // articles all get the new container ID and are stored one by one; paragraph
                    // order positions are left as they were.
                    followingParagraphs?.ForEach(p =>
                    {
                        p.ContainerID = tempContainer.ID;
                        p.Store();

                        p.Columns?.ForEach(c =>
                        {
                            c.ContainerID = tempContainer.ID;
                            c.Store();
                            c.GetArticles(ArticleActiveMode.WithoutContent).ForEach(a =>
                            {
                                a.ContainerID = tempContainer.ID;
                                a.Store();
                            });
                        });
                    });
                }
                else
                {
                    throw new Exception(
                        $"Unerwarteter Zustand beim Container: Hat bereits einen temporären Container mit ID {tempContainer.ID} und möchte noch einen haben.");
                }
            }
            else
            {
                // tempContainer is still unset in this branch, so the source is the paragraph's
                // current container.
                var sourceContainer = tempContainer ?? containerCurrent;
                // With no previous container nothing is moved or deleted, and containerToDelete
                // stays null for the notification below.
                var previousContainer = sourceContainer?.PreviousContainer();

                if (previousContainer is not null)
                {
                    // Appends behind the previous container's last paragraph: a last OrderPosition
                    // of 7 gives 8; an empty or null paragraph list makes the null-propagated sum
                    // null, so 1 is used.
                    var orderPosition = previousContainer.Paragraphs?.LastOrDefault()?.OrderPosition + 1 ?? 1;

                    // Absätze in den vorigen Container verschieben, hinter dessen letzten Absatz.
                    (sourceContainer?.Paragraphs ?? new WebParagraphCollection()).Index(0).ForEach(p =>
                    {
                        // Index(0) yields keys 0, 1, 2, so with a start of 8 the moved paragraphs
                        // get 8, 9 and 10 in their current order.
                        p.Value.OrderPosition = orderPosition + p.Key;
                        p.Value.ContainerID = previousContainer.ID;
                        p.Value.Store();

                        // Columns and their articles follow their paragraph into the previous
                        // container so that every level points at the same container ID.
                        p.Value.Columns?.ForEach(c =>
                        {
                            c.ContainerID = previousContainer.ID;
                            c.Store();

                            c.GetArticles(ArticleActiveMode.WithoutContent).ForEach(a =>
                            {
                                a.ContainerID = previousContainer.ID;
                                a.Store();
                            });
                        });
                    });

                    (new RecyclerItemDeletionNotifier(project)).NotifyAboutToDelete(sourceContainer, false);
                    // The recycler notification runs before Delete, while the container and its
                    // links still exist.
                    containerToDelete = sourceContainer;
                    containerToDelete.Delete();
                }

                if (tempContainer is null)
                {
                    containerCurrent = null;
                    containerCurrent = previousContainer;
                }
                else
                {
                    tempContainer = null;
                }
            }

            // Passes the checked state, the created container (null when unchecking), the
            // paragraph and the deleted container (null when none was removed) so the preview can
            // update its layout editing view.
            PreviewingHelper.CoreNotifyContainerOnOffChangedToLayoutInlineEditing(model.IsChecked, tempContainer,
                paragraph, containerToDelete);

            // The result model is returned as constructed, with no properties set here.
            return modelResult;
        }

        /// <summary>
        /// Page level of the result: its ID plus two dictionaries, one after
        /// ExpandImageOidsAndTheLike and one without it, both including CssClass and InlineCss; the
        /// JSON names are lower camel case.
        /// </summary>
        public sealed class ZpPageInfo
        {
            [JsonProperty("id")] public int Id { get; set; }

            [JsonProperty("values")] public Dictionary<string, object> Values { get; set; } = new();

            [JsonProperty("valuesUnexpanded")]
            public Dictionary<string, object> ValuesUnexpanded { get; set; } = new();
        }

        /// <summary>
        /// Container level of the result, with the same shape and JSON names as the page level.
        /// </summary>
        public sealed class ZpContainerInfo
        {
            [JsonProperty("id")] public int Id { get; set; }

            [JsonProperty("values")] public Dictionary<string, object> Values { get; set; } = new();

            [JsonProperty("valuesUnexpanded")]
            public Dictionary<string, object> ValuesUnexpanded { get; set; } = new();
        }

        /// <summary>
        /// Row level of the result; it is filled from the selected paragraph.
        /// </summary>
        public sealed class ZpRowInfo
        {
            [JsonProperty("id")] public int Id { get; set; }

            [JsonProperty("values")] public Dictionary<string, object> Values { get; set; } = new();

            [JsonProperty("valuesUnexpanded")]
            public Dictionary<string, object> ValuesUnexpanded { get; set; } = new();
        }

        /// <summary>
        /// Column level of the result, with the same shape as the other levels.
        /// </summary>
        public sealed class ZpColumnInfo
        {
            [JsonProperty("id")] public int Id { get; set; }

            [JsonProperty("values")] public Dictionary<string, object> Values { get; set; } = new();

            [JsonProperty("valuesUnexpanded")]
            public Dictionary<string, object> ValuesUnexpanded { get; set; } = new();
        }

        /// <summary>
        /// Article level of the result; outside the Article scope its dictionaries hold only
        /// CssClass and InlineCss.
        /// </summary>
        public sealed class ZpArticleInfo
        {
            [JsonProperty("id")] public int Id { get; set; }

            [JsonProperty("values")] public Dictionary<string, object> Values { get; set; } = new();

            [JsonProperty("valuesUnexpanded")]
            public Dictionary<string, object> ValuesUnexpanded { get; set; } = new();
        }

        /// <summary>
        /// Top-level reply to the script; each level property is null when the selection did not
        /// include that level.
        /// </summary>
        public sealed class GetLayoutValuesResult
        {
            [JsonProperty("updateMode")] public NotifyMode UpdateMode { get; set; }

            [JsonProperty("article")] public ZpArticleInfo Article { get; set; }

            [JsonProperty("column")] public ZpColumnInfo Column { get; set; }

            [JsonProperty("row")] public ZpRowInfo Row { get; set; }

            [JsonProperty("container")] public ZpContainerInfo Container { get; set; }

            [JsonProperty("page")] public ZpPageInfo Page { get; set; }
        }

        /// <summary>
        /// Deserialization target for SetLayoutValues; without JsonProperty attributes, Newtonsoft
        /// matches the incoming names to these properties ignoring case.
        /// </summary>
        private sealed class JsonRoot
        {
            public JsonInput Input { get; set; }
            public NotifyMode UpdateMode { get; set; }
            public JsonValues Article { get; set; }
            public JsonValues Column { get; set; }
            public JsonValues Row { get; set; }
            public JsonValues Container { get; set; }
            public JsonValues Page { get; set; }
        }

        /// <summary>
        /// Echo of the editor's selection as it arrives in the JSON; most IDs come as strings,
        /// while the article ID comes as an int.
        /// </summary>
        private sealed class JsonInput
        {
            public string ZpLeEl { get; set; }
            public ScopeType ZpLeScope { get; set; }
            public string PageID { get; set; }
            public string ContainerID { get; set; }
            public string RowId { get; set; }
            public string ColumnID { get; set; }
            public string AreaName { get; set; }
            public int ItemArticleID { get; set; }
        }

        /// <summary>
        /// One level's edits: the object's ID and the key/value pairs to apply. A non-positive ID
        /// or null or empty Values makes SetLayoutValues skip the level.
        /// </summary>
        private sealed class JsonValues
        {
            public int ID { get; set; }
            public Dictionary<string, object> Values { get; set; }
        }
    }
}
