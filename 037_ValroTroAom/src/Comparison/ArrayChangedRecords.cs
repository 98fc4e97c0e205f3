using System;
using System.Collections.Generic;
using ValroTro.Aom.Generic;
using ValroTro.Aom;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// Array has changed record
    /// </summary>
    public class AddedMapElementRecord : ChangedRecordBase
    {
        /// <summary>
        /// The path of the container of the added map element
        /// </summary>
        public readonly string CollectionPath;

        /// <summary>
        /// The path of the added map element
        /// </summary>
        public readonly string ObjectPath;

        /// <summary>
        /// The key of the added map element
        /// </summary>
        public readonly object Key;

        /// <summary>
        /// The added element
        /// </summary>
        public readonly AomObjectBase NewObject;

        ///<summary>
        /// Constructor
        ///</summary>
        public AddedMapElementRecord(string collectionPath,string objectPath, object key, AomObjectBase newObject)
            : base(collectionPath )
        {
            // CollectionPath repeats the base Path so callers can read the container path under a
            // name specific to map records.
            CollectionPath = collectionPath;
            ObjectPath = objectPath;
            Key = key;
            NewObject = newObject;
        }

    }

    /// <summary>
    /// Array has changed record
    /// </summary>
    public class ArrayChangedRecord : ChangedRecordBase
    {
        /// <summary>
        /// The array that was changed
        /// </summary>
        public readonly IAomArray Array;

        /// <summary>
        /// The element tracking records
        /// </summary>
        public readonly List<ArrayElementRecord> ElementRecordList;

        /// <summary>
        /// The element tracking records
        /// </summary>
        public readonly Dictionary<string, ArrayElementRecord> ElementRecordDictionary;

        /// <summary>
        /// The deleted element tracking records
        /// </summary>
        public readonly List<ArrayElementRecord> DeletedElementRecordList;

        /// <summary>
        /// The deleted element tracking records
        /// </summary>
        public readonly Dictionary<string, ArrayElementRecord> DeletedElementRecordDictionary;

        ///<summary>
        /// Constructor
        ///</summary>
        public ArrayChangedRecord(string path, 
            IAomArray array
            , List<ArrayElementRecord> elementRecords
             , Dictionary<string, ArrayElementRecord> elementRecordsDictionary
            , List<ArrayElementRecord> deletedElements
            , Dictionary<string, ArrayElementRecord> deletedElementRecordsDictionary
            )
            : base(path)
        {
            // The lists and dictionaries are stored by reference, and Comparer.CompareArray keeps
            // no other copy of them.
            Array = array;
            ElementRecordList = elementRecords;
            ElementRecordDictionary = elementRecordsDictionary;

            DeletedElementRecordList = deletedElements;
            DeletedElementRecordDictionary = deletedElementRecordsDictionary;

        }

    }

    /// <summary>
    /// Array has changed record
    /// </summary>
    public class ArrayElementRecord : ChangedRecordBase
    {
        /// <summary>
        /// The element that was tracked
        /// </summary>
        public readonly AomObjectBase Element;

        /// <summary>
        /// The key property of the element
        /// </summary>
        public readonly string KeyValue;

        /// <summary>
        /// The current position of the element in the array
        /// </summary>
        public int CurrentPosition;

        /// <summary>
        /// The position of the element in the target or left array
        /// </summary>
        public int OldPosition;

        /// <summary>
        /// Elements inserted in the target (right) array after the current element
        /// </summary>
        public Dictionary<string, ArrayElementRecord> InsertedDictionary ;

        /// <summary>
        /// Elements removed from the target (right) array so that the current element can be moved
        /// </summary>
        public Dictionary<string, ArrayElementRecord> RemovedDictionary ;

        /// <summary>
        /// Elements moved into the array after the current element so that the current element can be moved
        /// </summary>
        public Dictionary<string, ArrayElementRecord> MovedInDictionary ;

        /// <summary>
        /// Elements removed from the target (right) array so that the current element can be moved
        /// </summary>
        public Dictionary<string, ArrayElementRecord> MovedOutDictionary ;

        /// <summary>
        /// Set to true if the type of the left and right arrays are different
        /// </summary>
        public bool TypeHasChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public ArrayElementRecord(string path, AomObjectBase theObject, string keyValue)
            : base(path)
        {
            // All four offset dictionaries ignore case, matching the key dictionaries that
            // Comparer.CompareArray builds.
            Element = theObject;
            KeyValue = keyValue;

            InsertedDictionary = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);
            RemovedDictionary = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);
            MovedInDictionary = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);
            MovedOutDictionary = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// The number of positions the element has been offset by insertion of other elements after it
        /// </summary>
        public int InsertedOffset
        {
            // Each offset is a count of distinct keys, so one element recorded twice counts only
            // once.
            get
            {
                return InsertedDictionary.Count;
            }
        }

        /// <summary>
        /// The number of positions the element has been offset by removal of other elements before it
        /// </summary>
        public int RemovedOffset
        {
            get
            {
                return RemovedDictionary.Count;
            }
        }

        /// <summary>
        /// The number of positions the element has been offset by move-in of other elements before it
        /// </summary>
        public int MovedInOffset
        {
            get
            {
                return MovedInDictionary.Count;
            }
        }

        /// <summary>
        /// The number of positions the element has been offset by move-out of other elements before it
        /// </summary>
        public int MovedOutOffset
        {
            get
            {
                return MovedOutDictionary.Count;
            }
        }
    }

    /// <summary>
    /// Array has changed record
    /// </summary>
    public class ArraySkippedRecord : ChangedRecordBase
    {

        /// <summary>
        /// The array that was changed
        /// </summary>
        public readonly IAomArray Array;

        ///<summary>
        /// Constructor
        ///</summary>
        public ArraySkippedRecord(string path, IAomArray theArray)
            : base(path)
        {
            // Added when no key property is configured for the array's pattern path; the elements
            // are then not compared.
            Array = theArray;
        }

    }

}
