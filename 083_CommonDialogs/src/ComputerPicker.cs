/*
 * Configures and shows the directory object picker for computers and turns the dialog's result
 * into Computer objects. Settings that shape the native picker (fetched attributes, domain lookup,
 * multiple selection) clear a validity flag when they change. DoModal rebuilds the cached
 * ObjectPicker through ObjectPickerScope only when that flag is clear or no picker exists;
 * otherwise it reuses the picker. Each call empties SelectedComputers first and refills it only
 * when the dialog returns OK, so after Cancel the list is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonDialogs
{
    public class ComputerPicker : Component
    {
        public const string DescriptionDefaultAttribute = "description";
        public const string DistinguishedNameDefaultAttribute = "distinguishedName";
        public const string FullyQualifiedNameDefaultAttribute = "dNSHostName";
        public const string ObjectGuidDefaultAttribute = "ObjectGUID";

        /// <summary>
        /// The default fetch list, holding the names the Computer properties look up. The order
        /// here sets each value's index in a selection's attribute array.
        /// </summary>
        static readonly string[] DefaultAttributesToFetch = {
                ObjectGuidDefaultAttribute,
                DistinguishedNameDefaultAttribute,
                FullyQualifiedNameDefaultAttribute,
                DescriptionDefaultAttribute
        };

        readonly List<string> m_attributesToFetch;
        readonly List<Computer> m_selectedComputers;
        /// <summary>
        /// Fixed at construction. It chooses between the LDAP provider scope flag and the default
        /// computer filter flag in CreateScopeInitInfo.
        /// </summary>
        readonly bool m_setLDAPMode;
        bool m_domainLookup;
        bool m_multipleSelection;
        /// <summary>
        /// The native picker built for the current settings. It is reused across DoModal calls
        /// while m_objectPickerCacheValid stays true.
        /// </summary>
        ObjectPicker m_objectPickerCache;
        bool m_objectPickerCacheValid;

        public ComputerPicker(bool setLDAPMode = false)
        {
            this.m_selectedComputers = new List<Computer>();
            // Domain lookup is on unless the user's domain name equals the computer name, as
            // ObjectPickerScope.DefaultDomainLookup decides.
            this.m_domainLookup = ObjectPickerScope.DefaultDomainLookup;

            m_attributesToFetch = new List<string>(ComputerPicker.DefaultAttributesToFetch);
            m_multipleSelection = true;
            m_objectPickerCacheValid = false;
            m_setLDAPMode = setLDAPMode;
        }

        /// <summary>
        /// Chains to the constructor with LDAP mode off, then registers the component with the
        /// container. A null container throws before registration.
        /// </summary>
        public ComputerPicker(System.ComponentModel.IContainer container) : this()
        {
            if (null == container)
                throw new ArgumentNullException("container");

            container.Add(this);
        }

        public System.Collections.Generic.IList<string> AttributesToFetch
        {
            // Callers get a read-only view, so the list changes only through the Add, Remove and
            // Clear methods, and each of those also invalidates the cached picker.
            get { return m_attributesToFetch.AsReadOnly(); }
        }

        [DefaultValue(true)]
        public bool DomainLookup
        {
            get { return this.m_domainLookup; }
            set
            {
                // Only a real change invalidates the cache; assigning the current value keeps the
                // existing picker.
                if (this.m_domainLookup != value)
                    this.m_objectPickerCacheValid = false;

                this.m_domainLookup = value;
            }
        }

        [DefaultValue(true)]
        public bool MultipleSelection
        {
            get { return this.m_multipleSelection; }
            set
            {
                if (this.m_multipleSelection != value)
                    this.m_objectPickerCacheValid = false;

                this.m_multipleSelection = value;
            }
        }

        /// <summary>
        /// This is the live list that DoModal empties and refills, so a reference held across calls
        /// sees its contents change.
        /// </summary>
        public System.Collections.Generic.IList<Computer> SelectedComputers
        {
            get { return this.m_selectedComputers; }
        }


        public void AddFetchedAttribute(string attributeName)
        {
            // Duplicates are not filtered. A name added twice is fetched twice, and name lookups
            // on a Selection return the value at its first position.
            this.m_attributesToFetch.Add(attributeName);
            this.m_objectPickerCacheValid = false;
        }

        public void ClearFetchedAttributes()
        {
            this.m_attributesToFetch.Clear();
            this.m_objectPickerCacheValid = false;
        }

        public DialogResult DoModal(IWin32Window owner)
        {
            // A null owner passes a zero handle to the native dialog.
            return DoModal(null == owner ? IntPtr.Zero : owner.Handle);
        }

        public void RemoveFetchedAttribute(string attributeName)
        {
            // List.Remove deletes only the first occurrence and does nothing for an absent name,
            // yet the cache is invalidated either way.
            this.m_attributesToFetch.Remove(attributeName);
            this.m_objectPickerCacheValid = false;
        }

        ScopeInitInfo[] CreateScopeInitInfo()
        {
            // Builds one scope entry. When domain lookup is off, the workgroup type bit and the
            // downlevel world filter are ORed in; when it is on, Conditional returns 0 and both
            // masks keep their base values.
            ScopeInitInfo info = new ScopeInitInfo();

            // all scope types except target computer and workgroup
            info.Type = 0x37Eu |
                ObjectPickerScope.Conditional(!this.m_domainLookup,
                    0x80u); // DSOP_SCOPE_TYPE_WORKGROUP

            // LDAP mode replaces the default computer filter flag rather than adding to it, so
            // exactly one of the two scope flags is set.
            if (this.m_setLDAPMode)
                info.Scope = 0x4u;  // DSOP_SCOPE_FLAG_WANT_PROVIDER_LDAP

            else
                info.Scope = 0x100u; // DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS

            info.UpLevelBothModes = 0x800u;    // DSOP_FILTER_COMPUTERS
            info.DownLevel = 0x80000008u |     // DSOP_DOWNLEVEL_FILTER_COMPUTERS
                ObjectPickerScope.Conditional(!this.m_domainLookup,
                    0x80000010u);              // DSOP_DOWNLEVEL_FILTER_WORLD
            
            return new ScopeInitInfo[]{info};
        }

        DialogResult DoModal(IntPtr ownerWindow)
        {
            // Emptied before the dialog opens, so a failed or cancelled run leaves no computers
            // from an earlier call.
            this.m_selectedComputers.Clear();
            
            // Rebuilds when settings changed or no picker exists. The old picker is disposed first
            // so its selection list releases its native memory.
            if (!this.m_objectPickerCacheValid || null == this.m_objectPickerCache)
            {
                if (null != this.m_objectPickerCache)
                {
                    this.m_objectPickerCache.Dispose();
                    this.m_objectPickerCache = null;
                }

                ObjectPickerScope pickerScope = new ObjectPickerScope();
                // Passes the read-only view. CreatePicker copies the names, so later edits here
                // only affect the next rebuild.
                pickerScope.SetAttributesToFetch(this.AttributesToFetch);
                pickerScope.MultipleSelection = this.MultipleSelection;
                pickerScope.SetScopeInitInfo(CreateScopeInitInfo());
               
                this.m_objectPickerCache = pickerScope.CreatePicker();              
                // Set only after CreatePicker returns. If building throws, the flag stays false
                // and the cache stays null, so the next call tries again.
                this.m_objectPickerCacheValid = true;
            }

            DialogResult result = this.m_objectPickerCache.DoModal(ownerWindow);
            if (DialogResult.OK == result)
            {
                SelectionList selectionList = this.m_objectPickerCache.SelectionList;
                // Creates one Computer per selection, in the order the picker returned them.
                foreach (Selection selection in selectionList.Selections)
                {
                    Computer computer = new Computer(selection);
                    this.m_selectedComputers.Add(computer);
                }
            }

            return result;
        }

    }
}
