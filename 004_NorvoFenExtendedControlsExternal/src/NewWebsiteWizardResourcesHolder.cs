/*
 * Returns the four step-indicator bitmaps for the first website wizard from
 * NewWebsiteWizardResources, one per position. Each property loads its Image on first read and
 * stores it, so repeated reads from the same holder return the same object. A null resource is
 * fetched again on the next read.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;
using NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesFiles;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders
{
    public sealed class NewWebsiteWizardResourcesHolder : NewWebsiteWizardResourcesHolderBase
    {
        [AllowNull, MaybeNull] private Image _pos1;
        public override Image Pos1 => _pos1 ??= NewWebsiteWizardResources.new_website_indicator_pos1;

        [AllowNull, MaybeNull] private Image _pos2;
        public override Image Pos2 => _pos2 ??= NewWebsiteWizardResources.new_website_indicator_pos2;

        [AllowNull, MaybeNull] private Image _pos3;
        public override Image Pos3 => _pos3 ??= NewWebsiteWizardResources.new_website_indicator_pos3;

        [AllowNull, MaybeNull] private Image _pos4;
        public override Image Pos4 => _pos4 ??= NewWebsiteWizardResources.new_website_indicator_pos4;
    }
}
