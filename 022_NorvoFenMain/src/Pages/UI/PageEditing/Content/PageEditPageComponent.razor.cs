/*
 * Edits a page's name, publishing state, schedule window, typographic-text flag and redirect
 * target in a Blazor form. The first parameter set calls initiallyFill, which copies values from
 * Model.Page into private fields that the markup binds to. SaveChanges later writes those fields
 * back into Model.Page. The name is the exception: the pageName setter writes straight into the
 * model and tells the parent through NeedRebuildOthers when the value changes. The three Show
 * methods put online commands on the host's idle queue rather than running them at once.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Texturizing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

public sealed partial class PageEditPageComponent : RalvenorComponentBase
{
    /// <summary>
    /// Comes from the page's IsActive flag and date window; Scheduled wins over Yes or No whenever
    /// a valid begin or end date exists.
    /// </summary>
    private enum PublishKind
    {
        Yes,
        No,
        Scheduled
    }


    private const int PageNameMaxLength = 255;


    [Parameter]
    public int PageId { get; set; }


    [Parameter]
    public PageEditComponentModel Model { get; set; }
    [Parameter]
    public EventCallback NeedRebuildOthers { get; set; }
    [Inject]
    private MainFormContext Context { get; set; }


    ///////////////////////////////////////////////////////////////////////////


    private string pageName
    {
        // Gives null when no page is loaded, so the bound input shows empty.
        get => Model?.Page?.Name;
        set
        {
            if (Model?.Page == null)
            {
                return;
            }


            // Trims and cuts to 255 characters first, then sanitizes; for example, a 300-character
            // entry keeps its first 255 trimmed characters before sanitizing.
            string sanitized = WebPageValueCalculationController.SanitizePageName(LimitLength(value, PageNameMaxLength));

            // Siblings are told only on a real change, so typing a value that sanitizes to the
            // stored name causes no rebuild.
            if (Model.Page.Name != sanitized)
            {
                Model.Page.Name = sanitized;
                NeedRebuildOthers.InvokeAsync();
            }
        }
    }


    private PublishKind publishKind;
    private DateTime? activeBegin;
    private DateTime? activeEnd;
    private UrlEnterComponent urlEnter;

    /// <summary>
    /// information seeds the URL picker; result holds the current choice that SaveChanges copies
    /// back to the page.
    /// </summary>
    private UrlEnterInformation information;
    private UrlEnterResult result;

    /// <summary>
    /// canTypographicText ends up true only when a page is loaded and the texturizer is globally
    /// enabled.
    /// </summary>
    private bool canTypographicText;
    private bool useTypographicText;

    /// <summary>
    /// Guards the one-time copy so later parameter sets do not overwrite values the user has
    /// edited.
    /// </summary>
    private bool _didInitiallyFill;


    private void initiallyFill()
    {
        if (_didInitiallyFill)
        {
            return;
        }

        _didInitiallyFill = true;

        // Brings the stored name into the same form the pageName setter would produce.
        NormalizePageName();

        if (Model?.Page?.IsActive == true)
        {
            publishKind = PublishKind.Yes;
        }
        else
        {
            publishKind = PublishKind.No;
        }

        // The Yes or No choice is set first, and then either valid date overrides it; an inactive
        // page with a valid ActiveEnd becomes Scheduled.
        if (DateTimeHelper.IsDateValid(Model?.Page?.ActiveBegin))
        {
            publishKind = PublishKind.Scheduled;
            activeBegin = Model?.Page?.ActiveBegin;
        }
        else
        {
            activeBegin = null;
        }

        if (DateTimeHelper.IsDateValid(Model?.Page?.ActiveEnd))
        {
            publishKind = PublishKind.Scheduled;
            activeEnd = Model?.Page?.ActiveEnd;
        }
        else
        {
            activeEnd = null;
        }

        if (Model?.Page is { } page)
        {
            var vm = new TexturizerHelper(MainHost.Instance.Project).GetValues(page);
            useTypographicText = vm.WantApply;

            canTypographicText = true;
        }

        // The global switch overrides the value taken from the page.
        if (TexturizerHelper.IsEnabled == false)
        {
            canTypographicText = false;
        }


        // The ??= keeps existing objects; ForbiddenPageID falls back to 0 without a page.
        information ??= new UrlEnterInformation
        {
            Url = Model?.Page?.TargetUrl,
            Target = Model?.Page?.TargetTarget,
            NoFollow = Model?.Page?.TargetNoFollow == true,
            ForbiddenPageID = Model?.Page?.ID ?? 0
        };

        // result starts as a copy of information, so saving without using the picker keeps the
        // page's current target.
        result ??= new UrlEnterResult
        {
            Url = information.Url,
            Target = information.Target,
            NoFollow = information.NoFollow
        };
    }


    private void updateUi()
    {
    }


    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Runs on every parameter set, but only the first call takes effect because of the guard.
        initiallyFill();
        updateUi();
    }


    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }


    ///////////////////////////////////////////////////////////////////////////


    public void CheckIsValid(ValidationMessageStore a)
    {
    }


    public void SaveChanges()
    {
        if (Model?.Page is { } page)
        {
            // Scheduled also counts as active; the window itself is stored in ActiveBegin and
            // ActiveEnd.
            page.IsActive = publishKind is PublishKind.Yes or PublishKind.Scheduled;

            // Dates are kept only for Scheduled; choosing Yes or No resets both to
            // DateTime.MinValue and discards any dates entered.
            page.ActiveBegin = DateTimeHelper.IsDateValid(activeBegin) && publishKind is PublishKind.Scheduled
                ? activeBegin ?? DateTime.MinValue
                : DateTime.MinValue;

            page.ActiveEnd = DateTimeHelper.IsDateValid(activeEnd) && publishKind is PublishKind.Scheduled
                ? activeEnd ?? DateTime.MinValue
                : DateTime.MinValue;

            new TexturizerHelper(MainHost.Instance.Project).SetValues(
                new TexturizerValuesModel { WantApply = useTypographicText }, Model.Page);

            // Target fields come from result, not information, so the latest picker choice is
            // saved.
            Model.Page.TargetUrl = ProducerStringHelper.Trim(result?.Url);
            Model.Page.TargetTarget = ProducerStringHelper.Trim(result?.Target);
            Model.Page.TargetNoFollow = result?.NoFollow ?? false;
        }
    }


    ///////////////////////////////////////////////////////////////////////////


    private void ShowFurtherTypographicInformation()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Texturize-Page'.",
            () => MainHost.Instance.ExecuteOnlineCommand("Texturize-Page"));
    }


    private void ShowFurtherSchedulingInformation()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'PublishingReminders'.",
            () => MainHost.Instance.ExecuteOnlineCommand("PublishingReminders"));
    }


    private void ShowFurtherRedirectInformation()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'PageRedirectInformation'.",
            () => MainHost.Instance.ExecuteOnlineCommand("PageRedirectInformation"));
    }


    private void NormalizePageName()
    {
        if (Model?.Page == null)
        {
            return;
        }

        Model.Page.Name = WebPageValueCalculationController.SanitizePageName(
            LimitLength(Model.Page.Name, PageNameMaxLength));
    }


    /// <summary>
    /// An empty or null trimmed value is returned as is; otherwise the text is cut by UTF-16
    /// length, so 300 characters become 255.
    /// </summary>
    private static string LimitLength(string text, int maxLength)
    {
        var cut = ProducerStringHelper.Trim(text);

        if (string.IsNullOrEmpty(cut))
        {
            return cut;
        }

        if (cut.Length > maxLength)
        {
            return cut.Substring(0, maxLength);
        }

        return cut;
    }
}
