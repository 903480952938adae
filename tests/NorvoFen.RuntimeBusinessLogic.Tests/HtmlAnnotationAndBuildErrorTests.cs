using System.Drawing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public class HtmlAnnotationAndBuildErrorTests
{
    private sealed class Environment : IHtmlAnnotationEnvironment
    {
        public string FontFace => "Arial";
        public float FontSizeInPt => 9;
        public Color TextColor => Color.FromArgb(1, 2, 3);
        public Color LinkColor => Color.FromArgb(4, 5, 6);
        public string GetOnlineCommandUrl(string command) => "http://127.0.0.1/cmd/" + command;
    }

    private sealed class Values : ISimpleLiveNameValueStorage
    {
        public string GetValueForKey(string key, string fallBack) => key == "price" ? "<5 €>" : fallBack;
        public ISimpleLiveNameValueStorage Parent => null!;
        public ISimpleLiveNameValueStorage[] Children => Array.Empty<ISimpleLiveNameValueStorage>();
    }

    [Fact]
    public void Annotation_text_fills_field_and_online_placeholders_in_the_environments_look()
    {
        var field = new WebStyleFieldDefinitionHtmlAnnotation { ListValues = new[] { "Price {{field:price}}", "<a href=\"{{online:help}}\">?</a> {{page:title}}" } };

        var html = field.GetText(new Environment(), null!, new Values());

        Assert.Contains("Price &lt;5 €&gt;", html);
        Assert.Contains("href=\"http://127.0.0.1/cmd/help\"", html);
        Assert.Contains("{{page:title}}", html);
        Assert.Contains("font-family:'Arial';font-size:9pt;color:#010203", html);
        Assert.Contains("a{color:#040506}", html);
    }

    [Fact]
    public void Cancel_is_found_inside_wrapping_errors_only()
    {
        Assert.True(BuildErrorMessageInfoHelper.IsCancelException(new InvalidOperationException("x", new OperationCanceledException())));
        Assert.True(BuildErrorMessageInfoHelper.IsCancelException(new AggregateException(new TaskCanceledException())));
        Assert.False(BuildErrorMessageInfoHelper.IsCancelException(new InvalidOperationException("x", new IOException())));
        Assert.False(BuildErrorMessageInfoHelper.IsCancelException(null));
    }
}
