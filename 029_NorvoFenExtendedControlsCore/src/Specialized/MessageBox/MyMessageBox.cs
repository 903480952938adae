/*
 * Shows a modal message box described by a MyMessageBoxInformation and works out which window
 * should own it. Show creates the template form, reads the information's EffectiveOwner before
 * Initialize, shows the form modally under that owner when there is one, and disposes the form
 * when it closes. FindEffectiveOwner maps any IWin32Window to a form: a Form is used directly,
 * null falls back to the active form, and any other handle is resolved through Control.FromHandle
 * to its form. checkForm then climbs ParentForm links until it finds a form whose handle exists
 * and that is visible.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms.VisualStyles;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSvgElements;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using System.Drawing.Drawing2D;
using DevExpress.Drawing;
using NorvoFen.BaseImaging;
using DevExpress.XtraBars.Controls;
using Transitions;

namespace NorvoFen.ExtendedControls.Core.Specialized.MessageBox;

public static class MyMessageBox
{
    public static DialogResult MessageBoxShow(MyMessageBoxInformation information) => MyMessageBoxImplementation.Show(information);
}

public static class MyMessageBoxExtensions
{
    /// <summary>
    /// Retrieves the owner Form of the given Control.
    /// </summary>
    /// <param name="window">The control to search off</param>
    /// <returns>The owning Form of the given control or the control itself if no owning form was found (possible)</returns>
    public static Control? GetEffectiveWin32Window(this Control? window)
    {
        if (window == null)
        {
            return null;
        }

        var topMostForm = window.FindForm();
        if (topMostForm != null)
        {
            var owner = topMostForm;
            // Walks the Owner chain to its root, so a control inside an owned dialog resolves to
            // the top-most owning form and not the dialog itself.
            while (owner?.Owner != null)
            {
                owner = owner.Owner;
            }

            return owner;
        }

        // Without any form, this falls back to the top-level control, or to the control itself
        // when it has no top-level control.
        return window.TopLevelControl ?? window;
    }

    /// <summary>
    /// Searches for the effective owner based on the win32 hwnd.
    /// Can return null.
    /// </summary>
    [SuppressMessage("Performance", "CA1859:Use concrete types when possible for improved performance", Justification = "Software Team")]
    internal static IWin32Window? FindEffectiveOwner(this IWin32Window? owner)
    {
        if (owner != null)
        {
            if (owner is Form x)
            {
                return checkForm(x);
            }
        }
        else
        {
            return checkForm(Form.ActiveForm);
        }

        // Reached only for a non-null owner that is not a Form, so the handle is looked up to find
        // the managed control behind it.
        var control = Control.FromHandle(owner.Handle);
        if (control == null)
        {
            return checkForm(Form.ActiveForm);
        }

        return checkForm(control.FindForm() ?? Form.ActiveForm);
    }

    private static IWin32Window? checkForm(ContainerControl? form)
    {
        if (form == null)
        {
            return null;
        }

        // Recurses up ParentForm links until it finds a form that is created and visible, and
        // returns null if it runs past the top.
        return form is { IsHandleCreated: true, Visible: true } ? form : checkForm(form.ParentForm);
    }
}

internal static class MyMessageBoxImplementation
{
    public static DialogResult Show(MyMessageBoxInformation info)
    {
        using var f = new MyMessageBoxTemplateForm();
        var noParent = info.EffectiveOwner;
        f.Initialize(info);
        return noParent != null ? f.ShowDialog(noParent) : f.ShowDialog();
    }
}
