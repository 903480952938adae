/*
 * Describes one keyboard shortcut as a key plus required Shift, Control and Alt flags, an optional
 * action on the browser and a ProcessWhere mode. It derives from that mode, given whether dialogs
 * are open, whether the shortcut may run or must be blocked. PrintReadable gives a text form used
 * in logging.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shell.MainWindow.WebView.ShortcutManagement;

public sealed class SingleShortcutInformation
{
    public Keys KeyCode { get; init; }
    public bool NeedShift { get; init; }
    public bool NeedControl { get; init; }
    public bool NeedAlt { get; init; }
    public Action<CoreWebView2> Action { get; init; }
    public ShortcutProcessingMode ProcessWhere { get; init; }
}

public static class SingleShortcutInformationExtensions
{
    /// <summary>
    /// Modifiers are listed in the fixed order Shift, Control, Alt before the key, so NeedControl
    /// and NeedAlt with Keys.P give "Control + Alt + P". A null model yields an empty string.
    /// </summary>
    public static string PrintReadable(this SingleShortcutInformation model)
    {
        if (model == null)
        {
            return string.Empty;
        }

        List<string> parts = new();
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
        parts.Add(model.KeyCode.ToString());
        return string.Join(" + ", parts);
    }

    /// <summary>
    /// For the four named modes, ShouldAllow and ShouldForbid return opposite answers. A null model
    /// or an unlisted mode gives false from both, so such an entry is neither allowed nor
    /// forbidden.
    /// </summary>
    public static bool ShouldAllow(this SingleShortcutInformation model, bool areDialogsOpen)
    {
        if (model == null)
        {
            return false;
        }
            
        var result = model.ProcessWhere switch
        {
            ShortcutProcessingMode.OnlyAllowedInMainView => !areDialogsOpen,
            ShortcutProcessingMode.ForbiddenEverywhere => false,
            ShortcutProcessingMode.AllowedEverywhere => true,
            ShortcutProcessingMode.OnlyAllowedInDialogs => areDialogsOpen,
            _ => false
        };
        return result;
    }

    public static bool ShouldForbid(this SingleShortcutInformation model, bool areDialogsOpen)
    {
        if (model == null)
        {
            return false;
        }

        var result = model.ProcessWhere switch
        {
            ShortcutProcessingMode.OnlyAllowedInMainView => areDialogsOpen,
            ShortcutProcessingMode.ForbiddenEverywhere => true,
            ShortcutProcessingMode.AllowedEverywhere => false,
            ShortcutProcessingMode.OnlyAllowedInDialogs => !areDialogsOpen,
            _ => false
        };
        return result;
    }
}
