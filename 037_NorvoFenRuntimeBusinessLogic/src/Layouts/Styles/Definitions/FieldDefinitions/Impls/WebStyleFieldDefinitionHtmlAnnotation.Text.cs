using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

public sealed partial class WebStyleFieldDefinitionHtmlAnnotation
{
    private static readonly Regex placeholder = new(@"\{\{\s*(field|page|online):([^}]+?)\s*\}\}", RegexOptions.IgnoreCase);

    /// <summary>
    /// The annotation as HTML to show: the field's list values (one line each) with <c>{{field:x}}</c> (the live
    /// value of the field x, HTML-encoded), <c>{{page:title}}</c>/<c>{{page:name}}</c> and <c>{{online:command}}</c>
    /// (the address of that online command) filled, in the environment's font and colours.
    /// </summary>
    public string GetText(IHtmlAnnotationEnvironment environment, WebPage page, ISimpleLiveNameValueStorage? liveValues)
    {
        ArgumentNullException.ThrowIfNull(environment);

        var text = string.Join(Environment.NewLine, ListValues);
        text = placeholder.Replace(text, m =>
        {
            var name = m.Groups[2].Value;
            switch (m.Groups[1].Value.ToLowerInvariant())
            {
                case "field":
                    return WebUtility.HtmlEncode(liveValues?.GetValueForKey(name, string.Empty) ?? string.Empty);
                case "online":
                    return WebUtility.HtmlEncode(environment.GetOnlineCommandUrl(name));
                default:
                    var value = name.Equals("title", StringComparison.OrdinalIgnoreCase) ? page?.TitleOrName
                        : name.Equals("name", StringComparison.OrdinalIgnoreCase) ? page?.Name : null;
                    return value == null ? m.Value : WebUtility.HtmlEncode(value);
            }
        });

        return string.Format(CultureInfo.InvariantCulture,
            "<div style=\"font-family:'{0}';font-size:{1}pt;color:{2}\"><style>a{{color:{3}}}</style>{4}</div>",
            WebUtility.HtmlEncode(environment.FontFace), environment.FontSizeInPt, ColorTranslator.ToHtml(environment.TextColor),
            ColorTranslator.ToHtml(environment.LinkColor), text);
    }
}
