using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    ///     Provides exception information for errors encountered processing data from the catalog.
    /// </summary>
    [Serializable]
    public sealed class CatalogDataException : STBaseException
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="CatalogDataException" /> class.
        /// </summary>
        /// <param name="message">User friendly message describing the exception.</param>
        public CatalogDataException([Localizable(true)] string message)
            : base(message, null)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CatalogDataException" /> class.
        /// </summary>
        /// <param name="message">User friendly message describing the exception.</param>
        /// <param name="innerException">Represents errors that occur during application execution.</param>
        public CatalogDataException([Localizable(true)] string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        ///     Deserialization constructor for <see cref="CatalogDataException" /> class.
        /// </summary>
        /// <param name="info">Object containing the data needed to deserialize this exception</param>
        /// <param name="context">
        ///     Object containing source and destination of the serialized stream associated with the
        ///     exception.
        /// </param>
        private CatalogDataException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
