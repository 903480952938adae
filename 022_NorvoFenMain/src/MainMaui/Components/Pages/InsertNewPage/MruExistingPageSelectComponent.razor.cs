/*
 * Builds a selectable list of existing pages for one project folder: the folder's template page
 * first, then the folder's MRU entries, then pages picked by dialog during this component's life.
 * `fill` builds the list after the first render, picks an entry and raises `FillingFinished`. All
 * selection changes go through `ValueModel`, whose setter raises `ValueChanged` when the selected
 * id changes, while the `Value` parameter maps an incoming id onto an entry of the built list.
 * Picking another page queues a dialog, records the page in the MRU store and rebuilds the list
 * with that page selected. Removing an entry updates both the list and the MRU store.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage.Mru;
using NorvoFen.Main.Pages.Select;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.MainMaui.Components.Shared;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage {

    public sealed class MruExistingPageSelectComponent : RalvenorComponentBase {

        /// <summary>
        /// Null until the first `fill` completes, and `BuildRenderTree` shows the loading component
        /// while it is null; an empty list shows only the add button.
        /// </summary>
        private List<WebPageToSelectModel>? list;

        [Inject]
        private MainFormContext Context { get; set; } = null!;

        /// <summary>
        /// Pages picked through the dialog; `fill` appends them after the MRU entries on every
        /// rebuild, skipping ids already listed.
        /// </summary>
        private readonly List<WebPage> manuallySelectedPages = new List<WebPage>();

        private WebPageToSelectModel? fqs;
        [AllowNull]
        private WebPageToSelectModel ValueModel {
            get => fqs;
            // Compares ids rather than instances, so assigning another model with the same id
            // raises nothing. A null model counts as id 0: going from entry 7 to null raises
            // `ValueChanged(0)`. The returned task is not awaited.
            set {
                int? oldModelId = fqs?.Id;
                fqs = value;
                int? newModelId = fqs?.Id;

                if (oldModelId != newModelId) {
                    ValueChanged.InvokeAsync(newModelId.GetValueOrDefault());
                }
            }
        }

        [Parameter]
        public int ProjectFolderId { get; set; }

        /// <summary>
        /// Reads 0 when nothing is selected.
        /// </summary>
        [Parameter]
        public int Value {
            get => ValueModel?.Id ?? 0;
            // Ids of 0 or below are ignored, so a parent cannot clear the selection through this
            // parameter. An id not found in the list, or set before `list` exists, leaves
            // `ValueModel` null. With entry 7 selected and 9 unknown, the setter first raises 0
            // through `ValueModel`, then raises 9 on the next line.
            set {
                if (value <= 0) { return; };

                if (ValueModel?.Id != value) {
                    ValueModel = list?.FirstOrDefault(l => l.Id == value);
                    ValueChanged.InvokeAsync(value);
                }
            }
        }

        [Parameter]
        public EventCallback<int> ValueChanged { get; set; }

        [Parameter]
        public EventCallback FillingFinished { get; set; }

        protected override async Task OnInitializedAsync() {
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// The list is built only after the first render, so that render always shows the loading
        /// state.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender) {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender) {
                await fill();
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch each time it is called. Duplicates are removed by id and
        /// the first occurrence wins. A template page that also appears in the MRU keeps
        /// `CanRemove` false.
        /// </summary>
        private async Task fill() {
            var project = MainHost.Instance.Project;

            var generated = new List<WebPageToSelectModel>();
            var projectFolder = project.PageManager.GetProjectFolderByID(ProjectFolderId);
            // A template id of 0 or below means the folder has no template page.
            if (projectFolder is not null && projectFolder.ProjectFolderTemplatePageID > 0) {
                var templatePage = project.PageManager.GetPageByID(projectFolder.ProjectFolderTemplatePageID);
                if (templatePage is not null) {
                    generated.Add(new WebPageToSelectModel {
                        Id = templatePage.ID,
                        Name = templatePage.Name ?? templatePage.ID.ToString(),
                        Path = getOptimizedTreePath(templatePage),
                        CanRemove = false
                    });
                }
            }
            // MRU entries whose page id no longer resolves to a page are skipped.
            var mruEntries = new InsertNewPageMruHelper().GetMruEntries(ProjectFolderId);
            foreach (var entry in mruEntries) {
                var page = project.PageManager.GetPageByID(entry.PageId);
                if (page is not null && generated.None(l => l.Id == page.ID)) {
                    generated.Add(new WebPageToSelectModel {
                        Id = page.ID,
                        Name = page.Name ?? page.ID.ToString(),
                        Path = getOptimizedTreePath(page),
                        CanRemove = true
                    });
                }
            }

            foreach (var manuallySelectedPage in manuallySelectedPages) {
                if (generated.None(l => l.Id == manuallySelectedPage.ID)) {
                    generated.Add(new WebPageToSelectModel {
                        Id = manuallySelectedPage.ID,
                        Name = manuallySelectedPage.Name ?? manuallySelectedPage.ID.ToString(),
                        Path = getOptimizedTreePath(manuallySelectedPage),
                        CanRemove = true
                    });
                }
            }

            list = generated;

            if (list is not null && list.Any()) {
                // After a dialog pick, the page picked last is selected. The flag is cleared here,
                // so later rebuilds fall back to selecting the first entry.
                if (wantSelectManualPage && manuallySelectedPages.Any()) {
                    wantSelectManualPage = false;
                    bool wasFoundMru = false;
                    var manuallySelectedPage = manuallySelectedPages.LastOrDefault();
                    if (manuallySelectedPage is not null) {
                        var found = list.FirstOrDefault(p => p.Id == manuallySelectedPage.ID);
                        if (found is not null) {
                            wasFoundMru = true;
                            SelectCard(found);
                        }
                    }
                    if (wasFoundMru == false) {
                        var first = list.First();
                        SelectCard(first);
                    }
                }
                else {
                    // The first entry is the template page when the folder has one, otherwise the
                    // oldest remaining entry in build order.
                    var first = list.First();
                    SelectCard(first);
                }
            }

            // Dispatched through `InvokeAsync` because `fill` also runs from the delegate queued
            // in `OnNewPageClick`, outside the component's render context.
            await InvokeAsync(StateHasChanged);
            // Raised after every rebuild, including those that follow a dialog pick, and also when
            // the list is empty.
            await FillingFinished.InvokeAsync();
        }

        /// <summary>
        /// Drops the first and last segments of the " » "-separated tree path. For example, "Root »
        /// A » B » Page" gives "A » B", while a path of two or fewer segments gives an empty
        /// string, which hides the path span in the item template.
        /// </summary>
        private string getOptimizedTreePath(WebPage page) {
            var treePath1 = page.TreePath;

            if (string.IsNullOrEmpty(treePath1)) { return string.Empty; }
            var treePath2 = treePath1.Split(" » ", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (treePath2.Length <= 2) { return string.Empty; }
            treePath2 = treePath2.Skip(1).Take(treePath2.Length - 2).ToArray();
            return string.Join(" » ", treePath2);
        }

        /// <summary>
        /// Set by `OnNewPageClick` and consumed by the next `fill`.
        /// </summary>
        private bool wantSelectManualPage = false;

        private void SelectCard(WebPageToSelectModel selectedCard) {
            ValueModel = selectedCard;
        }

        /// <summary>
        /// `Context` is read before queuing so the delegate uses the main form as it was at click
        /// time.
        /// </summary>
        private void OnNewPageClick() {
            var context = Context;
            MainHost.Instance.IdleQueueProcessor.AddAsync("Seite auswählen.", async delegate {
                using var form = new PageSelectForm();
                form.AllowIncludeChildPages = false;
                // Modal dialog owned by the main form; cancelling or confirming with no page
                // changes nothing.
                if (form.ShowDialog(context.MainForm) == System.Windows.Forms.DialogResult.OK) {
                    if (form.SelectedPage is not null) {
                        manuallySelectedPages.Add(form.SelectedPage);
                        wantSelectManualPage = true;
                        // The MRU entry is written before the rebuild, so the page is listed
                        // through the MRU loop. The manual loop then skips it by id.
                        new InsertNewPageMruHelper().AddMruEntry(form.SelectedPage.ID, ProjectFolderId);
                        await fill();
                    }
                }
            });
        }

        private void OnRemovePage(WebPageToSelectModel page) {
            list?.Remove(page);
            // `RemoveMruEntry` takes the folder id first, while `AddMruEntry` takes the page id
            // first.
            new InsertNewPageMruHelper().RemoveMruEntry(ProjectFolderId, page.Id);
            // The reselect runs when nothing is selected, or when the selected id is no longer
            // listed. The new selection is the last remaining entry, or none when the list is
            // empty.
            if (ValueModel is null || list?.None(m => m.Id == ValueModel?.Id) == true) {
                // When the list is now empty, null flows into `ValueModel`, which raises
                // `ValueChanged(0)` if something had been selected.
                SelectCard(list?.LastOrDefault()!);
            }
            // Needed because the list was changed in place and no parameter change triggers a
            // render.
            InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Draws three states from `list`: null shows loading, empty shows only an add button, and
        /// otherwise a list box followed by a link. Both buttons open the same dialog.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
            if (list == null) {
                __builder.OpenComponent<Loading>(0);
                __builder.CloseComponent();
            }
            else {
                if (list.Count <= 0) {
                    __builder.OpenElement(1, "div");
                    __builder.AddAttribute(2, "class");
                    __builder.AddAttribute(3, "b-5n4mk3honk");
                    __builder.OpenElement(4, "button");
                    __builder.AddAttribute(5, "class", "btn btn-primary");
                    __builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnNewPageClick));
                    __builder.AddAttribute(7, "b-5n4mk3honk");
                    __builder.AddMarkupContent(8, "Andere Seite hinzufügen");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                else {
                    __builder.OpenElement(9, "div");
                    __builder.AddAttribute(10, "class", "mb-3");
                    __builder.AddAttribute(11, "b-5n4mk3honk");
                    // Two-way bound to `ValueModel`. A pick in the list box runs through its
                    // setter, so the parent's `ValueChanged` fires only on a real id change.
                    __builder.OpenComponent<DxListBox<WebPageToSelectModel, WebPageToSelectModel>>(12);
                    __builder.AddAttribute(13, "Data", (IEnumerable<WebPageToSelectModel>)list);
                    __builder.AddAttribute(14, "Value", ValueModel);
                    __builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<WebPageToSelectModel>(this, __value => ValueModel = __value));
                    __builder.AddAttribute(16, "ValueExpression", (Expression<Func<WebPageToSelectModel>>)(() => ValueModel));
                    // Each item shows the shortened tree path in small italics before the name,
                    // and a remove icon only for entries with `CanRemove` set.
                    __builder.AddAttribute(17, "ItemDisplayTemplate", (RenderFragment<ListBoxItemDisplayTemplateContext<WebPageToSelectModel>>)(context => __builder2 => {
                        __builder2.OpenElement(18, "div");
                        __builder2.AddAttribute(19, "class", "d-flex");
                        __builder2.AddAttribute(20, "b-5n4mk3honk");
                        __builder2.OpenElement(21, "div");
                        __builder2.AddAttribute(22, "class", "flex-grow-1");
                        __builder2.AddAttribute(23, "b-5n4mk3honk");
                        if (!string.IsNullOrEmpty(context.DataItem.Path)) {
                            __builder2.OpenElement(24, "span");
                            __builder2.AddAttribute(25, "class", "fst-italic pe-3");
                            __builder2.AddAttribute(26, "b-5n4mk3honk");
                            __builder2.OpenElement(27, "small");
                            __builder2.AddAttribute(28, "b-5n4mk3honk");
                            __builder2.AddContent(29, context.DataItem.Path);
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        __builder2.OpenElement(30, "span");
                        __builder2.AddAttribute(31, "class");
                        __builder2.AddAttribute(32, "style", "font-weight: 500;");
                        __builder2.AddAttribute(33, "b-5n4mk3honk");
                        __builder2.AddContent(34, context.DataItem.Name);
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        if (context.DataItem.CanRemove) {
                            __builder2.OpenElement(35, "div");
                            __builder2.AddAttribute(36, "class", "ps-2 pe-1 remove-icon");
                            __builder2.AddAttribute(37, "b-5n4mk3honk");
                            __builder2.OpenElement(38, "i");
                            __builder2.AddAttribute(39, "class", "bi bi-x-circle");
                            __builder2.AddAttribute(40, "title", "Diese Seite aus der Liste entfernen");
                            // The lambda captures this item's model, so `OnRemovePage` removes
                            // that exact instance from `list`.
                            __builder2.AddAttribute(41, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnRemovePage(context.DataItem)));
                            __builder2.AddAttribute(42, "b-5n4mk3honk");
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        __builder2.CloseElement();
                    }));
                    __builder.AddAttribute(43, "EmptyDataAreaTemplate", (RenderFragment<ListBoxEmptyDataAreaTemplateContext>)(emptyContext => __builder2 => {
                        __builder2.OpenElement(44, "span");
                        __builder2.AddAttribute(45, "b-5n4mk3honk");
                        __builder2.AddContent(46, DxListBoxHelper.GetEmptyDataAreaMessage(emptyContext));
                        __builder2.CloseElement();
                    }));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                    __builder.OpenElement(47, "div");
                    __builder.AddAttribute(48, "class");
                    __builder.AddAttribute(49, "b-5n4mk3honk");
                    __builder.OpenElement(50, "a");
                    __builder.AddAttribute(51, "class", "");
                    __builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnNewPageClick));
                    __builder.AddAttribute(53, "b-5n4mk3honk");
                    __builder.AddMarkupContent(54, "Andere Seite auswählen");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
            }
        }

        /// <summary>
        /// `Id` holds the page ID. `CanRemove` is false only for the folder's template page, which
        /// the remove icon never offers.
        /// </summary>
        private sealed class WebPageToSelectModel {
            public int Id { get; set; }
            public string Name { get; set; } = string.Empty;
            public string Path { get; set; } = string.Empty;
            public bool CanRemove { get; set; }
        }

    }
}
