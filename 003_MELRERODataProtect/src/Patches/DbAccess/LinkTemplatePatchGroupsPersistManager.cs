using System;
using System.Data;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class LinkTemplatePatchGroupsPersistManager : PersistManagerBase
    {
        private const string SelectObjectQuery = "SELECT [tpID], [tppgrpID], [tpscantID] FROM [dbo].[LinkTemplatePatchGroups] WHERE [tppgrpID] = @ptppgrpID AND [tpscantID] = @ptpscantID;";
        private const string InsertObjectQuery = "INSERT INTO [dbo].[LinkTemplatePatchGroups] ( [tppgrpID], [tpscantID] ) VALUES ( @ptppgrpID, @ptpscantID ); SELECT @ptpID=SCOPE_IDENTITY();";
        private const string DeleteObjectQuery = "DELETE FROM [dbo].[LinkTemplatePatchGroups] WHERE [tppgrpID] = @ptppgrpID AND [tpscantID] = @ptpscantID;";

        public LinkTemplatePatchGroupsPersistManager(Connection connection) : base(connection)
        {
            // no init
        }

        public LinkTemplatePatchGroupsAccessor? SelectObject(LinkTemplatePatchGroupsKey key)
        {
            if (key is null)
                throw new ArgumentNullException(nameof(key));

            using var cmd = CreateSelectObjectCommand(key);
            return PopulateObject<LinkTemplatePatchGroupsAccessor>(cmd);
        }

        public void InsertObject(LinkTemplatePatchGroupsAccessor? accessor)
        {
            if (accessor is null)
                throw new System.ArgumentNullException(nameof(accessor));

            PrepareInsert(accessor);
            using (var cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.TpID = (int?)cmd.Parameters["@ptpID"].Value;
            }
            PostInsertUpdate(accessor);
        }

        public void DeleteObject(LinkTemplatePatchGroupsKey key)
        {
            if (key is null)
                throw new ArgumentNullException(nameof(key));

            using var cmd = CreateDeleteObjectCommand(key);
            ExecuteNonQuery(cmd, true);
        }

        private static SqlCommand CreateSelectObjectCommand(LinkTemplatePatchGroupsKey key)
        {
            SqlCommand? cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ptppgrpID", SqlDbType.Int).Value = key.TppgrpID;
                cmd.Parameters.Add("@ptpscantID", SqlDbType.Int).Value = key.TpscantID;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateInsertObjectCommand(LinkTemplatePatchGroupsAccessor accessor)
        {
            SqlCommand? cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ptpID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@ptppgrpID", SqlDbType.Int).Value = accessor._data.TppgrpID;
                cmd.Parameters.Add("@ptpscantID", SqlDbType.Int).Value = accessor._data.TpscantID;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateDeleteObjectCommand(LinkTemplatePatchGroupsKey key)
        {
            SqlCommand? cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(DeleteObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ptppgrpID", SqlDbType.Int).Value = key.TppgrpID;
                cmd.Parameters.Add("@ptpscantID", SqlDbType.Int).Value = key.TpscantID;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
    } // end of class LinkTemplatePatchGroupsPersistManager
}
