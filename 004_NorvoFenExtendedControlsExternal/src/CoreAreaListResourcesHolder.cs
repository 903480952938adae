/*
 * Lazily loads the six core area list SVG icons from CoreAreaListResources. Each property checks
 * only its own field and, when it is empty, reads the matching resource and stores it. Icons are
 * therefore fetched independently, and only when they are requested.
 */
using System.Diagnostics.CodeAnalysis;

using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class CoreAreaListResourcesHolder: CoreAreaListResourcesHolderBase
{
    [AllowNull]
    [MaybeNull]
    private byte[] _RssOn;
    [AllowNull]
    [MaybeNull]
    private byte[] _Inherited;
    [AllowNull]
    [MaybeNull]
    private byte[] _InheritedTarget;
    [AllowNull]
    [MaybeNull]
    private byte[] _Container;
    [AllowNull]
    [MaybeNull]
    private byte[] _Paragraph;
    [AllowNull]
    [MaybeNull]
    private byte[] _Column;

    public override byte[] RssOn
    {
        get
        {
            // Once the field is set, every later read returns this same array instance, so all
            // callers share one buffer.
            return _RssOn ?? (_RssOn = CoreAreaListResources.svg_rss_on);
        }
    }

    public override byte[] Inherited
    {
        get
        {
            return _Inherited ?? (_Inherited = CoreAreaListResources.svg_inherited);
        }
    }

    public override byte[] InheritedTarget
    {
        get
        {
            return _InheritedTarget ?? (_InheritedTarget = CoreAreaListResources.svg_inherited_target);
        }
    }

    public override byte[] Container
    {
        get
        {
            return _Container ?? (_Container = CoreAreaListResources.svg_container);
        }
    }

    public override byte[] Paragraph
    {
        get
        {
            // Paragraph maps to svg_row rather than to a paragraph-named resource. Change this
            // line to change the icon shown for paragraphs.
            return _Paragraph ?? (_Paragraph = CoreAreaListResources.svg_row);
        }
    }

    public override byte[] Column
    {
        get
        {
            return _Column ?? (_Column = CoreAreaListResources.svg_column);
        }
    }

    public CoreAreaListResourcesHolder()
    {
    }
}
