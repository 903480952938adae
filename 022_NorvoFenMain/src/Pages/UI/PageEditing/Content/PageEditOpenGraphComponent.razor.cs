/*
 * Edits a page's Open Graph title, description and image object id. On the first parameter set it
 * loads the page by PageId and reads its values through OpenGraphHelper, keeping one result as a
 * baseline and putting another into three backing fields. The private property setters refresh the
 * reset-button state. The render tree binds a text box, a memo and an image picker to those
 * properties. SaveChanges compares the current values with the baseline through checkSetMod,
 * records whether anything differs in DidChangeSomething, and writes all three values back to the
 * page.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Common;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;

namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

public sealed class PageEditOpenGraphComponent : RalvenorComponentBase
{
    #region Private fields

    private string _openGraphTitle;
    private string _openGraphDescription;
    private string _openGraphImageOid;
    /// <summary>
    /// Baseline for SaveChanges comparisons; stays null when the page was not found, so any
    /// non-null current value then counts as a change.
    /// </summary>
    private OpenGraphValuesModel _initialValues;
    private bool buttonResetVisible;
    /// <summary>
    /// Makes initiallyFill run once, so later parameter updates from the parent do not overwrite
    /// what the user has typed.
    /// </summary>
    private bool _modelFilled;

    #endregion

    #region Public properties

    [Parameter]
    public int PageId { get; set; }

    [Parameter]
    public PageEditComponentModel Model { get; set; }

    /// <summary>
    /// Only meaningful after SaveChanges, which clears it first and sets it when any field differs
    /// from the baseline.
    /// </summary>
    public bool DidChangeSomething { get; private set; }

    private string openGraphTitle
    {
        get => this._openGraphTitle;
        set
        {
            // updateUi runs only on a real change, so re-binding the same text does nothing.
            if (this._openGraphTitle != value)
            {
                this._openGraphTitle = value;
                this.updateUi();
            }
        }
    }

    private string openGraphDescription
    {
        get => this._openGraphDescription;
        set
        {
            if (this._openGraphDescription != value)
            {
                this._openGraphDescription = value;
                this.updateUi();
            }
        }
    }

    private string openGraphImageOid
    {
        get => this._openGraphImageOid;
        set
        {
            if (this._openGraphImageOid != value)
            {
                this._openGraphImageOid = value;
                this.updateUi();
            }
        }
    }

    [Inject]
    private MainFormContext Context { get; set; }

    #endregion

    #region Methods

    private void updateUi()
    {
        // The button shows when any field has content; for example, title "", description "" and
        // image null give false and hide it.
        this.buttonResetVisible = !string.IsNullOrEmpty(this.openGraphTitle) ||
                                  !string.IsNullOrEmpty(this.openGraphDescription) ||
                                  !string.IsNullOrEmpty(this.openGraphImageOid);
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        this.initiallyFill();
    }

    private void initiallyFill()
    {
        if (this._modelFilled)
            return;

        // Set before the page lookup, so a page that is not found is not looked up again on later
        // parameter sets.
        this._modelFilled = true;
        var page = MainHost.Instance.Project.PageManager.GetPageByID(this.PageId);
        if (page is null)
            return;

        // Two separate GetValues calls: the first result is kept as the baseline, and the second
        // feeds the editable fields.
        this._initialValues = new OpenGraphHelper(MainHost.Instance.Project).GetValues(page);
        var values = new OpenGraphHelper(MainHost.Instance.Project).GetValues(page);
        // Assigning through the properties triggers updateUi, so the reset button matches the
        // loaded values on first render.
        this.openGraphTitle = values.Title;
        this.openGraphDescription = values.Description;
        this.openGraphImageOid = values.ImageOid;
    }

    /// <summary>
    ///     Wird vom Host über interop aufgerufen, wenn alle Komponenten gespeichert haben sollen.
    ///     Evtl. vorhandene Fehler, bspw. bei Validierungen, sollen durch Hinzufügen von Fehlern
    ///     zur Validierung gemeldet werden.
    /// </summary>
    public void CheckIsValid(ValidationMessageStore messageStore)
    {
    }

    /// <summary>
    ///     Wird vom Host über interop aufgerufen, wenn alle Komponenten die Werte übernehmen sollen.
    /// </summary>
    public void SaveChanges()
    {
        // Cleared so the flag describes only this save.
        this.DidChangeSomething = false;

        // Title and description are trimmed before comparison, so initial "Home" against typed
        // "Home " counts as unchanged; the image id is compared as is.
        var values = new OpenGraphValuesModel
        {
            Title = this.checkSetMod(this._initialValues?.Title, this.openGraphTitle?.Trim()),
            Description = this.checkSetMod(this._initialValues?.Description, this.openGraphDescription?.Trim()),
            ImageOid = this.checkSetMod(this._initialValues?.ImageOid, this.openGraphImageOid)
        };

        // The page is fetched again; if it is missing nothing is written, though
        // DidChangeSomething may already be true.
        var page = MainHost.Instance.Project.PageManager.GetPageByID(this.PageId);
        if (page is not null)
            new OpenGraphHelper(MainHost.Instance.Project).SetValues(values, page);
    }

    /// <summary>
    /// Always returns nev, since default equals nev when both are null. It flags a change when
    /// exactly one side is null or Equals reports a difference. For example, cur null and nev ""
    /// counts as a change.
    /// </summary>
    private T checkSetMod<T>(T cur, T nev)
    {
        if (cur is null && nev is null)
        {
            // bspw. nullable
            return default;
        }

        if (cur is null || nev is null)
        {
            this.DidChangeSomething = true;
            return nev;
        }

        // cur is known to be non-null here, so Equals cannot throw; for strings this is an ordinal
        // comparison.
        if (cur.Equals(nev) is false)
            this.DidChangeSomething = true;

        return nev;
    }

    private void Reset()
    {
        // Text fields become empty strings but the image becomes null; a title whose baseline was
        // null is then saved as "" and counts as changed.
        this.openGraphTitle = string.Empty;
        this.openGraphDescription = string.Empty;
        this.openGraphImageOid = null;
        this.updateUi();
    }

    private void MoreInfo()
    {
        // The click only enqueues the online command on the idle queue; the first argument is a
        // descriptive label for the queued item.
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'OpenGraph'.", () =>
            MainHost.Instance.ExecuteOnlineCommand("OpenGraph", null));
    }

    /// <summary>
    /// Sequence numbers are fixed literals, as Blazor's diffing requires; the conditional reset
    /// block uses its own range, 52 to 58.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Einleitung mit Info-Symbol.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-3");
        builder.AddMarkupContent(2, "\r\n    Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. ");
        builder.OpenElement(3, "i");
        builder.AddAttribute(4, "class", "ms-1 text-info bi bi-info-circle zp-info-icon");
        builder.AddAttribute(5, "title", "Weitere Informationen");
        // Clicking the info icon calls MoreInfo.
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.MoreInfo));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(7, "\r\n\r\n");

        // Titel.
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "pb-3");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "d-flex align-items-center zp-form-control");
        builder.OpenComponent<DxTextBox>(12);
        builder.AddComponentParameter(13, "NullText", "");
        builder.AddComponentParameter(14, "CssClass", "flex-grow-1 w-100");
        builder.AddComponentParameter(15, "Text", this.openGraphTitle);
        // Edits go through the property setter, so typing also updates the reset-button
        // visibility.
        builder.AddComponentParameter(16, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => this.openGraphTitle = value));
        // TextExpression identifies the bound member for the DevExpress editor.
        builder.AddComponentParameter(17, "TextExpression",
            (Expression<Func<string>>)(() => this.openGraphTitle));
        builder.CloseComponent();
        builder.AddMarkupContent(18, "\r\n        ");
        builder.OpenComponent<TextLengthIndicatorComponent>(19);
        builder.AddComponentParameter(20, "CssClass", "zp-text-length-icon");
        // The indicator receives the current title on every render, so its count follows each
        // edit.
        builder.AddComponentParameter(21, "TextToMonitor", this.openGraphTitle);
        builder.AddComponentParameter(22, "CountingType", TextLengthIndicatorCountingType.Title);
        builder.CloseComponent();
        builder.AddMarkupContent(23, "\r\n        ");
        builder.AddMarkupContent(24, "<label>Titel</label>");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(25, "\r\n\r\n");

        // Beschreibung.
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "pb-3");
        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "d-flex align-items-center zp-form-control");
        builder.OpenComponent<DxMemo>(30);
        builder.AddComponentParameter(31, "ResizeMode", MemoResizeMode.Disabled);
        builder.AddComponentParameter(32, "NullText", "");
        builder.AddComponentParameter(33, "Rows", 3);
        builder.AddComponentParameter(34, "CssClass", "flex-grow-1 w-100");
        builder.AddComponentParameter(35, "Text", this.openGraphDescription);
        builder.AddComponentParameter(36, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => this.openGraphDescription = value));
        builder.AddComponentParameter(37, "TextExpression",
            (Expression<Func<string>>)(() => this.openGraphDescription));
        builder.CloseComponent();
        builder.AddMarkupContent(38, "\r\n        ");
        builder.OpenComponent<TextLengthIndicatorComponent>(39);
        builder.AddComponentParameter(40, "CssClass", "zp-text-length-icon");
        builder.AddComponentParameter(41, "TextToMonitor", this.openGraphDescription);
        // The description uses the MetaDescription counting type, while the title uses Title.
        builder.AddComponentParameter(42, "CountingType", TextLengthIndicatorCountingType.MetaDescription);
        builder.CloseComponent();
        builder.AddMarkupContent(43, "\r\n        ");
        builder.AddMarkupContent(44, "<label>Beschreibung</label>");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(45, "\r\n\r\n");

        // Bild.
        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "pb-3");
        builder.AddMarkupContent(48, "<label>Bild</label>\r\n\t");
        builder.OpenComponent<ImageEnterComponent>(49);
        builder.AddComponentParameter(50, "ImageObjectId", this.openGraphImageOid);
        // A picked image goes through openGraphImageOid, which refreshes buttonResetVisible like
        // the text fields do.
        builder.AddComponentParameter(51, "ImageObjectIdChanged",
            EventCallback.Factory.Create<string>(this, value => this.openGraphImageOid = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Zurücksetzen.
        if (this.buttonResetVisible)
        {
            // Rendered only while some field has content; clicking it runs Reset, which clears the
            // fields and so hides the button on the next render.
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "d-flex justify-content-end");
            builder.OpenElement(54, "a");
            builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.Reset));
            builder.AddAttribute(56, "title", "Zurücksetzen auf globale Werte");
            builder.AddAttribute(57, "class", "btn btn-outline-secondary");
            builder.AddMarkupContent(58, "<i class=\"bi bi-arrow-counterclockwise zp-btn-only-icon\"></i>");
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    #endregion
}
