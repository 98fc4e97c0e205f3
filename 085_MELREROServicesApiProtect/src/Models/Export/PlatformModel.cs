/*
 * Immutable export of a machine's platform. FromDto casts the engine Platform's architecture and
 * OS type into the Architecture and OSType enums by underlying value. It copies the distribution
 * and PlatformVersion, which is exposed as Version. Both enums are written to JSON by name through
 * StringEnumConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Engines;
using PlatformDto = MELRERO.Engines.ResultEntities.Platform;

namespace MELRERO.Services.Api.Protect.Models.Export
{
	public sealed class PlatformModel
	{
		readonly Architecture _architecture;
		readonly string _distribution;
		readonly OSType _type;
		readonly string _version;

		/// <summary>
		/// The last parameter is stored in _version and is exposed as Version.
		/// </summary>
		internal PlatformModel(Architecture architecture,
			string distribution,
			OSType type,
			string platformVersion)
		{
			_architecture = architecture;
			_distribution = distribution;
			_type = type;
			_version = platformVersion;
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public Architecture Architecture
		{
			get { return _architecture; }
		}

		public string Distribution
		{
			get { return _distribution; }
		}

		[JsonConverter(typeof(StringEnumConverter))]
		public OSType OSType
		{
			get { return _type; }
		}

		public string Version
		{
			get { return _version; }
		}

		internal static PlatformModel FromDto(PlatformDto platform)
		{
			return new PlatformModel(
				(Architecture)platform.Architecture,
				platform.Distribution,
				(OSType)platform.OSType,
				platform.PlatformVersion);
		}
	}
}
