using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Events.DbAccess
{
    /// <summary>
    /// Wraps a legacy event subscription record.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LegacyEventSubscriptionAccessor : ReadOnlyAccessorBase
    {
        /// <summary>
        /// Provides storage for wrapped data.
        /// </summary>
        internal DataCapsule _data;

        private const Int32 RecipientNameColumnIndex = 0;
        private const Int32 RecipientAddressColumnIndex = 1;
        private const Int32 EventIdColumnIndex = 2;
        private const Int32 ScanMachineIdColumnIndex = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyEventSubscriptionAccessor"/> class.
        /// </summary>
        public LegacyEventSubscriptionAccessor()
        {
        }

        /// <summary>
        /// Gets the recipientName.
        /// </summary>
        internal String RecipientName
        {
            get { return _data.RecipientName; }
        }

        /// <summary>
        /// Gets the recipientAddress.
        /// </summary>
        internal String RecipientAddress
        {
            get { return _data.RecipientAddress; }
        }

        internal Int32 EventId
        {
            get { return _data.EventId.Value; }
        }

        internal Int32 ScanMachineId
        {
            get { return _data.ScanMachineId.Value; }
        }

        /// <summary>
        /// This function will bind the properties of this object with the specified data source object.
        /// </summary>
        /// <param name="reader">The source object whose properties the wrapper object should bind with.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            _data.RecipientName = reader.GetString(RecipientNameColumnIndex);
            _data.RecipientAddress = reader.GetString(RecipientAddressColumnIndex);
            _data.EventId = reader.GetInt32(EventIdColumnIndex);
            _data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);
        }

        /// <summary>
        /// Provides storage for data wrapped by this object.
        /// </summary>
        internal struct DataCapsule
        {
            internal String RecipientName;
            internal String RecipientAddress;
            internal Int32? EventId;
            internal Int32? ScanMachineId;
        }
    }
}
