/*
 * Models a software title whose identity is its name, display version and publisher, compared
 * case-insensitively. It wraps an accessor that also carries the product code, MSI version number
 * and database id. BulkMergeAsync sends a batch of titles to the persist manager. It then copies
 * each returned id back into the matching title's accessor, found by rebuilding the same key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.Software.DbAccess;

namespace MELRERO.Data.Protect.AssetInventory.Software
{
	public sealed class SoftwareTitle : IEquatable<SoftwareTitle>, IKeyedType<SoftwareTitleUniqueKey>
	{
		public SoftwareTitle( string productCode )
		{
			Argument.NotNullOrEmpty( productCode, "productCode" );

			// Id -1 marks a title that has no database id yet; BulkMergeAsync is what writes the
			// real id into this accessor.
			_accessor = new SoftwareTitleAccessor
			{
				Id = -1,
				ProductCode = productCode,
			};
		}

		internal SoftwareTitle( SoftwareTitleAccessor accessor )
		{
			_accessor = accessor;
		}

		public string DisplayVersion
		{
			get { return _accessor.DisplayVersion; }
			set { _accessor.DisplayVersion = value; }
		}

		public int Id
		{
			get { return _accessor.Id; }
		}

		/// <summary>
		/// Publisher is not required: a title with a product code, name and display version counts
		/// as complete even if its publisher is null.
		/// </summary>
		public bool IsCompleteDefinition
		{
			get
			{
				return !String.IsNullOrEmpty( _accessor.ProductCode ) &&
					!String.IsNullOrEmpty( _accessor.Name ) &&
					!String.IsNullOrEmpty( _accessor.DisplayVersion );
			}
		}

		public int? MsiVersionNumber
		{
			get { return _accessor.MsiVersionNumber; }
			set { _accessor.MsiVersionNumber = value; }
		}

		public string Name
		{
			get { return _accessor.Name; }
			set { _accessor.Name = value; }
		}

		public string ProductCode
		{
			get { return _accessor.ProductCode; }
		}

		public string Publisher
		{
			get { return _accessor.Publisher; }
			set { _accessor.Publisher = value; }
		}

		public override Boolean Equals( Object obj )
		{
			return Equals( obj as SoftwareTitle );
		}

		public override int GetHashCode()
		{
			// Hashing and equality both go through UniqueId. Two titles with the same name,
			// version and publisher, differing only in case or product code, are therefore equal.
			return UniqueId.GetHashCode();
		}

		public bool Equals( SoftwareTitle other )
		{
			if( other == null ) return false;
			if( Object.ReferenceEquals( this, other ) ) return true;

			return UniqueId.Equals( other.UniqueId );
		}

		public SoftwareTitleUniqueKey UniqueId
		{
			// The key is built on first access and cached, so later changes to Name,
			// DisplayVersion or Publisher do not change equality or hash. A title made from a
			// product code alone throws here until Name and DisplayVersion are set.
			get { return _key ?? (_key = new SoftwareTitleUniqueKey( _accessor.Name, _accessor.DisplayVersion, _accessor.Publisher )); }
		}

		internal static async Task BulkMergeAsync( Connection connection, IEnumerable<SoftwareTitle> titles, CancellationToken cancellationToken )
		{
			// ToDictionary throws ArgumentException when two titles share a key. For example,
			// "App"/"1.0"/"X" and "app"/"1.0"/"x" collide, since the key compares
			// case-insensitively.
			var accessorMap = titles.ToDictionary( ( title ) => title.UniqueId, ( title ) => title._accessor );

			var persist = new SoftwareTitlePersistManager( connection );
			var returnedAccessors = await persist.BulkMergeAsync( accessorMap.Values, cancellationToken ).ConfigureAwait( false );

			foreach( var resultAccessor in returnedAccessors )
			{
				// The key is rebuilt from the returned row. A row whose name, version and
				// publisher match no sent title makes the indexer throw KeyNotFoundException; a
				// difference only in case still matches.
				var key = new SoftwareTitleUniqueKey( resultAccessor.Name, resultAccessor.DisplayVersion, resultAccessor.Publisher );
				// The id is written into the same accessor the title wraps, so the caller's
				// SoftwareTitle.Id shows the new value.
				accessorMap[key]._data.Id = resultAccessor.Id;
			}
		}

		private readonly SoftwareTitleAccessor _accessor;
		private SoftwareTitleUniqueKey _key;
	}

	public sealed class SoftwareTitleUniqueKey : IEquatable<SoftwareTitleUniqueKey>
	{
		private readonly string _displayVersion;
		private readonly string _name;
		private readonly string _publisher;

		public SoftwareTitleUniqueKey( string name, string displayVersion, string publisher )
		{
			// Publisher is not checked and may be null or empty.
			Argument.NotNullOrEmpty( name, "name" );
			Argument.NotNullOrEmpty( displayVersion, "displayVersion" );

			_name = name;
			_displayVersion = displayVersion;
			_publisher = publisher;
		}

		public override Boolean Equals( Object obj )
		{
			return Equals( obj as SoftwareTitleUniqueKey );
		}

		public override int GetHashCode()
		{
			// A null publisher hashes to 0; Equals treats two null publishers as equal but null
			// and an empty string as different.
			int pubHash = _publisher != null
				? StringComparer.OrdinalIgnoreCase.GetHashCode( _publisher )
				: 0;

			// XOR lets values that swap places collide. Name "A" with version "B" hashes the same
			// as name "B" with version "A", and Equals tells them apart.
			return StringComparer.OrdinalIgnoreCase.GetHashCode( _name ) ^
				StringComparer.OrdinalIgnoreCase.GetHashCode( _displayVersion ) ^
				pubHash;
		}

		public bool Equals( SoftwareTitleUniqueKey other )
		{
			if( other == null ) return false;
			if( Object.ReferenceEquals( this, other ) ) return true;

			return String.Equals( _name, other._name, StringComparison.OrdinalIgnoreCase ) &&
				String.Equals( _displayVersion, other._displayVersion, StringComparison.OrdinalIgnoreCase ) &&
				String.Equals( _publisher, other._publisher, StringComparison.OrdinalIgnoreCase );
		}
	}
}
