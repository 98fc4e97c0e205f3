/*
 * A serializable list of Record entries that describes itself to data binding through ITypedList.
 * GetItemProperties reports Record's properties for the list itself. For a nested accessor it
 * reports the properties of the matching Records property's type, or of its generic item type. The
 * explicit interface members forward to the public methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ValroTro.Aom.Transactions;
using System.ComponentModel;
using System.Reflection;

namespace ValroTro.Aom.Transactions
{
    /// <summary>
    /// Serializable list of transaction records
    /// </summary>
    [Serializable()]
    public class Records : List<Record>, ITypedList
    {

        public Records() : base() { }

        private PropertyDescriptorCollection GetTypeProperties(System.Type type)
        {
            return TypeDescriptor.GetProvider(type).GetTypeDescriptor(type).GetProperties();            
        }

        /// <summary>
        /// Get the Item Properties
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // get the list of findable properties
            if (listAccessors == null || listAccessors.Length == 0)
            {
                //return properties (all)
                return GetTypeProperties(typeof(Record));
            }
            else
            {
                // pick out the schema series list
                string name = listAccessors[0].Name;
                // Only the first accessor's name is used, looked up by reflection as a public
                // property of Records; a name with no such property falls through to return null.
                PropertyInfo listProperty = typeof(Records).GetProperty(name);
                if (listProperty != null)
                {
                    Type listType = listProperty.PropertyType;
                    // A generic list property exposes the properties of its first type argument,
                    // so a List<Record> property yields Record's properties.
                    if (typeof(IList).IsAssignableFrom(listType) && listType.IsGenericType)
                    {
                        Type itemType = listType.GetGenericArguments()[0];
                        return GetTypeProperties(itemType);
                    }
                    else
                    {
                        return GetTypeProperties(listType);
                    }
                }
            }

            // catch
            return null;
        }

        #region ITypedList Members

        /// <summary>
        /// Returns a name for the list in the format "List of xxx"
        /// </summary>
        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            // The accessors are ignored; typeof(Records).Name makes this "List of Records" every
            // time.
            return string.Format("List of {0}", typeof(Records).Name);
        }

        #endregion

        #region ITypedList Members

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return GetItemProperties(listAccessors);
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            return GetListName(listAccessors);
        }

        #endregion
    }
}
