using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Describes how to access fields and classify columns for the Nix.Distribution object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DistributionAccessor : MutableAccessorBase
    {
        #region Member fields and constructor
        internal DataCapsule _data;

        private const int NumberOfColumns = 3;

        private const int IdColumnIndex = 0;
        private const int ValueColumnIndex = 1;
        private const int DescriptionColumnIndex = 2;

        internal const int ValueLength = 100;
        internal const int DescriptionLength = 512;

        /// <summary>
        /// Constructor
        /// </summary>
        public DistributionAccessor()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the contents of the Id field in the capsule.
        /// </summary>
        internal Int16 Id
        {
            get
            {
                return _data.Id.Value;
            }

            set
            {
                _data.Id = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the Value field in the capsule.
        /// </summary>
        internal string Value
        {
            get
            {
                return _data.Value;
            }

            set
            {
                Validation.ValidateParameter(value, "Value", ValueLength);
                _data.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the Description field in the capsule.
        /// </summary>
        internal string Description
        {
            get
            {
                return _data.Description;
            }

            set
            {
                Validation.ValidateParameter(value, "Description", DescriptionLength);
                _data.Description = value;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Binds the values read while iterating over a sqlDataReader to a specific capsule,
        /// which gets loaded into the accessor instance.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (null == reader)
                throw new ArgumentNullException("reader");

            _data.Id = reader.GetInt16(IdColumnIndex);
            _data.Value = reader.GetString(ValueColumnIndex);
            _data.Description = reader.GetString(DescriptionColumnIndex);
        }

        /// <summary>
        /// Lists all fields with null values which are not set to be nullable in the database layer. 
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            List<string> list = new List<string>();

            if (!(_data.Id.HasValue)) list.Add("Id"); 
            if (null == _data.Value) list.Add("Value"); 
            if (null == _data.Description) list.Add("Description"); 

            return list.ToArray();
        }
        #endregion

        #region Internal structures
        internal struct DataCapsule {
            internal Nullable<System.Int16> Id;
            internal string Value;
            internal string Description;
        } // struct DataCapsule
        #endregion
    }
}
