/*
 * Wraps one database filter row as a value-like object saying whether a catalog entry of a given
 * filter type is included or excluded. New filters carry -1 as row and template id until
 * PrepareInsert stamps a template id, while loaded filters wrap the fetched row directly. Equality
 * uses only catalog id, type and inclusion, so a new filter equals a loaded one with the same
 * values.
 */
using System;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Scans
{
	[System.Diagnostics.DebuggerDisplay( "{FilterType}, {CatalogId}, {IsIncluded}" )]
	public sealed class ProductHierarchyFilter : IEquatable<ProductHierarchyFilter>
    {
	    private readonly PatchProductFilterAccessor _accessor;

		public ProductHierarchyFilter( int catalogId, ProductFilterType type, bool isIncluded )
			: this( new PatchProductFilterAccessor { Id = -1, ScanTemplateId = -1 } )
	    {
		    _accessor.CatalogId = catalogId;
		    _accessor.Type = (byte)type;
		    _accessor.IsIncluded = isIncluded;
	    }

		private ProductHierarchyFilter( PatchProductFilterAccessor accessor )
	    {
		    _accessor = accessor;
	    }

	    public int CatalogId => _accessor.CatalogId;
	    public ProductFilterType FilterType => (ProductFilterType)_accessor.Type;
		public bool IsIncluded => _accessor.IsIncluded;
	    public int PatchScanTemplateId => _accessor.ScanTemplateId;

		public override bool Equals( object obj )
		{
			return Equals( obj as ProductHierarchyFilter );
		}

		public override int GetHashCode()
		{
			// XOR of the same three fields that Equals compares keeps equal filters on equal
			// hashes.
			return _accessor.CatalogId.GetHashCode() ^ _accessor.Type.GetHashCode() ^ _accessor.IsIncluded.GetHashCode();
		}

		public bool Equals( ProductHierarchyFilter other )
		{
			return ReferenceEquals( this, other ) || other != null &&
				   _accessor.CatalogId == other._accessor.CatalogId &&
				   _accessor.Type == other._accessor.Type &&
				   _accessor.IsIncluded == other._accessor.IsIncluded;
		}

		internal static ProductHierarchyFilter Bind( PatchProductFilterAccessor accessor )
	    {
		    return new ProductHierarchyFilter( accessor );
	    }

		internal PatchProductFilterAccessor PrepareInsert( int scanTemplateId )
	    {
		    _accessor.ScanTemplateId = scanTemplateId;
		    // Returns the same accessor, not a copy, so this filter's PatchScanTemplateId changes
		    // too.
		    return _accessor;
	    }
    }
}
