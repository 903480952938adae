/*
 * Exception type for publishing failures; its three constructors only pass message and inner
 * exception through to Exception.
 */
using System;

namespace SyvaZa.Runtime.Main
{
    [Serializable]
    public class PublishingException : Exception
    {
        public PublishingException()
        {
        }

        public PublishingException(string message)
            : base(message)
        {
        }

        public PublishingException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
