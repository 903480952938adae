using System;
using System.Collections.Generic;
using System.Threading;

namespace NorvoFen.RuntimeBase.ThreadPooling
{
    public sealed partial class ThreadPoolManager
    {
        /// <summary>Queues the work item with a priority: an item of <see cref="ThreadQueueWorkItemPriority.Lowest"/> waits behind every item of normal priority, also those queued after it.</summary>
        public ThreadQueueWorkItemCallbackParameters QueueWorkItem(
            string description,
            Action<ThreadQueueWorkItemCallbackParameters> callback,
            ThreadQueueWorkItemPriority priority)
        {
            if (priority == ThreadQueueWorkItemPriority.Normal) return QueueWorkItem(description, callback);
            if (callback == null) throw new ArgumentNullException(nameof(callback));

            var parameters = new ThreadQueueWorkItemCallbackParameters(description);

            lock (_lock)
            {
                _queue.EnqueueLowest(new workItem(parameters, callback));
                addToLog($@"Queued (lowest priority): {description}");
                Monitor.PulseAll(_lock);
            }

            return parameters;
        }

        /// <summary>The waiting work items: those of normal priority in their order, then those of lowest priority.</summary>
        private sealed class workQueue
        {
            private readonly Queue<workItem> _normal = new();
            private readonly Queue<workItem> _lowest = new();

            public int Count => _normal.Count + _lowest.Count;

            public void Enqueue(workItem item) => _normal.Enqueue(item);

            public void EnqueueLowest(workItem item) => _lowest.Enqueue(item);

            public workItem Dequeue() => _normal.Count > 0 ? _normal.Dequeue() : _lowest.Dequeue();

            public void Clear()
            {
                _normal.Clear();
                _lowest.Clear();
            }
        }
    }
}
