using System;
using System.Runtime.Serialization;

namespace NorvoFen.LicensingV16
{
    [Serializable]
    public class InvalidKeyException : Exception
    {
        public InvalidKeyException(string message) : base(message)
        {
        }

        public InvalidKeyException()
        {
        }

        public InvalidKeyException(string message, Exception inner) : base(message, inner)
        {
        }

        protected InvalidKeyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
