/*
 * Marks a failure to reach the train data service, which the Darwin loaders raise for
 * endpoint-not-found errors. It provides the usual exception constructors, including the protected
 * one needed for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace TrainNotifier
{
    [Serializable]
    public class TemporaryConnectionException : Exception
    {
        public TemporaryConnectionException()
        {
        }

        public TemporaryConnectionException(string message) : base(message)
        {
        }

        public TemporaryConnectionException(string message, Exception inner) : base(message, inner)
        {
        }

        protected TemporaryConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
