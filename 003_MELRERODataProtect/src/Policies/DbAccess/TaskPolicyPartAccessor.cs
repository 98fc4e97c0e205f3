namespace MELRERO.Data.Protect.Policies.DbAccess
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using Microsoft.SqlServer.Server;
		using System.CodeDom.Compiler;
	
	/// <summary>
	/// Data access layer for TaskPolicyPart.
	/// <para>For corresponding relational database table, refer to TaskPolicyPart doc.</para>
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class TaskPolicyPartAccessor : MELRERO.Data.DbAccessLayer.MutableAccessorBase
	{
		#region Data

		internal DataCapsule _data;

		#endregion

		#region Column Arithmetic

		private const int NumberOfColumns = 4;
		private const int PartIdColumnIndex = 0;
		private const int TaskIdColumnIndex = 1;
		private const int StepTypeColumnIndex = 2;
		private const int PolicyPartTypeColumnIndex = 3;

		#endregion

		#region Construction/Destruction
		
		public TaskPolicyPartAccessor()
		{
		}	
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the part unique identifier.
		/// </summary>
		/// <value>
		/// The part unique identifier.
		/// </value>
		internal Guid PartId
		{
			set { _data.PartId = value; }
			get { return (_data.PartId.Value); }
		}

		/// <summary>
		/// Gets or sets the task unique identifier.
		/// </summary>
		/// <value>
		/// The task unique identifier.
		/// </value>
		internal Guid TaskId
		{
			set { _data.TaskId = value; }
			get { return (_data.TaskId.Value); }
		}

		/// <summary>
		/// Gets or sets the type of the step.
		/// </summary>
		/// <value>
		/// The type of the step.
		/// </value>
		internal int? StepType
		{
			set { _data.StepType = value; }
			get { return (_data.StepType); }
		}

		/// <summary>
		/// Gets or sets the type of the policy part.
		/// </summary>
		/// <value>
		/// The type of the policy part.
		/// </value>
		internal byte PolicyPartType
		{
			set { _data.PolicyPartType = value; }
			get { return (_data.PolicyPartType.Value); }
		}

		#endregion Properties

		#region Method

		/// <inheritdoc/>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			_data = new DataCapsule
			{
				PartId = reader.GetGuid(PartIdColumnIndex),
				TaskId = reader.GetGuid(TaskIdColumnIndex),
				StepType = ( reader.IsDBNull(StepTypeColumnIndex) ?
					 default( int? ) : 
					 (int?)reader.GetInt32(StepTypeColumnIndex)),
				PolicyPartType = reader.GetByte(PolicyPartTypeColumnIndex)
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

			if (_data.PartId == null) nullFields.Add("partId");
			if (_data.TaskId == null) nullFields.Add("taskId");
			if (_data.PolicyPartType == null) nullFields.Add("policyPartType");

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
			record.SetGuid(PartIdColumnIndex, _data.PartId.Value);
			record.SetGuid(TaskIdColumnIndex, _data.TaskId.Value);
			if (_data.StepType.HasValue)
			{
				record.SetInt32(StepTypeColumnIndex, _data.StepType.Value);
			}
			record.SetByte(PolicyPartTypeColumnIndex, _data.PolicyPartType.Value);
			return record;
		}

		#endregion

		#region Utility

		private static SqlMetaData[] _metadata = new SqlMetaData[]
		{
			new SqlMetaData("partId", System.Data.SqlDbType.UniqueIdentifier),
			new SqlMetaData("taskId", System.Data.SqlDbType.UniqueIdentifier),
			new SqlMetaData("stepType", System.Data.SqlDbType.Int),
			new SqlMetaData("policyPartType", System.Data.SqlDbType.TinyInt),
		};
		#endregion

		#region Data Capsule

		internal struct DataCapsule
		{
			#region Fields

			internal System.Guid? PartId;

			internal System.Guid? TaskId;

			internal int? StepType;

			internal byte? PolicyPartType;

			#endregion
		}

		#endregion

	}
}
