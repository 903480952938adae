/*
 * Extension helpers for a shortcut descriptor: readable key text, and whether its ProcessWhere
 * mode allows or forbids it given whether dialogs are open. For the four known modes ShouldAllow
 * and ShouldForbid give opposite answers. For a null model or an unknown mode, both return false.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebView.ShortcutManagement;

public static class SingleShortcutInformationExtensions
{
    public static string PrintReadable(this SingleShortcutInformation model)
    {
        if (model == null)
        {
            return string.Empty;
        }

        // Modifiers always appear in the order Shift, Control, Alt, followed by the key. For
        // example, NeedShift and NeedControl with KeyCode S yields "Shift + Control + S".
        var parts = new List<string>();

        if (model.NeedShift)
        {
            parts.Add("Shift");
        }

        if (model.NeedControl)
        {
            parts.Add("Control");
        }

        if (model.NeedAlt)
        {
            parts.Add("Alt");
        }

        // The key is printed by its enum name, so F5 prints as "F5".
        parts.Add(model.KeyCode.ToString());

        return string.Join(" + ", parts);
    }

    public static bool ShouldAllow(this SingleShortcutInformation model, bool areDialogsOpen)
    {
        if (model == null)
        {
            return false;
        }

        return model.ProcessWhere switch
        {
            ShortcutProcessingMode.OnlyAllowedInMainView => !areDialogsOpen,
            ShortcutProcessingMode.ForbiddenEverywhere => false,
            ShortcutProcessingMode.AllowedEverywhere => true,
            ShortcutProcessingMode.OnlyAllowedInDialogs => areDialogsOpen,
            _ => false,
        };
    }

    public static bool ShouldForbid(this SingleShortcutInformation model, bool areDialogsOpen)
    {
        if (model == null)
        {
            return false;
        }

        return model.ProcessWhere switch
        {
            ShortcutProcessingMode.OnlyAllowedInMainView => areDialogsOpen,
            ShortcutProcessingMode.ForbiddenEverywhere => true,
            ShortcutProcessingMode.AllowedEverywhere => false,
            ShortcutProcessingMode.OnlyAllowedInDialogs => !areDialogsOpen,
            _ => false,
        };
    }
}
