using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// An event whose handlers do not keep their objects alive: a handler of an object that is no
    /// longer used elsewhere is dropped. Handlers of lambdas (whose object nobody else holds) are
    /// kept as they are. A handler added with <c>waitForFinishedHandlers</c> runs inside
    /// <see cref="Raise"/>; one added without runs on a pool thread, and Raise does not wait for it.
    /// </summary>
    public sealed class FastSmartWeakEvent<T> where T : Delegate
    {
        private readonly List<entry> _entries = new List<entry>();
        private readonly object _lock = new object();

        public void Add(T handler, bool waitForFinishedHandlers = true)
        {
            if (handler == null) return;

            lock (_lock)
            {
                foreach (var single in handler.GetInvocationList())
                {
                    _entries.Add(new entry(single, waitForFinishedHandlers));
                }
            }
        }

        public void Remove(T handler)
        {
            if (handler == null) return;

            lock (_lock)
            {
                foreach (var single in handler.GetInvocationList())
                {
                    var index = _entries.FindIndex(e => e.Is(single));
                    if (index >= 0) _entries.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Calls the handlers whose objects still live, in the order they were added; false when
        /// there was none.
        /// </summary>
        public bool Raise(object sender, EventArgs e)
        {
            List<(Delegate handler, bool wait)> handlers;
            lock (_lock)
            {
                _entries.RemoveAll(entry => !entry.IsAlive);
                handlers = _entries.Select(entry => (entry.Get(), entry.WaitForFinished)).Where(h => h.Item1 != null).ToList();
            }

            foreach (var (handler, wait) in handlers)
            {
                if (wait)
                {
                    invoke(handler, sender, e);
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(_ => invoke(handler, sender, e));
                }
            }

            return handlers.Count > 0;
        }

        private static void invoke(Delegate handler, object sender, EventArgs e)
        {
            try
            {
                handler.DynamicInvoke(sender, e);
            }
            catch (TargetInvocationException x) when (x.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(x.InnerException).Throw();
            }
        }

        private sealed class entry
        {
            private readonly Delegate? _strong;
            private readonly WeakReference? _target;
            private readonly MethodInfo _method;

            public entry(Delegate handler, bool waitForFinished)
            {
                WaitForFinished = waitForFinished;
                _method = handler.Method;

                // Static handlers and lambdas' closures (nobody else holds those) are kept as they are.
                if (handler.Target == null || handler.Target.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false))
                {
                    _strong = handler;
                }
                else
                {
                    _target = new WeakReference(handler.Target);
                }
            }

            public bool WaitForFinished { get; }

            public bool IsAlive => _strong != null || _target!.IsAlive;

            public bool Is(Delegate handler) =>
                _method == handler.Method && (_strong != null ? Equals(_strong.Target, handler.Target) : ReferenceEquals(_target!.Target, handler.Target));

            public Delegate? Get()
            {
                if (_strong != null) return _strong;

                var target = _target!.Target;
                return target == null ? null : Delegate.CreateDelegate(typeof(T), target, _method);
            }
        }
    }
}
