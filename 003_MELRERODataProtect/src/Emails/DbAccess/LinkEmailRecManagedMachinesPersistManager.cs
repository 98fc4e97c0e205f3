#region Imports

using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecManagedMachines

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecManagedMachinesPersistManager: PersistManagerBase {
	#region Predefined Queries

		private const string InsertObjectQuery = "INSERT INTO [dbo].[LinkEmailRecManagedMachines] ( [erecmmemailrecID], [erecmmMMachID], [erecmmReport] ) VALUES ( @perecmmemailrecID, @perecmmMMachID, @perecmmReport ); SELECT @perecmmID = SCOPE_IDENTITY();";
		
		private const string DeleteObjectQuery = "DELETE FROM [dbo].[LinkEmailRecManagedMachines] WHERE [erecmmID] = @perecmmID";
	#endregion
		
	#region Constructors
	
		internal LinkEmailRecManagedMachinesPersistManager(Connection connection)	: base(connection) {
		}
	#endregion
	
	#region Insert Methods
	
		internal void InsertObject(LinkEmailRecManagedMachinesAccessor accessor) {
			if (accessor == null)
				throw new ArgumentNullException("accessor");

			PrepareInsert(accessor);
			
			using (SqlCommand command = CreateInsertObjectCommand(accessor)) {
				ExecuteNonQuery(command, true);
				accessor._data.ErecmmID = (int) command.Parameters["@perecmmID"].Value;
			}
		}
	#endregion

	#region Delete Methods
	
		internal void DeleteObject(LinkEmailRecManagedMachinesKey key) {
			if (key == null)
				throw new ArgumentNullException("key");

			using (SqlCommand command = CreateDeleteObjectCommand(key)) {
				ExecuteNonQuery(command, true);
			}
		}
	#endregion
	
	#region Insert Command Factory Methods

		private static SqlCommand CreateInsertObjectCommand(LinkEmailRecManagedMachinesAccessor accessor) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(InsertObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecmmID", SqlDbType.Int).Direction = ParameterDirection.Output;
				command.Parameters.Add("@perecmmemailrecID", SqlDbType.Int).Value = accessor._data.ErecmmemailrecID.HasValue ? (object)accessor._data.ErecmmemailrecID : System.DBNull.Value;
				command.Parameters.Add("@perecmmMMachID", SqlDbType.Int).Value = accessor._data.ErecmmMMachID.HasValue ? (object)accessor._data.ErecmmMMachID : System.DBNull.Value;
				command.Parameters.Add("@perecmmReport", SqlDbType.Int).Value = accessor._data.ErecmmReport.HasValue ? (object)accessor._data.ErecmmReport : System.DBNull.Value;
				return command;
			}
			catch( Exception ) {
				if (command != null)
					command.Dispose();
				throw;
			}
		}
	#endregion

	#region Delete Command Factory Methods

		private static SqlCommand CreateDeleteObjectCommand(LinkEmailRecManagedMachinesKey key) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(DeleteObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecmmID", SqlDbType.Int).Value = key.ErecmmID;
				return command;
			}
			catch( Exception ) {
				if (command != null)
					command.Dispose();
				throw;
			}
		}
	#endregion
	}
}
