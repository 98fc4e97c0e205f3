namespace MELRERO.Data.Protect.Policies.DbAccess
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using Microsoft.SqlServer.Server;
		using System.CodeDom.Compiler;
	
	/// <summary>
	/// Data access layer for Task.
	/// <para>For corresponding relational database table, refer to Task doc.</para>
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class TaskAccessor : MELRERO.Data.DbAccessLayer.AccessorBase
	{
		#region Data

		internal DataCapsule _data;

		#endregion

		#region Column Arithmetic

		private const int NumberOfColumns = 16;
		private const int IdColumnIndex = 0;
		private const int NameColumnIndex = 1;
		private const int VersionColumnIndex = 2;
		private const int PolicyIdColumnIndex = 3;
		private const int TypeColumnIndex = 4;
		private const int IntervalTypeColumnIndex = 5;
		private const int InitialStartTimeColumnIndex = 6;
		private const int IntervalColumnIndex = 7;
		private const int TimeOfDayColumnIndex = 8;
		private const int WeekdayMaskColumnIndex = 9;
		private const int MonthDayColumnIndex = 10;
		private const int RelativeDayOffsetColumnIndex = 11;
		private const int AtStartUpColumnIndex = 12;
		private const int StartupOffsetMinutesColumnIndex = 13;
		private const int RandomizeOffsetMinutesColumnIndex = 14;
		private const int RelativeDayAdditionalDaysColumnIndex = 15;

		#endregion

		/// <summary>
		/// Max length of <c>name</c>.
		/// </summary>
		internal const int NameLength = 256;

		#region Construction/Destruction
		
		public TaskAccessor() : base(NumberOfColumns)
		{
		}	
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the task unique identifier.
		/// </summary>
		/// <value>
		/// The task unique identifier.
		/// </value>
		internal Guid Id
		{
			set { _data.Id = value; }
			get { return (_data.Id.Value); }
		}

		/// <summary>
		/// Gets or sets the task name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		internal string Name
		{
			set
			{
				MELRERO.Data.DbAccessLayer.Validation.ValidateParameter(value, "name", NameLength);
				_data.Name = value;
				base.SetFieldModified(NameColumnIndex);
			}
			get { return (_data.Name); }
		}

		/// <summary>
		/// Gets or sets the task version.
		/// </summary>
		/// <value>
		/// Task version.
		/// </value>
		internal Guid Version
		{
			set
			{
				_data.Version = value;
				base.SetFieldModified(VersionColumnIndex);
			}
			get { return (_data.Version.Value); }
		}

		/// <summary>
		/// Gets or sets the remediation policy unique identifier.
		/// </summary>
		/// <value>
		/// The remediation policy unique identifier.
		/// </value>
		internal Guid PolicyId
		{
			set
			{
				_data.PolicyId = value;
				base.SetFieldModified(PolicyIdColumnIndex);
			}
			get { return (_data.PolicyId.Value); }
		}

		/// <summary>
		/// Gets or sets the type of the task.
		/// </summary>
		/// <value>
		/// The type of the task.
		/// </value>
		internal int Type
		{
			set
			{
				_data.Type = value;
				base.SetFieldModified(TypeColumnIndex);
			}
			get { return (_data.Type.Value); }
		}

		/// <summary>
		/// Gets or sets the type of the interval.
		/// </summary>
		/// <value>
		/// The type of the interval.
		/// </value>
		internal int IntervalType
		{
			set
			{
				_data.IntervalType = value;
				base.SetFieldModified(IntervalTypeColumnIndex);
			}
			get { return (_data.IntervalType.Value); }
		}

		/// <summary>
		/// Gets or sets the initial start time.
		/// </summary>
		/// <value>
		/// The initial start time.
		/// </value>
		internal long? InitialStartTime
		{
			set
			{
				_data.InitialStartTime = value;
				base.SetFieldModified(InitialStartTimeColumnIndex);
			}
			get { return (_data.InitialStartTime); }
		}

		/// <summary>
		/// Gets or sets the interval.
		/// </summary>
		/// <value>
		/// The interval.
		/// </value>
		internal int? Interval
		{
			set
			{
				_data.Interval = value;
				base.SetFieldModified(IntervalColumnIndex);
			}
			get { return (_data.Interval); }
		}

		/// <summary>
		/// Gets or sets the time of day.
		/// </summary>
		/// <value>
		/// The time of day.
		/// </value>
		internal long? TimeOfDay
		{
			set
			{
				_data.TimeOfDay = value;
				base.SetFieldModified(TimeOfDayColumnIndex);
			}
			get { return (_data.TimeOfDay); }
		}

		/// <summary>
		/// Gets or sets the weekday mask.
		/// </summary>
		/// <value>
		/// The weekday mask.
		/// </value>
		internal short? WeekdayMask
		{
			set
			{
				_data.WeekdayMask = value;
				base.SetFieldModified(WeekdayMaskColumnIndex);
			}
			get { return (_data.WeekdayMask); }
		}

		/// <summary>
		/// Gets or sets the month day.
		/// </summary>
		/// <value>
		/// The month day.
		/// </value>
		internal short? MonthDay
		{
			set
			{
				_data.MonthDay = value;
				base.SetFieldModified(MonthDayColumnIndex);
			}
			get { return (_data.MonthDay); }
		}

		/// <summary>
		/// Gets or sets the relative day offset.
		/// </summary>
		/// <value>
		/// The relative day offset.
		/// </value>
		internal short? RelativeDayOffset
		{
			set
			{
				_data.RelativeDayOffset = value;
				base.SetFieldModified(RelativeDayOffsetColumnIndex);
			}
			get { return (_data.RelativeDayOffset); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="TaskAccessor" /> is startup.
		/// </summary>
		/// <value>
		///   <c>true</c> if startup; otherwise, <c>false</c>.
		/// </value>
		internal bool AtStartUp
		{
			set
			{
				_data.AtStartUp = value;
				base.SetFieldModified(AtStartUpColumnIndex);
			}
			get { return (_data.AtStartUp.Value); }
		}

		/// <summary>
		/// Gets or sets the startup offset minutes.
		/// </summary>
		/// <value>
		/// The startup offset minutes.
		/// </value>
		internal int? StartupOffsetMinutes
		{
			set
			{
				_data.StartupOffsetMinutes = value;
				base.SetFieldModified(StartupOffsetMinutesColumnIndex);
			}
			get { return (_data.StartupOffsetMinutes); }
		}

		/// <summary>
		/// Gets or sets randomize offset minutes
		/// </summary>
		/// <value>
		/// The randomize offset minutes.
		/// </value>
		internal int? RandomizeOffsetMinutes
		{
			set
			{
				_data.RandomizeOffsetMinutes = value;
				base.SetFieldModified(RandomizeOffsetMinutesColumnIndex);
			}
			get { return (_data.RandomizeOffsetMinutes); }
		}

		/// <summary>
		/// Gets or sets the relative day additional days.
		/// </summary>
		/// <value>
		/// The relative day additional days.
		/// </value>
		internal int? RelativeDayAdditionalDays
		{
			set
			{
				_data.RelativeDayAdditionalDays = value;
				base.SetFieldModified(RelativeDayAdditionalDaysColumnIndex);
			}
			get { return (_data.RelativeDayAdditionalDays); }
		}

		#endregion Properties

		#region Method

		#region IsModified

		/// <summary>
		/// Determines whether Name is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if Name is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsNameModified()
		{
			return (base.GetFieldModified(NameColumnIndex));
		}

		/// <summary>
		/// Determines whether Version is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if Version is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsVersionModified()
		{
			return (base.GetFieldModified(VersionColumnIndex));
		}

		/// <summary>
		/// Determines whether PolicyId is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if PolicyId is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsPolicyIdModified()
		{
			return (base.GetFieldModified(PolicyIdColumnIndex));
		}

		/// <summary>
		/// Determines whether Type is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if Type is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsTypeModified()
		{
			return (base.GetFieldModified(TypeColumnIndex));
		}

		/// <summary>
		/// Determines whether IntervalType is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if IntervalType is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsIntervalTypeModified()
		{
			return (base.GetFieldModified(IntervalTypeColumnIndex));
		}

		/// <summary>
		/// Determines whether InitialStartTime is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if InitialStartTime is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsInitialStartTimeModified()
		{
			return (base.GetFieldModified(InitialStartTimeColumnIndex));
		}

		/// <summary>
		/// Determines whether Interval is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if Interval is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsIntervalModified()
		{
			return (base.GetFieldModified(IntervalColumnIndex));
		}

		/// <summary>
		/// Determines whether TimeOfDay is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if TimeOfDay is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsTimeOfDayModified()
		{
			return (base.GetFieldModified(TimeOfDayColumnIndex));
		}

		/// <summary>
		/// Determines whether WeekdayMask is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if WeekdayMask is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsWeekdayMaskModified()
		{
			return (base.GetFieldModified(WeekdayMaskColumnIndex));
		}

		/// <summary>
		/// Determines whether MonthDay is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if MonthDay is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsMonthDayModified()
		{
			return (base.GetFieldModified(MonthDayColumnIndex));
		}

		/// <summary>
		/// Determines whether RelativeDayOffset is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if RelativeDayOffset is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsRelativeDayOffsetModified()
		{
			return (base.GetFieldModified(RelativeDayOffsetColumnIndex));
		}

		/// <summary>
		/// Determines whether AtStartUp is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if AtStartUp is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsAtStartUpModified()
		{
			return (base.GetFieldModified(AtStartUpColumnIndex));
		}

		/// <summary>
		/// Determines whether StartupOffsetMinutes is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if StartupOffsetMinutes is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsStartupOffsetMinutesModified()
		{
			return (base.GetFieldModified(StartupOffsetMinutesColumnIndex));
		}

		/// <summary>
		/// Determines whether RandomizeOffsetMinutes is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if RandomizeOffsetMinutes is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsRandomizeOffsetMinutesModified()
		{
			return (base.GetFieldModified(RandomizeOffsetMinutesColumnIndex));
		}

		/// <summary>
		/// Determines whether RelativeDayAdditionalDays is set.
		/// </summary>
		/// <returns>
		///   <c>true</c> if RelativeDayAdditionalDays is set; otherwise, <c>false</c>.
		/// </returns>
		internal bool IsRelativeDayAdditionalDaysModified()
		{
			return (base.GetFieldModified(RelativeDayAdditionalDaysColumnIndex));
		}

		#endregion IsModified

		/// <inheritdoc/>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			_data = new DataCapsule
			{
				Id = reader.GetGuid(IdColumnIndex),
				Name = reader.GetString(NameColumnIndex),
				Version = reader.GetGuid(VersionColumnIndex),
				PolicyId = reader.GetGuid(PolicyIdColumnIndex),
				Type = reader.GetInt32(TypeColumnIndex),
				IntervalType = reader.GetInt32(IntervalTypeColumnIndex),
				InitialStartTime = reader.IsDBNull(InitialStartTimeColumnIndex) ?
					default(long?) : reader.GetInt64(InitialStartTimeColumnIndex),
				Interval = reader.IsDBNull(IntervalColumnIndex) ?
					default(int?) : reader.GetInt32(IntervalColumnIndex),
				TimeOfDay = reader.IsDBNull(TimeOfDayColumnIndex) ?
					default(long?) : reader.GetInt64(TimeOfDayColumnIndex),
				WeekdayMask = reader.IsDBNull(WeekdayMaskColumnIndex) ?
					default(short?) : reader.GetInt16(WeekdayMaskColumnIndex),
				MonthDay = reader.IsDBNull(MonthDayColumnIndex) ?
					default(short?) : reader.GetInt16(MonthDayColumnIndex),
				RelativeDayOffset = reader.IsDBNull(RelativeDayOffsetColumnIndex) ?
					default(short?) : reader.GetInt16(RelativeDayOffsetColumnIndex),
				AtStartUp = reader.GetBoolean(AtStartUpColumnIndex),
				StartupOffsetMinutes = reader.IsDBNull(StartupOffsetMinutesColumnIndex) ?
					default(int?) : reader.GetInt32(StartupOffsetMinutesColumnIndex),
				RandomizeOffsetMinutes = reader.IsDBNull(RandomizeOffsetMinutesColumnIndex) ?
					default(int?) : reader.GetInt32(RandomizeOffsetMinutesColumnIndex),
				RelativeDayAdditionalDays = reader.IsDBNull(RelativeDayAdditionalDaysColumnIndex) ?
					default(int?) : reader.GetInt32(RelativeDayAdditionalDaysColumnIndex)
			};
		}

		/// <summary>
		/// Validates <c>NOT NULL</c> fields for database.
		/// </summary>
		/// <returns>
		/// The array contains the names of null fields.
		/// </returns>
		protected override string[] ValidateNullFields()
		{
			var nullFields = new List<string>();

			if (_data.Id == null) nullFields.Add("id");
			if (_data.Name == null) nullFields.Add("name");
			if (_data.Version == null) nullFields.Add("version");
			if (_data.PolicyId == null) nullFields.Add("policyId");
			if (_data.Type == null) nullFields.Add("type");
			if (_data.IntervalType == null) nullFields.Add("intervalType");
			if (_data.AtStartUp == null) nullFields.Add("atStartUp");

			return nullFields.ToArray();
		}

		/// <summary>
		/// Converts the mutable part of this accessor to a structured SQL record
		/// which can be used to pass it as a table-valued parameter to SQL stored
		/// procedures.
		/// </summary>
		/// <remarks>
		/// This method does not mark the fields being worked on as sendable because
		/// fields come in multiple colleciton represented by single accessor and
		/// single accessor can send single type of collection at the same time.
		/// </remarks>
		/// <returns>
		/// The SQL record.
		/// </returns>
		internal SqlDataRecord ToSqlDataRecord()
		{
			var record = new SqlDataRecord(_metadata);
			record.SetGuid(IdColumnIndex, _data.Id.Value);
			record.SetString(NameColumnIndex, _data.Name);
			record.SetGuid(VersionColumnIndex, _data.Version.Value);
			record.SetGuid(PolicyIdColumnIndex, _data.PolicyId.Value);
			record.SetInt32(TypeColumnIndex, _data.Type.Value);
			record.SetInt32(IntervalTypeColumnIndex, _data.IntervalType.Value);
			if (_data.InitialStartTime.HasValue)
			{
				record.SetInt64(InitialStartTimeColumnIndex, _data.InitialStartTime.Value);
			}
			if (_data.Interval.HasValue)
			{
				record.SetInt32(IntervalColumnIndex, _data.Interval.Value);
			}
			if (_data.TimeOfDay.HasValue)
			{
				record.SetInt64(TimeOfDayColumnIndex, _data.TimeOfDay.Value);
			}
			if (_data.WeekdayMask.HasValue)
			{
				record.SetInt16(WeekdayMaskColumnIndex, _data.WeekdayMask.Value);
			}
			if (_data.MonthDay.HasValue)
			{
				record.SetInt16(MonthDayColumnIndex, _data.MonthDay.Value);
			}
			if (_data.RelativeDayOffset.HasValue)
			{
				record.SetInt16(RelativeDayOffsetColumnIndex, _data.RelativeDayOffset.Value);
			}
			record.SetBoolean(AtStartUpColumnIndex, _data.AtStartUp.Value);
			if (_data.StartupOffsetMinutes.HasValue)
			{
				record.SetInt32(StartupOffsetMinutesColumnIndex, _data.StartupOffsetMinutes.Value);
			}
			if (_data.RandomizeOffsetMinutes.HasValue)
			{
				record.SetInt32(RandomizeOffsetMinutesColumnIndex, _data.RandomizeOffsetMinutes.Value);
			}
			if (_data.RelativeDayAdditionalDays.HasValue)
			{
				record.SetInt32(RelativeDayAdditionalDaysColumnIndex, _data.RelativeDayAdditionalDays.Value);
			}
			return record;
		}

		#endregion

		#region Utility

		private static SqlMetaData[] _metadata = new SqlMetaData[]
		{
			new SqlMetaData("id", System.Data.SqlDbType.UniqueIdentifier),
			new SqlMetaData("name", System.Data.SqlDbType.NVarChar, 256),
			new SqlMetaData("version", System.Data.SqlDbType.UniqueIdentifier),
			new SqlMetaData("policyId", System.Data.SqlDbType.UniqueIdentifier),
			new SqlMetaData("type", System.Data.SqlDbType.Int),
			new SqlMetaData("intervalType", System.Data.SqlDbType.Int),
			new SqlMetaData("initialStartTime", System.Data.SqlDbType.BigInt),
			new SqlMetaData("interval", System.Data.SqlDbType.Int),
			new SqlMetaData("timeOfDay", System.Data.SqlDbType.BigInt),
			new SqlMetaData("weekdayMask", System.Data.SqlDbType.SmallInt),
			new SqlMetaData("monthDay", System.Data.SqlDbType.SmallInt),
			new SqlMetaData("relativeDayOffset", System.Data.SqlDbType.SmallInt),
			new SqlMetaData("atStartUp", System.Data.SqlDbType.Bit),
			new SqlMetaData("startupOffsetMinutes", System.Data.SqlDbType.Int),
			new SqlMetaData("randomizeOffsetMinutes", System.Data.SqlDbType.Int),
			new SqlMetaData("relativeDayAdditionalDays", System.Data.SqlDbType.Int),
		};
		#endregion

		#region Data Capsule

		internal struct DataCapsule
		{
			#region Fields

			internal System.Guid? Id;

			internal string Name;

			internal System.Guid? Version;

			internal System.Guid? PolicyId;

			internal int? Type;

			internal int? IntervalType;

			internal long? InitialStartTime;

			internal int? Interval;

			internal long? TimeOfDay;

			internal short? WeekdayMask;

			internal short? MonthDay;

			internal short? RelativeDayOffset;

			internal bool? AtStartUp;

			internal int? StartupOffsetMinutes;

			internal int? RandomizeOffsetMinutes;

			internal int? RelativeDayAdditionalDays;

			#endregion
		}

		#endregion

	}
}
