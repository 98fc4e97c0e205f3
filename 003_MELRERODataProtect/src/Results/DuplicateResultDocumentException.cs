/*
 * Reports a duplicate result document and carries the data layer's DuplicateKeyException as the
 * inner exception; the private constructor lets serialization rebuild it.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Results
{
    [Serializable]
    public sealed class DuplicateResultDocumentException : Exception
    {
        public DuplicateResultDocumentException(string message, DuplicateKeyException exception)
            : base(message, exception)
        {
        }

        private DuplicateResultDocumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
