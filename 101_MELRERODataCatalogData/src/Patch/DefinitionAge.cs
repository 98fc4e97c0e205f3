namespace MELRERO.Data.CatalogData.Patch
{
	using System;

	using MELRERO.Data.CatalogData.Patch.DbAccess;

	/// <summary>
	/// Encapsulates the age of the definitions of a catalog.
	/// </summary>
	public sealed class DefinitionAge
	{
		private readonly DefinitionAgeAccessor _accessor;

		private DefinitionAge(DefinitionAgeAccessor accessor)
		{
			_accessor = accessor;
		}

		/// <summary>
		/// Gets the date/time stamp of the CVE model from which this model was last built.
		/// </summary>
		public DateTime Cve => _accessor.CveLastRevisedOn;

		/// <summary>
		/// Gets the time stamp of the last update to the Linux notification data.
		/// </summary>
		public DateTime LinuxNotification => _accessor.LinuxNotificationLastUpdatedOn;

		public DateTime LinuxPatch => _accessor.LinuxPatchLastUpdatedOn;

		public DateTime LinuxPlatform => _accessor.LinuxPlatformLastUpdatedOn;

		/// <summary>
		/// Gets the date/time stamp of the product patch from which this model was last built.
		/// </summary>
		public DateTime PatchProduct => _accessor.PatchProductLastRevisedOn;

		/// <summary>
		/// Gets the date/time stamp of the product and product level models from which this model was last built.
		/// </summary>
		public DateTime ProductLevel => _accessor.ProductLevelLastRevisedOn;

		internal static DefinitionAge Bind(DefinitionAgeAccessor accessor)
		{
			// A missing accessor gives a null age, and FromCatalogModel rejects a null age.
			return accessor != null ? new DefinitionAge(accessor) : null;
		}
	}
}
