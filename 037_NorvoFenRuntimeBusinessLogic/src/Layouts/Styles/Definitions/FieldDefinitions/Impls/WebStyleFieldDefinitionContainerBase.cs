using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

/// <summary>A field that groups other fields on the input form.</summary>
public abstract class WebStyleFieldDefinitionContainerBase : WebStyleFieldDefinitionBase
{
    protected WebStyleFieldDefinitionContainerBase()
    {
    }

    /// <summary>A new field of the style (it gets its ID when it is added).</summary>
    protected WebStyleFieldDefinitionContainerBase(IArticleStyleLike? styleLike)
        : base(styleLike)
    {
    }

    public List<WebStyleFieldDefinitionBase> Children { get; } = new();

    public override bool IsForGuiOnly => true;
}
