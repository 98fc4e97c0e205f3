using System;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
	[System.CodeDom.Compiler.GeneratedCode( "DbalGenerator", "2.19.34467.0" )]
	internal sealed class PowerShellTemplateKey : KeyBase
	{
		private readonly int _id;

		internal PowerShellTemplateKey( int id )
		{
			_id = id;
		}

		internal int Id
		{
			get { return _id; }
		}
		
		public override string ToString()
		{
			return string.Format( System.Globalization.CultureInfo.InvariantCulture, "Id='{0}'", _id );
		}
	}
}

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
	[System.CodeDom.Compiler.GeneratedCode( "DbalGenerator", "2.19.34467.0" )]
	internal sealed class PowerShellTemplateAccessor : AccessorBase
	{
		internal DataCapsule _data;

		private const int NumberOfColumns = 11;
		private const int IdColumnIndex = 0;
		private const int NameColumnIndex = 1;
		private const int OwnerSidColumnIndex = 2;
		private const int DescriptionColumnIndex = 3;
		private const int ScriptIdColumnIndex = 4;
		private const int ExecutionTypeColumnIndex = 5;
		private const int ConcurrencyColumnIndex = 6;
		private const int ParametersColumnIndex = 7;
		private const int VersionColumnIndex = 8;
		private const int UseSslColumnIndex = 9;
		private const int PortColumnIndex = 10;
		internal const int NameLength = 100;
		internal const int OwnerSidLength = 68;
		internal const int DescriptionLength = 400;

		public PowerShellTemplateAccessor()
			: base( NumberOfColumns )
		{
		}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		internal string Name
		{
			get { return _data.Name; }
			set
			{
				Validation.ValidateParameter( value, "name", NameLength );
				_data.Name = value;
				SetFieldModified( NameColumnIndex );
			}
		}

		internal byte[] OwnerSid
		{
			get { return _data.OwnerSid; }
			set
			{
				Validation.ValidateParameter( value, "ownerSid", OwnerSidLength );
				_data.OwnerSid = value;
				SetFieldModified( OwnerSidColumnIndex );
			}
		}

		internal string Description
		{
			get { return _data.Description; }
			set
			{
				Validation.ValidateNullableParameter( value, "description", DescriptionLength );
				_data.Description = value;
				SetFieldModified( DescriptionColumnIndex );
			}
		}

		internal int ScriptId
		{
			get { return _data.ScriptId.Value; }
			set
			{
				_data.ScriptId = value;
				SetFieldModified( ScriptIdColumnIndex );
			}
		}

		internal int ExecutionType
		{
			get { return _data.ExecutionType.Value; }
			set
			{
				_data.ExecutionType = value;
				SetFieldModified( ExecutionTypeColumnIndex );
			}
		}

		internal int Concurrency
		{
			get { return _data.Concurrency.Value; }
			set
			{
				_data.Concurrency = value;
				SetFieldModified( ConcurrencyColumnIndex );
			}
		}

		internal string Parameters
		{
			get { return _data.Parameters; }
			set
			{
				_data.Parameters = value;
				SetFieldModified( ParametersColumnIndex );
			}
		}

		internal byte[] Version
		{
			get { return _data.Version; }
			set { _data.Version = value; }
		}

		internal bool UseSsl
		{
			get { return _data.UseSsl.Value; }
			set
			{
				_data.UseSsl = value;
				SetFieldModified( UseSslColumnIndex );
			}
		}

		internal int Port
		{
			get { return _data.Port.Value; }
			set
			{
				_data.Port = value;
				SetFieldModified( PortColumnIndex );
			}
		}

		internal bool IsNameModified()
		{
			return GetFieldModified( NameColumnIndex );
		}

		internal bool IsOwnerSidModified()
		{
			return GetFieldModified( OwnerSidColumnIndex );
		}

		internal bool IsDescriptionModified()
		{
			return GetFieldModified( DescriptionColumnIndex );
		}

		internal bool IsScriptIdModified()
		{
			return GetFieldModified( ScriptIdColumnIndex );
		}

		internal bool IsExecutionTypeModified()
		{
			return GetFieldModified( ExecutionTypeColumnIndex );
		}

		internal bool IsConcurrencyModified()
		{
			return GetFieldModified( ConcurrencyColumnIndex );
		}

		internal bool IsParametersModified()
		{
			return GetFieldModified( ParametersColumnIndex );
		}

		internal bool IsUseSslModified()
		{
			return GetFieldModified( UseSslColumnIndex );
		}

		internal bool IsPortModified()
		{
			return GetFieldModified( PortColumnIndex );
		}

		protected override void Bind(System.Data.SqlClient.SqlDataReader reader)
		{
	        if (reader == null)
	            throw new ArgumentNullException( "reader" );
	
			_data.Id = reader.GetInt32( IdColumnIndex );
			_data.Name = reader.GetString( NameColumnIndex );
			_data.OwnerSid = (byte[]) reader.GetValue( OwnerSidColumnIndex );
			_data.Description = reader.IsDBNull( DescriptionColumnIndex ) ? null : reader.GetString( DescriptionColumnIndex );
			_data.ScriptId = reader.GetInt32( ScriptIdColumnIndex );
			_data.ExecutionType = reader.GetInt32( ExecutionTypeColumnIndex );
			_data.Concurrency = reader.GetInt32( ConcurrencyColumnIndex );
			_data.Parameters = reader.IsDBNull( ParametersColumnIndex ) ? null : reader.GetString( ParametersColumnIndex );
			_data.Version = (byte[]) reader.GetValue( VersionColumnIndex );
			_data.UseSsl = reader.GetBoolean( UseSslColumnIndex );
			_data.Port = reader.GetInt32( PortColumnIndex );
		}
		
		protected override String[] ValidateNullFields()
		{
	    	var nullFields = new List<String>();
	    	
			if (_data.Name == null)
				nullFields.Add( "name" );
			if (_data.OwnerSid == null)
				nullFields.Add( "ownerSid" );
			if (_data.ScriptId == null)
				nullFields.Add( "scriptId" );
			if (_data.ExecutionType == null)
				nullFields.Add( "executionType" );
			if (_data.Concurrency == null)
				nullFields.Add( "concurrency" );
			if (_data.UseSsl == null)
				nullFields.Add( "useSsl" );
			if (_data.Port == null)
				nullFields.Add( "port" );
	    	
	    	return nullFields.ToArray();
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Name;
			internal byte[] OwnerSid;
			internal string Description;
			internal int? ScriptId;
			internal int? ExecutionType;
			internal int? Concurrency;
			internal string Parameters;
			internal byte[] Version;
			internal bool? UseSsl;
			internal int? Port;
		}
	}
}

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
	[System.CodeDom.Compiler.GeneratedCode( "DbalGenerator", "2.19.34467.0" )]
	internal sealed class PowerShellTemplatePersistManager : PersistManagerBase
	{
		private const String TableName = "[dbo].[PowerShellTemplate]";
		private const String SelectObjectQuery = "SELECT [id], [name], [ownerSid], [description], [scriptId], [executionType], [concurrency], [parameters], [version], [useSsl], [port]" +
			" FROM [dbo].[PowerShellTemplate]" +
			" WHERE [id] = @pid";
		private const String InsertObjectQuery = "DECLARE @t TABLE(ver [binary](8));" +
			" INSERT INTO [dbo].[PowerShellTemplate] ( [name], [ownerSid], [description], [scriptId], [executionType], [concurrency], [parameters], [useSsl], [port] )" +
			" OUTPUT INSERTED.[version] INTO @t" +
			" VALUES ( @pname, @pownerSid, @pdescription, @pscriptId, @pexecutionType, @pconcurrency, @pparameters, @puseSsl, @pport );" +
			" SELECT @pversion = ver FROM @t;" +
			" SELECT @pid = SCOPE_IDENTITY();";
		private const string DeleteObjectQuery = "DELETE FROM [dbo].[PowerShellTemplate]" +
			" WHERE [id] = @pid";
		private const string SelectByscriptIdQuery = "SELECT [id], [name], [ownerSid], [description], [scriptId], [executionType], [concurrency], [parameters], [version], [useSsl], [port] FROM [dbo].[PowerShellTemplate] WHERE [scriptId] = @pscriptId";
		private const string SelectByOwnerSidQuery = "SELECT [id], [name], [ownerSid], [description], [scriptId], [executionType], [concurrency], [parameters], [version], [useSsl], [port] FROM [dbo].[PowerShellTemplate] WHERE @pownerSid IS NULL OR [ownerSid] = @pownerSid";
		private static readonly string[] _keyNames = new string[] {"id"};
		private static readonly string[] _columnNames = new string[] {"name", "ownerSid", "description", "scriptId", "executionType", "concurrency", "parameters", "version", "useSsl", "port"};

		internal PowerShellTemplatePersistManager( Connection connection )
			: base( connection )
		{
		}

		internal async Task<PowerShellTemplateAccessor> SelectObjectAsync(PowerShellTemplateKey key, CancellationToken cancellationToken)
		{
			if (key == null)
				throw new ArgumentNullException( "key" );
	
			using( var cmd = CreateSelectObjectCommand( key ) )
				return await PopulateObjectAsync<PowerShellTemplateAccessor>( cmd, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
		}

		internal void InsertObject(PowerShellTemplateAccessor accessor)
		{
			if (accessor == null)
				throw new ArgumentNullException( "accessor" );
	
			PrepareInsert( accessor );
	
			using( var cmd = CreateInsertObjectCommand( accessor ) )
			{
				ExecuteNonQuery( cmd, true );
				accessor._data.Id = (int) cmd.Parameters["@pid"].Value;
				accessor._data.Version = (byte[]) cmd.Parameters["@pversion"].Value;
			}
	
			PostInsertUpdate( accessor );
		}
		
		internal void UpdateObject(PowerShellTemplateKey key, PowerShellTemplateAccessor accessor)
		{
			if (key == null)
				throw new ArgumentNullException( "key" );
			if (accessor == null)
				throw new ArgumentNullException( "accessor" );
	
			using( var cmd = CreateUpdateObjectCommand( key, accessor ) )
			{
				ExecuteNonQuery( cmd, true );
				accessor._data.Version = (byte[]) cmd.Parameters["@pversion"].Value;
			}
	
			PostInsertUpdate( accessor );
		}
				
		internal void DeleteObject(PowerShellTemplateKey key)
		{
			if (key == null)
				throw new ArgumentNullException( "key" );
				
			using( var cmd = CreateDeleteObjectCommand( key ) )
				ExecuteNonQuery( cmd, true );
		}

		private static SqlCommand CreateSelectObjectCommand(PowerShellTemplateKey key)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectObjectQuery );
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add( "@pid", SqlDbType.Int ).Value = key.Id;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateInsertObjectCommand( PowerShellTemplateAccessor accessor )
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( InsertObjectQuery );
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add( "@pid", SqlDbType.Int ).Direction = ParameterDirection.Output;
				cmd.Parameters.Add( "@pname", SqlDbType.NVarChar, 100 ).Value = accessor._data.Name;
				cmd.Parameters.Add( "@pownerSid", SqlDbType.VarBinary, 68 ).Value = accessor._data.OwnerSid;
				cmd.Parameters.Add( "@pdescription", SqlDbType.NVarChar, 400 ).Value = (Object) accessor._data.Description ?? DBNull.Value;
				cmd.Parameters.Add( "@pscriptId", SqlDbType.Int ).Value = accessor._data.ScriptId;
				cmd.Parameters.Add( "@pexecutionType", SqlDbType.Int ).Value = accessor._data.ExecutionType;
				cmd.Parameters.Add( "@pconcurrency", SqlDbType.Int ).Value = accessor._data.Concurrency;
				cmd.Parameters.Add( "@pparameters", SqlDbType.NVarChar, -1 ).Value = (Object) accessor._data.Parameters ?? DBNull.Value;
				cmd.Parameters.Add( "@pversion", SqlDbType.Timestamp ).Direction = ParameterDirection.Output;
				cmd.Parameters.Add( "@puseSsl", SqlDbType.Bit ).Value = accessor._data.UseSsl;
				cmd.Parameters.Add( "@pport", SqlDbType.Int ).Value = accessor._data.Port;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateUpdateObjectCommand( PowerShellTemplateKey key, PowerShellTemplateAccessor accessor )
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( ConstructUpdateSql( accessor, TableName, _keyNames, _columnNames, 8 ) );
				cmd.CommandType = CommandType.Text;
				if (accessor.IsNameModified())
					cmd.Parameters.Add( "@pname", SqlDbType.NVarChar, 100 ).Value = accessor._data.Name;
				if (accessor.IsOwnerSidModified())
					cmd.Parameters.Add( "@pownerSid", SqlDbType.VarBinary, 68 ).Value = accessor._data.OwnerSid;
				if (accessor.IsDescriptionModified())
					cmd.Parameters.Add( "@pdescription", SqlDbType.NVarChar, 400 ).Value = (Object) accessor._data.Description ?? DBNull.Value;
				if (accessor.IsScriptIdModified())
					cmd.Parameters.Add( "@pscriptId", SqlDbType.Int ).Value = accessor._data.ScriptId;
				if (accessor.IsExecutionTypeModified())
					cmd.Parameters.Add( "@pexecutionType", SqlDbType.Int ).Value = accessor._data.ExecutionType;
				if (accessor.IsConcurrencyModified())
					cmd.Parameters.Add( "@pconcurrency", SqlDbType.Int ).Value = accessor._data.Concurrency;
				if (accessor.IsParametersModified())
					cmd.Parameters.Add( "@pparameters", SqlDbType.NVarChar, -1 ).Value = (Object) accessor._data.Parameters ?? DBNull.Value;
				if (accessor.IsUseSslModified())
					cmd.Parameters.Add( "@puseSsl", SqlDbType.Bit ).Value = accessor._data.UseSsl;
				if (accessor.IsPortModified())
					cmd.Parameters.Add( "@pport", SqlDbType.Int ).Value = accessor._data.Port;
				cmd.Parameters.Add( "@pid", SqlDbType.Int ).Value = key.Id;
				cmd.Parameters.Add(new SqlParameter( "@pversion", SqlDbType.Timestamp ) { Direction = ParameterDirection.InputOutput }).Value = accessor._data.Version;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateDeleteObjectCommand(PowerShellTemplateKey key)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( DeleteObjectQuery );
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add( "@pid", SqlDbType.Int ).Value = key.Id;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		internal async Task<IList<PowerShellTemplateAccessor>> SelectByscriptIdAsync(int scriptId, CancellationToken cancellationToken)
		{
			using( var cmd = CreateSelectByscriptIdCommand( scriptId ) )
				return await PopulateListAsync<PowerShellTemplateAccessor>( cmd, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
		}

		internal async Task<IList<PowerShellTemplateAccessor>> SelectByOwnerSidAsync(byte[] ownerSid, CancellationToken cancellationToken)
		{
			Validation.ValidateNullableParameter( ownerSid, "ownerSid", 68 );
	
			using( var cmd = CreateSelectByOwnerSidCommand( ownerSid ) )
				return await PopulateListAsync<PowerShellTemplateAccessor>( cmd, cancellationToken ).ConfigureAwait( continueOnCapturedContext: false );
		}

		private static SqlCommand CreateSelectByscriptIdCommand(int scriptId)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectByscriptIdQuery );
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add( "@pscriptId", SqlDbType.Int ).Value = scriptId;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateSelectByOwnerSidCommand(byte[] ownerSid)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create( SelectByOwnerSidQuery );
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add( "@pownerSid", SqlDbType.VarBinary, 68 ).Value = (Object) ownerSid ?? DBNull.Value;
				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}
	}
}
