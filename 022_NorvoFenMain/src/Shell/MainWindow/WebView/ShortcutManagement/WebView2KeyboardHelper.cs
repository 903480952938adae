/*
 * Decides for each key-down in the WebView2 whether to pass the key through, swallow it, or
 * swallow it and run a shortcut action. The checks run in a fixed order: exact matches in the
 * shared temporary-allowance list pass first, then the forbidden table, then the allowed table.
 * The dialog state is read once per key. Callers add and remove temporary allowances at runtime,
 * and these persist in a static list until removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shell.MainWindow.WebView.ShortcutManagement;

internal static class WebView2KeyboardHelper
{
    /// <summary>
    /// Gibt an, ob bestimmte Keys temporär erlaubt werden.
    /// Dies ist notwendig, wenn CodeMirror bestimmte Tastenkombinationen benutzt, die von Producers ShortcutManagment
    /// sonst nicht erlaubt würden.
    /// Kann wie in IntelliExt.InitIntelliMode() gesetzt werden.
    /// </summary>
    private static readonly List<TemporaryAllowance> _temporaryAllowances = [];

    /// <summary>
    /// Duplicates are detected by exact equality of both key and modifiers. With
    /// throwOnAlreadyAdded false, a duplicate is only logged as a warning and the list is left
    /// unchanged.
    /// </summary>
    public static void AddTemporaryAllowance(Keys keyCode, Keys modifierKeys, bool throwOnAlreadyAdded = false)
    {
        if (_temporaryAllowances.Any(x => x.KeyCode == keyCode && x.ModifierKeys == modifierKeys))
        {
            if (throwOnAlreadyAdded)
                throw new InvalidOperationException($"Temporary allowance for key '{keyCode}' with modifier '{modifierKeys}' already exists.");

            LogAndTraceHelper.LogWarn($"Temporary allowance for key '{keyCode}' with modifier '{modifierKeys}' already exists.");
            return;
        }
        _temporaryAllowances.Add(new TemporaryAllowance
        {
            KeyCode = keyCode, ModifierKeys = modifierKeys
        });
    }

    public static void RemoveTemporaryAllowance(Keys keyCode, Keys modifierKeys, bool throwOnNotFound = false)
    {
        // Removes every matching entry; finding none is silent unless throwOnNotFound is set.
        int count = _temporaryAllowances.RemoveAll(x => x.KeyCode == keyCode && x.ModifierKeys == modifierKeys);
        if (count == 0 && throwOnNotFound)
            throw new InvalidOperationException($"No temporary allowance found for key '{keyCode}' with modifier '{modifierKeys}'.");

        if (count > 1)
            LogAndTraceHelper.LogWarn($"Removed {count} temporary allowances for key '{keyCode}' with modifier '{modifierKeys}'.");
    }

    public static void CheckHandleKeyDown(KeyEventArgs args, Keys modifierKeys, CoreWebView2 browser)
    {
        SingleShortcutInformation foundShortcut = null;
        bool? wasForbidden = null;
        try
        {
            // Modifiers must equal the stored value exactly: an allowance for Keys.F with
            // Keys.Control matches Control+F but not Control+Shift+F.
            var isTemporarilyAllowed = _temporaryAllowances.Any(x => x.KeyCode == args.KeyCode && x.ModifierKeys == modifierKeys);
            if (isTemporarilyAllowed)
            {
                // Temporär erlaubt => Event durchlassen
                args.Handled = false;
                LogAndTraceHelper.LogInfo(
                    $"WebView2 handled key down of '{args.KeyCode}' with modifier '{modifierKeys}' " +
                    $"(temporarily allowed): {JsonConvert.SerializeObject(args, Formatting.Indented)}.");
                return;
            }

            var areDialogsOpen = ModalContextExtensions.AreDialogsOpen();

            // Modifier flags are compared for equality, so an entry with only NeedControl and
            // Keys.P matches Control+P but not Control+Alt+P.
            foundShortcut = AllShortcutInformation.AllForbidden.FirstOrDefault(
                shortcut => shortcut.KeyCode == args.KeyCode &&
                            shortcut.NeedShift == modifierKeys.HasFlag(Keys.Shift) &&
                            shortcut.NeedControl == modifierKeys.HasFlag(Keys.Control) &&
                            shortcut.NeedAlt == modifierKeys.HasFlag(Keys.Alt) &&
                            shortcut.ShouldForbid(areDialogsOpen));

            if (foundShortcut != null)
            {
                args.Handled = true;
                wasForbidden = true;
                return;
            }

            // The first entry whose key and all three flags match decides the outcome, and later
            // entries with the same combination are not looked at. If nothing matches in either
            // table, Handled is left as it came in.
            foreach (var shortcut in AllShortcutInformation.AllAllowed)
            {
                if (shortcut.KeyCode == args.KeyCode &&
                    shortcut.NeedShift == modifierKeys.HasFlag(Keys.Shift) &&
                    shortcut.NeedControl == modifierKeys.HasFlag(Keys.Control) &&
                    shortcut.NeedAlt == modifierKeys.HasFlag(Keys.Alt))
                {
                    if (shortcut.ShouldAllow(areDialogsOpen))
                    {
                        args.Handled = true;
                        shortcut.Action?.Invoke(browser);
                        foundShortcut = shortcut;
                        wasForbidden = false;
                        return;
                    }
                    else
                    {
                        // A matching shortcut that its mode rejects in the current dialog state is
                        // still marked handled, so the key is swallowed without running any
                        // action. foundShortcut stays null on this path.
                        args.Handled = true;
                        wasForbidden = true;
                        return;
                    }
                }
            }
        }
        finally
        {
            // The finally block logs only when Handled is true. In the rejected-allowed case
            // foundShortcut is null, so PrintReadable's null check puts an empty string into the
            // message.
            if (args.Handled)
            {
                LogAndTraceHelper.LogInfo(
                    $"WebView2 handled key down of '{foundShortcut.PrintReadable()}' " +
                    $"({(wasForbidden == true ? "forbidden" : "allowed")}): {JsonConvert.SerializeObject(args, Formatting.Indented)}.");
            }
        }
    }
    

    private sealed class TemporaryAllowance
    {
        public required Keys KeyCode { get; init; }
        public required Keys ModifierKeys { get; init; }
    }
}
