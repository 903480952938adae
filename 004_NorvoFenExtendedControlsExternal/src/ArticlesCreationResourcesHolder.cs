/*
 * Supplies the article-creation information icon as a byte array from
 * NewWebsiteWizard2Resources.svg_icon_info, fetched on the first read and then returned from the
 * cached field.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class ArticlesCreationResourcesHolder: ArticlesCreationResourcesHolderBase
{
    [AllowNull]
    [MaybeNull]
    private byte[] _InformationSvgImageSmallWhite;

    public override byte[] InformationSvgImageSmallWhite
    {
        get
        {
            // If the resource yields null, the field stays null and each read repeats the lookup.
            return _InformationSvgImageSmallWhite ?? (_InformationSvgImageSmallWhite = NewWebsiteWizard2Resources.svg_icon_info);
        }
    }

    public ArticlesCreationResourcesHolder()
    {
    }
}
