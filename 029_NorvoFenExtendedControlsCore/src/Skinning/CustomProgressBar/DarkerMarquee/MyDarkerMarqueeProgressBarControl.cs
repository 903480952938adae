/*
 * Marquee progress bar editor for the darker look, paired by editor name with
 * RepositoryItemMyDarkerMarqueeProgressBar, whose registration supplies its view info and painter.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.DarkerMarquee;

public class MyDarkerMarqueeProgressBarControl : MyMarqueeProgressBarControl
{
    /// <summary>
    /// Registration runs when the type is first used, so the editor entry exists before an instance
    /// needs it.
    /// </summary>
    static MyDarkerMarqueeProgressBarControl()
    {
        RepositoryItemMyDarkerMarqueeProgressBar.Register();
    }

    /// <summary>
    /// Same text as RepositoryItemMyDarkerMarqueeProgressBar.EditorName; the two strings must
    /// match.
    /// </summary>
    public override string EditorTypeName => "MyDarkerMarqueeProgressBarControl";

    /// <summary>
    /// The as-cast yields null if the base Properties is some other repository item type.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMyDarkerMarqueeProgressBar Properties =>
        base.Properties as RepositoryItemMyDarkerMarqueeProgressBar;
}
