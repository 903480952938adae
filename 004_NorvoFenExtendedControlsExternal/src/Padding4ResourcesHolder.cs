/*
 * Supplies the Padding4 control's delete-button and tree-arrow SVGs as byte arrays, cached lazily
 * per instance from Padding4Resources. It also reports fixed scale factors for drawing those
 * images.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders
{
    public sealed class Padding4ResourcesHolder : Padding4ResourcesHolderBase
    {
        [AllowNull, MaybeNull] private byte[] _deleteImage;
        public override byte[] DeleteImage => _deleteImage ??= Padding4Resources.svg_padding4_delete_button;

        [AllowNull, MaybeNull] private byte[] _treeArrowCollapsedImage;
        public override byte[] TreeArrowCollapsedImage => _treeArrowCollapsedImage ??= Padding4Resources.svg_padding4_tree_arrow_collapsed;

        [AllowNull, MaybeNull] private byte[] _treeArrowExpandedImage;
        public override byte[] TreeArrowExpandedImage => _treeArrowExpandedImage ??= Padding4Resources.svg_padding4_tree_arrow_expanded;

        /// <summary>
        /// These are constants, not resources: the delete icon's factor is 1, and both tree arrows
        /// share the single factor 0.8, whether collapsed or expanded.
        /// </summary>
        public override float DeleteImageScaleFactor => 1;
        public override float TreeArrowImageScaleFactor => (float)0.8;
    }
}
