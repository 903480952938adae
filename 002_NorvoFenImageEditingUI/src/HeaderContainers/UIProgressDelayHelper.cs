/*
 * Runs a worker delegate on a background thread while keeping the UI responsive, and shows a
 * progress overlay only if the work outlasts a short delay. The constructor does all of this: it
 * starts the worker and an 800 ms timer, then pumps messages until the worker is done. If the
 * timer fires first, the edit container's children are hidden and a HeaderOverviewProgressControl
 * is placed over them. Dispose, or the finalizer, reverses that. While the worker runs, the owning
 * form refuses to close.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorvoFen.ImageEditing.UI.HeaderContainers
{
    internal class UIProgressDelayHelper : IDisposable
    {
        /// <summary>
        /// Example: work that takes 500 ms never shows the overlay, while work that takes 3 s shows
        /// it about 800 ms in.
        /// </summary>
        private const int DelayMs = 800;

        private readonly BackgroundWorker _backgroundWorker;
        private readonly UIProgressDelayFinishedInForegroundThreadDelegate _finished;
        private readonly HeaderEditContainerControl _headerEditControl;
        private readonly HeaderOverviewControl _headerTabControl;
        private readonly Timer _showTimer;
        private readonly UIProgressDelayWorkerInBackgroundThreadDelegate _worker;
        private HeaderOverviewProgressControl _progressUI;
        /// <summary>
        /// Makes release run at most once, whether it is reached from Dispose or from the
        /// finalizer.
        /// </summary>
        private bool _released;

        public UIProgressDelayHelper(HeaderOverviewControl headerTabControl, HeaderEditContainerControl headerEditControl,
            UIProgressDelayWorkerInBackgroundThreadDelegate worker, UIProgressDelayFinishedInForegroundThreadDelegate finished)
        {
            _headerTabControl = headerTabControl;
            _headerEditControl = headerEditControl;
            _worker = worker;
            _finished = finished;

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += _backgroundWorker_DoWork;
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;

            _showTimer = new Timer { Interval = DelayMs};
            _showTimer.Tick += _showTimer_Tick;

            // The form is needed to block closing while work is in progress. A control not yet
            // placed on a form makes the constructor throw before any work starts.
            var form = headerTabControl.FindForm();

            if (form == null)
            {
                throw new NullReferenceException();
            }

            form.FormClosing += form_FormClosing;

            _backgroundWorker.RunWorkerAsync();
            _showTimer.Start();

            // Completion and timer ticks are delivered on this UI thread, so DoEvents is what lets
            // them run while the constructor waits. Sleep(0) gives up the rest of the time slice
            // between passes.
            while (_backgroundWorker.IsBusy)
            {
                Application.DoEvents();

                System.Threading.Thread.Sleep(0);
            }
        }

        void IDisposable.Dispose()
        {
            release();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs on the UI thread. Stopping the timer first means a worker that finishes within the
        /// delay never shows the overlay. A worker exception is rethrown wrapped with a localized
        /// message, and in that case finished is not called.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _showTimer?.Stop();

            if (e.Error != null)
            {
                throw new Exception(UIImageEditingResources.SR_ErrorDuringProcessing, e.Error);
            }

            _finished?.Invoke();
        }

        /// <summary>
        /// A close requested during the work is refused. DialogResult is cleared so the refused
        /// close leaves no result set on the form.
        /// </summary>
        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(_backgroundWorker is {IsBusy: true})
            {
                var form = sender as Form;

                if(form != null)
                {
                    form.DialogResult = DialogResult.None;
                }

                e.Cancel = true;
            }
        }

        /// <summary>
        /// Works as a one-shot: the timer stops on its first tick, and the overlay appears only if
        /// the worker is still busy by then.
        /// </summary>
        private void _showTimer_Tick(object sender, EventArgs e)
        {
            _showTimer?.Stop();

            if (_backgroundWorker is {IsBusy: true})
            {
                showProgressUI();
            }
        }

        /// <summary>
        /// Dock Fill makes the overlay fill the edit container once it is added, overriding the
        /// explicit bounds set here. Existing children are hidden rather than removed so release
        /// can show them again.
        /// </summary>
        private void showProgressUI()
        {
            if (_headerTabControl == null)
            {
                throw new NullReferenceException("Header tab control not assigned yet.");
            }

            if (_headerEditControl == null)
            {
                throw new NullReferenceException("Header edit control not assigned yet.");
            }

            _progressUI = new HeaderOverviewProgressControl
                                {
                                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |
                                             AnchorStyles.Right,
                                    Visible = true,
                                    Dock = DockStyle.Fill,
                                    Left = _headerTabControl.ClientRectangle.Left,
                                    Top = _headerTabControl.ClientRectangle.Top,
                                    Width = _headerTabControl.ClientRectangle.Width,
                                    Height = _headerTabControl.ClientRectangle.Height + _headerEditControl.Height
                                };

            foreach (Control control in _headerEditControl.Controls)
            {
                control.Visible = false;
            }
            _headerEditControl.Controls.Add(_progressUI);
            _progressUI.BringToFront();
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _worker?.Invoke();
        }

        ~UIProgressDelayHelper()
        {
            release();
        }

        /// <summary>
        /// Makes every child of the edit container visible again, not only the ones showProgressUI
        /// hid, and then removes the overlay. It does nothing if the overlay was never shown.
        /// </summary>
        private void release()
        {
            if (!_released)
            {
                _released = true;

                _showTimer?.Stop();

                if (_progressUI != null && _headerEditControl != null)
                {
                    foreach (Control control in _headerEditControl.Controls)
                    {
                        control.Visible = true;
                    }

                    _headerEditControl.Controls.Remove(_progressUI);
                }
            }
        }
    }
}
