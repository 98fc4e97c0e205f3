using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Emails.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkEmailRecScanTemplatePersistManager : PersistManagerBase
    {
        private const String InsertObjectQuery = "INSERT INTO [dbo].[LinkEmailRecScanTemplate] ( [erecStscantID], [erecStemailrecID], [erecStReport] ) VALUES ( @perecStscantID, @perecStemailrecID, @perecStReport ); SELECT @perecStID = SCOPE_IDENTITY();";
        private const String DeleteObjectQuery = "DELETE FROM [dbo].[LinkEmailRecScanTemplate] WHERE [erecStID] = @perecStID";

        internal LinkEmailRecScanTemplatePersistManager(Connection connection)
            : base(connection)
        {
        }

        internal void InsertObject(LinkEmailRecScanTemplateAccessor accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException("accessor");
            }

            PrepareInsert(accessor);

            using (var command = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(command, true);
                accessor._data.ErecStID = (Int32)command.Parameters["@perecStID"].Value;
            }
        }

        internal void DeleteObject(LinkEmailRecScanTemplateKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            using (var command = CreateDeleteObjectCommand(key))
            {
                ExecuteNonQuery(command, true);
            }
        }

        private static SqlCommand CreateInsertObjectCommand(LinkEmailRecScanTemplateAccessor accessor)
        {
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(InsertObjectQuery);
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@perecStID", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@perecStscantID", SqlDbType.Int).Value = accessor._data.ErecStscantID.HasValue ? (Object)accessor._data.ErecStscantID : DBNull.Value;
                command.Parameters.Add("@perecStemailrecID", SqlDbType.Int).Value = accessor._data.ErecStemailrecID.HasValue ? (Object)accessor._data.ErecStemailrecID : DBNull.Value;
                command.Parameters.Add("@perecStReport", SqlDbType.Int).Value = accessor._data.ErecStReport.HasValue ? (Object)accessor._data.ErecStReport : DBNull.Value;
                return command;
            }
            catch (Exception)
            {
                if (command != null)
                {
                    command.Dispose();
                }
                throw;
            }
        }

        private static SqlCommand CreateDeleteObjectCommand(LinkEmailRecScanTemplateKey key)
        {
            SqlCommand command = null;
            try
            {
                command = DbCommandFactory.Create(DeleteObjectQuery);
                command.CommandType = CommandType.Text;
                command.Parameters.Add("@perecStID", SqlDbType.Int).Value = key.ErecStID;
                return command;
            }
            catch (Exception)
            {
                if (command != null)
                {
                    command.Dispose();
                }
                throw;
            }
        }
    }
}
