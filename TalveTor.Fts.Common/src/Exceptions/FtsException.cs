/*
 * Exception type for this library; each constructor only passes its arguments on to Exception and
 * adds no state.
 */
using System;

namespace TalveTor.Fts.Common.Exceptions
{
    public class FtsException : Exception
    {
        public FtsException()
        {
            return;
        }
        public FtsException(string message) : base(message)
        {
            return;
        }
        public FtsException(string message, Exception innerException) : base(message, innerException)
        {
            return;
        }
        /// <summary>
        /// Used by runtime serialization to rebuild the exception from stored data.
        /// </summary>
        protected FtsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            return;
        }
    }
}
