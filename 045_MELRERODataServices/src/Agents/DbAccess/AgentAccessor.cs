using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    /// <summary>
    /// Accessor for agent table
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class AgentAccessor : AccessorBase
    {
        // table column position.
        private const int NumberOfColumns = 21;
        private const int IdColumnIndex = 0;
        private const int ReportedPolicyIdColumnIndex = 1;
        private const int ReportedPolicyVersionColumnIndex = 2;
        private const int ReportedPolicyNameColumnIndex = 3;
        private const int MachineIdColumnIndex = 4;
        private const int CertificateColumnIndex = 5;
        private const int ListeningPortColumnIndex = 6;
        private const int ListeningColumnIndex = 7;
        private const int StatusColumnIndex = 8;
        private const int LastCheckInColumnIndex = 9;
        private const int AssignedPolicyIdColumnIndex = 10;
        private const int LastModifiedColumnIndex = 11;
        private const int FrameworkVersionColumnIndex = 12;
        private const int PatchDefinitionVersionColumnIndex = 13;
        private const int AgentIdColumnIndex = 14;
        private const int PolicyAssignmentSerialNumberColumnIndex = 15;
        private const int DeletedOnColumnIndex = 16;
        private const int ConsoleUidColumnIndex = 17;
        private const int PatchDefinitionDateColumnIndex = 18;
        private const int OsNameColumnIndex = 19;
        private const int OsServicePackColumnIndex = 20;
        
        // data length
        internal const int ReportedPolicyNameLength = 255;
        internal const int FrameworkVersionLength = 23;
        internal const int PatchDefinitionVersionLength = 23;
        internal const int AgentIdLength = 20;
        internal const int OsNameLength = 255;
        internal const int OsServicePackLength = 50;

        internal struct DataCapsule
        {
            // each defines whether the corresponding property value has been set
            internal int? Id;
            internal Guid? ReportedPolicyId;
            internal long? ReportedPolicyVersion;
            internal string ReportedPolicyName;
            internal int? MachineId;
            internal byte[] Certificate;
            internal int? ListeningPort;
            internal bool? Listening;
            internal short? Status;
            internal DateTime? LastCheckIn;
            internal Guid? AssignedPolicyId;
            internal DateTime? LastModified;
            internal string FrameworkVersion;
            internal string PatchDefinitionVersion;
            internal byte[] AgentId;
            internal long? PolicyAssignmentSerialNumber;
            internal DateTime? DeletedOn;
            internal Guid? ConsoleUid;
            internal DateTime? PatchDefinitionDate;
            internal string OsName;
            internal string OsServicePack;
        }

        internal DataCapsule _data;

        public AgentAccessor() : base(NumberOfColumns)
        {
            // no operation
        }

        internal int Id
        {
            get { return (int)_data.Id; }
            set { _data.Id = value; }
        }

        internal Guid? ReportedPolicyId
        {
            get { return _data.ReportedPolicyId; }
            set
            {
                _data.ReportedPolicyId = value;
                SetFieldModified(ReportedPolicyIdColumnIndex);
            }
        }

        internal long? ReportedPolicyVersion
        {
            get { return _data.ReportedPolicyVersion; }
            set
            {
                _data.ReportedPolicyVersion = value;
                SetFieldModified(ReportedPolicyVersionColumnIndex);
            }
        }

        internal string ReportedPolicyName
        {
            get { return _data.ReportedPolicyName; }
            set
            {
                Validation.ValidateNullableParameter(value, "reportedPolicyName", ReportedPolicyNameLength);
                _data.ReportedPolicyName = value;
                SetFieldModified(ReportedPolicyNameColumnIndex);
            }
        }

        internal int? MachineId
        {
            get { return _data.MachineId; }
            set
            {
                _data.MachineId = value;
                SetFieldModified(MachineIdColumnIndex);
            }
        }

        internal byte[] Certificate
        {
            get { return _data.Certificate; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                _data.Certificate = value;
                SetFieldModified(CertificateColumnIndex);
            }
        }

        internal int? ListeningPort
        {
            get { return _data.ListeningPort; }
            set
            {
                _data.ListeningPort = value;
                SetFieldModified(ListeningPortColumnIndex);
            }
        }

        internal bool Listening
        {
            get { return _data.Listening.Value; }
            set
            {
                _data.Listening = value;
                SetFieldModified(ListeningColumnIndex);
            }
        }

        internal short Status
        {
            get { return _data.Status.Value; }
            set
            {
                _data.Status = value;
                SetFieldModified(StatusColumnIndex);
            }
        }

        internal DateTime? LastCheckIn
        {
            get { return _data.LastCheckIn; }
            set
            {
                _data.LastCheckIn = Normalize(value);
                SetFieldModified(LastCheckInColumnIndex);
            }
        }

        internal Guid? AssignedPolicyId
        {
            get { return _data.AssignedPolicyId; }
            set
            {
                _data.AssignedPolicyId = value;
                SetFieldModified(AssignedPolicyIdColumnIndex);
            }
        }

        internal DateTime LastModified
        {
            get { return _data.LastModified.Value; }
            set
            {
                _data.LastModified = Normalize(value);
                SetFieldModified(LastModifiedColumnIndex);
            }
        }

        internal string FrameworkVersion
        {
            get { return _data.FrameworkVersion; }
            set
            {
                Validation.ValidateNullableParameter(value, "frameworkVersion", FrameworkVersionLength);
                _data.FrameworkVersion = value;
                SetFieldModified(FrameworkVersionColumnIndex);
            }
        }

        internal string PatchDefinitionVersion
        {
            get { return _data.PatchDefinitionVersion; }
            set
            {
                Validation.ValidateNullableParameter(value, "patchDefinitionVersion", PatchDefinitionVersionLength);
                _data.PatchDefinitionVersion = value;
                SetFieldModified(PatchDefinitionVersionColumnIndex);
            }
        }

        internal byte[] AgentId
        {
            get { return _data.AgentId; }
            set
            {
                Validation.ValidateParameter(value, "agentId", AgentIdLength);
                _data.AgentId = value;
                SetFieldModified(AgentIdColumnIndex);
            }
        }

        internal long PolicyAssignmentSerialNumber
        {
            get { return _data.PolicyAssignmentSerialNumber.Value; }
            set
            {
                _data.PolicyAssignmentSerialNumber = value;
                SetFieldModified(PolicyAssignmentSerialNumberColumnIndex);
            }
        }

        internal DateTime? DeletedOn
        {
            get { return _data.DeletedOn; }
            set
            {
                _data.DeletedOn = Normalize(value);
                SetFieldModified(DeletedOnColumnIndex);
            }
        }

        internal Guid ConsoleUid
        {
            get { return _data.ConsoleUid.Value; }
            set
            {
                _data.ConsoleUid = value;
                SetFieldModified(ConsoleUidColumnIndex);
            }
        }

        internal DateTime? PatchDefinitionDate
        {
            get { return _data.PatchDefinitionDate; }
            set
            {
                _data.PatchDefinitionDate = Normalize(value);
                SetFieldModified(PatchDefinitionDateColumnIndex);
            }
        }

        internal string OsName
        {
            get { return _data.OsName; }
            set
            {
                Validation.ValidateNullableParameter(value, "osName", OsNameLength);
                _data.OsName = value;
                SetFieldModified(OsNameColumnIndex);
            }
        }

        internal string OsServicePack
        {
            get { return _data.OsServicePack; }
            set
            {
                Validation.ValidateNullableParameter(value, "osServicePack", OsServicePackLength);
                _data.OsServicePack = value;
                SetFieldModified(OsServicePackColumnIndex);
            }
        }

        internal bool IsReportedPolicyIdModified()
        {
            return GetFieldModified(ReportedPolicyIdColumnIndex);
        }

        internal bool IsReportedPolicyVersionModified()
        {
            return GetFieldModified(ReportedPolicyVersionColumnIndex);
        }

        internal bool IsReportedPolicyNameModified()
        {
            return GetFieldModified(ReportedPolicyNameColumnIndex);
        }

        internal bool IsMachineIdModified()
        {
            return GetFieldModified(MachineIdColumnIndex);
        }

        internal bool IsCertificateModified()
        {
            return GetFieldModified(CertificateColumnIndex);
        }

        internal bool IsListeningPortModified()
        {
            return GetFieldModified(ListeningPortColumnIndex);
        }

        internal bool IsListeningModified()
        {
            return GetFieldModified(ListeningColumnIndex);
        }

        internal bool IsStatusModified()
        {
            return GetFieldModified(StatusColumnIndex);
        }

        internal bool IsLastCheckInModified()
        {
            return GetFieldModified(LastCheckInColumnIndex);
        }

        internal bool IsAssignedPolicyIdModified()
        {
            return GetFieldModified(AssignedPolicyIdColumnIndex);
        }

        internal bool IsLastModifiedModified()
        {
            return GetFieldModified(LastModifiedColumnIndex);
        }

        internal bool IsFrameworkVersionModified()
        {
            return GetFieldModified(FrameworkVersionColumnIndex);
        }

        internal bool IsPatchDefinitionVersionModified()
        {
            return GetFieldModified(PatchDefinitionVersionColumnIndex);
        }

        internal bool IsAgentIdModified()
        {
            return GetFieldModified(AgentIdColumnIndex);
        }

        internal bool IsPolicyAssignmentSerialNumberModified()
        {
            return GetFieldModified(PolicyAssignmentSerialNumberColumnIndex);
        }

        internal bool IsDeletedOnModified()
        {
            return GetFieldModified(DeletedOnColumnIndex);
        }

        internal bool IsConsoleUidModified()
        {
            return GetFieldModified(ConsoleUidColumnIndex);
        }

        internal bool IsPatchDefinitionDateModified()
        {
            return GetFieldModified(PatchDefinitionDateColumnIndex);
        }

        internal bool IsOsNameModified()
        {
            return GetFieldModified(OsNameColumnIndex);
        }

        internal bool IsOsServicePackModified()
        {
            return GetFieldModified(OsServicePackColumnIndex);
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.ReportedPolicyId = reader.IsDBNull(ReportedPolicyIdColumnIndex) ? null : (Guid?)reader.GetGuid(ReportedPolicyIdColumnIndex);
            _data.ReportedPolicyVersion = reader.IsDBNull(ReportedPolicyVersionColumnIndex) ? null : (long?)reader.GetInt64(ReportedPolicyVersionColumnIndex);
            _data.ReportedPolicyName = reader.IsDBNull(ReportedPolicyNameColumnIndex) ? null : reader.GetString(ReportedPolicyNameColumnIndex);
            _data.MachineId = reader.IsDBNull(MachineIdColumnIndex) ? null : (int?)reader.GetInt32(MachineIdColumnIndex);
            _data.Certificate = (byte[])reader.GetValue(CertificateColumnIndex);
            _data.ListeningPort = reader.IsDBNull(ListeningPortColumnIndex) ? null : (int?)reader.GetInt32(ListeningPortColumnIndex);
            _data.Listening = reader.GetBoolean(ListeningColumnIndex);
            _data.Status = reader.GetInt16(StatusColumnIndex);
            _data.LastCheckIn = reader.IsDBNull(LastCheckInColumnIndex) ? null : (DateTime?)reader.GetDateTime(LastCheckInColumnIndex);
            _data.AssignedPolicyId = reader.IsDBNull(AssignedPolicyIdColumnIndex) ? null : (Guid?)reader.GetGuid(AssignedPolicyIdColumnIndex);
            _data.LastModified = reader.GetDateTime(LastModifiedColumnIndex);
            _data.FrameworkVersion = reader.IsDBNull(FrameworkVersionColumnIndex)
                ? null
                : reader.GetString(FrameworkVersionColumnIndex);
            _data.PatchDefinitionVersion = reader.IsDBNull(PatchDefinitionVersionColumnIndex)
                ? null
                : reader.GetString(PatchDefinitionVersionColumnIndex);
            _data.AgentId = (byte[])reader.GetValue(AgentIdColumnIndex);
            _data.PolicyAssignmentSerialNumber = reader.GetInt64(PolicyAssignmentSerialNumberColumnIndex);
            _data.DeletedOn = reader.IsDBNull(DeletedOnColumnIndex) ? null : (DateTime?)reader.GetDateTime(DeletedOnColumnIndex);
            _data.ConsoleUid = reader.GetGuid(ConsoleUidColumnIndex);
            _data.PatchDefinitionDate = reader.IsDBNull(PatchDefinitionDateColumnIndex) ? null : (DateTime?)reader.GetDateTime(PatchDefinitionDateColumnIndex);
            _data.OsName = reader.IsDBNull(OsNameColumnIndex) ? null : reader.GetString(OsNameColumnIndex);
            _data.OsServicePack = reader.IsDBNull(OsServicePackColumnIndex) ? null : reader.GetString(OsServicePackColumnIndex);
        }

        protected override String[] ValidateNullFields()
        {
            List<String> nullPropertyList = new List<String>();
            if (_data.Certificate == null)
            {
                nullPropertyList.Add("certificate");
            }
            if (_data.Listening == null)
            {
                nullPropertyList.Add("listening");
            }
            if (_data.Status == null)
            {
                nullPropertyList.Add("status");
            }
            if (_data.LastModified == null)
            {
                nullPropertyList.Add("lastModified");
            }
            if (_data.AgentId == null)
            {
                nullPropertyList.Add("agentId");
            }
            if (_data.PolicyAssignmentSerialNumber == null)
            {
                nullPropertyList.Add("policyAssignmentSerialNumber");
            }
            if (_data.ConsoleUid == null)
            {
                nullPropertyList.Add("consoleUid");
            }
            return nullPropertyList.ToArray();
        }
    }
}
