using System;

using ValroTro.Aom.Generic;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// Array has changed record
    /// </summary>
    public class DeletedMapElementRecord : ChangedRecordBase
    {
        /// <summary>
        /// The path of the container of the deleted map element
        /// </summary>
        public readonly string CollectionPath;

        /// <summary>
        /// The path of the deleted map element
        /// </summary>
        public readonly string ObjectPath;

        /// <summary>
        /// The key of the deleted map element
        /// </summary>
        public readonly object Key;

        /// <summary>
        /// The deleted object
        /// </summary>
        public readonly AomObjectBase DeletedObject;

        ///<summary>
        /// Constructor
        ///</summary>
        public DeletedMapElementRecord(string collectionPath, string objectPath, object key, AomObjectBase deletedObject)
            : base(collectionPath)
        {
            CollectionPath = collectionPath;
            ObjectPath = objectPath;
            Key = key;
            DeletedObject = deletedObject;

        }

    }

}
