using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies.ApplicationControl.DbAccess;

namespace MELRERO.Data.Protect.Policies.ApplicationControl
{
	/// <summary>
	/// The Application Control configuration.
	/// </summary>
	public sealed class ACConfiguration
	{
		private readonly ACConfigurationAccessor _accessor;

		/// <summary>
		/// Max length of <see cref="Name" /> in characters.
		/// </summary>
		public const int MaxNameLength = 255;

		/// <summary>
		/// Initializes a new instance of the <see cref="ACConfiguration"/> class.
		/// </summary>
		/// <param name="name">The name for configuration.</param>
		/// <param name="schemaVersion">Version of the PCL schema supported by this configuration.</param>
		public ACConfiguration(string name, Version schemaVersion)
		{
			Argument.NotNull(name, "name");
			Argument.NotNull(schemaVersion, "schemaVersion");
			// The Uid is generated here, once per new configuration, while Id stays -1 until
			// storage assigns one; schemaVersion is checked for null but not kept on the accessor.
			_accessor = new ACConfigurationAccessor
			{
				Id = -1,
				Uid = Guid.NewGuid(),
				Name = name
			};
		}

		/// <summary>
		/// Shares the given accessor rather than copying it, so edits to Name change the loaded
		/// accessor itself.
		/// </summary>
		internal ACConfiguration(ACConfigurationAccessor accessor)
		{
			_accessor = accessor;
		}

		internal ACConfigurationAccessor Accessor
		{
			get { return _accessor; }
		}

		/// <summary>
		/// Gets the identifier of the configuration.
		/// </summary>
		public int Id
		{
			get { return _accessor.Id; }
		}

		/// <summary>
		/// Gets or sets the name of the configuration.
		/// </summary>
		public string Name
		{
			get { return _accessor.Name; }
			set { _accessor.Name = value; }
		}

		/// <summary>
		/// Gets or sets the desired specific version of the Application 
		/// Control configuration.
		/// </summary>
		public ACConfigurationVersion SpecificVersion { get; set; }

		/// <summary>
		/// Gets the unique identifier of configuration.
		/// </summary>
		public Guid Uid
		{
			get { return _accessor.Uid; }
		}

		internal static ACConfiguration Bind(ACConfigurationAccessor accessor)
		{
			// Null passes through so that a missing row binds to null.
			if (ReferenceEquals(accessor, null)) return null;
			return new ACConfiguration(accessor);
		}

		internal static ACConfiguration[] Bind(IEnumerable<ACConfigurationAccessor> accessors)
		{
			// Null elements are not filtered, and SpecificVersion is left unset on every bound
			// configuration.
			return
				accessors.Select((accessor) => { return new ACConfiguration(accessor); }).ToArray();
		}
	}
}
