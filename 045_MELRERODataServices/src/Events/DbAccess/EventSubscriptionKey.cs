using System;
using System.CodeDom.Compiler;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Events.DbAccess
{
    /// <summary>
    /// Wraps the key for the [EventSubscription] database object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class EventSubscriptionKey : KeyBase
    {
        private readonly Int32 _id;

        /// <summary>
        /// Initializes a new instance of the <see cref="EventSubscriptionKey"/> class.
        /// </summary>
        /// <param name="id">id</param>
        public EventSubscriptionKey(Int32 id)
        {
            _id = id;
        }

        /// <summary>
        /// Gets the id
        /// </summary>
        public Int32 Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override String ToString()
        {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "Id='{0}'", _id);
        }
    }
}
