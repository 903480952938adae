namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TokenEdit;

/// <summary>The tokens (tags, keywords) of a token field.</summary>
public class TokenEditModel
{
    public string[]? Tokens { get; set; }
}
