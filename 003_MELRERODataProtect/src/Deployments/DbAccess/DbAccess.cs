/******************************************************************
 *   Database Accessors Layer Generated with Dbal Generator       *
 *   Version: 2.19.34467.0                                        *
 *                                                                *
 *   DO NOT CHANGE THIS FILE MANUALLY!                            *
 *******************************************************************/

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Transactions;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Deployments.DbAccess {
	#region Keys

	/// <summary>
	/// This class is used for retrieval of objects.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class CustomActionKey: KeyBase {
		// caActionID
		private readonly int _caActionID;

		// Constructor
		internal CustomActionKey(int caActionID) {
			this._caActionID = caActionID;
		}

		/// <summary>
		/// CaActionID.
		/// </summary>
		internal int CaActionID {
			get { return this._caActionID; }
		}

		/// <summary>
		/// Implements object to string conversion.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture,
				"CaActionID='{0}'",
				this._caActionID);
		}
	}

	#endregion
	#region Accessors

	/// <summary>
	/// Data object class containing all accessor methods for dbo.CustomAction table.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class CustomActionAccessor: AccessorBase {
		internal struct DataCapsule {
			internal int? CaActionID;
			internal int? CaDeployTemplateID;
			internal string CaSFN;
			internal int? CaActionType;
			internal string CaCommand;
			internal byte[] Version;
		}

		// Local DataCapsule storage
		internal DataCapsule _data;

		// Number of columns
		private const int NumberOfColumns = 6;

		// Column indexes
		private const int CaActionIDColumnIndex = 0;
		private const int CaDeployTemplateIDColumnIndex = 1;
		private const int CaSFNColumnIndex = 2;
		private const int CaActionTypeColumnIndex = 3;
		private const int CaCommandColumnIndex = 4;
		private const int VersionColumnIndex = 5;

		// Constructor
		public CustomActionAccessor(): base(NumberOfColumns) {
		}

		// caActionID
		/// <summary>
		/// CaActionID. Sets the caActionID field(column) of the dbo.CustomAction table.
		/// </summary>
		internal int CaActionID {
			get { return this._data.CaActionID.Value; }
			set { this._data.CaActionID = value; }
		}

		// caDeployTemplateID
		/// <summary>
		/// CaDeployTemplateID. Sets the caDeployTemplateID field(column) of the dbo.CustomAction table.
		/// </summary>
		internal int CaDeployTemplateID {
			get { return this._data.CaDeployTemplateID.Value; }
			set {
				this._data.CaDeployTemplateID = value;
				SetFieldModified(CaDeployTemplateIDColumnIndex);
			}
		}

		internal bool IsCaDeployTemplateIDModified() {
			return GetFieldModified(CaDeployTemplateIDColumnIndex);
		}

		// caSFN
		internal const int CaSFNLength = 255;

		/// <summary>
		/// CaSFN. Sets the caSFN field(column) of the dbo.CustomAction table.
		/// </summary>
		internal string CaSFN {
			get { return this._data.CaSFN; }
			set {
				Validation.ValidateNullableParameter(value, "caSFN", 255);
				this._data.CaSFN = value;
				SetFieldModified(CaSFNColumnIndex);
			}
		}

		internal bool IsCaSFNModified() {
			return GetFieldModified(CaSFNColumnIndex);
		}

		// caActionType
		/// <summary>
		/// CaActionType. Sets the caActionType field(column) of the dbo.CustomAction table.
		/// </summary>
		internal int CaActionType {
			get { return this._data.CaActionType.Value; }
			set {
				this._data.CaActionType = value;
				SetFieldModified(CaActionTypeColumnIndex);
			}
		}

		internal bool IsCaActionTypeModified() {
			return GetFieldModified(CaActionTypeColumnIndex);
		}

		// caCommand
		internal const int CaCommandLength = 255;

		/// <summary>
		/// CaCommand. Sets the caCommand field(column) of the dbo.CustomAction table.
		/// </summary>
		internal string CaCommand {
			get { return this._data.CaCommand; }
			set {
				Validation.ValidateParameter(value, "caCommand", 255);
				this._data.CaCommand = value;
				SetFieldModified(CaCommandColumnIndex);
			}
		}

		internal bool IsCaCommandModified() {
			return GetFieldModified(CaCommandColumnIndex);
		}

		// version
		/// <summary>
		/// Version.
		/// </summary>
		internal byte[] Version {
			get { return this._data.Version; }
			set { this._data.Version = value;}
		}

		/// <inheritdoc />
		[SuppressMessage("Performance", "CA1062:Validate arguments of public methods", Justification = "Generated code")]
		protected override void Bind(SqlDataReader reader) {
			if (reader == null)
				throw new ArgumentNullException("reader");

			// caActionID
			this._data.CaActionID = reader.GetInt32(CaActionIDColumnIndex);

			// caDeployTemplateID
			this._data.CaDeployTemplateID = reader.GetInt32(CaDeployTemplateIDColumnIndex);

			// caSFN
			this._data.CaSFN = (reader.IsDBNull(CaSFNColumnIndex)) ? null : reader.GetString(CaSFNColumnIndex);

			// caActionType
			this._data.CaActionType = reader.GetInt32(CaActionTypeColumnIndex);

			// caCommand
			this._data.CaCommand = reader.GetString(CaCommandColumnIndex);

			// version
			this._data.Version = (byte[])reader.GetValue(VersionColumnIndex);
		}

		/// <inheritdoc />
		protected override string[] ValidateNullFields() {
			List<string> failedKeys = new List<string>();

			if (this._data.CaDeployTemplateID == null)
				failedKeys.Add("caDeployTemplateID");

			if (this._data.CaActionType == null)
				failedKeys.Add("caActionType");

			if (this._data.CaCommand == null)
				failedKeys.Add("caCommand");

			return failedKeys.ToArray();
		}
	}

	#endregion
	#region CustomActionPersistManager

	/// <summary>
	/// Data object class containing all CUD methods for dbo.CustomAction table.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class CustomActionPersistManager : PersistManagerBase {
		// Table name
		private const string TableName = "[dbo].[CustomAction]";

		// Insert query
		private const string InsertObjectQuery =
          "DECLARE @t TABLE(ver [binary](8)); " +
          "INSERT INTO [dbo].[CustomAction] ( " +
          "[caDeployTemplateID], " +
          "[caSFN], " +
          "[caActionType], " +
          "[caCommand] " +
			") OUTPUT INSERTED.[version] INTO @t " +

			"SELECT " +
			"template.[deploytID] AS [caDeployTemplateID], " +
			"@pcaSFN AS [caSFN], " +
			"@pcaActionType AS [caActionType], " +
			"@pcaCommand AS [caCommand] " +

			"FROM [dbo].[DeployTemplates] AS template WHERE template.[deploytID] = @pcaDeployTemplateID; " +

			"SELECT @pversion = ver FROM @t; " +

			"SELECT @pcaActionID = SCOPE_IDENTITY();";

		// Delete query
		private const string DeleteObjectQuery = 
		  "DELETE "+
		  "FROM [dbo].[CustomAction] " +
		  "WHERE [caActionID] = @pcaActionID";

		// Constructor
		internal CustomActionPersistManager(Connection connection): base(connection) {
		}

		/// <summary>
		/// Sets all tracked fields(columns) of the dbo.CustomAction table.
		/// </summary>
		/// <param name="key">CustomActionKey object of the to be set object.</param>
		/// <param name="accessor">the accessor data object to be set.</param>
		internal void UpdateObject(CustomActionKey key, CustomActionAccessor accessor) {
			if (key == null)
				throw new ArgumentNullException("key");

			if (accessor == null)
				throw new ArgumentNullException("accessor");

			// database operation
			using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor)) {
				this.ExecuteNonQuery(cmd, true);

				// output parameters collection
				accessor._data.Version  = (byte[]) cmd.Parameters["@pversion"].Value;
			}

			PostInsertUpdate(accessor);
		}
		/// <summary>
		/// Inserts a new object to the dbo.CustomAction table.
		/// </summary>
		/// <param name="accessor">the CustomActionAccessor accessor data object to be inserted; on return, it contains the generated identity and version.</param>
		internal void InsertObject(CustomActionAccessor accessor) {

			if (accessor == null)
				throw new ArgumentNullException("accessor");

			PrepareInsert(accessor);
			// database operation
			using (SqlCommand cmd = CreateInsertObjectCommand(accessor)) {
				this.ExecuteNonQuery(cmd, true);

				// output parameters collection
				accessor._data.CaActionID = (int)cmd.Parameters["@pcaActionID"].Value;
				accessor._data.Version  = (byte[]) cmd.Parameters["@pversion"].Value;
			}

			PostInsertUpdate(accessor);
		}

		/// <summary>
		/// Deletes the object from the dbo.CustomAction table.
		/// </summary>
		/// <param name="key">CustomActionKey key of the to be deleted object.</param>
		internal void DeleteObject(CustomActionKey key) {

			if (key == null)
				throw new ArgumentNullException("key");

			// database operation
			using (SqlCommand cmd = CreateDeleteObjectCommand(key)) {
				this.ExecuteNonQuery(cmd, true);

			}
		}


		#region Private Methods


		/// <summary>
		/// Creates an update object command.
		/// </summary>
		/// <param name="key">CustomActionKey key of the to be updated object.</param>
		/// <param name="accessor">CustomActionAccessor accessor data object containing the data to be updated in repository.</param>
		private static SqlCommand CreateUpdateObjectCommand(CustomActionKey key, CustomActionAccessor accessor) {
			SqlCommand cmd = null;
			try {
				cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 5));
				cmd.CommandType = CommandType.Text;

				// Set sql command parameters
				if (accessor.IsCaDeployTemplateIDModified()) {
					cmd.Parameters.Add("@pcaDeployTemplateID", SqlDbType.Int).
						Value = accessor._data.CaDeployTemplateID;
				}

				if (accessor.IsCaSFNModified()) {
					cmd.Parameters.Add("@pcaSFN", SqlDbType.NVarChar, CustomActionAccessor.CaSFNLength).
						Value = (accessor._data.CaSFN == null) ? DBNull.Value : (object) accessor._data.CaSFN;
				}

				if (accessor.IsCaActionTypeModified()) {
					cmd.Parameters.Add("@pcaActionType", SqlDbType.Int).
						Value = accessor._data.CaActionType;
				}

				if (accessor.IsCaCommandModified()) {
					cmd.Parameters.Add("@pcaCommand", SqlDbType.NVarChar, CustomActionAccessor.CaCommandLength).
						Value = accessor._data.CaCommand;
				}

				// Set sql command parameters keys
				cmd.Parameters.Add("@pcaActionID", SqlDbType.Int).
					Value = key.CaActionID;

				cmd.Parameters.Add(new SqlParameter("@pversion", SqlDbType.Timestamp){
					Direction = ParameterDirection.InputOutput }).
					Value = accessor._data.Version;

			}
			catch (Exception) {
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
			return cmd;
		}


		/// <summary>
		/// Creates an insert object command.
		/// </summary>
		private static SqlCommand CreateInsertObjectCommand(CustomActionAccessor accessor) {
			SqlCommand cmd = null;
			try {
				cmd = DbCommandFactory.Create(InsertObjectQuery);
				cmd.CommandType = CommandType.Text;

				// Set sql command parameters
				cmd.Parameters.Add("@pcaActionID", SqlDbType.Int).Direction = ParameterDirection.Output;

				cmd.Parameters.Add("@pcaDeployTemplateID", SqlDbType.Int).
					Value = accessor._data.CaDeployTemplateID;

				cmd.Parameters.Add("@pcaSFN", SqlDbType.NVarChar, CustomActionAccessor.CaSFNLength).
					Value = (accessor._data.CaSFN == null) ? DBNull.Value : (object) accessor._data.CaSFN;

				cmd.Parameters.Add("@pcaActionType", SqlDbType.Int).
					Value = accessor._data.CaActionType;

				cmd.Parameters.Add("@pcaCommand", SqlDbType.NVarChar, CustomActionAccessor.CaCommandLength).
					Value = accessor._data.CaCommand;

				cmd.Parameters.Add("@pversion", SqlDbType.Timestamp).Direction = ParameterDirection.Output;
			}
			catch (Exception) {
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
			return cmd;
		}


		/// <summary>
		/// Creates a delete object command.
		/// </summary>
		/// <param name="key">CustomActionKey key of the to be deleted object.</param>
		private static SqlCommand CreateDeleteObjectCommand(CustomActionKey key) {
			SqlCommand cmd = null;
			try {
				cmd = DbCommandFactory.Create(DeleteObjectQuery);
				cmd.CommandType = CommandType.Text;

				// Set sql command parameters
				cmd.Parameters.Add("@pcaActionID", SqlDbType.Int).Value = key.CaActionID;
			}
			catch (Exception) {
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
			return cmd;
		}

		#endregion

		#region Private Fields
		private static readonly string[] _keyNames = new string[] {"caActionID"};
		private static readonly string[] _columnNames = new string[] {"caDeployTemplateID", "caSFN", "caActionType", "caCommand", "version"};
		#endregion Private Fields
	}

	#endregion CustomActionPersistManager

	#region DeploymentTrackingInfoAccessor Object

	/// <summary>
	/// Data object class containing all read-only accessor methods for dbo.DeploymentTrackingInfo.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class DeploymentTrackingInfoAccessor : ReadOnlyAccessorBase {

		#region Constructor

		// Constructor
		public DeploymentTrackingInfoAccessor() {
		}

		#endregion Constructor

		#region Public Properties

		internal struct DataCapsule {
			internal long? DsilID;
			internal short? DsilDeployStatus;
			internal string DsilTargetPath;
			internal DateTime? DsilScheduledTime;
			internal DateTime? DsilStatusTime;
			internal int? NativeCode;
			internal int? PdID;
			internal Guid? Id;
			internal int? PdInstallType;
			internal DateTime? PdDateTime;
			internal int? SmachID;
			internal string SmachName;
			internal string SmachDomainName;
			internal byte[] IpAddress;
			internal int? SmachMachineType;
			internal string PatchQNumbers;
			internal int? PatchType;
			internal bool? PatchLevel;
			internal string PatchBulletinID;
			internal Guid? PatchUid;
			internal string ProdName;
			internal string SpName;
			internal string DeployedSpName;
			internal bool? IsUninstall;
			internal DateTime? InstallStart;
			internal DateTime? InstallEnd;
			internal byte? OverallState;
			internal short? Sequence;
			internal string Instance;
		}

		// local data capsule
		internal DataCapsule _data;

		// Column indexes
		private const int DsilIDColumnIndex = 0;
		private const int DsilDeployStatusColumnIndex = 1;
		private const int DsilTargetPathColumnIndex = 2;
		private const int DsilScheduledTimeColumnIndex = 3;
		private const int DsilStatusTimeColumnIndex = 4;
		private const int NativeCodeColumnIndex = 5;
		private const int PdIDColumnIndex = 6;
		private const int IdColumnIndex = 7;
		private const int PdInstallTypeColumnIndex = 8;
		private const int PdDateTimeColumnIndex = 9;
		private const int SmachIDColumnIndex = 10;
		private const int SmachNameColumnIndex = 11;
		private const int SmachDomainNameColumnIndex = 12;
		private const int IpAddressColumnIndex = 13;
		private const int SmachMachineTypeColumnIndex = 14;
		private const int PatchQNumbersColumnIndex = 15;
		private const int PatchTypeColumnIndex = 16;
		private const int PatchLevelColumnIndex = 17;
		private const int PatchBulletinIDColumnIndex = 18;
		private const int PatchUidColumnIndex = 19;
		private const int ProdNameColumnIndex = 20;
		private const int SpNameColumnIndex = 21;
		private const int DeployedSpNameColumnIndex = 22;
		private const int IsUninstallColumnIndex = 23;
		private const int InstallStartColumnIndex = 24;
		private const int InstallEndColumnIndex = 25;
		private const int OverallStateColumnIndex = 26;
		private const int SequenceColumnIndex = 27;
		private const int InstanceColumnIndex = 28;

		/// <inheritdoc />
		[SuppressMessage("Performance", "CA1062:Validate arguments of public methods", Justification = "Generated code")]
		protected override void Bind(SqlDataReader reader) {
			if (reader == null)
				throw new ArgumentNullException("reader");

			this._data.DsilID = reader.GetInt64(DsilIDColumnIndex);
			this._data.DsilDeployStatus = reader.GetInt16(DsilDeployStatusColumnIndex);
			this._data.DsilTargetPath = (reader.IsDBNull(DsilTargetPathColumnIndex)) ? null : reader.GetString(DsilTargetPathColumnIndex);
			this._data.DsilScheduledTime = (reader.IsDBNull(DsilScheduledTimeColumnIndex)) ? default(DateTime?) : reader.GetDateTime(DsilScheduledTimeColumnIndex);
			this._data.DsilStatusTime = (reader.IsDBNull(DsilStatusTimeColumnIndex)) ? default(DateTime?) : reader.GetDateTime(DsilStatusTimeColumnIndex);
			this._data.NativeCode = (reader.IsDBNull(NativeCodeColumnIndex)) ? default(int?) : reader.GetInt32(NativeCodeColumnIndex);
			this._data.PdID = reader.GetInt32(PdIDColumnIndex);
			this._data.Id = reader.GetGuid(IdColumnIndex);
			this._data.PdInstallType = (reader.IsDBNull(PdInstallTypeColumnIndex)) ? default(int?) : reader.GetInt32(PdInstallTypeColumnIndex);
			this._data.PdDateTime = reader.GetDateTime(PdDateTimeColumnIndex);
			this._data.SmachID = reader.GetInt32(SmachIDColumnIndex);
			this._data.SmachName = reader.GetString(SmachNameColumnIndex);
			this._data.SmachDomainName = (reader.IsDBNull(SmachDomainNameColumnIndex)) ? null : reader.GetString(SmachDomainNameColumnIndex);
			this._data.IpAddress = (reader.IsDBNull(IpAddressColumnIndex)) ? null : (byte[])reader.GetValue(IpAddressColumnIndex);
			this._data.SmachMachineType = reader.GetInt32(SmachMachineTypeColumnIndex);
			this._data.PatchQNumbers = reader.GetString(PatchQNumbersColumnIndex);
			this._data.PatchType = (reader.IsDBNull(PatchTypeColumnIndex)) ? default(int?) : reader.GetInt32(PatchTypeColumnIndex);
			this._data.PatchLevel = reader.GetBoolean(PatchLevelColumnIndex);
			this._data.PatchBulletinID = reader.GetString(PatchBulletinIDColumnIndex);
			this._data.PatchUid = (reader.IsDBNull(PatchUidColumnIndex)) ? default(Guid?) : reader.GetGuid(PatchUidColumnIndex);
			this._data.ProdName = reader.GetString(ProdNameColumnIndex);
			this._data.SpName = reader.GetString(SpNameColumnIndex);
			this._data.DeployedSpName = (reader.IsDBNull(DeployedSpNameColumnIndex)) ? null : reader.GetString(DeployedSpNameColumnIndex);
			this._data.IsUninstall = reader.GetBoolean(IsUninstallColumnIndex);
			this._data.InstallStart = (reader.IsDBNull(InstallStartColumnIndex)) ? default(DateTime?) : reader.GetDateTime(InstallStartColumnIndex);
			this._data.InstallEnd = (reader.IsDBNull(InstallEndColumnIndex)) ? default(DateTime?) : reader.GetDateTime(InstallEndColumnIndex);
			this._data.OverallState = reader.GetByte(OverallStateColumnIndex);
			this._data.Sequence = reader.GetInt16(SequenceColumnIndex);
			this._data.Instance = (reader.IsDBNull(InstanceColumnIndex)) ? null : reader.GetString(InstanceColumnIndex);
		}

		/// <summary>
		/// DsilID.
		/// </summary>
		internal long DsilID {
			get { return this._data.DsilID.Value; }
		}

		/// <summary>
		/// DsilDeployStatus.
		/// </summary>
		internal short DsilDeployStatus {
			get { return this._data.DsilDeployStatus.Value; }
		}

		/// <summary>
		/// DsilTargetPath.
		/// </summary>
		internal string DsilTargetPath {
			get { return this._data.DsilTargetPath; }
		}

		/// <summary>
		/// DsilScheduledTime.
		/// </summary>
		internal DateTime? DsilScheduledTime {
			get { return this._data.DsilScheduledTime; }
		}

		/// <summary>
		/// DsilStatusTime.
		/// </summary>
		internal DateTime? DsilStatusTime {
			get { return this._data.DsilStatusTime; }
		}

		/// <summary>
		/// NativeCode.
		/// </summary>
		internal int? NativeCode {
			get { return this._data.NativeCode; }
		}

		/// <summary>
		/// PdID.
		/// </summary>
		internal int PdID {
			get { return this._data.PdID.Value; }
		}

		/// <summary>
		/// Id.
		/// </summary>
		internal Guid Id {
			get { return this._data.Id.Value; }
		}

		/// <summary>
		/// PdInstallType.
		/// </summary>
		internal int? PdInstallType {
			get { return this._data.PdInstallType; }
		}

		/// <summary>
		/// PdDateTime.
		/// </summary>
		internal DateTime PdDateTime {
			get { return this._data.PdDateTime.Value; }
		}

		/// <summary>
		/// SmachID.
		/// </summary>
		internal int SmachID {
			get { return this._data.SmachID.Value; }
		}

		/// <summary>
		/// SmachName.
		/// </summary>
		internal string SmachName {
			get { return this._data.SmachName; }
		}

		/// <summary>
		/// SmachDomainName.
		/// </summary>
		internal string SmachDomainName {
			get { return this._data.SmachDomainName; }
		}

		/// <summary>
		/// IpAddress.
		/// </summary>
		internal byte[] IpAddress {
			get { return this._data.IpAddress; }
		}

		/// <summary>
		/// SmachMachineType.
		/// </summary>
		internal int SmachMachineType {
			get { return this._data.SmachMachineType.Value; }
		}

		/// <summary>
		/// PatchQNumbers.
		/// </summary>
		internal string PatchQNumbers {
			get { return this._data.PatchQNumbers; }
		}

		/// <summary>
		/// PatchType.
		/// </summary>
		internal int? PatchType {
			get { return this._data.PatchType; }
		}

		/// <summary>
		/// PatchLevel.
		/// </summary>
		internal bool PatchLevel {
			get { return this._data.PatchLevel.Value; }
		}

		/// <summary>
		/// PatchBulletinID.
		/// </summary>
		internal string PatchBulletinID {
			get { return this._data.PatchBulletinID; }
		}

		/// <summary>
		/// PatchUid.
		/// </summary>
		internal Guid? PatchUid {
			get { return this._data.PatchUid; }
		}

		/// <summary>
		/// ProdName.
		/// </summary>
		internal string ProdName {
			get { return this._data.ProdName; }
		}

		/// <summary>
		/// SpName.
		/// </summary>
		internal string SpName {
			get { return this._data.SpName; }
		}

		/// <summary>
		/// DeployedSpName.
		/// </summary>
		internal string DeployedSpName {
			get { return this._data.DeployedSpName; }
		}

		/// <summary>
		/// IsUninstall.
		/// </summary>
		internal bool IsUninstall {
			get { return this._data.IsUninstall.Value; }
		}

		/// <summary>
		/// InstallStart.
		/// </summary>
		internal DateTime? InstallStart {
			get { return this._data.InstallStart; }
		}

		/// <summary>
		/// InstallEnd.
		/// </summary>
		internal DateTime? InstallEnd {
			get { return this._data.InstallEnd; }
		}

		/// <summary>
		/// OverallState.
		/// </summary>
		internal byte OverallState {
			get { return this._data.OverallState.Value; }
		}

		/// <summary>
		/// Sequence.
		/// </summary>
		internal short Sequence {
			get { return this._data.Sequence.Value; }
		}

		/// <summary>
		/// Instance.
		/// </summary>
		internal string Instance {
			get { return this._data.Instance; }
		}

		#endregion Public Properties
	}

	#endregion
}
