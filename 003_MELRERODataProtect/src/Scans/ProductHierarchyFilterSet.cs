/*
 * Holds a scan template's product filters as a set without duplicates and tracks whether it has
 * changed since loading. Bind builds it from database rows, the public constructor starts it
 * empty, and Copy produces a duplicate already marked changed. Every filter passed in must belong
 * to one template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Scans
{
	public sealed class ProductHierarchyFilterSet
    {
	    private readonly HashSet<ProductHierarchyFilter> _filters;
	    private readonly int _patchScanTemplateId;
	    private bool _isDirty;

	    public ProductHierarchyFilterSet() : this( Array.Empty<ProductHierarchyFilter>() ) { }

		private ProductHierarchyFilterSet( IReadOnlyList<ProductHierarchyFilter> filters )
	    {
		    if( filters.Count > 0 )
		    {
			    _patchScanTemplateId = filters[ 0 ].PatchScanTemplateId;

			    // Mixed template ids, such as 3 and 4, throw ArgumentException, while an empty
			    // list gets -1 instead.
			    if( filters.FirstOrDefault( filter => filter.PatchScanTemplateId != _patchScanTemplateId ) != null )
			    {
				    throw new ArgumentException( Resources.InvalidFilterAssociation );
			    }
		    }
		    else
		    {
			    _patchScanTemplateId = -1;
		    }

		    _filters = new HashSet<ProductHierarchyFilter>( filters );
	    }

	    public IReadOnlyCollection<ProductHierarchyFilter> Filters => _filters;
	    internal bool IsDirty => _isDirty;
	    public int PatchScanTemplateId => _patchScanTemplateId;

		public void Add( ProductHierarchyFilter filter )
	    {
		    // Adding a filter equal to one already held changes nothing but still marks the set
		    // dirty, and PatchScanTemplateId is not updated.
		    _filters.Add( filter );
		    _isDirty = true;
	    }

	    public void Clear()
	    {
		    _filters.Clear();
		    _isDirty = true;
	    }

	    internal static ProductHierarchyFilterSet Bind( IList<PatchProductFilterAccessor> accessors )
	    {
		    return new ProductHierarchyFilterSet( accessors.Select( ProductHierarchyFilter.Bind ).ToArray() );
	    }
	    internal ProductHierarchyFilterSet Copy()
	    {
		    return new ProductHierarchyFilterSet( _filters.ToArray() ) { _isDirty = true };
	    }
    }
}
