using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// An event that holds its handlers' objects only weakly: a window or component that forgets to
    /// remove its handler can still be collected, and its handler is then dropped. Handlers are
    /// called in the order they were added; with unique, a handler is added only once.
    /// </summary>
    public sealed class FastSmartWeakEvent<T> where T : Delegate
    {
        private readonly List<entry> _entries = new();
        private readonly object _lock = new();

        public void Add(T handler, bool unique = false)
        {
            if (handler == null) return;

            lock (_lock)
            {
                removeDead();

                foreach (var part in handler.GetInvocationList())
                {
                    if (unique && _entries.Any(e => e.Matches(part))) continue;

                    _entries.Add(new entry(part));
                }
            }
        }

        public void Remove(T handler)
        {
            if (handler == null) return;

            lock (_lock)
            {
                foreach (var part in handler.GetInvocationList())
                {
                    var index = _entries.FindIndex(e => e.Matches(part));
                    if (index >= 0) _entries.RemoveAt(index);
                }

                removeDead();
            }
        }

        /// <summary>
        /// Calls the handlers whose objects are still alive.
        /// </summary>
        public void Raise(object sender, EventArgs e)
        {
            entry[] entries;
            lock (_lock)
            {
                removeDead();
                entries = _entries.ToArray();
            }

            foreach (var entry in entries)
            {
                entry.Invoke(sender, e);
            }
        }

        private void removeDead()
        {
            _entries.RemoveAll(e => !e.IsAlive);
        }

        private sealed class entry
        {
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public entry(Delegate handler)
            {
                _method = handler.Method;
                _target = handler.Target == null ? null : new WeakReference(handler.Target);
            }

            public bool IsAlive => _target == null || _target.IsAlive;

            public bool Matches(Delegate handler)
            {
                return handler.Method == _method &&
                       (_target == null ? handler.Target == null : ReferenceEquals(_target.Target, handler.Target));
            }

            public void Invoke(object sender, EventArgs e)
            {
                var target = _target?.Target;
                if (_target != null && target == null) return;

                try
                {
                    _method.Invoke(target, new[] { sender, e });
                }
                catch (TargetInvocationException x) when (x.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(x.InnerException).Throw();
                }
            }
        }
    }
}
