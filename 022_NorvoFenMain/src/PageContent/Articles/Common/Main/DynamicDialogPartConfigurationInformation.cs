/*
 * Carries a single settable flag, SmallLabelsAboveControls, for configuring dynamic dialog parts.
 */
namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    public sealed class DynamicDialogPartConfigurationInformation
    {
        public bool SmallLabelsAboveControls { get; set; }
    }
}
