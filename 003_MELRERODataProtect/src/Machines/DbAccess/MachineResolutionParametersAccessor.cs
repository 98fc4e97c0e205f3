namespace MELRERO.Data.Protect.Machines.DbAccess
{
	using System;
	using System.CodeDom.Compiler;
	using System.Data.SqlClient;

	using MELRERO.Data.DbAccessLayer;

	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class MachineResolutionParametersAccessor : ReadOnlyAccessorBase
	{
		///<summary>
		/// Gets an instance of the <see cref="DataCapsule"/> structure that encloses persistent data that were
		/// used as source for this accessor.
		/// </summary>
		///<remarks>
		/// This field is declared as internal so that it can be used as "out" parameter of method overloads
		/// that use accessors.
		///<para>
		/// All properties of this accessor are read-only.
		///</para>
		///</remarks>
		internal DataCapsule _data = default( DataCapsule );

		private const int ScanMachineIdColumnIndex = 0;
		private const int MachineIdColumnIndex = 1;
		private const int DiscoveryFilterIdColumnIndex = 2;
		private const int DiscoveryFilterNameColumnIndex = 3;
		private const int DiscoveryFilterTypeColumnIndex = 4;
		private const int MachineNameColumnIndex = 5;

		#region property accessors

		internal int ScanMachineId
		{
			get { return _data.ScanMachineId.Value; }
		}

		internal int? MachineId
		{
			get { return _data.MachineId; }
		}

		internal int? DiscoveryFilterId
		{
			get { return _data.DiscoveryFilterId; }
		}

		internal string DiscoveryFilterName
		{
			get { return _data.DiscoveryFilterName; }
		}

		internal int? DiscoveryFilterType
		{
			get { return _data.DiscoveryFilterType; }
		}

		internal string MachineName
		{
			get { return _data.MachineName; }
		}
		#endregion

		protected override void Bind( SqlDataReader reader )
		{
			if (reader == null) { throw new ArgumentNullException( "reader" ); }

			// read column values ...
			this._data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);
			this._data.MachineId = reader.IsDBNull( MachineIdColumnIndex ) ? default( int? ) : reader.GetInt32(MachineIdColumnIndex);
			this._data.DiscoveryFilterId = reader.IsDBNull( DiscoveryFilterIdColumnIndex ) ? default( int? ) : reader.GetInt32(DiscoveryFilterIdColumnIndex);
			this._data.DiscoveryFilterName = reader.IsDBNull( DiscoveryFilterNameColumnIndex ) ? default( string ) : reader.GetString(DiscoveryFilterNameColumnIndex);
			this._data.DiscoveryFilterType = reader.IsDBNull( DiscoveryFilterTypeColumnIndex ) ? default( int? ) : reader.GetInt32(DiscoveryFilterTypeColumnIndex);
			this._data.MachineName = reader.IsDBNull( MachineNameColumnIndex ) ? default( string ) : reader.GetString(MachineNameColumnIndex);
		}
		internal struct DataCapsule
		{
			internal int? ScanMachineId;
			internal int? MachineId;
			internal int? DiscoveryFilterId;
			internal string DiscoveryFilterName;
			internal int? DiscoveryFilterType;
			internal string MachineName;
		}
	}
}
