using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

/// <summary>
/// The program's environment of the dialogs (set once by the main program): a dialog hides the
/// splash screen when it opens, and takes the program's icon.
/// </summary>
public partial class DevExpressXtraFormBase
{
    /// <summary>Set by the program at start; null: dialogs keep their own icon and no splash is hidden.</summary>
    public static IGuiEnvironment InternalHost { get; set; }

    /// <summary>
    /// Whether the splash screen is hidden when the form opens; a form that hides it itself (the
    /// main window, once it is ready) says no.
    /// </summary>
    protected virtual bool AllowAutoHideSplash => true;

    /// <summary>False for a dialog that keeps its own icon instead of the program's.</summary>
    protected virtual bool UseSharedIcon => true;

    protected override void OnLoad(EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode && InternalHost != null)
        {
            if (AllowAutoHideSplash) InternalHost.HideSplash();
            var icon = InternalHost.GetIconForDialogs();
            if (icon != null && UseSharedIcon) Icon = icon;
        }

        try
        {
            base.OnLoad(e);
        }
        catch (Exception x) when (!WantAutoCloseOnLoadException)
        {
            // The form stays open; the error goes to the program's handler of UI thread errors.
            System.Windows.Forms.Application.OnThreadException(x);
        }
    }
}
