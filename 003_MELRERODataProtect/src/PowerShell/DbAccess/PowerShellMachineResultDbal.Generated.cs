using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
	[System.CodeDom.Compiler.GeneratedCode( "DbalGenerator", "2.19.34467.0" )]
	internal sealed class PowerShellMachineResultAccessor : ReadOnlyAccessorBase
	{
		internal DataCapsule _data;

		private const int IdColumnIndex = 0;
		private const int PowerShellRunIdColumnIndex = 1;
		private const int MachineIdColumnIndex = 2;
		private const int MachineGroupNameColumnIndex = 3;
		private const int ResultFolderColumnIndex = 4;
		private const int EndedColumnIndex = 5;
		private const int DisplayResultColumnIndex = 6;
		private const int MachineNameColumnIndex = 7;
		private const int LastKnownIPAddressColumnIndex = 8;
		private const int DomainColumnIndex = 9;

		public PowerShellMachineResultAccessor()
		{
		}

		internal int Id
		{
			get { return _data.Id.Value; }
		}

		internal int PowerShellRunId
		{
			get { return _data.PowerShellRunId.Value; }
		}

		internal int MachineId
		{
			get { return _data.MachineId.Value; }
		}

		internal string MachineGroupName
		{
			get { return _data.MachineGroupName; }
		}

		internal string ResultFolder
		{
			get { return _data.ResultFolder; }
		}

		internal DateTime Ended
		{
			get { return _data.Ended.Value; }
		}

		internal string DisplayResult
		{
			get { return _data.DisplayResult; }
		}

		internal string MachineName
		{
			get { return _data.MachineName; }
		}

		internal byte[] LastKnownIPAddress
		{
			get { return _data.LastKnownIPAddress; }
		}

		internal string Domain
		{
			get { return _data.Domain; }
		}
		
		protected override void Bind(System.Data.SqlClient.SqlDataReader reader)
		{
	        if (reader == null)
	            throw new ArgumentNullException( "reader" );
	
			_data.Id = reader.GetInt32( IdColumnIndex );
			_data.PowerShellRunId = reader.GetInt32( PowerShellRunIdColumnIndex );
			_data.MachineId = reader.GetInt32( MachineIdColumnIndex );
			_data.MachineGroupName = reader.IsDBNull( MachineGroupNameColumnIndex ) ? null : reader.GetString( MachineGroupNameColumnIndex );
			_data.ResultFolder = reader.IsDBNull( ResultFolderColumnIndex ) ? null : reader.GetString( ResultFolderColumnIndex );
			_data.Ended = reader.GetDateTime( EndedColumnIndex );
			_data.DisplayResult = reader.GetString( DisplayResultColumnIndex );
			_data.MachineName = reader.IsDBNull( MachineNameColumnIndex ) ? null : reader.GetString( MachineNameColumnIndex );
			_data.LastKnownIPAddress = reader.IsDBNull( LastKnownIPAddressColumnIndex ) ? null : (byte[]) reader.GetValue( LastKnownIPAddressColumnIndex );
			_data.Domain = reader.IsDBNull( DomainColumnIndex ) ? null : reader.GetString( DomainColumnIndex );
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal int? PowerShellRunId;
			internal int? MachineId;
			internal string MachineGroupName;
			internal string ResultFolder;
			internal DateTime? Ended;
			internal string DisplayResult;
			internal string MachineName;
			internal byte[] LastKnownIPAddress;
			internal string Domain;
		}
	}
}
