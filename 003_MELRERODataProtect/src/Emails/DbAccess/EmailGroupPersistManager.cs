using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Emails.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class EmailGroupPersistManager : PersistManagerBase
    {
        private const string DeleteObjectQuery = @"DELETE FROM
    [dbo].[EmailGroup]
WHERE
    [emailgrpID] = @pemailgrpID";

        private const string InsertIfMissingQuery = @"IF EXISTS (
    SELECT
        *
    FROM
        [dbo].[EmailGroup]
    WHERE
        [emailgrpEmailrecGrpID] = @pemailgrpEmailrecGrpID
        AND [emailgrpEmailrecID] = @pemailgrpEmailrecID
) BEGIN
    SELECT @pemailgrpID = -1;
END
ELSE BEGIN
    INSERT INTO [dbo].[EmailGroup]
        (
            [emailgrpEmailrecGrpID], [emailgrpEmailrecID]
        )
    VALUES
        (
            @pemailgrpEmailrecGrpID, @pemailgrpEmailrecID
        );
    SELECT @pemailgrpID = SCOPE_IDENTITY();
END";

        private const string SelectByemailgrpEmailrecGrpIDQuery = @"SELECT
    [emailgrpID],
    [emailgrpEmailrecGrpID],
    [emailgrpEmailrecID]
FROM
    [dbo].[EmailGroup]
WHERE
    [emailgrpEmailrecGrpID] = @pemailgrpEmailrecGrpID";

        internal EmailGroupPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal void DeleteObject(EmailGroupKey key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            using (SqlCommand cmd = CreateDeleteObjectCommand(key))
            {
                this.ExecuteNonQuery(cmd, true);
            }
        }
        
        private static SqlCommand CreateDeleteObjectCommand(EmailGroupKey key)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteObjectQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pemailgrpID", SqlDbType.Int).Value = key.EmailgrpID;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
        
        internal void InsertIfMissing(EmailGroupAccessor accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }
            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertIfMissingCommand(accessor))
            {
                this.ExecuteNonQuery(cmd, true);
                accessor._data.EmailgrpID = (Int32)cmd.Parameters["@pemailgrpID"].Value;
            }
        }

        private static SqlCommand CreateInsertIfMissingCommand(EmailGroupAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertIfMissingQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pemailgrpID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pemailgrpEmailrecGrpID", SqlDbType.Int).Value = accessor._data.EmailgrpEmailrecGrpID;
                cmd.Parameters.Add("@pemailgrpEmailrecID", SqlDbType.Int).Value = accessor._data.EmailgrpEmailrecID;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<IList<EmailGroupAccessor>> SelectByemailgrpEmailrecGrpIDAsync(Int32 emailgrpEmailrecGrpID, CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectByemailgrpEmailrecGrpIDCommand(emailgrpEmailrecGrpID))
            {
                return await this.PopulateListAsync<EmailGroupAccessor>(cmd, cancellationToken).ConfigureAwait(false);
            }
        }

        private static SqlCommand CreateSelectByemailgrpEmailrecGrpIDCommand(Int32 emailgrpEmailrecGrpID)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectByemailgrpEmailrecGrpIDQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pemailgrpEmailrecGrpID", SqlDbType.Int).Value = emailgrpEmailrecGrpID;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }
    }
}
