using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.General
{
    public static class ControlRedrawExtensions
    {
        /// <summary>
        /// Value of WM_SETREDRAW.
        /// </summary>
        private const int WMSetredraw = 11;

        #region Redraw

        [DllImport("user32.dll", PreserveSig = true, EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        /// <summary>
        /// Suspends painting for the target control. Make sure you call EndControlUpdate in a finally block.
        /// </summary>
        /// <param name="parent">The Control that is going to have it's updates changes ignored</param>
        public static void SuspendDrawing(this Control parent)
        {
            // implementation references:
            // http://dotnet-snippets.de/snippet/control-update-aussetzen/571
            // http://stackoverflow.com/questions/487661/how-to-suspend-painting-for-a-control
            // http://stackoverflow.com/questions/4401732/whats-the-difference-between-the-suspendlayout-method-and-setting-the-visible-p
            SendMessage(parent.Handle, WMSetredraw, false, 0);
        }

        /// <summary>
        /// Re-enables painting and forces a full repaint, since changes made while suspended were
        /// not drawn.
        /// </summary>
        public static void ResumeDrawing(this Control parent)
        {
            SendMessage(parent.Handle, WMSetredraw, true, 0);
            parent.Refresh();
        }

        #endregion
    }

    /// <summary>
    /// Suspends drawing for the lifetime of a using block and resumes it on dispose.
    /// </summary>
    public sealed class ControlRedrawPauser : IDisposable
    {
        private readonly bool _enabled;
        private readonly Action _additionalActionOnResume;
        private Control _parent;
        private bool _released;

        /// <summary>
        /// When enabled is false nothing is suspended and disposing does nothing; parent must not
        /// be null when enabled.
        /// </summary>
        public ControlRedrawPauser(
            Control parent,
            bool enabled = true,
            Action additionalActionOnPause = null,
            Action additionalActionOnResume = null)
        {
            _enabled = enabled;
            if (enabled)
            {
                _parent = parent;
                _parent.SuspendDrawing();
                // Runs after drawing is already suspended.
                additionalActionOnPause?.Invoke();
                _additionalActionOnResume = additionalActionOnResume;
            }
        }

        void IDisposable.Dispose()
        {
            release();
        }

        ~ControlRedrawPauser()
        {
            // Also releases if Dispose was skipped; the finalizer runs off the UI thread, so the
            // release is posted to the parent's UI thread.
            if (_enabled && !_released)
            {
                try
                {
                    _parent?.BeginInvoke(new MethodInvoker(release));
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
                if (_enabled)
                {
                    // Marked released first so the resume action and redraw run once even if both
                    // Dispose and the finalizer call this.
                    _released = true;
                    _additionalActionOnResume?.Invoke();
                    _parent?.ResumeDrawing();
                }
            }
        }
    }
}
