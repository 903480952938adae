using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ImageEditing.UI.Helper.RealUISuspending
{
    /// <summary>
    ///     Erweitern von Controls um die Möglichkeit,x for redraw zu suspenden.
    /// </summary>
    public static class UISuspenderExtensions
    {
        /// <summary>
        ///     <para>
        ///         Erweitern von Controls um die Möglichkeit,x for redraw zu suspenden. HINWEIS: wenn das control not visible is,
        ///         macht dies keinen Sinn und is ignoriert.
        ///     </para>
        ///     <para>
        ///         Das innere "Tricksen" with den einzelnen Ids erreicht, dass auch geschachtelte Aufrufe richtig handlen: auch
        ///         wenn der Code öfter aufgerufen wird,
        ///         wird erst das letztmalig angebrachte Suspend wieder freigegeben.
        ///     </para>
        /// </summary>
        public static IDisposable GetUISuspender(this Control control, UISuspenderFinalDelegate fd = null)
        {
            // Dispose the result to resume drawing. Nested calls on the same control are no-ops,
            // and only the outermost helper resumes.
            return new UISuspenderHelper(control, fd);
        }
    }

    /// <summary>
    /// Tracks suspended controls by window handle in a static list. The list has no locking, so it
    /// is meant for the UI thread.
    /// </summary>
    internal sealed class UISuspenderHelper : IDisposable
    {
        // == Static fields section ===========================================

        private static readonly List<long> CurrentHandles = new List<long>();

        // == Fields section ==================================================

        private readonly Control _control;
        private readonly UISuspenderFinalDelegate _fd;
        private readonly bool _wasSuspended;
        private bool _released;

        // == Init section ====================================================

        public UISuspenderHelper(Control control, UISuspenderFinalDelegate fd)
        {
            _control = control;
            _fd = fd;

            // Reading Handle creates the window handle if it does not exist yet.
            if (!CurrentHandles.Contains(_control.Handle.ToInt64()))
            {
                CurrentHandles.Add(_control.Handle.ToInt64());
                _control.SuspendDrawing();
                // Only the helper that actually suspended may resume, so inner nested helpers do
                // nothing when released.
                _wasSuspended = true;
            }
        }

        // == Functions section ===============================================

        void IDisposable.Dispose()
        {
            release();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer runs on the finalizer thread, so it posts the release to the control's
        /// UI thread.
        /// </summary>
        ~UISuspenderHelper()
        {
            if (_wasSuspended && !_released)
            {
                try
                {
                    _control.BeginInvoke(new MethodInvoker(release));
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private void release()
        {
            if (!_released)
            {
                if (_wasSuspended)
                {
                    // Set before resuming, so re-entrant events raised by DoEvents cannot release
                    // twice.
                    _released = true;

                    // Pending messages are pumped before and after resuming, so queued paints are
                    // handled around the resume.
                    Application.DoEvents();
                    _control.ResumeDrawing();
                    Application.DoEvents();

                    _fd?.Invoke();

                    // The handle is removed last, so a nested suspend raised by the final delegate
                    // is still treated as inner.
                    CurrentHandles.Remove(_control.Handle.ToInt64());
                }
            }
        }
    }
}
