/*
 * Holds one row of deployment status copied from a SqlDataReader. Bind reads eight columns by
 * fixed position into a nested struct, and the read-only properties expose those values. The
 * ordinals must match the column order of whatever query feeds the reader, because values are read
 * positionally, not by name. Value-type properties unwrap nullables, so reading one before Bind
 * has run throws InvalidOperationException.
 */
using System;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeploymentStatusAccessor : ReadOnlyAccessorBase
    {
        #region Constructors/Destructors

        public DeploymentStatusAccessor()
            : base()
        {
        }

        /// <summary>
        /// Nullable fields tell "not yet bound" apart from a real value; after Bind succeeds, every
        /// value-type field holds a value.
        /// </summary>
        internal struct DataCapsule
        {
            internal Guid? Uid;

            internal int? CompletedMachineCount;

            internal int? ExpectedMachineCount;

            internal string InitiatedByUser;

            internal DateTime? LastUpdatedOn;

            internal int? Id;

            internal string Name;

            internal DateTime? StartedOn;

        }

        /// <summary>
        /// Internal and mutable, so code in the same assembly can read or overwrite the captured
        /// values directly, bypassing the properties.
        /// </summary>
        internal DataCapsule _data;

        #endregion

        #region Column Ordinal Definitions

        /// <summary>
        /// These positions must line up with the SELECT list; the uid lookup batch in
        /// DeploymentStatusPersistManager returns uid, completedMachineCount, expectedMachineCount,
        /// initiatedByUser, lastUpdatedOn, id, name, startedOn in exactly this order.
        /// </summary>
        private const int UidColumnIndex = 0;
        private const int CompletedMachineCountColumnIndex = 1;
        private const int ExpectedMachineCountColumnIndex = 2;
        private const int InitiatedByUserColumnIndex = 3;
        private const int LastUpdatedOnColumnIndex = 4;
        private const int IdColumnIndex = 5;
        private const int NameColumnIndex = 6;
        private const int StartedOnColumnIndex = 7;
        #endregion

        #region Properties

        /// <summary>
        /// Value is used without a HasValue check, so this throws until Bind has filled the field.
        /// </summary>
        internal Guid Uid
        {
            get
            {
                return _data.Uid.Value;
            }
        }

        internal int CompletedMachineCount
        {
            get
            {
                return _data.CompletedMachineCount.Value;
            }
        }

        internal int ExpectedMachineCount
        {
            get
            {
                return _data.ExpectedMachineCount.Value;
            }
        }

        internal string InitiatedByUser
        {
            get
            {
                return _data.InitiatedByUser;
            }
        }

        internal DateTime LastUpdatedOn
        {
            get
            {
                return _data.LastUpdatedOn.Value;
            }
        }

        internal int Id
        {
            get
            {
                return _data.Id.Value;
            }
        }

        internal string Name
        {
            get
            {
                return _data.Name;
            }
        }

        internal DateTime StartedOn
        {
            get
            {
                return _data.StartedOn.Value;
            }
        }
        #endregion

        #region Public Methods

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(nameof(reader));
            }

            // Non-string columns are read without IsDBNull checks, so a NULL in any of them makes
            // the reader throw instead of producing a null field.
            _data.Uid = reader.GetGuid(UidColumnIndex);
            _data.CompletedMachineCount = reader.GetInt32(CompletedMachineCountColumnIndex);
            _data.ExpectedMachineCount = reader.GetInt32(ExpectedMachineCountColumnIndex);
            // Only the two string columns tolerate NULL, which becomes a null string here.
            _data.InitiatedByUser = reader.IsDBNull(InitiatedByUserColumnIndex) ? null : reader.GetString(InitiatedByUserColumnIndex);
            _data.LastUpdatedOn = reader.GetDateTime(LastUpdatedOnColumnIndex);
            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Name = reader.IsDBNull(NameColumnIndex) ? null : reader.GetString(NameColumnIndex);
            _data.StartedOn = reader.GetDateTime(StartedOnColumnIndex);
        }
        #endregion
    }
}
