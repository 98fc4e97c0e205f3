using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// A NChar collection that can be used as a table valued parameter for the [dbo.NCharTable] system type.
	/// </summary>
	public sealed class NCharCollection : SqlDataRecordCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NCharCollection"/> class.
		/// </summary>
		/// <param name="names">
		/// NChar values to be contained in the table valued parameter.
		/// </param>
		public NCharCollection(IEnumerable<string> names)
			: base(CreateSqlDataRecord(names))
		{
		}

		/// <summary>
		/// A null name leaves column 0 unset, so that row holds DBNull.
		/// </summary>
		private static SqlDataRecord[] CreateSqlDataRecord(IEnumerable<string> names)
		{
			return names.Select(name =>
				                    {
					                    var nameRecord = new SqlDataRecord(_metadata);
					                    if (name != null)
						                    nameRecord.SetString(0, name);
					                    return nameRecord;
				                    })
			            .ToArray();
		}

		/// <summary>
		/// NVARCHAR(MAX), so names of any length fit without truncation.
		/// </summary>
		private static readonly SqlMetaData[] _metadata = new[]
			{
				new SqlMetaData("name", SqlDbType.NVarChar, SqlMetaData.Max),
			};
	}
}
