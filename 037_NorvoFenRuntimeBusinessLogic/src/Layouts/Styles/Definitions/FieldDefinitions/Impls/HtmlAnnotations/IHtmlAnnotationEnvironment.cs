using System.Drawing;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;

/// <summary>What the program hands to <see cref="WebStyleFieldDefinitionHtmlAnnotation.GetText"/>: the font and
/// colours the annotation is shown in, and the addresses of the online commands its links name.</summary>
public interface IHtmlAnnotationEnvironment
{
    string FontFace { get; }

    float FontSizeInPt { get; }

    Color TextColor { get; }

    Color LinkColor { get; }

    string GetOnlineCommandUrl(string command);
}
