using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

/// <summary>
/// An extra button that an HTML editor field puts into the editor's tool bar (widget.json field "toolBarButtons":
/// <c>[{ "name": "...", "text": "...", "html": "..." }]</c>): its name, its caption and the HTML it inserts.
/// </summary>
public sealed class PreparedEditorToolBarButton
{
    public string? Name { get; set; }

    public string? Text { get; set; }

    public string? Html { get; set; }

    internal static PreparedEditorToolBarButton FromJson(JObject json) => new()
    {
        Name = (string?)json["name"],
        Text = (string?)json["text"],
        Html = (string?)json["html"],
    };

    internal JObject ToJson() => new() { ["name"] = Name, ["text"] = Text, ["html"] = Html };
}
