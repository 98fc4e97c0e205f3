#region Imports

using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecManagedGroups

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecManagedGroupsPersistManager: PersistManagerBase {
	#region Predefined Queries

		private const string InsertObjectQuery = "INSERT INTO [dbo].[LinkEmailRecManagedGroups] ( [erecMGemailrecID], [erecMGmgID], [erecMGReport] ) VALUES ( @perecMGemailrecID, @perecMGmgID, @perecMGReport ); SELECT @perecMGID = SCOPE_IDENTITY();";
		
		private const string DeleteObjectQuery = "DELETE FROM [dbo].[LinkEmailRecManagedGroups] WHERE [erecMGID] = @perecMGID";
	#endregion
		
	#region Constructors
	
		internal LinkEmailRecManagedGroupsPersistManager(Connection connection)	: base(connection) {
		}
	#endregion
	
	#region Insert Methods
	
		internal void InsertObject(LinkEmailRecManagedGroupsAccessor accessor) {
			if (accessor == null)
				throw new ArgumentNullException("accessor");

			PrepareInsert(accessor);
			
			using (SqlCommand command = CreateInsertObjectCommand(accessor)) {
				ExecuteNonQuery(command, true);
				accessor._data.ErecMGID = (int) command.Parameters["@perecMGID"].Value;
			}
		}
	#endregion

	#region Delete Methods
	
		internal void DeleteObject(LinkEmailRecManagedGroupsKey key) {
			if (key == null)
				throw new ArgumentNullException("key");

			using (SqlCommand command = CreateDeleteObjectCommand(key)) {
				ExecuteNonQuery(command, true);
			}
		}
	#endregion
	
	#region Insert Command Factory Methods

		private static SqlCommand CreateInsertObjectCommand(LinkEmailRecManagedGroupsAccessor accessor) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(InsertObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecMGID", SqlDbType.Int).Direction = ParameterDirection.Output;
				command.Parameters.Add("@perecMGemailrecID", SqlDbType.Int).Value = accessor._data.ErecMGemailrecID.HasValue ? (object)accessor._data.ErecMGemailrecID : System.DBNull.Value;
				command.Parameters.Add("@perecMGmgID", SqlDbType.Int).Value = accessor._data.ErecMGmgID.HasValue ? (object)accessor._data.ErecMGmgID : System.DBNull.Value;
				command.Parameters.Add("@perecMGReport", SqlDbType.Int).Value = accessor._data.ErecMGReport.HasValue ? (object)accessor._data.ErecMGReport : System.DBNull.Value;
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

		private static SqlCommand CreateDeleteObjectCommand(LinkEmailRecManagedGroupsKey key) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(DeleteObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecMGID", SqlDbType.Int).Value = key.ErecMGID;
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
