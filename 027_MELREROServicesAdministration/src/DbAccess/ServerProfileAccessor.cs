/*
 * Holds one row describing the SQL Server instance (edition, version and host name). Bind copies
 * the values out of a SqlDataReader into the DataCapsule field, and read-only internal properties
 * expose them. ServerProfilePersistManager supplies the reader, whose columns must arrive in the
 * order fixed by the index constants.
 */
using System;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

using CodeGenerationAttribute = System.CodeDom.Compiler.GeneratedCodeAttribute;

namespace MELRERO.Services.Administration.DbAccess
{
	[CodeGeneration("DbalGenerator", "2.19.34467.0")]
	internal sealed class ServerProfileAccessor: ReadOnlyAccessorBase
	{
		// ===============================================
		// Public constructors
		// ===============================================

		#region Constructors

		public ServerProfileAccessor()
		{
		}

		#endregion

		// ===============================================
		// Internal properties
		// ===============================================

		#region Properties

		internal string Edition
		{
		    get { return this._data.Edition; }
		}

		internal string Version
		{
		    get { return this._data.Version; }
		}

		internal string HostNetBIOSName
		{
		    get { return this._data.HostNetBIOSName; }
		}

		#endregion

		// ===============================================
		// Public protected/private methods
		// ===============================================

		#region Methods

		protected override void Bind(SqlDataReader reader)
		{
		    // Bind needs a reader, so a null one is rejected before any column is read.
		    if (reader == null)
		        throw new ArgumentNullException("reader");

			// Columns are read by position, not by name, so the query's column order decides which
			// value lands in which field; a NULL in any column makes GetString throw.
			this._data.Edition = reader.GetString(ServerProfileAccessor.EditionColumnIndex);
			this._data.Version = reader.GetString(ServerProfileAccessor.VersionColumnIndex);
			this._data.HostNetBIOSName = reader.GetString(ServerProfileAccessor.HostNetBIOSNameColumnIndex);
		}

		#endregion

		// ===============================================
		// Private members
		// ===============================================

		#region Private constants

		private const int EditionColumnIndex = 0;
		private const int VersionColumnIndex = 1;
		/// <summary>
		/// Position 2 takes the query's third column, whatever alias the query gives it.
		/// </summary>
		private const int HostNetBIOSNameColumnIndex = 2;

		#endregion

		#region Internal types

		/// <summary>
		/// The properties read from this plain value container, and because it is a struct every
		/// field is null until Bind runs.
		/// </summary>
		internal struct DataCapsule
		{
			internal string Edition;
			internal string Version;
			internal string HostNetBIOSName;
		}

		#endregion

		#region Private fields

		internal ServerProfileAccessor.DataCapsule _data;

		#endregion
	}
}
