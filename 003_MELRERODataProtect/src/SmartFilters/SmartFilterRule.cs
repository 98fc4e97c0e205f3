using System;
using System.ComponentModel;
using MELRERO.Core;

namespace MELRERO.Data.Protect.SmartFilters
{
	/// <summary>
	/// A filter rule used to search for items based on a field, operator, and text/value.
	/// </summary>
	public sealed class SmartFilterRule : IEquatable<SmartFilterRule>, ISmartFilterRule
	{
		/// <summary>
		/// All rule values live in the generated accessor, whose per-column modified flags let
		/// UpdateAsync skip rules that have not changed.
		/// </summary>
		private readonly Protect.SmartFilters.DbAccess.SmartFilterRuleAccessor _accessor;

		/// <summary>
		/// Initializes a new instance of the <see cref="SmartFilterRule"/> class.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <param name="searchOperator">The search operator.</param>
		/// <param name="searchText">The search text.</param>
		public SmartFilterRule(String field, SearchOperator searchOperator, String searchText)
		{
			_accessor = new DbAccess.SmartFilterRuleAccessor();
			// Id -1 marks a rule not yet stored; UpdateAsync inserts any rule whose Id is below
			// zero.
			Id = -1;
			Field = field;
			SearchOperator = searchOperator;
			SearchText = searchText;
		}

		/// <summary>
		/// Used when loading stored rules, so Id and SmartFilterId come from the database row.
		/// </summary>
		internal SmartFilterRule(Protect.SmartFilters.DbAccess.SmartFilterRuleAccessor accessor)
		{
			_accessor = accessor;
		}

		internal Protect.SmartFilters.DbAccess.SmartFilterRuleAccessor Accessor
		{ get { return _accessor; } }

		/// <summary>
		/// Name of the database field to check.
		/// </summary>
		/// <value>The database field.</value>
		[Localizable(false)]
		public string Field
		{
			get
			{
				return _accessor.Field;
			}

			set
			{
				_accessor.Field = value;
			}
		}

		/// <summary>
		/// Gets or sets the identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public int Id
		{
			get
			{
				return _accessor.Id;
			}

			set
			{
				_accessor.Id = value;
			}
		}

		/// <summary>
		/// The search operator used.
		/// </summary>
		public SearchOperator SearchOperator
		{
			get
			{
				// The stored integer is cast without a range check, so an unknown value becomes an
				// undefined SearchOperator.
				return (SearchOperator)_accessor.SearchOperator;
			}

			set
			{
				_accessor.SearchOperator = (int)value;
			}
		}

		/// <summary>
		/// The value or text being checked against.
		/// </summary>
		/// <value>The search text.</value>
		public string SearchText
		{
			get
			{
				return _accessor.SearchText;
			}

			set
			{
				_accessor.SearchText = value;
			}
		}

		/// <summary>
		/// Gets or sets the smart filter identifier.
		/// </summary>
		/// <value>The smart filter identifier.</value>
		public int SmartFilterId
		{
			get
			{
				return _accessor.SmartFilterId;
			}

			// Only the repository sets this, pointing each rule at its group's Id just before
			// saving.
			internal set
			{
				_accessor.SmartFilterId = value;
			}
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
			return Equals(obj as SmartFilterRule);
		}

		/// <summary>
		/// Gets the hashcode for a filter rule.
		/// </summary>
		/// <returns>A hashcode for the filter rule.</returns>
		public override int GetHashCode()
		{
			// Whitespace-only search text is left out of the hash. Field case still changes the
			// hash, while Equals ignores case.
			int hashcode = SearchOperator.GetHashCode() ^ Field.GetHashCode();

			if (!String.IsNullOrWhiteSpace(SearchText))
			{
				hashcode = hashcode ^ SearchText.GetHashCode();
			}

			return hashcode;
		}

		/// <summary>
		/// Determines whether the specified <see cref="SmartFilterRule" />, is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="SmartFilterRule" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="SmartFilterRule" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public Boolean Equals(SmartFilterRule other)
		{
			if (other == null)
			{
				return false;
			}

			if (other == this)
			{
				return true;
			}

			// Equality is by content (operator, field, text), not by Id. Field and text are
			// compared ordinally without regard to case.
			return (SearchOperator == other.SearchOperator)
				&& (String.Compare(Field, other.Field, StringComparison.OrdinalIgnoreCase) == 0)
				&& (String.Compare(SearchText, other.SearchText, StringComparison.OrdinalIgnoreCase) == 0);
		}

		/// <summary>
		/// Clones the instance.
		/// </summary>
		/// <returns>
		/// A copy of the instance.
		/// </returns>
		public ISmartFilterRule Clone()
		{
			// The clone has Id -1 and no owning group, so saving it creates a new row.
			return new SmartFilterRule(Field, SearchOperator, SearchText);
		}

		/// <summary>
		/// Makes the function.
		/// </summary>
		/// <returns>
		/// A function to evaluate if a request is contained within the search.
		/// </returns>
		public Func<T, bool> MakeFunction<T>() where T : class
		{
			return FunctionFactory.MakeFunction<T>(this);
		}
	}
}
