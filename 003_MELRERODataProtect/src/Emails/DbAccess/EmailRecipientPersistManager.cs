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
    internal sealed class EmailRecipientPersistManager : PersistManagerBase
    {
        private const string TableName = "[dbo].[EmailRecipient]";
        private static readonly string[] _keyNames = new string[]
        {
            "emailrecID"
        };
        private static readonly string[] _columnNames = new string[]
        {
            "emailrecName",
            "emailrecIsGroup",
            "emailrecIsHFAdmin",
            "emailrecAddress",
            "emailrecReserved"
        };

        private const string InsertObjectQuery = @"INSERT INTO [dbo].[EmailRecipient]
    (
        [emailrecName], [emailrecIsGroup], [emailrecIsHFAdmin],
        [emailrecAddress], [emailrecReserved]
    )
VALUES
    (
        @pemailrecName, @pemailrecIsGroup, @pemailrecIsHFAdmin,
        @pemailrecAddress, @pemailrecReserved
    );
SELECT @pemailrecID = SCOPE_IDENTITY();";

        private const string DeleteByIdQuery = @"DELETE FROM
    [dbo].[EventSubscription]
WHERE
    [recipientId] = @pemailrecID;
DELETE FROM
    [dbo].[EmailGroup]
WHERE
    [emailgrpEmailrecID] = @pemailrecID
    OR [emailgrpEmailrecGrpID] = @pemailrecID;
DELETE FROM
    [dbo].[LinkEmailRecScanTemplate]
WHERE
    [erecStemailrecID] = @pemailrecID;
DELETE FROM
    [dbo].[LinkEmailRecDeploymentTemplates]
WHERE
    [erecDtemailrecID] = @pemailrecID;
DELETE FROM
    [dbo].[LinkEmailRecManagedGroups]
WHERE
    [erecMGemailrecID] = @pemailrecID;
DELETE FROM
    [dbo].[LinkEmailRecManagedMachines]
WHERE
    [erecmmemailrecID] = @pemailrecID;
DELETE FROM
    [dbo].[LinkEmailRecMachineAnnotations]
WHERE
    [erecMAemailrecID] = @pemailrecID;
DELETE FROM
    [dbo].[EmailRecipient]
WHERE
    [emailrecID] = @pemailrecID";

        private const string SelectAllQuery = @"SELECT
    [emailrecID],
    [emailrecName],
    [emailrecIsGroup],
    [emailrecIsHFAdmin],
    [emailrecAddress],
    [emailrecReserved]
FROM
    [dbo].[EmailRecipient]
ORDER BY
    [emailrecName]";

        private const string SelectBySubscriptionTypeAndExpandGroupsQuery = @"SELECT
    er.[emailrecID],
    er.[emailrecName],
    er.[emailrecIsGroup],
    er.[emailrecIsHFAdmin],
    er.[emailrecAddress],
    er.[emailrecReserved]
FROM
    [dbo].[EmailRecipient] AS er
    INNER JOIN [dbo].[EventSubscription] AS es
    ON er.[emailrecID] = es.[recipientId]
WHERE
    es.[type] = @ptype
    AND er.[emailrecIsGroup] = 0
    AND er.[emailrecReserved] = 0
UNION
SELECT
    er.[emailrecID],
    er.[emailrecName],
    er.[emailrecIsGroup],
    er.[emailrecIsHFAdmin],
    er.[emailrecAddress],
    er.[emailrecReserved]
FROM
    [dbo].[EmailRecipient] AS er
    INNER JOIN [dbo].[EventSubscription] AS es
    ON er.[emailrecIsHFAdmin] = 1
    INNER JOIN [dbo].[EmailRecipient] AS er1
    ON er1.[emailrecReserved] = 3
    AND er1.[emailrecID] = es.[recipientId]
WHERE
    es.[type] = @ptype
    AND er.[emailrecIsGroup] = 0
    AND er.[emailrecReserved] = 0
UNION
SELECT
    er.[emailrecID],
    er.[emailrecName],
    er.[emailrecIsGroup],
    er.[emailrecIsHFAdmin],
    er.[emailrecAddress],
    er.[emailrecReserved]
FROM
    [dbo].[EmailRecipient] AS er
    INNER JOIN [dbo].[EmailGroup] AS eg
    ON er.[emailrecID] = eg.[emailgrpEmailrecID]
WHERE
    eg.[emailgrpEmailrecGrpID] IN
    (
        SELECT
            er.[emailrecID]
        FROM
            [dbo].[EmailRecipient] AS er
            INNER JOIN [dbo].[EventSubscription] AS es
            ON er.[emailrecID] = es.[recipientId]
        WHERE
            es.[type] = @ptype
            AND er.[emailrecIsGroup] = 1
    )";

        internal EmailRecipientPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal void InsertObject(EmailRecipientAccessor accessor)
        {
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }
            PrepareInsert(accessor);
            using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
            {
                this.ExecuteNonQuery(cmd, true);
                accessor._data.EmailrecID = (Int32)cmd.Parameters["@pemailrecID"].Value;
            }
            PostInsertUpdate(accessor);
        }

        internal void UpdateObject(EmailRecipientKey key, EmailRecipientAccessor accessor)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            if (accessor == null)
            {
                throw new ArgumentNullException(nameof(accessor));
            }
            using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
            {
                this.ExecuteNonQuery(cmd, true);
            }
            PostInsertUpdate(accessor);
        }

        private static SqlCommand CreateInsertObjectCommand(EmailRecipientAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);

                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@pemailrecID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@pemailrecName", SqlDbType.NVarChar, 100).Value = accessor._data.EmailrecName;
                cmd.Parameters.Add("@pemailrecIsGroup", SqlDbType.Bit).Value = accessor._data.EmailrecIsGroup;
                cmd.Parameters.Add("@pemailrecIsHFAdmin", SqlDbType.Bit).Value = accessor._data.EmailrecIsHFAdmin;
                cmd.Parameters.Add("@pemailrecAddress", SqlDbType.NVarChar, 255).Value = (object)accessor._data.EmailrecAddress ?? DBNull.Value;
                cmd.Parameters.Add("@pemailrecReserved", SqlDbType.Int).Value = accessor._data.EmailrecReserved;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        private static SqlCommand CreateUpdateObjectCommand(EmailRecipientKey key, EmailRecipientAccessor accessor)
        {
            SqlCommand cmd = null;
            try
            {
                var queryBuilder = ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames);

                cmd = DbCommandFactory.Create(queryBuilder);

                cmd.CommandType = CommandType.Text;

                if (accessor.IsEmailrecNameModified())
                {
                   cmd.Parameters.Add("@pemailrecName", SqlDbType.NVarChar, 100).Value = accessor._data.EmailrecName;
                }
                if (accessor.IsEmailrecIsGroupModified())
                {
                   cmd.Parameters.Add("@pemailrecIsGroup", SqlDbType.Bit).Value = accessor._data.EmailrecIsGroup;
                }
                if (accessor.IsEmailrecIsHFAdminModified())
                {
                   cmd.Parameters.Add("@pemailrecIsHFAdmin", SqlDbType.Bit).Value = accessor._data.EmailrecIsHFAdmin;
                }
                if (accessor.IsEmailrecAddressModified())
                {
                   cmd.Parameters.Add("@pemailrecAddress", SqlDbType.NVarChar, 255).Value = (object)accessor._data.EmailrecAddress ?? DBNull.Value;
                }
                if (accessor.IsEmailrecReservedModified())
                {
                   cmd.Parameters.Add("@pemailrecReserved", SqlDbType.Int).Value = accessor._data.EmailrecReserved;
                }
 
                cmd.Parameters.Add("@pemailrecID", SqlDbType.Int).Value = key.EmailrecID;

                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal void DeleteById(Int32 emailrecID)
        {
            using (SqlCommand cmd = CreateDeleteByIdCommand(emailrecID))
            {
                this.ExecuteNonQuery(cmd, true);
            }
        }

        private static SqlCommand CreateDeleteByIdCommand(Int32 emailrecID)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(DeleteByIdQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@pemailrecID", SqlDbType.Int).Value = emailrecID;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal async Task<IList<EmailRecipientAccessor>> SelectAllAsync(CancellationToken cancellationToken)
        {
            using (SqlCommand cmd = CreateSelectAllCommand())
            {
                return await this.PopulateListAsync<EmailRecipientAccessor>(cmd, cancellationToken).ConfigureAwait(false); 
            }
        }

        private static SqlCommand CreateSelectAllCommand()
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectAllQuery);
                cmd.CommandType = CommandType.Text;
                return cmd;
            }
            catch (Exception)
            {
                cmd?.Dispose();
                throw;
            }
        }

        internal IList<EmailRecipientAccessor> SelectBySubscriptionTypeAndExpandGroups(Byte type)
        {
            using (SqlCommand cmd = CreateSelectBySubscriptionTypeAndExpandGroupsCommand(type))
            {
                return this.PopulateList<EmailRecipientAccessor>(cmd);
            }
        }

        private static SqlCommand CreateSelectBySubscriptionTypeAndExpandGroupsCommand(Byte type)
        {
            SqlCommand cmd = null;
            try
            {
                cmd = DbCommandFactory.Create(SelectBySubscriptionTypeAndExpandGroupsQuery);
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add("@ptype", SqlDbType.TinyInt).Value = type;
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
