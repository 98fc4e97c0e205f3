using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Data.Protect.SmartFilters
{
	/// <summary>
	/// A group of filters used to search for items
	/// </summary>
	[DebuggerDisplay("Name = {Name}")]
	public sealed class SmartFilterGroup : IEquatable<SmartFilterGroup>
	{
		/// <summary>
		/// Wraps the generated row accessor; Id, Name, ReadOnly, MatchType and FilterGroupType all
		/// read and write through it, so its modified-field flags decide what an update sends.
		/// </summary>
		private readonly Protect.SmartFilters.DbAccess.SmartFilterGroupAccessor _accessor;
		private readonly List<ISmartFilterRule> _filters;
		/// <summary>
		/// Rules removed from the group stay here until UpdateAsync or RemoveAsync deletes their
		/// rows; only entries with a positive Id reach the database.
		/// </summary>
		private readonly List<ISmartFilterRule> _filtersToDelete;

		private bool _default;

		/// <summary>
		/// Initializes a new instance of the <see cref="SmartFilterGroup"/> class.
		/// </summary>
		/// <param name="groupType">
		/// The type of Filter Smart Group
		/// </param>
		public SmartFilterGroup(GroupType groupType)
		{
			// Id -1 marks a group not yet stored, and UpdateAsync inserts it when Id is below
			// zero. Each field is set here because the accessor getters read nullable values with
			// .Value and would throw if left unset.
			_accessor = new Protect.SmartFilters.DbAccess.SmartFilterGroupAccessor
			{
				Id = -1,
				MatchType = (int)MatchStyle.Any,
				Name = string.Empty,
				ReadOnly = false
			};
			FilterGroupType = groupType;
			_filters = new List<ISmartFilterRule>();
			_filtersToDelete = new List<ISmartFilterRule>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SmartFilterGroup"/> class.
		/// </summary>
		/// <param name="groupType">The type of Filter Smart Group</param>
		/// <param name="isReadOnly">Is the filter group read only</param>
		public SmartFilterGroup(GroupType groupType, bool isReadOnly)
			: this(groupType)
		{
			IsReadOnly = isReadOnly;
			// The chained constructor has already set the type, so this second assignment only
			// marks the field modified again.
			FilterGroupType = groupType;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SmartFilterGroup"/> class.
		/// </summary>
		/// <param name="groupType">The type of Filter Smart Group</param>
		/// <param name="name">Filter group name</param>
		/// <param name="isReadOnly">Is the filter group read only</param>
		/// <param name="matchType">The match type style of the filter</param>
		public SmartFilterGroup(
			GroupType groupType,
			[Localizable(true)] String name,
			bool isReadOnly,
			MatchStyle matchType)
			: this(groupType, isReadOnly)
		{
			Name = name;
			MatchType = matchType;
		}

		/// <summary>
		/// Used when loading from the database. The accessor comes from a reader, so every field is
		/// already filled.
		/// </summary>
		internal SmartFilterGroup(Protect.SmartFilters.DbAccess.SmartFilterGroupAccessor accessor)
		{
			_accessor = accessor;
			_filters = new List<ISmartFilterRule>();
			_filtersToDelete = new List<ISmartFilterRule>();
		}

		internal Protect.SmartFilters.DbAccess.SmartFilterGroupAccessor Accessor
		{ get { return _accessor; } }

		/// <summary>
		/// Gets or sets a value indicating whether this is the default Smart Filter Group.
		/// </summary>
		/// <value>The default property.</value>
		public bool Default
		{
			get { return _default; }
			set { _default = value; }
		}

		/// <summary>
		/// Gets or sets the type of filter group.
		/// </summary>
		/// <value>The filter group type</value>
		public GroupType FilterGroupType
		{
			// A stored value that is not a known type reads back as GroupType.None rather than
			// throwing.
			get { return MapGroupType(_accessor.FilterGroupType); }
			set { _accessor.FilterGroupType = (int)value; }
		}

		/// <summary>
		/// Gets all of the filter rules.
		/// </summary>
		/// <value>All filter rules.</value>
		public IReadOnlyList<ISmartFilterRule> Filters
		{
			get { return _filters; }
		}

		internal IReadOnlyList<ISmartFilterRule> FiltersToDelete
		{
			get { return _filtersToDelete; }
		}

		/// <summary>
		/// Gets the identifier of this Smart Filter Group.
		/// </summary>
		/// <value>The identifier.</value>
		public int Id
		{
			get { return _accessor.Id; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is empty or does it have filters.
		/// </summary>
		public Boolean IsEmpty
		{
			get { return _filters.Count == 0; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [read only].
		/// </summary>
		/// <value>True if this is a persisted Smart Filter Group that can't be deleted.</value>
		public Boolean IsReadOnly
		{
			get { return _accessor.ReadOnly; }
			set { _accessor.ReadOnly = value; }
		}

		/// <summary>
		/// Gets or sets the match style needed against a filter rule.
		/// </summary>
		/// <value>The match style.</value>
		public MatchStyle MatchType
		{
			// An unknown stored value reads back as MatchStyle.None.
			get { return MapMatchStyle(_accessor.MatchType); }
			set { _accessor.MatchType = (int)value; }
		}

		/// <summary>
		/// Gets or sets the smart filter name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name
		{
			get { return _accessor.Name; }
			set { _accessor.Name = value; }
		}

		/// <summary>
		/// Adds a filter.
		/// </summary>
		/// <param name="smartFilterRule">Filter to add.</param>
		public SmartFilterGroup AddFilter(ISmartFilterRule smartFilterRule)
		{
			Argument.NotNull(smartFilterRule, "smartFilterRule");

			_filters.Add(smartFilterRule);
			return this;
		}

		/// <summary>
		/// Adds the filters.
		/// </summary>
		/// <param name="smartFilterRules">The smart filter rules.</param>
		public void AddFilters(IEnumerable<ISmartFilterRule> smartFilterRules)
		{
			Argument.NotNull(smartFilterRules, "smartFilterRules");

			_filters.AddRange(smartFilterRules);
		}

		/// <summary>
		/// Makes a copy of this smart filter group
		/// </summary>
		/// <param name="newName">The name.</param>
		public SmartFilterGroup Copy(String newName)
		{
			Argument.NotNullOrEmpty(newName, "newName");

			// The copy starts with Id -1, so saving it inserts a new group and new rules instead
			// of overwriting this one. It is also never read-only, whatever the source is.
			SmartFilterGroup newGroup = new SmartFilterGroup(FilterGroupType) { Name = newName };
			// The rules are cloned so the copy gets rule objects with Id -1. Sharing them would
			// make UpdateAsync move the existing rows to the new group.
			newGroup.SetFilters(Filters.Select(filter => filter.Clone()).ToArray());
			newGroup.MatchType = MatchType;
			return newGroup;
		}

		/// <summary>
		/// Deletes all filters for this smart filter group.
		/// </summary>
		public void DeleteAllFilters()
		{
			// A read-only group keeps its rules, and nothing is queued for deletion.
			if (IsReadOnly)
			{
				return;
			}

			// The current rules are queued so their rows can be deleted on the next save. Calling
			// this twice does not queue anything twice, because the list is cleared below.
			_filtersToDelete.AddRange(_filters);

			_filters.Clear();
		}

		/// <summary>
		/// Maps the integer value to a match style.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>The matching <see cref="MatchStyle"/>.</returns>
		public static MatchStyle MapMatchStyle(int type)
		{
			switch (type)
			{
				case (int)MatchStyle.Any:
				{
					return MatchStyle.Any;
				}
				case (int)MatchStyle.All:
				{
					return MatchStyle.All;
				}
			}

			return MatchStyle.None;
		}

		/// <summary>
		/// Sets the filters used for this <see cref="SmartFilterGroup"/>. This overrides any existing filters (if present).
		/// </summary>
		/// <param name="filters">The filters.</param>
		public void SetFilters(IEnumerable<ISmartFilterRule> filters)
		{
			Argument.NotNull(filters, "filters");

			// On a read-only group the old rules are not cleared, so the new ones are appended to
			// them.
			DeleteAllFilters();
			_filters.AddRange(filters);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override Boolean Equals(Object obj)
		{
			return Equals(obj as SmartFilterGroup);
		}

		/// <summary>
		/// Gets the hashcode for a filter group.
		/// </summary>
		/// <returns>A hashcode for the filter group.</returns>
		public override int GetHashCode()
		{
			// Stays in line with Equals, which compares only Id. Every unsaved group has Id -1, so
			// all unsaved groups are equal to each other and hash alike.
			return Id.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="SmartFilterGroup" />, is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="SmartFilterGroup" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="SmartFilterGroup" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public Boolean Equals(SmartFilterGroup other)
		{
			if (other == null)
			{
				return false;
			}

			if (other == this)
			{
				return true;
			}

			return other.Id == Id;
		}

		internal void ClearFiltersToDelete()
		{
			_filtersToDelete.Clear();
		}

		internal static GroupType MapGroupType(int groupType)
		{
			switch (groupType)
			{
				case (int)GroupType.Patch:
					{
						return GroupType.Patch;
					}
				case (int)GroupType.Machine:
					{
						return GroupType.Machine;
					}
				case (int)GroupType.Scripts:
					{
						return GroupType.Scripts;
					}
				case (int)GroupType.EventHistory:
					{
						return GroupType.EventHistory;
					}
			}

			return GroupType.None;
		}
	}
}
