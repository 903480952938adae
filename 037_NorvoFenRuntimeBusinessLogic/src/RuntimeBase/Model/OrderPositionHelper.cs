using System;
using System.Collections.Generic;
using NorvoFen.RuntimeBase.ThreadPooling;
using ZetaAsync;

namespace NorvoFen.RuntimeBase.Model
{
    /// <summary>
    /// Keeps the order positions of a hand-ordered list rising and stores them (lies in 037, not in 034,
    /// because the store information names project types).
    /// </summary>
    public static class OrderPositionHelper
    {
        /// <summary>
        /// Walks the items in the order given: an item whose position is not above the one before it gets
        /// the next one (gaps are kept: 0, 5, 3 becomes 0, 5, 6) and stores it. True when one was changed.
        /// </summary>
        public static bool EnsureOrderPositionsSet<T>(IEnumerable<T> items, OrderPositionStoreInformation information)
            where T : IOrderPosition
        {
            if (items == null) return false;

            var changed = false;
            var last = -1;
            foreach (var item in items)
            {
                if (item == null) continue;

                if (item.OrderPosition <= last)
                {
                    item.OrderPosition = last + 1;
                    item.StoreOrderPosition(information);
                    changed = true;
                }

                last = item.OrderPosition;
            }

            return changed;
        }

        /// <summary>
        /// As <see cref="EnsureOrderPositionsSet{T}(IEnumerable{T},OrderPositionStoreInformation)"/> for
        /// positions with fractions: an item not above the one before it gets the next whole number.
        /// </summary>
        public static bool EnsureOrderPositionsSet(IEnumerable<IOrderPositionFloat> items, OrderPositionStoreInformation information)
        {
            if (items == null) return false;

            var changed = false;
            double? last = null;
            foreach (var item in items)
            {
                if (item == null) continue;

                if (last.HasValue && item.OrderPosition <= last.Value)
                {
                    item.OrderPosition = Math.Floor(last.Value) + 1;
                    item.StoreOrderPosition(information);
                    changed = true;
                }

                last = item.OrderPosition;
            }

            return changed;
        }

        /// <summary>
        /// Runs the store of one item as the information says: on the calling thread or queued, then its
        /// post-execute callback. A failure is logged (and handed to the thread pool's environment); it
        /// does not reach the caller.
        /// </summary>
        public static void SafeStoreOrderPosition(OrderPositionStoreInformation information, Action store)
        {
            if (store == null) throw new ArgumentNullException(nameof(store));

            var mode = information?.AsynchronousMode ?? AsynchronousMode.Synchronous;
            ThreadPoolManager.Instance.QueueWorkItem(@"Store order position", mode, p =>
            {
                store();
                information?.PostExecuteCallback?.Invoke(p);
            });
        }
    }
}
