/*
 * Supplies the header article selection frames as System.Drawing Image objects and a plus icon as
 * SVG bytes. Each getter loads its resource the first time it is read and keeps it. Once an item
 * is loaded, every caller receives the same Image instance or array.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class HeaderArticleResourcesHolder: HeaderArticleResourcesHolderBase
{
    [AllowNull]
    [MaybeNull]
    private Image _RahmenSelektiert;
    [AllowNull]
    [MaybeNull]
    private Image _RahmenUnselektiert;
    [AllowNull]
    [MaybeNull]
    private Image _RahmenUnselektiertHover;
    [AllowNull]
    [MaybeNull]
    private byte[] _PlusSvgImage;

    public override Image RahmenSelektiert
    {
        get
        {
            return _RahmenSelektiert ?? (_RahmenSelektiert = HeaderArticleResources.header_article_selection_filter_rahmen_selektiert);
        }
    }

    public override Image RahmenUnselektiert
    {
        get
        {
            return _RahmenUnselektiert ?? (_RahmenUnselektiert = HeaderArticleResources.header_article_selection_filter_rahmen_unselektiert);
        }
    }

    public override Image RahmenUnselektiertHover
    {
        get
        {
            return _RahmenUnselektiertHover ?? (_RahmenUnselektiertHover = HeaderArticleResources.header_article_selection_filter_rahmen_unselektiert_hover);
        }
    }

    public override byte[] PlusSvgImage
    {
        get
        {
            // The plus icon comes from LayoutDesignerResources.add_variant, not from
            // HeaderArticleResources. It is cached in this holder's own field, apart from any
            // other holder that reads that resource.
            return _PlusSvgImage ?? (_PlusSvgImage = LayoutDesignerResources.add_variant);
        }
    }

    public HeaderArticleResourcesHolder()
    {
    }
}
