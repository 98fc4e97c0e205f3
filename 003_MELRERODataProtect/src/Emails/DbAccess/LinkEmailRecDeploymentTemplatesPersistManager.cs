#region Imports

using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecDeploymentTemplates

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecDeploymentTemplatesPersistManager: PersistManagerBase {
	#region Predefined Queries

		private const string InsertObjectQuery = "INSERT INTO [dbo].[LinkEmailRecDeploymentTemplates] ( [erecDtemailrecID], [erecDtDeploytID], [erecDtReport] ) VALUES ( @perecDtemailrecID, @perecDtDeploytID, @perecDtReport ); SELECT @perecDtID = SCOPE_IDENTITY();";
		
		private const string DeleteObjectQuery = "DELETE FROM [dbo].[LinkEmailRecDeploymentTemplates] WHERE [erecDtID] = @perecDtID";
	#endregion
		
	#region Constructors
	
		internal LinkEmailRecDeploymentTemplatesPersistManager(Connection connection)	: base(connection) {
		}
	#endregion
	
	#region Insert Methods
	
		internal void InsertObject(LinkEmailRecDeploymentTemplatesAccessor accessor) {
			if (accessor == null)
				throw new ArgumentNullException("accessor");

			PrepareInsert(accessor);
			
			using (SqlCommand command = CreateInsertObjectCommand(accessor)) {
				ExecuteNonQuery(command, true);
				accessor._data.ErecDtID = (int) command.Parameters["@perecDtID"].Value;
			}
		}
	#endregion

	#region Delete Methods
	
		internal void DeleteObject(LinkEmailRecDeploymentTemplatesKey key) {
			if (key == null)
				throw new ArgumentNullException("key");

			using (SqlCommand command = CreateDeleteObjectCommand(key)) {
				ExecuteNonQuery(command, true);
			}
		}
	#endregion
	
	#region Insert Command Factory Methods

		private static SqlCommand CreateInsertObjectCommand(LinkEmailRecDeploymentTemplatesAccessor accessor) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(InsertObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecDtID", SqlDbType.Int).Direction = ParameterDirection.Output;
				command.Parameters.Add("@perecDtemailrecID", SqlDbType.Int).Value = accessor._data.ErecDtemailrecID.HasValue ? (object)accessor._data.ErecDtemailrecID : System.DBNull.Value;
				command.Parameters.Add("@perecDtDeploytID", SqlDbType.Int).Value = accessor._data.ErecDtDeploytID.HasValue ? (object)accessor._data.ErecDtDeploytID : System.DBNull.Value;
				command.Parameters.Add("@perecDtReport", SqlDbType.Int).Value = accessor._data.ErecDtReport.HasValue ? (object)accessor._data.ErecDtReport : System.DBNull.Value;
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

		private static SqlCommand CreateDeleteObjectCommand(LinkEmailRecDeploymentTemplatesKey key) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(DeleteObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecDtID", SqlDbType.Int).Value = key.ErecDtID;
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
