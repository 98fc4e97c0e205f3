namespace MELRERO.Data.CatalogData.Patch
{
	using System;

	/// <summary>
	/// Encapsulates catalog version information.
	/// </summary>
	public sealed class CatalogVersion
	{
		private readonly Version _redHatXmlVersion;

		private readonly Version _centOSXmlVersion;

		private readonly Version _windowsXmlVersion;

		/// <summary>
		/// Each of the three versions is stored exactly as passed in, with no null check.
		/// </summary>
		internal CatalogVersion(Version windowsXmlVersion, Version redHatXmlVersion, Version centOSXmlVersion)
		{
			_windowsXmlVersion = windowsXmlVersion;
			_redHatXmlVersion = redHatXmlVersion;
			_centOSXmlVersion = centOSXmlVersion;
		}

		/// <summary>
		/// Gets the Red Hat XML version.
		/// </summary>
		public Version RedHatXmlVersion => _redHatXmlVersion;

		/// <summary>
		/// Gets the CentOS XML version.
		/// </summary>
		public Version CentOSXmlVersion => _centOSXmlVersion;

		/// <summary>
		/// Gets the Windows XML version.
		/// </summary>
		public Version WindowsXmlVersion => _windowsXmlVersion;
	}
}
