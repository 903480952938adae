using System.Drawing;

namespace NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

/// <summary>
/// The TabArticle area's images and resources as one skin hands them out: each skin's holder overrides
/// every member with its own resource.
/// </summary>
public abstract class TabArticleResourcesHolderBase
{
    public abstract Image RahmenSelektiert { get; }
    public abstract Image RahmenSelektiertHover { get; }
    public abstract Image RahmenUnselektiert { get; }
    public abstract Image RahmenUnselektiertHover { get; }
}
