using System;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Contains the Nix deployment history items sets.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DeploymentHistoryItemAccessor : global::MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
    {
 
 		#region Column Index
        private const int IdColumnIndex = 0;
        private const int MachineNameColumnIndex = 1;
        private const int PatchIdColumnIndex = 2;
        private const int CompletionCodeColumnIndex = 3;
        private const int InstallStartedOnColumnIndex = 4;
        private const int InstallEndedOnColumnIndex = 5;
        private const int ErrorCodeColumnIndex = 6;
        private const int ErrorStepColumnIndex = 7;
        private const int ErrorNoteColumnIndex = 8;
 		#endregion Column Index
 		
 		#region Data Capsule
        internal DataCapsule _data;

        internal struct DataCapsule
        {
            internal Nullable<global::System.Int64> Id;
            internal global::System.String MachineName;
            internal Nullable<global::System.Guid> PatchId;
            internal Nullable<global::System.Int16> CompletionCode;
            internal Nullable<global::System.DateTime> InstallStartedOn;
            internal Nullable<global::System.DateTime> InstallEndedOn;
            internal Nullable<global::System.Int32> ErrorCode;
            internal Nullable<global::System.Byte> ErrorStep;
            internal global::System.String ErrorNote;
        }
 		#endregion Data Capsule
 		
        #region Public properties
 

        internal long Id
        {
            get { return _data.Id.Value; }
        }
 

        internal string MachineName
        {
            get { return _data.MachineName; }
        }
 

        internal Guid PatchId
        {
            get { return _data.PatchId.Value; }
        }
 
 
        internal short CompletionCode
        {
            get { return _data.CompletionCode.Value; }
        }
 
 
        internal DateTime InstallStartedOn
        {
            get { return _data.InstallStartedOn.Value; }
        }
 
 
        internal DateTime InstallEndedOn
        {
            get { return _data.InstallEndedOn.Value; }
        }
 
 
        internal int? ErrorCode
        {
            get { return _data.ErrorCode; }
        }
 
 
        internal byte? ErrorStep
        {
            get { return _data.ErrorStep; }
        }
 
 
        internal string ErrorNote
        {
            get { return _data.ErrorNote; }
        }
        #endregion Properties
		
		#region Protected methods
        protected override void Bind(global::System.Data.SqlClient.SqlDataReader reader)
        {
            if (reader == null) throw new global::System.ArgumentNullException("reader");


            _data.Id = reader.GetInt64(0);
 
            _data.MachineName = reader.IsDBNull(1) ? (global::System.String)null : reader.GetString(1);
 
            _data.PatchId = reader.GetGuid(2);
 
            _data.CompletionCode = reader.GetInt16(3);
 
            _data.InstallStartedOn = reader.GetDateTime(4);
 
            _data.InstallEndedOn = reader.GetDateTime(5);
 
            _data.ErrorCode = reader.IsDBNull(6) ? (global::System.Int32?)null : reader.GetInt32(6);
 
            _data.ErrorStep = reader.IsDBNull(7) ? (global::System.Byte?)null : reader.GetByte(7);
 
            _data.ErrorNote = reader.IsDBNull(8) ? (global::System.String)null : reader.GetString(8);
        }
        #endregion Protected methods

    }
}
