using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// An ID and UID collection that can be used as a table valued parameter for the [dbo.IdUidPairTable] system type.
	/// </summary>
	public sealed class IdUidCollection : SqlDataRecordCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IdUidCollection"/> class.
		/// </summary>
		/// <param name="ids">
		/// The ID and UID pairs to be contained in the table valued parameter.
		/// </param>
		public IdUidCollection(IEnumerable<IdPair<int, Guid>> ids)
			: base(ids.Select(id =>
			{
				// Every pair becomes a row right away, because of ToArray below.
				var idRecord = new SqlDataRecord(_metadata);
				idRecord.SetInt32(0, id.First);
				idRecord.SetGuid(1, id.Second);
				return idRecord;
			}).ToArray())
		{
		}

		/// <summary>
		/// The ordinals 0 and 1 above rely on this column order.
		/// </summary>
		private static readonly SqlMetaData[] _metadata = new[]
			{
				new SqlMetaData("id", SqlDbType.Int),
				new SqlMetaData("uid", SqlDbType.UniqueIdentifier)
			};
	}
}
