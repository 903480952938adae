/*
 * Runs an action when a form receives exactly the given key combination, by hooking the form's
 * dialog-key event.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.Main.PageContent.Articles.Core;

internal static class FormKeyHandler
{
    public static void AttachKeyHandler(DevExpressXtraFormBase form, Keys keys, Action action)
    {
        form.WantProcessDialogKey += (_, e) =>
        {
            // The match is exact, so a handler for Ctrl+M does not fire on Ctrl+Shift+M.
            if (e.KeyData != keys)
                return;
            action();
            e.Result = true;
        };
    }
}
