using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// A collection of pairs of two integer IDs.
	/// </summary>
	public sealed class IdIdCollection : SqlDataRecordCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IdIdCollection"/> class.
		/// </summary>
		/// <param name="ids">
		/// An enumeration of the ID pairs that this collection is to represent.
		/// </param>
		public IdIdCollection(IEnumerable<IdPair<int, int>> ids)
			: base(ids.Select(id =>
			{
				// Records are built eagerly by ToArray, so the source enumeration is read once,
				// here, and later changes to it are not seen.
				var idRecord = new SqlDataRecord(_metadata);
				idRecord.SetInt32(0, id.First);
				idRecord.SetInt32(1, id.Second);
				return idRecord;
			}).ToArray())
		{
		}

		/// <summary>
		/// Column order must match the ordinals 0 and 1 used in the constructor.
		/// </summary>
		private static readonly SqlMetaData[] _metadata = new[]
			{
				new SqlMetaData("FirstId", SqlDbType.Int),
				new SqlMetaData("SecondId", SqlDbType.Int)
			};
	}
}
