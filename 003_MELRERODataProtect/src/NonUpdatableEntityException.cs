/*
 * Sealed, serializable exception whose only public constructor needs a message; the private
 * constructor serves deserialization.
 */
namespace MELRERO.Data.Protect
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public sealed class NonUpdatableEntityException : Exception
    {
        public NonUpdatableEntityException(String message)
            : base(message)
        {
        }

        private NonUpdatableEntityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
