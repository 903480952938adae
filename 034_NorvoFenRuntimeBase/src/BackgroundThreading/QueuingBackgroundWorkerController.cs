using System;
using System.Collections.Generic;
using System.ComponentModel;
using NorvoFen.RuntimeBase.ThreadPooling;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBase.BackgroundThreading
{
    /// <summary>
    /// Runs work items one after the other, each on its own BackgroundWorker: a work item started while
    /// another runs waits in the queue (or, when asked, the running one is told to cancel first) and starts
    /// when the one before has completed. The handlers get the worker, so the work can ask for cancellation
    /// (<see cref="GetCancelable"/>) and report progress; the completion handler runs where the worker
    /// reports completion (the UI thread when started from it). A work item's exception reaches its completion
    /// handler (as <see cref="RunWorkerCompletedEventArgs.Error"/>); one thrown by a handler goes to the host.
    /// </summary>
    public sealed class QueuingBackgroundWorkerController
    {
        private readonly IThreadPoolEnvironment _environment;
        private readonly Queue<workItem> _queue = new Queue<workItem>();
        private readonly object _lock = new object();
        private BackgroundWorker _current;

        public QueuingBackgroundWorkerController(IThreadPoolEnvironment environment)
        {
            _environment = environment;
        }

        /// <summary>True while a work item runs or waits.</summary>
        public bool IsBusy
        {
            get
            {
                lock (_lock) return _current != null || _queue.Count > 0;
            }
        }

        /// <param name="doWork">The work, on a pool thread.</param>
        /// <param name="progressChanged">A progress report of the work (<see cref="BackgroundWorker.ReportProgress(int, object)"/>).</param>
        /// <param name="queued">The item waits behind a running one.</param>
        /// <param name="started">The item's worker starts.</param>
        /// <param name="dropped">The item was taken out of the queue before it ran (<see cref="CancelAsync"/>).</param>
        /// <param name="completed">The item ended (also after an error or a cancellation).</param>
        /// <param name="argument">Handed to the work as <see cref="DoWorkEventArgs.Argument"/>.</param>
        /// <param name="cancelRunning">Tells the running item (if any) to cancel, so this one starts as soon as it ended.</param>
        public void RunWorkerAsync(
            Action<BackgroundWorker, DoWorkEventArgs> doWork,
            Action<BackgroundWorker, ProgressChangedEventArgs> progressChanged,
            Action<BackgroundWorker, EventArgs> queued,
            Action<BackgroundWorker, EventArgs> started,
            Action<BackgroundWorker, EventArgs> dropped,
            Action<BackgroundWorker, ExtendedRunWorkerCompletedEventArgs> completed,
            object argument,
            bool cancelRunning)
        {
            if (doWork == null) throw new ArgumentNullException(nameof(doWork));

            var item = new workItem(doWork, progressChanged, queued, started, dropped, completed, argument);
            bool startNow;
            lock (_lock)
            {
                startNow = _current == null;
                if (!startNow)
                {
                    _queue.Enqueue(item);
                    if (cancelRunning && _current.WorkerSupportsCancellation) _current.CancelAsync();
                }
            }

            if (startNow) start(item);
            else safe(() => item.Queued?.Invoke(item.Worker, EventArgs.Empty));
        }

        /// <summary>Tells the running item to cancel and drops the waiting ones.</summary>
        public void CancelAsync()
        {
            List<workItem> dropped;
            lock (_lock)
            {
                dropped = new List<workItem>(_queue);
                _queue.Clear();
                if (_current != null && _current.IsBusy) _current.CancelAsync();
            }

            foreach (var item in dropped) safe(() => item.Dropped?.Invoke(item.Worker, EventArgs.Empty));
        }

        /// <summary>Says cancel while the running item's cancellation is pending.</summary>
        public Cancelable GetCancelable() =>
            new Cancelable(_ =>
            {
                lock (_lock) return _current != null && _current.CancellationPending ? CancelMode.Cancel : CancelMode.Continue;
            });

        private void start(workItem item)
        {
            var worker = item.Worker;
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += (s, e) =>
            {
                _environment?.ApplyCulture();
                item.DoWork(worker, e);
                if (worker.CancellationPending) e.Cancel = true;
            };
            worker.ProgressChanged += (s, e) => safe(() => item.ProgressChanged?.Invoke(worker, e));
            worker.RunWorkerCompleted += (s, e) =>
            {
                workItem next;
                lock (_lock)
                {
                    _current = null;
                    next = _queue.Count > 0 ? _queue.Dequeue() : null;
                }

                // A cancelled worker has no result to read (reading it throws).
                var args = new ExtendedRunWorkerCompletedEventArgs(e.Cancelled || e.Error != null ? null : e.Result, e.Error, e.Cancelled, item.Argument);
                safe(() => item.Completed?.Invoke(worker, args));
                worker.Dispose();
                if (next != null) start(next);
            };

            lock (_lock) _current = worker;
            safe(() => item.Started?.Invoke(worker, EventArgs.Empty));
            worker.RunWorkerAsync(item.Argument);
        }

        private void safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception x)
            {
                if (_environment == null) throw;
                _environment.NotifyAboutException(x);
            }
        }

        private sealed class workItem
        {
            public workItem(Action<BackgroundWorker, DoWorkEventArgs> doWork, Action<BackgroundWorker, ProgressChangedEventArgs> progressChanged,
                Action<BackgroundWorker, EventArgs> queued, Action<BackgroundWorker, EventArgs> started, Action<BackgroundWorker, EventArgs> dropped,
                Action<BackgroundWorker, ExtendedRunWorkerCompletedEventArgs> completed, object argument)
            {
                DoWork = doWork;
                ProgressChanged = progressChanged;
                Queued = queued;
                Started = started;
                Dropped = dropped;
                Completed = completed;
                Argument = argument;
            }

            public BackgroundWorker Worker { get; } = new BackgroundWorker();
            public Action<BackgroundWorker, DoWorkEventArgs> DoWork { get; }
            public Action<BackgroundWorker, ProgressChangedEventArgs> ProgressChanged { get; }
            public Action<BackgroundWorker, EventArgs> Queued { get; }
            public Action<BackgroundWorker, EventArgs> Started { get; }
            public Action<BackgroundWorker, EventArgs> Dropped { get; }
            public Action<BackgroundWorker, ExtendedRunWorkerCompletedEventArgs> Completed { get; }
            public object Argument { get; }
        }
    }
}
