/*
 * Edits a project folder's Open Graph title, description and image. On the first parameter set it
 * looks up the folder by ProjectFolderId and loads its values through OpenGraphHelper twice: once
 * as the comparison baseline and once into three editable fields. Edits pass through property
 * setters that recompute whether the reset button is shown. Nothing is stored until the parent
 * calls SaveChanges, which compares each field with the baseline to set DidChangeSomething and
 * then writes all three values back to the folder.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.PageContent;
using NorvoFen.Main.MainMaui.Components.Pages.PageEditing.Content;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;

public sealed class ProjectFolderEditOpenGraphComponent : RalvenorComponentBase
{

    #region Parameters

    [Parameter] public int ProjectFolderId { get; set; }

    [Parameter] public ProjectFolderEditComponentModel Model { get; set; }

    [Inject] private MainFormContext Context { get; set; }

    #endregion

    #region Properties

    /// <summary>
    /// Cleared at the start of every SaveChanges and set to true if any of the three values differs
    /// from the loaded baseline, so callers read it after saving.
    /// </summary>
    public bool DidChangeSomething { get; private set; }

    private string _openGraphTitle;
    /// <summary>
    /// The setter acts only on a real change and then recomputes the reset button's visibility; the
    /// description and image properties below follow the same pattern.
    /// </summary>
    private string openGraphTitle
    {
        get
        {
            return _openGraphTitle;
        }
        set
        {
            if (_openGraphTitle != value)
            {
                _openGraphTitle = value;
                updateUi();
            }
        }
    }

    private string _openGraphDescription;
    private string openGraphDescription
    {
        get
        {
            return _openGraphDescription;
        }
        set
        {
            if (_openGraphDescription != value)
            {
                _openGraphDescription = value;
                updateUi();
            }
        }
    }

    private string _openGraphImageOid;
    private string openGraphImageOid
    {
        get
        {
            return _openGraphImageOid;
        }
        set
        {
            if (_openGraphImageOid != value)
            {
                _openGraphImageOid = value;
                updateUi();
            }
        }
    }

    /// <summary>
    /// Baseline for change detection; it stays null if the folder was not found, so any non-null
    /// value then counts as a change.
    /// </summary>
    private OpenGraphValuesModel _initialValues;

    private bool buttonResetVisible;

    #endregion

    #region Life Cycle

    private void updateUi()
    {
        // Example: a title "X" with an empty description and no image gives true. After Reset,
        // with title "" and image null, it gives false and the button disappears.
        buttonResetVisible = !string.IsNullOrEmpty(openGraphTitle) || !string.IsNullOrEmpty(openGraphDescription) || !string.IsNullOrEmpty(openGraphImageOid);
    }

    /// <summary>
    /// Loading happens once, so later parameter sets do not overwrite the user's edits.
    /// </summary>
    private bool _modelFilled;

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        initiallyFill();
    }

    private void initiallyFill()
    {
        if (_modelFilled)
        {
            return;
        }
        _modelFilled = true;

        WebProjectFolder folder = MainHost.Instance.Project.PageManager.GetProjectFolderByID(ProjectFolderId);
        if (folder == null)
        {
            // If the folder is missing, the fields stay null but the flag remains set, so no
            // second load is tried.
            return;
        }
        _initialValues = new OpenGraphHelper(MainHost.Instance.Project).GetValues(folder);
        // The editable fields are read from this second result; _initialValues is not touched
        // after it is loaded.
        OpenGraphValuesModel values = new OpenGraphHelper(MainHost.Instance.Project).GetValues(folder);
        // Assigning through the properties triggers updateUi, so the reset button reflects the
        // loaded values.
        openGraphTitle = values.Title;
        openGraphDescription = values.Description;
        openGraphImageOid = values.ImageOid;
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    public void CheckIsValid(ValidationMessageStore validationMessages)
    {
    }

    public void SaveChanges()
    {
        DidChangeSomething = false;
        OpenGraphValuesModel newValues = new OpenGraphValuesModel
        {
            Title = this.checkSetMod(_initialValues?.Title, openGraphTitle?.Trim()),
            Description = this.checkSetMod(_initialValues?.Description, openGraphDescription?.Trim()),
            ImageOid = this.checkSetMod(_initialValues?.ImageOid, openGraphImageOid),
        };

        // The folder is looked up again; if it has gone, nothing is written, though
        // DidChangeSomething may already be true.
        WebProjectFolder folder = MainHost.Instance.Project.PageManager.GetProjectFolderByID(ProjectFolderId);
        if (folder != null)
        {
            new OpenGraphHelper(MainHost.Instance.Project).SetValues(newValues, folder);
        }
    }

    /// <summary>
    /// Always returns nev (both-null returns default, which is also null for strings) and only
    /// decides the change flag. Example: baseline "A", input "A " trimmed to "A" means no change;
    /// baseline null with input "" counts as a change, as it does after Reset.
    /// </summary>
    private T checkSetMod<T>(T cur, T nev)
    {
        if (cur == null && nev == null)
        {
            return default(T);
        }
        if (cur == null || nev == null)
        {
            DidChangeSomething = true;
            return nev;
        }
        // For strings, Equals compares ordinally and is case-sensitive.
        if (!cur.Equals(nev))
        {
            DidChangeSomething = true;
        }
        return nev;
    }

    /// <summary>
    /// Clears only the local fields; the folder keeps its values until SaveChanges writes the empty
    /// title and description and the null image ID.
    /// </summary>
    private void Reset()
    {
        this.openGraphTitle = String.Empty;
        this.openGraphDescription = String.Empty;
        this.openGraphImageOid = null;
        updateUi();
    }

    private void MoreInfo()
    {
        // The online command is queued on the idle queue with a description rather than run inside
        // the click handler.
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'OpenGraph'.", () =>
        {
            MainHost.Instance.ExecuteOnlineCommand("OpenGraph", null);
        });
    }


    #endregion

    #region Rendering

    /// <summary>
    /// The reset button block is rendered only when buttonResetVisible is true; its sequence
    /// numbers stay fixed whether it is shown or not.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Introduction.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-3");
        builder.AddMarkupContent(2, "\n    Konfigurieren Sie das Erscheinungsbild Ihrer Website auf Social Media. ");
        builder.OpenElement(3, "i");
        builder.AddAttribute(4, "class", "ms-1 text-info bi bi-info-circle zp-info-icon");
        builder.AddAttribute(5, "title", "Weitere Informationen");
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, MoreInfo));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(7, "\n\n");

        // Title.
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "pb-3");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "d-flex align-items-center zp-form-control");
        builder.OpenComponent<DxTextBox>(12);
        builder.AddComponentParameter(13, "NullText", "");
        builder.AddComponentParameter(14, "CssClass", "flex-grow-1 w-100");
        builder.AddComponentParameter(15, "Text", openGraphTitle);
        builder.AddComponentParameter(16, "TextChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => openGraphTitle = value)));
        builder.AddComponentParameter(17, "TextExpression", (Expression<Func<string>>)(() => openGraphTitle));
        builder.CloseComponent();
        builder.AddMarkupContent(18, "\n        ");
        // The indicator watches the current title and counts it as a title; the description's
        // indicator below uses MetaDescription counting.
        builder.OpenComponent<TextLengthIndicatorComponent>(19);
        builder.AddComponentParameter(20, "CssClass", "zp-text-length-icon");
        builder.AddComponentParameter(21, "TextToMonitor", openGraphTitle);
        builder.AddComponentParameter(22, "CountingType", TextLengthIndicatorCountingType.Title);
        builder.CloseComponent();
        builder.AddMarkupContent(23, "\n        ");
        builder.AddMarkupContent(24, "<label>Titel</label>");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(25, "\n\n");

        // Description.
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "pb-3");
        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "d-flex align-items-center zp-form-control");
        builder.OpenComponent<DxMemo>(30);
        builder.AddComponentParameter(31, "NullText", "");
        builder.AddComponentParameter(32, "Rows", 3);
        builder.AddComponentParameter(33, "CssClass", "flex-grow-1 w-100");
        builder.AddComponentParameter(34, "Text", openGraphDescription);
        builder.AddComponentParameter(35, "TextChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => openGraphDescription = value)));
        builder.AddComponentParameter(36, "TextExpression", (Expression<Func<string>>)(() => openGraphDescription));
        builder.CloseComponent();
        builder.AddMarkupContent(37, "\n        ");
        builder.OpenComponent<TextLengthIndicatorComponent>(38);
        builder.AddComponentParameter(39, "CssClass", "zp-text-length-icon");
        builder.AddComponentParameter(40, "TextToMonitor", openGraphDescription);
        builder.AddComponentParameter(41, "CountingType", TextLengthIndicatorCountingType.MetaDescription);
        builder.CloseComponent();
        builder.AddMarkupContent(42, "\n        ");
        builder.AddMarkupContent(43, "<label>Beschreibung</label>");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(44, "\n\n");

        // Image.
        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "pb-3");
        builder.AddMarkupContent(47, "<label>Bild</label>\n\t");
        // Two-way binding: the image picker reports a new object ID through ImageObjectIdChanged,
        // which goes through the openGraphImageOid setter.
        builder.OpenComponent<ImageEnterComponent>(48);
        builder.AddComponentParameter(49, "ImageObjectId", openGraphImageOid);
        builder.AddComponentParameter(50, "ImageObjectIdChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => openGraphImageOid = value)));
        builder.CloseComponent();
        builder.CloseElement();

        // Reset button.
        if (buttonResetVisible)
        {
            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "d-flex justify-content-end");
            builder.OpenElement(53, "a");
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reset));
            builder.AddAttribute(55, "title", "Zurücksetzen auf globale Werte");
            builder.AddAttribute(56, "class", "btn btn-outline-secondary");
            builder.AddMarkupContent(57, "<i class=\"bi bi-arrow-counterclockwise zp-btn-only-icon\"></i>");
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    #endregion

}
