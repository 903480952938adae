using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
namespace NorvoFen.Main.MainMaui.Components.Projects.ExtraMenu;

public sealed class ExtraMenuLinkSelectComponent : RalvenorComponentBase
{
    /// <summary>
    /// Readable form of Result.Url, passed to the text box as its title; only checkSetText assigns
    /// it.
    /// </summary>
    private string tooltipText;
    /// <summary>
    /// The Result URL the tooltip was last built from, so checkSetText can skip rebuilding it when
    /// the URL is unchanged.
    /// </summary>
    private string _lastEditUrl;
    private bool _everSetText;

    [Inject]
    private MainFormContext Context { get; set; }

    [Parameter]
    public UrlEnterResult Result
    {
        get;
        set
        {
            // Compared by JSON content rather than by reference, so a different instance with
            // equal content raises no ResultChanged.
            if (NorvoFenJsonHelper.EqualsAsJson(field, value)) return;
            field = value;
            // Raised whether the value comes from the parent or from the dialog; the returned task
            // is not awaited.
            ResultChanged.InvokeAsync(value);
        }
    }

    [Parameter]
    public string Text
    {
        get;
        set
        {
            // Ordinal comparison: null equals null, but null and "" count as different and raise
            // TextChanged.
            if (string.Equals(field, value)) return;
            field = value;
            TextChanged.InvokeAsync(value);
        }
    }

    [Parameter]
    public EventCallback<UrlEnterResult> ResultChanged { get; set; }

    [Parameter]
    public EventCallback<string> TextChanged { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; }

    [Parameter]
    public bool Enabled { get; set; } = true;

    /// <summary>
    /// Appends any "class" passed as an unmatched attribute; Trim drops the trailing space when
    /// there is none, so the result is "w-100" rather than "w-100 ".
    /// </summary>
    private string CssClass => $"w-100 {AdditionalAttributes.SafeGetValue("class", null)}".Trim();

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // The tooltip is worked out on every parameter set; checkSetText only reloads it when the
        // Result URL has changed.
        if (!_everSetText)
        {
            _everSetText = true;
        }
        checkSetText();
    }

    private void SelectUrl()
    {
        // The current link is captured before queueing; with no Result, the URL and target are
        // null and NoFollow is false.
        var info = new UrlEnterInformation
        {
            Url = Result?.Url,
            Target = Result?.Target,
            NoFollow = Result?.NoFollow ?? false,
            ReturnSameWindowAsTargetSelf = true,
            HasNoLinkButton = true
        };
        MainHost.Instance.IdleQueueProcessor.Add("UrlEnterComponent.SelectUrl", () =>
        {
            using var frm = new SelectInsertUrlHyperLinkForm();
            // The dialog gets a new information object built from info, with HasNoLinkButton
            // switched to false.
            frm.Initialize(new UrlEnterInformation(info)
            {
                HasNoLinkButton = false
            });
            if (frm.ShowDialog(Context.MainForm) == System.Windows.Forms.DialogResult.OK)
            {
                // Assigning raises ResultChanged if the dialog result differs as JSON from the
                // current one.
                Result = frm.GetResult();
                // The tooltip refresh and StateHasChanged are queued again and run through
                // InvokeAsync on the component's dispatcher.
                MainHost.Instance.IdleQueueProcessor.Add("UrlEnterComponent.SelectUrl.OK", () =>
                {
                    InvokeAsync(() =>
                    {
                        checkSetText();
                        StateHasChanged();
                    });
                });
            }
        });
    }

    private void checkSetText()
    {
        var load = _lastEditUrl != Result?.Url;
        if ((load == false && string.IsNullOrEmpty(_lastEditUrl)) || string.IsNullOrEmpty(Result?.Url))
        {
            load = tryConvertToInternalUrl(tooltipText) != Result?.Url;
        }
        if (load)
        {
            _lastEditUrl = Result?.Url;
            var t = tooltipText;
            var nt = tryConvertToBeautyUrl(Result?.Url);
            if (t != nt) tooltipText = nt;
        }
    }

    private static string tryConvertToBeautyUrl(string internalUrl)
    {
        if (string.IsNullOrEmpty(internalUrl)) return internalUrl;
        if (internalUrl.StartsWith("oid://", StringComparison.Ordinal))
        {
            return WebHelper.GetUserReadableObjectName(internalUrl, MainHost.Instance.Project);
        }
        return internalUrl;
    }

    /// <summary>
    /// Returns its input unchanged, so checkSetText compares the tooltip text directly with the
    /// URL.
    /// </summary>
    private static string tryConvertToInternalUrl(string beautyUrl)
    {
        return beautyUrl;
    }

    /// <summary>
    /// The box is bound two-way to Text through TextChanged and TextExpression. Enabled applies to
    /// both the box and the link button, and the button's click opens SelectUrl.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "w-100");

        builder.OpenComponent<DxTextBox>(2);
        builder.AddComponentParameter(3, "NullText", "Angezeigter Name");
        builder.AddComponentParameter(4, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
        builder.AddComponentParameter(5, "title", tooltipText);
        builder.AddComponentParameter(6, "Enabled", Enabled);
        builder.AddComponentParameter(7, "ReadOnly", false);
        builder.AddComponentParameter(8, "CssClass", CssClass);
        builder.AddComponentParameter(9, "Text", Text);
        builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, value => Text = value));
        builder.AddComponentParameter(11, "TextExpression", (Expression<Func<string>>)(() => Text));
        builder.AddAttribute(12, "Buttons", (RenderFragment)(buttons =>
        {
            buttons.OpenComponent<DxEditorButton>(13);
            buttons.AddComponentParameter(14, "IconCssClass", "bi bi-link");
            buttons.AddComponentParameter(15, "Tooltip", "URL auswählen");
            buttons.AddComponentParameter(16, "Enabled", Enabled);
            buttons.AddComponentParameter(17, "Position", EditorButtonPosition.Right);
            buttons.AddComponentParameter(18, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SelectUrl));
            buttons.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    }
}
