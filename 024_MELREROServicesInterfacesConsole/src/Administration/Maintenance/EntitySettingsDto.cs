/*
 * Retention rule for one kind of data: a day limit and a count limit, each with its own enable
 * flag, copied field by field from EntitySettings and back into it.
 */
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Interfaces.Console.Administration.Maintenance
{
	[DataContract(Name = "EntitySettings", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance")]
	public sealed class EntitySettingsDto
	{
		#region Data Members

		/// <summary>
		/// The day limit and the count limit are independent pairs, and this DTO carries both
		/// values even when the flag for a pair is off.
		/// </summary>
		private int _daysToKeep;
		private bool _daysToKeepEnabled;
		private int _entitiesToKeep;
		private bool _entitiesToKeepEnabled;

		#endregion

		#region Properties

		[DataMember]
		public int DaysToKeep
		{
			get { return _daysToKeep; }
			set { _daysToKeep = value; }
		}

		[DataMember]
		public bool DaysToKeepEnabled
		{
			get { return _daysToKeepEnabled; }
			set { _daysToKeepEnabled = value; }
		}

		[DataMember]
		public int EntitiesToKeep
		{
			get { return _entitiesToKeep; }
			set { _entitiesToKeep = value; }
		}

		[DataMember]
		public bool EntitiesToKeepEnabled
		{
			get { return _entitiesToKeepEnabled; }
			set { _entitiesToKeepEnabled = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="EntitySettingsDto"/> class.
		/// </summary>
		internal EntitySettingsDto(EntitySettings settings)
		{
			_daysToKeep = settings.DaysToKeep;
			_daysToKeepEnabled = settings.DaysToKeepEnabled;
			_entitiesToKeep = settings.EntitiesToKeep;
			_entitiesToKeepEnabled = settings.EntitiesToKeepEnabled;
		}

		/// <summary>
		/// Writes all four values onto the given object in place, flags included, without checking
		/// them; an enabled limit of 0 is passed on unchanged.
		/// </summary>
		internal void ToSettings(EntitySettings settings)
		{
			settings.DaysToKeep = _daysToKeep;
			settings.DaysToKeepEnabled = _daysToKeepEnabled;
			settings.EntitiesToKeep = _entitiesToKeep;
			settings.EntitiesToKeepEnabled = _entitiesToKeepEnabled;
		}

		#endregion
	}
}
