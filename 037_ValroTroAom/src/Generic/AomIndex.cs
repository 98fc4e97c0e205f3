/*
 * Keeps a case-insensitive, string-keyed lookup over the objects of a backing array, keyed by one
 * property whose name, type and schema definition are fixed at construction. Adds and removals
 * through the public map interface go to the array, while the internal add both appends to the
 * array and records the object under its key. Lookups, existence checks and keyed removal first
 * pass the caller's key through GetKeyValueAsString, so time and datetime keys given as DateTime
 * values match the string form stored in the dictionary. Count reports the dictionary's size, not
 * the array's.
 */
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using System;
using System.Collections.Generic;

namespace ValroTro.Aom.Generic
{
	#region AomIndex Class

	[Serializable]
	public class
		AomIndex : IAomMap, IAomInternalMap
	{
		#region Public Data

		public readonly string PropertyName;
		public readonly Dictionary<string, AomObjectBase> Index;
		public readonly Type PropertyType;
		public readonly IAomArray Array;
		public readonly AomCommonBase IndexDefinition;

		#endregion // Public Data

		#region Constructors

		/// <summary>
		/// All four arguments are required; the first null one found, in parameter order, raises
		/// ArgumentNullException.
		/// </summary>
		public AomIndex
			(string propertyName,
			Type propertyType,
			IAomArray theArray,
			AomCommonBase indexDefinition)
		{
			if (propertyName == null)
			{
				throw new ArgumentNullException("propertyName");
			}
			else if (propertyType == null)
			{
				throw new ArgumentNullException("propertyType");
			}
			else if (theArray == null)
			{
				throw new ArgumentNullException("theArray");
			}
			else if (indexDefinition == null)
			{
				throw new ArgumentNullException("indexDefinition");
			}

			this.PropertyType = propertyType;
			this.Array = theArray;
			this.Index = this.CreateDictionaryHelper();
			this.IndexDefinition = indexDefinition;
			this.PropertyName = propertyName;
		}

		#endregion // Constructors

		#region Protected Member Functions

		public Dictionary<string, AomObjectBase> CreateDictionaryHelper()
		{
			// Keys compare ignoring case under the invariant culture, so "Abc" and "ABC" address
			// the same entry.
			return new Dictionary<string, AomObjectBase>(StringComparer.InvariantCultureIgnoreCase);
		}

		#endregion // Protected Member Functions

		#region IAomMap Implementation

		void IAomMap.Add(object theObject)
		{
			this.Array.Add(theObject);
		}

		object IAomMap.Remove(object theKey)
		{
			if (theKey == null)
			{
				throw new ArgumentNullException("theKey");
			}

			AomObjectBase retValue = null;

			// A key missing from the dictionary leaves retValue null, so control falls through to
			// the ArgumentException below.
			String keyValue = this.GetKeyValueAsString(theKey);
			if (this.Index.ContainsKey(keyValue))
			{
				retValue = this.Index[keyValue] as AomObjectBase;
				this.Array.Remove(retValue);
			}

			if (retValue == null)
			{
				throw new ArgumentException("The theKey argument value passed to the Remove method is invalid because it does not exist in the collection. ");
			}

			return retValue;
		}

		AomObjectBase IAomMap.Remove(AomObjectBase theObject)
		{
			// The cast requires the array to implement IList; an object that is not in it raises
			// ArgumentException.
			if (((System.Collections.IList)this.Array).Contains(theObject))
			{
				return this.Array.Remove(theObject);
			}

			throw new ArgumentException("The object argument value passed to the Remove method is invalid because it does not exist in the collection. ");
		}

		bool IAomMap.Exists(object theKey)
		{
			if (theKey == null)
			{
				throw new ArgumentNullException("theKey");
			}

			String keyValue = this.GetKeyValueAsString(theKey);
			return this.Index.ContainsKey(keyValue);
		}

		string IAomMap.Key
		{
			get { return this.PropertyName; }
		}

		AomObjectBase IAomMap.Item(object key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			string keyValue = this.GetKeyValueAsString(key);
			// Exists converts the key again; a time or datetime string that is already formatted
			// parses, so it passes through unchanged.
			if (!((IAomMap)this).Exists(keyValue))
			{
				return null;
			}
			return (AomObjectBase)this.Index[keyValue];
		}

		AomObjectBase IAomMap.ArrayView
		{
			get { return this.Array as AomObjectBase; }
		}

		AomObjectBase IAomMap.New(bool bToAdd)
		{
			return this.Array.New(bToAdd) as AomObjectBase;
		}

		int IAomMap.Count
		{
			get { return this.Index.Count; }
		}

		void IAomMap.Clear()
		{
			this.Array.Clear();
		}

		#endregion // IAomMap Implementation

		#region Public Member Functions

		internal string GetKeyValueAsString(object rawKeyValue)
		{
			if (rawKeyValue == null)
			{
				throw new ArgumentNullException("rawKeyValue");
			}

			// For time and datetime definitions the string is kept if it already parses; otherwise
			// the raw value must be a DateTime, which is rewritten in the stored format, and any
			// other type fails the cast with InvalidCastException.
			string keyValue = rawKeyValue.ToString();
			if (this.IndexDefinition.Type.CompareTo("time") == 0)
			{
				try
				{
					AomDateTime.ReadTime(keyValue);
				}
				catch (FormatException)
				{
					// A date was probably passed in. Convert to correct format.
					keyValue = AomDateTime.WriteTime((DateTime)rawKeyValue);
				}
			}
			else if (this.IndexDefinition.Type.CompareTo("datetime") == 0)
			{
				try
				{
					AomDateTime.ReadDateTime(keyValue);
				}
				catch (FormatException)
				{
					// A date was probably passed in. Convert to correct format.
					keyValue = AomDateTime.WriteDateTime((DateTime)rawKeyValue);
				}
			}
			return keyValue;
		}

		#endregion // Public Member Functions

		#region IAomInternalMap Members

		void IAomInternalMap.Add(AomObjectBase theObject, Manager manager)
		{
			((IAomInternalArray)this.Array).Add(theObject);
			string keyValue = this.Array.GetIndexPropertyValue(theObject);
			// Indexer assignment means a second object with an equal key replaces the first in the
			// dictionary instead of throwing.
			this.Index[keyValue] = theObject;
		}

		#endregion // IAomInternalMap Members
	}

	#endregion // AomIndex Class
}
