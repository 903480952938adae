namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;

/// <summary>The article groups a read found: all of them, and those that win by scope precedence.</summary>
public class ReadArticleGroupInformation
{
    public List<ReadArticleGroup> AllArticleGroups { get; set; } = new();

    /// <summary>One group per folder name, from the first scope that has it (all groups when duplicates were asked for).</summary>
    public List<ReadArticleGroup> UniqueArticleGroups { get; set; } = new();
}
