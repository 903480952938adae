/*
 * Repository item for the darker marquee bar; it registers the editor under EditorName and builds
 * the darker view info except in design mode.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.DarkerMarquee;

[DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
public class RepositoryItemMyDarkerMarqueeProgressBar : RepositoryItemMarqueeProgressBar
{
    internal const string EditorName = "MyDarkerMarqueeProgressBarControl";

    /// <summary>
    /// Design mode gets the base view info; at run time the darker one supplies the darker border
    /// painter.
    /// </summary>
    public override BaseEditViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateViewInfo();
        else
            return new MyDarkerMarqueeProgressBarEditViewInfo(this);
    }

    /// <summary>
    /// Together with the control's static constructor, this makes Register run on first use of
    /// either type.
    /// </summary>
    static RepositoryItemMyDarkerMarqueeProgressBar()
    {
        Register();
    }

    /// <summary>
    /// The registered view info type is the base MarqueeProgressBarViewInfo; the darker one is
    /// returned by CreateViewInfo instead.
    /// </summary>
    public static void Register()
    {
        EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName,
            typeof(MyDarkerMarqueeProgressBarControl), typeof(RepositoryItemMyDarkerMarqueeProgressBar),
            typeof(MarqueeProgressBarViewInfo), new MyDarkerMarqueeProgressBarPainter(), true));
    }

    public override string EditorTypeName => EditorName;
}
