/*
 * A read-only view of one software asset row, with every property passed straight through to the
 * wrapped accessor. Bind turns a sequence of accessors into an array of these views.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.Software.DbAccess;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Data.Protect.AssetInventory.Software
{
	public sealed class SoftwareAsset
	{
		private readonly SoftwareAssetAccessor _accessor;

		/// <summary>
		/// The accessor reference is kept as is, so later changes to that accessor show through
		/// these properties.
		/// </summary>
		internal SoftwareAsset( SoftwareAssetAccessor accessor )
		{
			_accessor = accessor;
		}

		public string DisplayVersion
		{
			get { return _accessor.DisplayVersion; }
		}

		public int Id
		{
			get { return _accessor.Id; }
		}

		public DateTime? InstallDate
		{
			get { return _accessor.InstallDate; }
		}

		public int? LanguageId
		{
			get { return _accessor.LanguageId; }
		}

		public string MachineName
		{
			get { return _accessor.MachineName; }
		}

		public string Name
		{
			get { return _accessor.Name; }
		}

		public string Publisher
		{
			get { return _accessor.Publisher; }
		}

		internal static SoftwareAsset[] Bind( IEnumerable<SoftwareAssetAccessor> accessors )
		{
			// ToArray enumerates at once, so the caller gets a fixed array rather than a deferred
			// query; a null sequence makes Select throw ArgumentNullException.
			return accessors.Select( ( accessor ) => new SoftwareAsset( accessor ) ).ToArray();
		}
	}
}
