using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.General;

public static class FormHelper
{
    /// <summary>
    /// Liefert das Handle eines Controls thread-sicher.
    /// Falls <paramref name="control"/> null ist, wird <see cref="IntPtr.Zero"/> zurückgegeben.
    /// </summary>
    public static nint SafeGetHandle(
        this Control control)
    {
        if (control is null)
        {
            return IntPtr.Zero;
        }

        if (control.InvokeRequired)
        {
            nint handle = IntPtr.Zero;
            // Invoke blocks until the UI thread has run the lambda, so the captured handle is
            // already assigned when it is read below.
            control.Invoke(new MethodInvoker(() => handle = control.Handle));
            return handle;
        }

        // Reading Handle creates the native window if it does not exist yet.
        return control.Handle;
    }
    /// <summary>
    /// Find parent of <typeparamref name="T"/> type.
    /// </summary>
    /// <typeparam name="T">Target type.</typeparam>
    /// <param name="control">Current control.</param>
    /// <param name="throwIfNotFound">Throw exception if not found.</param>
    /// <returns>derived from <see cref="Control"/> type.</returns>
    /// <exception cref="InvalidOperationException"/>
    public static T? FindParentOfType<T>(
        this Control control, 
        bool throwIfNotFound = true)
        where T : class
    {
        // The search starts with the control itself, so a control of type T returns itself rather
        // than an ancestor.
        Control? current = control;

        while (current != null)
        {
            if (current is T parentControl)
            {
                return parentControl;
            }

            current = current.Parent;
        }
        
        if (!throwIfNotFound)
        {
            return null;
        }
        
        throw new InvalidOperationException($"Kein Control vom Typ '{typeof(T)}' gefunden.");

    }
    /// <summary>
    /// Checks ownerand parents against <typeparamref name="T"/> type.
    /// </summary>
    /// <typeparam name="T">Target type.</typeparam>
    /// <param name="form">Current Form.</param>
    /// <returns>boolean result.</returns>
    public static bool OwnerHasControlType<T>(
        this Form form)
        where T : Control
    {
        // The form itself is never tested; the walk begins at its owner and follows Parent links
        // from there.
        Control? current = form.Owner;

        while (current is not null)
        {
            if (current is T)
            {
                return true;
            }

            current = current.Parent;
        }

        return false;
    }
    /// <summary>
    /// Find all child <typeparamref name="T"/> types.
    /// </summary>
    /// <typeparam name="T">Target type.</typeparam>
    /// <param name="control">Current control.</param>
    /// <returns>List of control.</returns>
    public static T[] DeepFindControlsOfType<T>(
        this Control control) where T : Control
    {
        List<T> list = new();
        doDeepFindControlsOfType<T>(control, ref list);
        return list.ToArray();
    }
    
    private static void doDeepFindControlsOfType<T>(
        Control control,
        ref List<T> results) where T : Control
    {
        // Matching uses the exact runtime type, so subclasses of T are not collected.
        if (control?.GetType() == typeof(T) && !results.Contains((T)control))
        {
            results.Add((T)control);
        }
        
        // check child controls
        if (control is not null)
        {
            // Direct children are added before recursing, so each level's matches come before
            // those of deeper levels; the Contains check stops a child being added twice when the
            // recursive call tests it again.
            foreach (Control childControl in control.Controls)
            {
                if (childControl.GetType() == typeof(T) && !results.Contains((T)childControl))
                {
                    results.Add((T)childControl);
                }
            }

            if (control.Controls.Count > 0)
            {
                foreach (var thisCtrl in control.Controls)
                {
                    doDeepFindControlsOfType((Control)thisCtrl, ref results);
                }
            }
        }
    }

    /// <summary>
    /// Find first child <typeparamref name="T"/> type.
    /// </summary>
    /// <typeparam name="T">Target type.</typeparam>
    /// <param name="control">Current control.</param>
    /// <returns>derived from <see cref="Control"/> type.</returns>
    public static T? DeepFindControlOfType<T>(
        this Control control) where T : Control
    {
        // Exact type match only; a subclass of T is not treated as a hit.
        if (control.GetType() == typeof(T)) return (T)control;
        
        // first check child controls
        foreach (Control childControl in control.Controls)
        {
            if (childControl.GetType() == typeof(T)) return (T)childControl;
        }
        
        // if not found, check child controls of child controls
        if (control.Controls.Count > 0)
        {
            // Each child subtree is searched in order and the first non-null result wins; Select
            // is lazy, so later subtrees are not searched once one matches.
            return control.Controls.Cast<Control>().Select(d=> d.DeepFindControlOfType<T>()).FirstOrDefault(d=>d != null);
        }

        return null;


    }
}
