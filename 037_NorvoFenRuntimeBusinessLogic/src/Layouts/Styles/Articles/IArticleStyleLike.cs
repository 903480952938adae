using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>What the input forms need of a style whose fields they show (an article style, or a part of one).</summary>
public interface IArticleStyleLike
{
    string? Name { get; }

    string? WidgetName { get; }

    List<WebStyleFieldDefinitionBase> FieldDefinitions { get; }

    string? LoadedFromJsonFolderPath { get; }

    FolderScope LoadedFromScope { get; }

    bool IsDeprecated { get; }

    /// <summary>Whether the user may resize the dialog that edits the fields (<see cref="WebArticleStyle.UserCanResizeDialog"/>).</summary>
    bool UserCanResizeDialog { get; }

    /// <summary>The style's default of that name (<see cref="WebArticleStyle.RawDefaults"/>); null without one.</summary>
    object? GetDefault(string name);

    /// <summary>The entries of a list default as (text, value).</summary>
    Tuple<string, string>[] GetDefaultList(string name);
}
