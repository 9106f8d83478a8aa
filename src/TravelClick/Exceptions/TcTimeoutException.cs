/*
 * A plain Exception subclass that adds no state; each constructor passes its arguments to the
 * matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace SelleTo.TravelClick.Exceptions
{
    public class TcTimeoutException : Exception
    {
        public TcTimeoutException() { }
        public TcTimeoutException(string message) : base(message) { }
        public TcTimeoutException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Runtime serialization calls this to rebuild an instance from stored data.
        /// </summary>
        protected TcTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
