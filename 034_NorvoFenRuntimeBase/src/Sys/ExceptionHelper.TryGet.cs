using System;

namespace NorvoFen.RuntimeBase.Sys
{
    public static partial class ExceptionHelper
    {
        /// <summary>
        /// The exception itself or the first of its inner exceptions (also those of an
        /// AggregateException) that is a <typeparamref name="T"/>; null when there is none.
        /// </summary>
        public static T TryGetException<T>(this Exception exception) where T : Exception
        {
            while (exception != null)
            {
                if (exception is T found) return found;

                if (exception is AggregateException aggregate)
                {
                    foreach (var inner in aggregate.InnerExceptions)
                    {
                        var innerFound = inner.TryGetException<T>();
                        if (innerFound != null) return innerFound;
                    }

                    return null;
                }

                exception = exception.InnerException;
            }

            return null;
        }
    }
}
