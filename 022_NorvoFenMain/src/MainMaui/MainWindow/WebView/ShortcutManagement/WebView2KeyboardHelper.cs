/*
 * Decides, for each key-down in the WebView2 host, whether the keystroke passes through, is
 * suppressed, or runs an application shortcut. A process-wide static list of temporary allowances
 * is checked first, and a match there lets the key through. Next the forbidden list suppresses
 * matching keys. Then the allowed list runs the first matching shortcut's action if its mode
 * permits, and suppresses the key otherwise. Keys matching none keep their incoming Handled value.
 * Every handled key is logged in a finally block.
 */
using Microsoft.Web.WebView2.Core;

using Newtonsoft.Json;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.WebView.ContextMenuManagement;

namespace NorvoFen.Main.MainMaui.MainWindow.WebView.ShortcutManagement;

internal static class WebView2KeyboardHelper
{
    /// <summary>
    /// Shared by every caller in the process. Entries match on the exact key code and the complete
    /// modifier combination, and AddTemporaryAllowance keeps at most one entry per pair.
    /// </summary>
    private static readonly List<TemporaryAllowance> _temporaryAllowances = [];

    /// <summary>
    /// A duplicate pair throws only when throwOnAlreadyAdded is set; otherwise it logs a warning
    /// and keeps the existing entry.
    /// </summary>
    public static void AddTemporaryAllowance(Keys keyCode, Keys modifierKeys, bool throwOnAlreadyAdded = false)
    {
        if (_temporaryAllowances.Any(x => x.KeyCode == keyCode && x.ModifierKeys == modifierKeys))
        {
            if (throwOnAlreadyAdded)
            {
                throw new InvalidOperationException($"Temporary allowance for key " +
                    $"'{keyCode}' with modifier '{modifierKeys}' already exists.");
            }

            LogAndTraceHelper.LogWarn($"Temporary allowance for key '{keyCode}' with modifier " +
                $"'{modifierKeys}' already exists.");

            return;
        }

        _temporaryAllowances.Add(new TemporaryAllowance()
        {
            KeyCode = keyCode,
            ModifierKeys = modifierKeys,
        });
    }

    public static void RemoveTemporaryAllowance(Keys keyCode, Keys modifierKeys,
        bool throwOnNotFound = false)
    {
        // Every entry for the pair is removed. A missing pair is silently ignored unless
        // throwOnNotFound is set.
        int removedCount = _temporaryAllowances.RemoveAll(x => x.KeyCode == keyCode &&
            x.ModifierKeys == modifierKeys);

        if (removedCount == 0 && throwOnNotFound)
        {
            throw new InvalidOperationException($"No temporary allowance found for key " +
                $"'{keyCode}' with modifier '{modifierKeys}'.");
        }

        if (removedCount > 1)
        {
            LogAndTraceHelper.LogWarn($"Removed {removedCount} temporary allowances for key '{keyCode}' " +
                $"with modifier '{modifierKeys}'.");
        }
    }

    public static void CheckHandleKeyDown(KeyEventArgs args, Keys modifierKeys,
        CoreWebView2 browser)
    {
        SingleShortcutInformation? handledShortcut = null;
        bool? forbidden = null;

        try
        {
            // First check the temporary allowances.
            bool anyTemporary = _temporaryAllowances.Any(x => x.KeyCode == args.KeyCode &&
                x.ModifierKeys == modifierKeys);

            if (anyTemporary)
            {
                // The key is logged here because the finally block only logs keys whose Handled is
                // true.
                args.Handled = false;

                LogAndTraceHelper.LogInfo("WebView2 handled key down of '" +
                    args.KeyCode + "' with modifier '" + modifierKeys + "' " +
                    "(temporarily allowed): " +
                    $"{JsonConvert.SerializeObject(args, Formatting.Indented)}.");

                return;
            }

            // Now look at the regular shortcuts.
            bool areDialogsOpen = ModalContextExtensions.AreDialogsOpen();

            // A forbidden entry applies only when ShouldForbid holds for the current dialog state.
            // For example, an OnlyAllowedInMainView entry blocks its key only while dialogs are
            // open.
            handledShortcut =
              AllShortcutInformation.AllForbidden.FirstOrDefault(shortcut =>
                  shortcut.KeyCode == args.KeyCode &&
                  shortcut.NeedShift == modifierKeys.HasFlag(Keys.Shift) &&
                  shortcut.NeedControl == modifierKeys.HasFlag(Keys.Control) &&
                  shortcut.NeedAlt == modifierKeys.HasFlag(Keys.Alt) &&
                  shortcut.ShouldForbid(areDialogsOpen));

            if (handledShortcut != null)
            {
                args.Handled = true;
                forbidden = true;

                return;
            }

            // Only the first allowed entry whose keys match decides the outcome; later entries
            // with the same combination are never reached.
            foreach (SingleShortcutInformation shortcut in AllShortcutInformation.AllAllowed)
            {
                if (shortcut.KeyCode == args.KeyCode &&
                    shortcut.NeedShift == modifierKeys.HasFlag(Keys.Shift) &&
                    shortcut.NeedControl == modifierKeys.HasFlag(Keys.Control) &&
                    shortcut.NeedAlt == modifierKeys.HasFlag(Keys.Alt))
                {
                    if (shortcut.ShouldAllow(areDialogsOpen))
                    {
                        args.Handled = true;
                        // The key is swallowed even when the shortcut has no action.
                        shortcut.Action?.Invoke(browser);
                        handledShortcut = shortcut;
                        forbidden = false;

                        return;
                    }

                    // A matching allowed shortcut whose mode rejects the current dialog state is
                    // still swallowed, and handledShortcut stays null, so it logs with empty key
                    // text.
                    args.Handled = true;
                    forbidden = true;

                    return;
                }
            }
        }
        finally
        {
            // Runs after every return path. If Handled was already true on entry and nothing
            // matched, the log line shows empty key text and "allowed", because forbidden is still
            // null.
            if (args.Handled)
            {
                LogAndTraceHelper.LogInfo("WebView2 handled key down of '" +
                    handledShortcut.PrintReadable() + "' " +
                    $"({(forbidden ?? false ? "forbidden" : "allowed")}): " +
                    $"{JsonConvert.SerializeObject(args, Formatting.Indented)}.");
            }
        }
    }

    /// <summary>
    /// One exact key-and-modifier pair exempted from all shortcut handling.
    /// </summary>
    private sealed class TemporaryAllowance
    {
        public required Keys KeyCode { get; init; }

        public required Keys ModifierKeys { get; init; }
    }
}
