#region Imports

using System;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecMachineAnnotations

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecMachineAnnotationsPersistManager: PersistManagerBase {
	#region Predefined Queries

		private const string InsertObjectQuery = "INSERT INTO [dbo].[LinkEmailRecMachineAnnotations] ( [erecMAemailrecID], [erecMAmmachID], [emoMAowner], [emoMAadministrator] ) VALUES ( @perecMAemailrecID, @perecMAmmachID, @pemoMAowner, @pemoMAadministrator ); SELECT @perecMAID = SCOPE_IDENTITY();";
		
		private const string DeleteObjectQuery = "DELETE FROM [dbo].[LinkEmailRecMachineAnnotations] WHERE [erecMAID] = @perecMAID";
	#endregion
		
	#region Constructors
	
		internal LinkEmailRecMachineAnnotationsPersistManager(Connection connection)	: base(connection) {
		}
	#endregion
	
	#region Insert Methods
	
		internal void InsertObject(LinkEmailRecMachineAnnotationsAccessor accessor) {
			if (accessor == null)
				throw new ArgumentNullException("accessor");

			PrepareInsert(accessor);
			
			using (SqlCommand command = CreateInsertObjectCommand(accessor)) {
				ExecuteNonQuery(command, true);
				accessor._data.ErecMAID = (int) command.Parameters["@perecMAID"].Value;
			}
		}
	#endregion

	#region Delete Methods
	
		internal void DeleteObject(LinkEmailRecMachineAnnotationsKey key) {
			if (key == null)
				throw new ArgumentNullException("key");

			using (SqlCommand command = CreateDeleteObjectCommand(key)) {
				ExecuteNonQuery(command, true);
			}
		}
	#endregion
	
	#region Insert Command Factory Methods

		private static SqlCommand CreateInsertObjectCommand(LinkEmailRecMachineAnnotationsAccessor accessor) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(InsertObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecMAID", SqlDbType.Int).Direction = ParameterDirection.Output;
				command.Parameters.Add("@perecMAemailrecID", SqlDbType.Int).Value = accessor._data.ErecMAemailrecID;
				command.Parameters.Add("@perecMAmmachID", SqlDbType.Int).Value = accessor._data.ErecMAmmachID;
				command.Parameters.Add("@pemoMAowner", SqlDbType.Bit).Value = accessor._data.EmoMAowner;
				command.Parameters.Add("@pemoMAadministrator", SqlDbType.Bit).Value = accessor._data.EmoMAadministrator;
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

		private static SqlCommand CreateDeleteObjectCommand(LinkEmailRecMachineAnnotationsKey key) {
			SqlCommand command = null;

			try {
				command = DbCommandFactory.Create(DeleteObjectQuery);
				command.CommandType = CommandType.Text;
				command.Parameters.Add("@perecMAID", SqlDbType.Int).Value = key.ErecMAID;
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
