/*
 * Defines an exception derived from FtsException for unsupported formats. Its four constructors
 * pass a message, an inner exception or serialization data on to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace TalveTor.Fts.Common.Exceptions
{
    public class UnsupportedFormatException : FtsException
    {
        public UnsupportedFormatException()
            : base()
        {
        }
        public UnsupportedFormatException(string message)
            : base(message)
        {
        }
        public UnsupportedFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Rebuilds the exception from serialized data. It is protected so derived types can chain
        /// to it.
        /// </summary>
        protected UnsupportedFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
