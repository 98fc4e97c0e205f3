/*
 * An immutable pair of two values that can serve as a key or be compared by value, because Equals,
 * == and != compare both members with each type's default comparer. The static Create builds a
 * pair with its type arguments inferred. The property and table-valued collection code builds
 * pairs this way from keys and values.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core.Diagnostics;

namespace MELRERO.Data.Services
{
	public static class IdPair
	{
		/// <summary>
		/// Type arguments come from the arguments, e.g. IdPair.Create(prop.Key, prop.Value) yields
		/// IdPair&lt;string, object&gt; without naming either type.
		/// </summary>
		public static IdPair<TFirst, TSecond> Create<TFirst, TSecond>
		(TFirst first, TSecond second)
		{
			return new IdPair<TFirst, TSecond>(first, second);
		}
	}

	/// <summary>
	/// Represents a pair of generic values.
	/// </summary>
	public struct IdPair<TFirst, TSecond> : IEquatable<IdPair<TFirst, TSecond>>
	{
		/// <summary>
		/// Equality comparer.
		/// </summary>
		public static bool operator == (IdPair<TFirst, TSecond> pair1, IdPair<TFirst, TSecond> pair2)
		{
			// Both operators go to the strongly typed Equals, so comparing pairs does not box
			// them.
			return pair1.Equals(pair2);
		}

		/// <summary>
		/// Inequality comparer.
		/// </summary>
		public static bool operator != (IdPair<TFirst, TSecond> pair1, IdPair<TFirst, TSecond> pair2)
		{
			return !pair1.Equals(pair2);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IdPair&lt;TFirst, TSecond&gt;"/> struct.
		/// </summary>
		/// <param name="first">
		/// The first ID.
		/// </param>
		/// <param name="second">
		/// The second ID.
		/// </param>
		public IdPair(TFirst first, TSecond second)
		{
            _first = first;
            _second = second;
		}

		#region Properties

		public TFirst First
		{
			get { return _first; }
		}

		public TSecond Second
		{
			get { return _second; }
		}

		#endregion

        #region Object overrides

        public override bool Equals(object obj)
        {            
            // A null or a boxed pair with other type arguments fails this test and yields false.
            if (!(obj is IdPair<TFirst, TSecond>))
                return false;
                
            return Equals((IdPair<TFirst, TSecond>)obj);
        }
        
        public override int GetHashCode()
        {
            // Uses the same default comparers as Equals, so pairs that compare equal always
            // produce equal hash codes.
            return EqualityComparer<TFirst>.Default.GetHashCode(_first) ^ EqualityComparer<TSecond>.Default.GetHashCode(_second);
        }
        
        #endregion

		#region IEquatable<IdPair<TFirst, TSecond>> implementation

		public bool Equals(IdPair<TFirst, TSecond> other)
		{
            // Both members must match; for string members the default comparer is ordinal and
            // case-sensitive.
            return EqualityComparer<TFirst>.Default.Equals(_first, other._first)
                   &&
                   EqualityComparer<TSecond>.Default.Equals(_second, other._second);
        }

		#endregion

        #region Instance fields

        private readonly TFirst _first;
        private readonly TSecond _second;
        
        #endregion
	}
}
