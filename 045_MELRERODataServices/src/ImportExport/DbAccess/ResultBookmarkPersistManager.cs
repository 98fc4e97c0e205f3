using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services.ImportExport.DbAccess
{
	/// <summary>
	/// A component used for accessing SQL objects in [dbo] schema. This class cannot be inherited.<para>
	/// [DX] Selects a preceding partial set of ordered scan/result pairs. This is a non-filtered, static query.
	/// </para></summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class ResultBookmarkPersistManager : PersistManagerBase
	{
#region Constants
		private const string SelectByBookmarkQuery = "[dbo].[ResultBookmark_SelectByBookmark]";
#endregion

		internal ResultBookmarkPersistManager(Connection connection)
			: base(connection)
		{
			// empty
		}

		/// <summary>
		/// [DX] Selects a preceding partial set of ordered scan/result pairs. This is a non-filtered, static query.
		/// </summary>
		internal async Task<Tuple<IList<ResultBookmarkAccessor>, IList<ResultImportExportAccessor>>> SelectByBookmarkAsync(byte[] bookmark, int count, byte scanType, IdCollection documentTypes, DateTime? onOrAfter, CancellationToken cancellationToken)
		{
			if (documentTypes == null)
				throw new ArgumentNullException("documentTypes");

			using (var cmd = CreateSelectByBookmarkCommand(bookmark, count, scanType, documentTypes, onOrAfter))
				return await PopulateMultipleResultListAsync<ResultBookmarkAccessor, ResultImportExportAccessor>(cmd, cancellationToken).ConfigureAwait(false);
		}

		private static SqlCommand CreateSelectByBookmarkCommand(byte[] bookmark, int count, byte scanType, IdCollection documentTypes, DateTime? onOrAfter)
		{
			SqlCommand cmd = null;

			try
			{
				cmd = DbCommandFactory.Create(SelectByBookmarkQuery);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add("@pBookmark", SqlDbType.Timestamp).Value = bookmark;
				cmd.Parameters.Add("@pCount", SqlDbType.Int).Value = count;
				cmd.Parameters.Add("@pScanType", SqlDbType.TinyInt).Value = scanType;
				cmd.Parameters.Add(new SqlParameter("@pDocumentTypes", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" }).Value = documentTypes;
				cmd.Parameters.Add("@pOnOrAfter", SqlDbType.DateTime2).Value = (object)onOrAfter ?? DBNull.Value;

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
