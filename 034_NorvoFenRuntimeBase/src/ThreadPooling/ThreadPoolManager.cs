using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaAsync;

namespace NorvoFen.RuntimeBase.ThreadPooling
{
    /// <summary>
    /// The programs' background work queue: work items are queued with a description and taken up in
    /// the order they were queued by a few worker threads (up to four at a time). An error of a work item
    /// is logged and handed to the environment; it does not end the pool. Items queued before Start
    /// wait until the pool is started.
    /// </summary>
    public sealed partial class ThreadPoolManager
    {
        private const int MaxLoggedItems = 200;

        private static readonly Lazy<ThreadPoolManager> _instance = new(() => new ThreadPoolManager());

        private readonly object _lock = new();
        private readonly workQueue _queue = new();
        private readonly List<Thread> _threads = new();
        private readonly List<string> _queueItemLog = new();
        private IThreadPoolEnvironment _environment;
        private int _running;
        private bool _started;
        private bool _wantShutDown;

        private ThreadPoolManager()
        {
        }

        public static ThreadPoolManager Instance => _instance.Value;

        /// <summary>
        /// Set once the pool was told to finish; work that checks it stops early.
        /// </summary>
        public bool WantShutDown
        {
            get
            {
                lock (_lock) return _wantShutDown;
            }
        }

        /// <summary>
        /// True when no work item is queued or running.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                lock (_lock) return _queue.Count == 0 && _running == 0;
            }
        }

        /// <summary>
        /// The number of work items that wait to run.
        /// </summary>
        public int QueuedWorkItemSize
        {
            get
            {
                lock (_lock) return _queue.Count;
            }
        }

        public void SetEnvironment(IThreadPoolEnvironment environment)
        {
            lock (_lock) _environment = environment;
        }

        /// <summary>
        /// Starts the worker threads (once); queued work begins to run.
        /// </summary>
        public void Start()
        {
            lock (_lock)
            {
                if (_started) return;

                _started = true;
                _wantShutDown = false;

                var count = Math.Max(2, Math.Min(4, Environment.ProcessorCount));
                for (var i = 0; i < count; i++)
                {
                    var thread = new Thread(workerLoop)
                    {
                        IsBackground = true,
                        Name = $@"ThreadPoolManager worker {i + 1}",
                    };
                    _threads.Add(thread);
                    thread.Start();
                }

                Monitor.PulseAll(_lock);
            }
        }

        public ThreadQueueWorkItemCallbackParameters QueueWorkItem(
            string description,
            Action<ThreadQueueWorkItemCallbackParameters> callback)
        {
            if (callback == null) throw new ArgumentNullException(nameof(callback));

            var parameters = new ThreadQueueWorkItemCallbackParameters(description);

            lock (_lock)
            {
                _queue.Enqueue(new workItem(parameters, callback));
                addToLog($@"Queued: {description}");
                Monitor.PulseAll(_lock);
            }

            return parameters;
        }

        /// <summary>
        /// Queues the work item, or runs it right away on the calling thread when the mode is
        /// synchronous (an error is then logged and reported as for a queued item).
        /// </summary>
        public ThreadQueueWorkItemCallbackParameters QueueWorkItem(
            string description,
            AsynchronousMode mode,
            Action<ThreadQueueWorkItemCallbackParameters> callback)
        {
            if (mode != AsynchronousMode.Synchronous) return QueueWorkItem(description, callback);
            if (callback == null) throw new ArgumentNullException(nameof(callback));

            var parameters = new ThreadQueueWorkItemCallbackParameters(description);
            IThreadPoolEnvironment environment;
            lock (_lock) environment = _environment;

            try
            {
                callback(parameters);
            }
            catch (Exception x)
            {
                report(environment, parameters, x);
            }

            return parameters;
        }

        /// <summary>
        /// Waits until no work item is queued or running; false when the timeout passed first.
        /// </summary>
        public bool WaitForIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;

            lock (_lock)
            {
                while (_queue.Count > 0 || _running > 0)
                {
                    if (!_started && _running == 0) return false;

                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return false;

                    Monitor.Wait(_lock, left);
                }

                return true;
            }
        }

        public void WaitForFinished(WaitFinishedInfo info)
        {
            if (info == WaitFinishedInfo.None) return;

            lock (_lock)
            {
                while ((_queue.Count > 0 && _started) || _running > 0)
                {
                    Monitor.Wait(_lock);
                }
            }
        }

        /// <summary>
        /// Ends the pool: waits as told, then lets the worker threads end. Items still queued are
        /// dropped. The pool can be started again.
        /// </summary>
        public void Finish(WaitFinishedInfo info)
        {
            WaitForFinished(info);

            List<Thread> threads;
            lock (_lock)
            {
                _wantShutDown = true;
                _started = false;
                _queue.Clear();
                threads = _threads.ToList();
                _threads.Clear();
                Monitor.PulseAll(_lock);
            }

            if (info != WaitFinishedInfo.None)
            {
                foreach (var thread in threads.Where(t => t != Thread.CurrentThread))
                {
                    thread.Join(TimeSpan.FromSeconds(5));
                }
            }
        }

        /// <summary>
        /// Empties the log of queued and run work items that is kept for diagnostics.
        /// </summary>
        public void ClearQueueItemLog()
        {
            lock (_lock) _queueItemLog.Clear();
        }

        private void addToLog(string text)
        {
            _queueItemLog.Add($@"{DateTime.Now:HH:mm:ss.fff} {text}");
            if (_queueItemLog.Count > MaxLoggedItems) _queueItemLog.RemoveAt(0);
        }

        private void workerLoop()
        {
            var cultureApplied = false;

            while (true)
            {
                workItem item;
                IThreadPoolEnvironment environment;

                lock (_lock)
                {
                    while (_started && _queue.Count == 0)
                    {
                        Monitor.Wait(_lock);
                    }

                    if (!_started || !_threads.Contains(Thread.CurrentThread)) return;

                    item = _queue.Dequeue();
                    _running++;
                    environment = _environment;
                }

                try
                {
                    if (!cultureApplied && environment != null)
                    {
                        environment.ApplyCulture();
                        cultureApplied = true;
                    }

                    item.Callback(item.Parameters);
                }
                catch (Exception x)
                {
                    report(environment, item.Parameters, x);
                }
                finally
                {
                    lock (_lock)
                    {
                        _running--;
                        addToLog($@"Done: {item.Parameters.Description}");
                        Monitor.PulseAll(_lock);
                    }
                }
            }
        }

        private static void report(IThreadPoolEnvironment environment, ThreadQueueWorkItemCallbackParameters parameters, Exception x)
        {
            LogCentral.SafeLogError(x, $@"Error in work item „{parameters.Description}“.");

            try
            {
                environment?.NotifyAboutException(x);
            }
            catch (Exception y)
            {
                LogCentral.SafeLogError(y, @"Error while reporting the error of a work item.");
            }
        }

        private sealed class workItem
        {
            public workItem(ThreadQueueWorkItemCallbackParameters parameters, Action<ThreadQueueWorkItemCallbackParameters> callback)
            {
                Parameters = parameters;
                Callback = callback;
            }

            public ThreadQueueWorkItemCallbackParameters Parameters { get; }

            public Action<ThreadQueueWorkItemCallbackParameters> Callback { get; }
        }
    }
}
