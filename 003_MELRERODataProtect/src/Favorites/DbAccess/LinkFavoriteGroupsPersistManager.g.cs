using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.CodeDom.Compiler;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Favorites.DbAccess
{
    /// <summary>
    /// This is a generated class and is not intended for modification!
    /// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkFavoriteGroupsPersistManager : PersistManagerBase
    {
        #region Query string and table name constants

        private const string InsertObjectQuery = @"INSERT INTO [dbo].[LinkFavoriteGroups] ( [lfgfavKey], [lfggrpKey] )
 VALUES ( @plfgfavKey, @plfggrpKey );
 SELECT @plfgID = SCOPE_IDENTITY();";

        private const string DeleteObjectQuery = @"DELETE FROM [dbo].[LinkFavoriteGroups] WHERE [lfgID] = @plfgID";

        private const string SelectBylfgfavKeyQuery =
            @"SELECT [lfgID], [lfgfavKey], [lfggrpKey] FROM [dbo].[LinkFavoriteGroups] WHERE [lfgfavKey] = @plfgfavKey";

        #endregion

        #region Public methods

        internal LinkFavoriteGroupsPersistManager(Connection connection)
            : base(connection)
        {
        }

        internal void InsertObject(LinkFavoriteGroupsAccessor accessor)
        {
            if (accessor == null)
                throw new ArgumentNullException("accessor");

            PrepareInsert(accessor);

            using (var cmd = CreateInsertObjectCommand(accessor))
            {
                ExecuteNonQuery(cmd, true);
                accessor._data.LfgID = (int) cmd.Parameters["@plfgID"].Value;
            }
        }

        internal void DeleteObject(LinkFavoriteGroupsKey key)
        {
            if (key == null)
                throw new ArgumentNullException("key");

            using (var cmd = CreateDeleteObjectCommand(key))
            {
                ExecuteNonQuery(cmd, true);
            }
        }

        #endregion
        #region Command creation

        private static SqlCommand CreateInsertObjectCommand(LinkFavoriteGroupsAccessor accessor)
		{
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(InsertObjectQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@plfgID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@plfgfavKey", SqlDbType.Int).Value = accessor._data.LfgfavKey;
                cmd.Parameters.Add("@plfggrpKey", SqlDbType.Int).Value = accessor._data.LfggrpKey;

                #endregion

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
		}

		private static SqlCommand CreateDeleteObjectCommand(LinkFavoriteGroupsKey key)
		{
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(DeleteObjectQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@plfgID", SqlDbType.Int).Value = key.LfgID;

                #endregion

                return cmd;
            }
            catch (Exception) 
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
		}

        #endregion

        #region Additional queries

        internal async Task<IList<LinkFavoriteGroupsAccessor>> SelectBylfgfavKeyAsync(Int32 lfgfavKey, CancellationToken cancellationToken)
        {
            using (var cmd = CreateSelectBylfgfavKeyCommand(lfgfavKey))
                return await PopulateListAsync<LinkFavoriteGroupsAccessor>(cmd, cancellationToken).ConfigureAwait(false);
        }

        private static SqlCommand CreateSelectBylfgfavKeyCommand(Int32 lfgfavKey)
        {
            SqlCommand cmd = null;

            try
            {
                cmd = DbCommandFactory.Create(SelectBylfgfavKeyQuery);
                cmd.CommandType = CommandType.Text;

                #region Parameters

                cmd.Parameters.Add("@plfgfavKey", SqlDbType.Int).Value = lfgfavKey;

                #endregion

                return cmd;
            }
            catch (Exception)
            {
                if (cmd != null)
                    cmd.Dispose();
                throw;
            }
        }

        #endregion

    }
}
