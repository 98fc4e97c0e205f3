/*
 * Holds one 23-column script record in a DataCapsule struct and exposes each column as a typed
 * property. Data arrives in two ways. Bind copies a SqlDataReader row straight into the struct by
 * fixed ordinal. The property setters check lengths, normalize dates and flag the column index
 * through SetFieldModified. The Is...Modified methods read those flags back by the same indices,
 * and ValidateNullFields lists required columns that are still unset. Value-type getters throw
 * until their column has been bound or assigned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class PowerShellScriptAccessor : AccessorBase
    {
        #region Constructor(s)

        /// <summary>Initializes a new instance of the PowerShellScriptAccessor class.</summary>
        public PowerShellScriptAccessor()
            : base(NumberOfColumns)
        {
        }
        #endregion Constructor(s)

        #region Fields
        /// <summary>
        /// Backing store shared by the properties, Bind and ValidateNullFields. Because DataCapsule
        /// is a struct kept in a field, assignments such as _data.Name = value change this instance
        /// in place. Copying _data into a local gives an independent snapshot whose edits never
        /// reach the accessor.
        /// </summary>
        internal DataCapsule _data;

        /// <summary>
        /// Passed to the base constructor. 23 matches the ordinals 0 through 22 below, so a new
        /// column needs a new index, a larger count, and matching entries in Bind, DataCapsule and
        /// ValidateNullFields.
        /// </summary>
        private const Int32 NumberOfColumns = 23;
        /// <summary>
        /// Each ordinal serves both as the SqlDataReader position in Bind and as the key for the
        /// modified flags, so the query feeding Bind must return its columns in exactly this order.
        /// </summary>
        private const Int32 IdColumnIndex = 0;
        private const Int32 UidColumnIndex = 1;
        private const Int32 NameColumnIndex = 2;
        private const Int32 DisplayVersionColumnIndex = 3;
        private const Int32 SchemaVersionColumnIndex = 4;
        private const Int32 UpdatedColumnIndex = 5;
        private const Int32 AuthorColumnIndex = 6;
        private const Int32 LicenseLevelColumnIndex = 7;
        private const Int32 CategoryColumnIndex = 8;
        private const Int32 PurposeColumnIndex = 9;
        private const Int32 InputsColumnIndex = 10;
        private const Int32 OutputsColumnIndex = 11;
        private const Int32 ExecutionTypeColumnIndex = 12;
        private const Int32 IsInteractiveColumnIndex = 13;
        private const Int32 IsUserScriptColumnIndex = 14;
        private const Int32 IsApprovedColumnIndex = 15;
        private const Int32 IsDeletedColumnIndex = 16;
        private const Int32 UsageCountColumnIndex = 17;
        private const Int32 RawScriptColumnIndex = 18;
        private const Int32 CreatedColumnIndex = 19;
        private const Int32 CreatorSidColumnIndex = 20;
        private const Int32 ModifiesTargetColumnIndex = 21;
        private const Int32 MinEngineVersionColumnIndex = 22;

        /// <summary>
        /// Maximum lengths handed to Validation.ValidateParameter by the string setters; being
        /// internal, they are visible to the rest of the assembly.
        /// </summary>
        internal const Int32 NameLength = 100;
        internal const Int32 DisplayVersionLength = 43;
        internal const Int32 SchemaVersionLength = 43;
        internal const Int32 AuthorLength = 256;
        internal const Int32 CategoryLength = 50;
        internal const Int32 PurposeLength = 1024;
        internal const Int32 InputsLength = 1024;
        internal const Int32 OutputsLength = 1024;
        /// <summary>
        /// This limit applies to a byte array rather than a string, and it is passed to the
        /// nullable validation variant instead of ValidateParameter.
        /// </summary>
        internal const Int32 CreatorSidLength = 68;
        internal const Int32 MinEngineVersionLength = 43;
        #endregion Fields

        #region Properties
        /// <summary>
        /// Id is outside change tracking: its setter stores the value without calling
        /// SetFieldModified, and there is no IsIdModified method, so assigning Id never shows up as
        /// a modified column.
        /// </summary>
        internal Int32 Id
        {
            // .Value on the nullable field throws InvalidOperationException when Id was neither
            // bound nor set. The same holds for every value-type getter below, including Uid,
            // Updated, LicenseLevel, the Boolean flags, UsageCount, Created and ModifiesTarget.
            get { return _data.Id.Value; }

            set { _data.Id = value; }
        }

        /// <summary>
        /// Pattern for the remaining columns: the setter stores into _data, then passes this
        /// column's ordinal to SetFieldModified, which is the same ordinal its Is...Modified method
        /// hands to GetFieldModified.
        /// </summary>
        internal Guid Uid
        {
            get { return _data.Uid.Value; }

            set
            {
                _data.Uid = value;
                SetFieldModified(UidColumnIndex);
            }
        }

        internal String Name
        {
            get { return _data.Name; }

            set
            {
                // Validation runs first, so if ValidateParameter throws, both the store into
                // _data.Name and the modified flag below are skipped. Every validated setter
                // follows this order.
                Validation.ValidateParameter(value, "name", NameLength);
                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        internal String DisplayVersion
        {
            get { return _data.DisplayVersion; }

            set
            {
                Validation.ValidateParameter(value, "displayVersion", DisplayVersionLength);
                _data.DisplayVersion = value;
                SetFieldModified(DisplayVersionColumnIndex);
            }
        }

        internal String SchemaVersion
        {
            get { return _data.SchemaVersion; }

            set
            {
                Validation.ValidateParameter(value, "schemaVersion", SchemaVersionLength);
                _data.SchemaVersion = value;
                SetFieldModified(SchemaVersionColumnIndex);
            }
        }

        internal DateTime Updated
        {
            get { return _data.Updated.Value; }

            set
            {
                // Setter dates pass through AccessorBase.Normalize before storage, whereas Bind
                // stores reader dates unchanged. Created follows the same rule.
                _data.Updated = AccessorBase.Normalize(value);
                SetFieldModified(UpdatedColumnIndex);
            }
        }

        internal String Author
        {
            get { return _data.Author; }

            set
            {
                Validation.ValidateParameter(value, "author", AuthorLength);
                _data.Author = value;
                SetFieldModified(AuthorColumnIndex);
            }
        }

        internal Int32 LicenseLevel
        {
            get { return _data.LicenseLevel.Value; }

            // Numeric and Boolean columns carry no range or length check; any Int32 or Boolean is
            // stored and flagged.
            set { _data.LicenseLevel = value;
                SetFieldModified(LicenseLevelColumnIndex); }
        }

        internal String Category
        {
            get { return _data.Category; }

            set
            {
                Validation.ValidateParameter(value, "category", CategoryLength);
                _data.Category = value;
                SetFieldModified(CategoryColumnIndex);
            }
        }

        internal String Purpose
        {
            get { return _data.Purpose; }

            set
            {
                Validation.ValidateParameter(value, "purpose", PurposeLength);
                _data.Purpose = value;
                SetFieldModified(PurposeColumnIndex);
            }
        }

        internal String Inputs
        {
            get { return _data.Inputs; }

            set
            {
                Validation.ValidateParameter(value, "inputs", InputsLength);
                _data.Inputs = value;
                SetFieldModified(InputsColumnIndex);
            }
        }

        internal String Outputs
        {
            get { return _data.Outputs; }

            set
            {
                Validation.ValidateParameter(value, "outputs", OutputsLength);
                _data.Outputs = value;
                SetFieldModified(OutputsColumnIndex);
            }
        }

        internal Int32 ExecutionType
        {
            get { return _data.ExecutionType.Value; }

            set { _data.ExecutionType = value;
                SetFieldModified(ExecutionTypeColumnIndex); }
        }

        internal Boolean IsInteractive
        {
            get { return _data.IsInteractive.Value; }

            set { _data.IsInteractive = value;
                SetFieldModified(IsInteractiveColumnIndex); }
        }

        internal Boolean IsUserScript
        {
            get { return _data.IsUserScript.Value; }

            set { _data.IsUserScript = value;
                SetFieldModified(IsUserScriptColumnIndex); }
        }

        internal Boolean IsApproved
        {
            get { return _data.IsApproved.Value; }

            set { _data.IsApproved = value;
                SetFieldModified(IsApprovedColumnIndex); }
        }

        internal Boolean IsDeleted
        {
            get { return _data.IsDeleted.Value; }

            set { _data.IsDeleted = value;
                SetFieldModified(IsDeletedColumnIndex); }
        }

        internal Int32 UsageCount
        {
            get { return _data.UsageCount.Value; }

            set { _data.UsageCount = value;
                SetFieldModified(UsageCountColumnIndex); }
        }

        internal Byte[] RawScript
        {
            get { return _data.RawScript; }

            set
            {
                // Null is rejected here, but there is no length constant, so any array, including
                // an empty one, is stored and flagged.
                if (value == null) throw new ArgumentNullException("value");
                _data.RawScript = value;
                SetFieldModified(RawScriptColumnIndex);
            }
        }

        internal DateTime Created
        {
            get { return _data.Created.Value; }

            set
            {
                _data.Created = AccessorBase.Normalize(value);
                SetFieldModified(CreatedColumnIndex);
            }
        }

        /// <summary>
        /// CreatorSid is the one column allowed to be null. Bind maps a database NULL to a null
        /// reference, and ValidateNullFields does not list it.
        /// </summary>
        internal Byte[] CreatorSid
        {
            get { return _data.CreatorSid; }

            set
            {
                // Uses the nullable validation variant with CreatorSidLength, in contrast to
                // ValidateParameter on the string columns.
                Validation.ValidateNullableParameter(value, "creatorSid", CreatorSidLength);
                _data.CreatorSid = value;
                SetFieldModified(CreatorSidColumnIndex);
            }
        }

        internal Boolean ModifiesTarget
        {
            get { return _data.ModifiesTarget.Value; }

            set { _data.ModifiesTarget = value;
                SetFieldModified(ModifiesTargetColumnIndex); }
        }

        internal String MinEngineVersion
        {
            get { return _data.MinEngineVersion; }

            set
            {
                Validation.ValidateParameter(value, "minEngineVersion", MinEngineVersionLength);
                _data.MinEngineVersion = value;
                SetFieldModified(MinEngineVersionColumnIndex);
            }
        }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Each Is...Modified method only asks GetFieldModified for its column ordinal. Within this
        /// class, flags are set only by the property setters; Bind writes _data directly and calls
        /// no SetFieldModified.
        /// </summary>
        internal Boolean IsUidModified()
        {
            return GetFieldModified(UidColumnIndex);
        }

        internal Boolean IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        internal Boolean IsDisplayVersionModified()
        {
            return GetFieldModified(DisplayVersionColumnIndex);
        }

        internal Boolean IsSchemaVersionModified()
        {
            return GetFieldModified(SchemaVersionColumnIndex);
        }

        internal Boolean IsUpdatedModified()
        {
            return GetFieldModified(UpdatedColumnIndex);
        }

        internal Boolean IsAuthorModified()
        {
            return GetFieldModified(AuthorColumnIndex);
        }

        internal Boolean IsLicenseLevelModified()
        {
            return GetFieldModified(LicenseLevelColumnIndex);
        }

        internal Boolean IsCategoryModified()
        {
            return GetFieldModified(CategoryColumnIndex);
        }

        internal Boolean IsPurposeModified()
        {
            return GetFieldModified(PurposeColumnIndex);
        }

        internal Boolean IsInputsModified()
        {
            return GetFieldModified(InputsColumnIndex);
        }

        internal Boolean IsOutputsModified()
        {
            return GetFieldModified(OutputsColumnIndex);
        }

        internal Boolean IsExecutionTypeModified()
        {
            return GetFieldModified(ExecutionTypeColumnIndex);
        }

        internal Boolean IsIsInteractiveModified()
        {
            return GetFieldModified(IsInteractiveColumnIndex);
        }

        internal Boolean IsIsUserScriptModified()
        {
            return GetFieldModified(IsUserScriptColumnIndex);
        }

        internal Boolean IsIsApprovedModified()
        {
            return GetFieldModified(IsApprovedColumnIndex);
        }

        internal Boolean IsIsDeletedModified()
        {
            return GetFieldModified(IsDeletedColumnIndex);
        }

        internal Boolean IsUsageCountModified()
        {
            return GetFieldModified(UsageCountColumnIndex);
        }

        internal Boolean IsRawScriptModified()
        {
            return GetFieldModified(RawScriptColumnIndex);
        }

        internal Boolean IsCreatedModified()
        {
            return GetFieldModified(CreatedColumnIndex);
        }

        internal Boolean IsCreatorSidModified()
        {
            return GetFieldModified(CreatorSidColumnIndex);
        }

        internal Boolean IsModifiesTargetModified()
        {
            return GetFieldModified(ModifiesTargetColumnIndex);
        }

        internal Boolean IsMinEngineVersionModified()
        {
            return GetFieldModified(MinEngineVersionColumnIndex);
        }

        /// <summary>
        /// Fills _data from the reader's current row by fixed ordinal, bypassing the setters. As a
        /// result, no length check runs, dates are not normalized and no modified flag is set here.
        /// The reader must already be positioned on a row.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null) throw new ArgumentNullException("reader");

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Uid = reader.GetGuid(UidColumnIndex);
            // GetString, GetInt32, GetBoolean and GetDateTime throw when the column holds NULL, so
            // every column except CreatorSid must be non-NULL in the row.
            _data.Name = reader.GetString(NameColumnIndex);
            _data.DisplayVersion = reader.GetString(DisplayVersionColumnIndex);
            _data.SchemaVersion = reader.GetString(SchemaVersionColumnIndex);
            _data.Updated = reader.GetDateTime(UpdatedColumnIndex);
            _data.Author = reader.GetString(AuthorColumnIndex);
            _data.LicenseLevel = reader.GetInt32(LicenseLevelColumnIndex);
            _data.Category = reader.GetString(CategoryColumnIndex);
            _data.Purpose = reader.GetString(PurposeColumnIndex);
            _data.Inputs = reader.GetString(InputsColumnIndex);
            _data.Outputs = reader.GetString(OutputsColumnIndex);
            _data.ExecutionType = reader.GetInt32(ExecutionTypeColumnIndex);
            _data.IsInteractive = reader.GetBoolean(IsInteractiveColumnIndex);
            _data.IsUserScript = reader.GetBoolean(IsUserScriptColumnIndex);
            _data.IsApproved = reader.GetBoolean(IsApprovedColumnIndex);
            _data.IsDeleted = reader.GetBoolean(IsDeletedColumnIndex);
            _data.UsageCount = reader.GetInt32(UsageCountColumnIndex);
            // RawScript is read with GetValue and a cast. A NULL would arrive as DBNull, and the
            // cast would then throw InvalidCastException.
            _data.RawScript = (Byte[])reader.GetValue(RawScriptColumnIndex);
            _data.Created = reader.GetDateTime(CreatedColumnIndex);
            // IsDBNull is checked first, so a NULL value becomes a null reference instead of a
            // failed cast.
            _data.CreatorSid = reader.IsDBNull(CreatorSidColumnIndex) ? null : (Byte[])reader.GetValue(CreatorSidColumnIndex);
            _data.ModifiesTarget = reader.GetBoolean(ModifiesTargetColumnIndex);
            _data.MinEngineVersion = reader.GetString(MinEngineVersionColumnIndex);
        }

        /// <summary>
        /// Returns the parameter-style names of required columns still null in _data, in column
        /// order. For example, on a new accessor where only Name was set, every one of the 21
        /// checks except "name" hits, giving 20 names starting with "uid". Once all are set, the
        /// array is empty. Id and CreatorSid are never checked.
        /// </summary>
        protected override String[] ValidateNullFields()
        {
            var nullFields = new List<String>();

            // A nullable value-type field compares equal to null until it is assigned, which is
            // how unset Guid, numeric, Boolean and date columns are detected.
            if (_data.Uid == null)
                nullFields.Add("uid");

            if (_data.Name == null)
                nullFields.Add("name");

            if (_data.DisplayVersion == null)
                nullFields.Add("displayVersion");

            if (_data.SchemaVersion == null)
                nullFields.Add("schemaVersion");

            if (_data.Updated == null)
                nullFields.Add("updated");

            if (_data.Author == null)
                nullFields.Add("author");

            if (_data.LicenseLevel == null)
                nullFields.Add("licenseLevel");

            if (_data.Category == null)
                nullFields.Add("category");

            if (_data.Purpose == null)
                nullFields.Add("purpose");

            if (_data.Inputs == null)
                nullFields.Add("inputs");

            if (_data.Outputs == null)
                nullFields.Add("outputs");

            if (_data.ExecutionType == null)
                nullFields.Add("executionType");

            if (_data.IsInteractive == null)
                nullFields.Add("isInteractive");

            if (_data.IsUserScript == null)
                nullFields.Add("isUserScript");

            if (_data.IsApproved == null)
                nullFields.Add("isApproved");

            if (_data.IsDeleted == null)
                nullFields.Add("isDeleted");

            if (_data.UsageCount == null)
                nullFields.Add("usageCount");

            if (_data.RawScript == null)
                nullFields.Add("rawScript");

            if (_data.Created == null)
                nullFields.Add("created");

            if (_data.ModifiesTarget == null)
                nullFields.Add("modifiesTarget");

            if (_data.MinEngineVersion == null)
                nullFields.Add("minEngineVersion");

            // ToArray builds a new array on each call, so the caller owns the result.
            return nullFields.ToArray();
        }

        #endregion Methods

        #region Inner classes

        /// <summary>
        /// Holds one row using nullable types, so "never assigned" is distinct from a real default
        /// such as 0 or false. default(DataCapsule), which a new accessor starts with, has every
        /// field null.
        /// </summary>
        internal struct DataCapsule
        {
            internal Int32? Id;
            internal Guid? Uid;
            internal String Name;
            internal String DisplayVersion;
            internal String SchemaVersion;
            internal DateTime? Updated;
            internal String Author;
            internal Int32? LicenseLevel;
            internal String Category;
            internal String Purpose;
            internal String Inputs;
            internal String Outputs;
            internal Int32? ExecutionType;
            internal Boolean? IsInteractive;
            internal Boolean? IsUserScript;
            internal Boolean? IsApproved;
            internal Boolean? IsDeleted;
            internal Int32? UsageCount;
            internal Byte[] RawScript;
            internal DateTime? Created;
            /// <summary>
            /// Unlike the other reference fields, CreatorSid may remain null without appearing in
            /// ValidateNullFields.
            /// </summary>
            internal Byte[] CreatorSid;
            internal Boolean? ModifiesTarget;
            internal String MinEngineVersion;
        }

        #endregion
    }
}
