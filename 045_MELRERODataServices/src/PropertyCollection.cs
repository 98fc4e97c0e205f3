using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Services.DbAccess;

namespace MELRERO.Data.Services
{
	/// <summary>
	/// A collection of properties.
	/// </summary>
	public sealed class PropertyCollection : IEnumerable<KeyValuePair<string, object>>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyCollection"/> class.
		/// </summary>
		/// <param name="groupId">
		/// The group identifier.
		/// </param>
		/// <param name="collectionId">
		/// The identifier of this collection.
		/// </param>
		public PropertyCollection(Guid groupId, Guid collectionId)
			: this(groupId, collectionId, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyCollection"/> class.
		/// </summary>
		/// <param name="groupId">
		/// The group identifier.
		/// </param>
		/// <param name="collectionId">
		/// The identifier of this collection.
		/// </param>
		/// <param name="properties">
		/// The <see cref="PropertyBag"/> instance to be used by this collection.
		/// </param>
		public PropertyCollection(Guid groupId, Guid collectionId, PropertyBag properties)
		{
			_groupId = groupId;
			_collectionId = collectionId;
			// A null bag is replaced with an empty one, so Properties is never null.
			_properties = properties ?? new PropertyBag();
		}

		private PropertyCollection(IEnumerable<PropertyCollectionAccessor> accessors)
		{
			// Needs at least one accessor; Bind checks this. Group and collection IDs come from
			// the first row only.
			PropertyCollectionAccessor first = accessors.First();
			_groupId = first.GroupId;
			_collectionId = first.CollectionId;
			_properties = new PropertyBag();
			// AddOrUpdate lets a repeated name take the value of the later row.
			foreach (PropertyCollectionAccessor acc in accessors)
				_properties.AddOrUpdate(acc.Name, acc.Value);
		}

		#region Properties

		/// <summary>
		/// Gets the group identifier of this collection.
		/// </summary>
		/// <value>
		/// The group identifier of this collection.
		/// </value>
		public Guid GroupId
		{
			get { return _groupId; }
		}

		/// <summary>
		/// Gets the unique identifier of this collection.
		/// </summary>
		/// <value>
		/// The identifier of this collection.
		/// </value>
		public Guid CollectionId
		{
			get { return _collectionId; }
		}

		/// <summary>
		/// Gets the <see cref="PropertyBag"/> instance.
		/// </summary>
		/// <value>
		/// The <see cref="PropertyBag"/> instance.
		/// </value>
		public PropertyBag Properties
		{
			get { return _properties; }
		}

		#endregion

		#region IEnumerable implementation

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
		{
			return _properties.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _properties.GetEnumerator();
		}

        #endregion

        #region Instance fields

        private readonly Guid _groupId;
        private readonly Guid _collectionId;
        private readonly PropertyBag _properties;
        
        #endregion

		internal static PropertyCollection Bind(IEnumerable<PropertyCollectionAccessor> accessors)
		{
			// Null or empty input gives null instead of an empty collection.
			if (accessors == null || !accessors.Any())
				return null;
			return new PropertyCollection(accessors);
		}
	}
}
