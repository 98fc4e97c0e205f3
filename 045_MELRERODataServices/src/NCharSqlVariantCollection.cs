using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// A collection containing pairs of NChar and SqlVariant values.
	/// </summary>
	public sealed class NCharSqlVariantCollection : SqlDataRecordCollection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NCharSqlVariantCollection"/> class.
		/// </summary>
		/// <param name="values">
		/// NChar and SqlVariant value pairs to be contained in the table valued parameter.
		/// </param>
		public NCharSqlVariantCollection(IEnumerable<IdPair<string, object>> values)
			: base(values.Select(ToSqlDataRecord).ToArray())
		{
		}

		/// <summary>
		/// Exactly one value column is set per row, chosen by runtime type; the other two stay
		/// DBNull.
		/// </summary>
		private static SqlDataRecord ToSqlDataRecord(IdPair<string, object> value)
		{
			var valueRecord = new SqlDataRecord(_metadata);
			valueRecord.SetString(0, value.First);

			// Strings go to the NVarChar(4000) column and DateTime to DateTime2; all else, null
			// included, goes to the Variant column.
			string str = value.Second as string;
			if (str != null)
				valueRecord.SetString(3, str);
			else if (value.Second is DateTime)
				valueRecord.SetDateTime(2, (DateTime)value.Second);
			else
				valueRecord.SetValue(1, value.Second);
			return valueRecord;
		}

		/// <summary>
		/// Column ordinals 0 to 3 in ToSqlDataRecord follow this order.
		/// </summary>
		private static readonly SqlMetaData[] _metadata = new[]
			{
				new SqlMetaData("name", SqlDbType.NVarChar, SqlMetaData.Max),
				new SqlMetaData("value", SqlDbType.Variant),
				new SqlMetaData("dateTimeValue", SqlDbType.DateTime2),
				new SqlMetaData("nvarcharValue", SqlDbType.NVarChar, 4000L)
			};
	}
}
