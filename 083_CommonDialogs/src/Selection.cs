/*
 * Holds one item the picker returned: the native DS_SELECTION record plus the values fetched for
 * it, read by position or by name. A name lookup finds the name's position in the fetch list and
 * reads the value at that same position. This works only because SelectionList builds each value
 * array in fetch-list order. Computer and User read their properties through these lookups.
 */
using System;
using System.Collections.Generic;
using CommonDialogs.Interop;

namespace CommonDialogs
{
    public class Selection
    {
        /// <summary>
        /// Shared by every selection from the same list, not copied.
        /// </summary>
        readonly IList<string> m_attributeNames;
        readonly object[] m_attributeValues;
        DS_SELECTION m_selection;


        internal Selection(DS_SELECTION selection, IList<string> attributeNames,
            object[] attributeValues)
        {
            this.m_selection = selection;
            this.m_attributeNames = attributeNames;
            this.m_attributeValues = attributeValues;
        }

        public string AdsPath
        {
            get { return this.m_selection.pwzADsPath; }
        }

        public IList<string> AttributeNames
        {
            get { return this.m_attributeNames; }
        }
        

        public string Class
        {
            get { return this.m_selection.pwzClass; }
        }


        public string Name
        {
            get { return this.m_selection.pwzName; }
        }


        public string UserPrincipalName
        {
            get { return this.m_selection.pwzUPN; }
        }


        public uint ScopeType
        {
            get { return this.m_selection.flScopeType; }
        }
        

        public bool TryGetAttributeValue(uint attributeIndex, out object attributeValue)
        {
            attributeValue = null;
            // Fails and leaves null when no values were fetched or the index is past the end. A
            // success can still return a null value.
            if (null == this.m_attributeValues || attributeIndex >= 
                this.m_attributeValues.Length || attributeIndex < 0)
                return false;

            attributeValue = this.m_attributeValues[attributeIndex];
            return true;
        }

        public bool TryGetAttributeValue(string attributeName, out object attributeValue)
        {
            attributeValue = null;
            if (null == this.m_attributeNames || null == this.m_attributeValues)
                return false;

            // Uses the list's default string equality, so matching is case-sensitive: "objectGUID"
            // would not find "ObjectGUID". With a duplicate name, the first position wins.
            int index = this.m_attributeNames.IndexOf(attributeName);
            if (0 > index)
                return false;

            return this.TryGetAttributeValue((uint)index, out attributeValue);
        }
    }
}
