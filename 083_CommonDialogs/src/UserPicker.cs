/*
 * Configures and shows the directory object picker for users and groups and turns the result into
 * User objects. Boolean options choose which object kinds and locations are offered, and each
 * setter clears the cache flag on a real change. DoModal rebuilds the ObjectPicker through
 * ObjectPickerScope only when that flag is clear or no picker exists. CreateScopeInitInfo turns
 * the options into one or two scope entries, one for the domain and one for the local computer,
 * ORing optional bits in with ObjectPickerScope.Conditional. Each DoModal empties SelectedUsers
 * and refills it only on OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CommonDialogs
{
    public class UserPicker : Component
    {
        /// <summary>
        /// The name User.Sid looks up, and the only default fetched attribute. Removing it makes
        /// Sid and NTAccount return null.
        /// </summary>
        public const string ObjectSidDefaultAttribute = "ObjectSid";

        static readonly string[] DefaultAttributesToFetch = {
                ObjectSidDefaultAttribute
        };

        readonly List<string> m_attributesToFetch;
        readonly List<User> m_selectedUsers;
        bool m_builtinSecurityPrinciples;
        bool m_domainLookup;
        bool m_groups;
        bool m_localLookup;
        bool m_multipleSelection;
        /// <summary>
        /// The native picker built for the current options. It is reused while
        /// m_objectPickerCacheValid stays true.
        /// </summary>
        ObjectPicker m_objectPickerCache;
        bool m_objectPickerCacheValid;
        bool m_users;

        public UserPicker()
        {
            this.m_attributesToFetch =
                new List<string>(UserPicker.DefaultAttributesToFetch);
            this.m_objectPickerCacheValid = false;
            this.m_objectPickerCache = null;
            this.m_selectedUsers = new List<User>();
            this.m_multipleSelection = true;
            this.m_users = true;
            this.m_groups = true;
            this.m_builtinSecurityPrinciples = true;
          
            
            
            //set defaults
            this.m_domainLookup = ObjectPickerScope.DefaultDomainLookup;
            // Local lookup starts as the opposite of domain lookup, so by default exactly one
            // scope entry is built. A caller can turn both on to get two.
            this.m_localLookup = !this.m_domainLookup;
            

        }

        /// <summary>
        /// Chains to the parameterless constructor, then registers the component. A null container
        /// throws before registration.
        /// </summary>
        public UserPicker(IContainer container) : this()
        {
            if (null == container)
                throw new ArgumentNullException("container");

            container.Add(this);
        }

        public IList<string> AttributesToFetch
        {
            // Read-only view, so the list changes only through the methods that also invalidate
            // the cache.
            get { return this.m_attributesToFetch.AsReadOnly(); }
        }

        [DefaultValue(true)]
        public bool BuiltinSecurityPrinciples
        {
            get { return this.m_builtinSecurityPrinciples; }
            set
            {
                // This option feeds both the uplevel and downlevel masks of each scope entry, so a
                // change forces a rebuild.
                if (this.m_builtinSecurityPrinciples != value)
                    this.m_objectPickerCacheValid = false;

                this.m_builtinSecurityPrinciples = value;
            }
        }

        [DefaultValue(true)]
        public bool DomainLookup
        {
            get { return this.m_domainLookup; }
            set
            {
                if (this.m_domainLookup != value)
                    this.m_objectPickerCacheValid = false;

                this.m_domainLookup = value;
            }
        }

        [DefaultValue(true)]
        public bool GroupsChecked
        {
            get { return this.m_groups; }
            set
            {
                // Groups drive the Scope filter bit, the group filter bits and, together with
                // builtin principals, one more uplevel bit.
                if (this.m_groups != value)
                    m_objectPickerCacheValid = false;

                this.m_groups = value;
            }
        }

        [DefaultValue(true)]
        public bool LocalLookup
        {
            get { return this.m_localLookup; }
            set
            {
                // Matters only while domain lookup is on; with it off, the local entry is built
                // regardless.
                if (this.m_localLookup != value)
                    this.m_objectPickerCacheValid = false;

                this.m_localLookup = value;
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
        /// This is the live list that DoModal empties and refills each time.
        /// </summary>
        public IList<User> SelectedUsers
        {
            get { return this.m_selectedUsers; }
        }

        [DefaultValue(true)]
        public bool UsersChecked
        {
            get { return this.m_users; }
            set
            {
                if (this.m_users != value)
                    this.m_objectPickerCacheValid = false;

                this.m_users = value;
            }
        }

        public void AddFetchedAttribute(string attributeName)
        {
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
            return DoModal(null == owner ? IntPtr.Zero : owner.Handle);
        }

        public void RemoveFetchedAttribute(string attributeName)
        {
            this.m_attributesToFetch.Remove(attributeName);
            this.m_objectPickerCacheValid = false;
        }

        /// <summary>
        /// Same flow as ComputerPicker: empty the results, rebuild the cached picker if needed,
        /// show it, then wrap each selection on OK. Derived classes can pass a raw window handle.
        /// </summary>
        protected DialogResult DoModal(IntPtr ownerWindow)
        {
            this.m_selectedUsers.Clear();

            // Rebuilds when an option changed or no picker exists, disposing the old one first so
            // its native selection memory is released.
            if (!this.m_objectPickerCacheValid || null == this.m_objectPickerCache)
            {
                if (null != this.m_objectPickerCache)
                {
                    this.m_objectPickerCache.Dispose();
                    this.m_objectPickerCache = null;
                }

                ObjectPickerScope objectPickerScope = new ObjectPickerScope();
                // CreatePicker copies these names, so later edits only affect the next rebuild.
                objectPickerScope.SetAttributesToFetch(this.AttributesToFetch);
                objectPickerScope.MultipleSelection = this.MultipleSelection;
                objectPickerScope.SetScopeInitInfo(CreateScopeInitInfo());

                this.m_objectPickerCache = objectPickerScope.CreatePicker();
                // Set only after CreatePicker succeeds, so a failed build is retried on the next
                // call.
                this.m_objectPickerCacheValid = true;
            }
           
            DialogResult dialogResult = this.m_objectPickerCache.DoModal(ownerWindow);

            if (DialogResult.OK == dialogResult)
            {
                SelectionList selectionList = this.m_objectPickerCache.SelectionList;
                foreach (Selection selection in selectionList.Selections)
                {
                    User user = new User(selection);
                    this.m_selectedUsers.Add(user);
                }
            }

            return dialogResult;
        }

        ScopeInitInfo[] CreateScopeInitInfo()
        {
            // Entries are added domain first, then local, and the picker receives them in that
            // order.
            List<ScopeInitInfo> scopeInitInfo = new List<ScopeInitInfo>();      
            // In the domain entry, Scope always has 0x1, plus 0x40 when users are on and 0x80 when
            // groups are on; users only gives 0x41. With all options on, uplevel is
            // 0x1|0x8|0x2|0x3F0|0x4 = 0x3FF and downlevel is 0x80020007. With all three off,
            // uplevel is 0x1 and downlevel is 0.
            if (DomainLookup)
            {
                ScopeInitInfo info = new ScopeInitInfo();

                // all scope types except target computer and workgroup
                info.Type = 0x37Eu;

                // starting scope, default filter users / groups
                info.Scope = 0x1u |
                    ObjectPickerScope.Conditional(this.m_users, 0x40u) |
                    ObjectPickerScope.Conditional(this.m_groups, 0x80u);

                // advanced view, well known principals, users, all group kinds, builtin groups
                info.UpLevelBothModes = 0x1u |
                    ObjectPickerScope.Conditional(this.m_builtinSecurityPrinciples,
                    0x8u) |
                    ObjectPickerScope.Conditional(this.m_users,
                    0x2u) |
                    ObjectPickerScope.Conditional(this.m_groups,
                    0x3F0u) |
                    ObjectPickerScope.Conditional((this.m_groups &&
                    this.m_builtinSecurityPrinciples),
                    0x4u);

                // all well known sids, users, local and global groups
                info.DownLevel =
                    ObjectPickerScope.Conditional(this.m_builtinSecurityPrinciples,
                    0x80020000u) |
                    ObjectPickerScope.Conditional(this.m_users,
                    0x80000001u) |
                    ObjectPickerScope.Conditional(this.m_groups,
                    0x80000006u);

                scopeInitInfo.Add(info);
            }
            // True whenever domain lookup is off, so the array is never empty. Turning both
            // lookups off still builds the local entry.
            if (this.LocalLookup || !DomainLookup)
            {
                // The local entry has no 0x1 starting bit, so Scope is 0 when users and groups are
                // both off. Groups add only 0x4 to the uplevel mask, so with all options on it is
                // 0x1|0x8|0x2|0x4 = 0xF.
                ScopeInitInfo info = new ScopeInitInfo();

                // target computer
                info.Type = 0x1u;

                info.Scope =
                    ObjectPickerScope.Conditional(this.m_users, 0x40u) |
                    ObjectPickerScope.Conditional(this.m_groups, 0x80u);

                // advanced view, well known principals, users, builtin groups
                info.UpLevelBothModes = 0x1u |
                    ObjectPickerScope.Conditional(this.m_builtinSecurityPrinciples,
                    0x8u) |
                    ObjectPickerScope.Conditional(this.m_users,
                    0x2u) |
                    ObjectPickerScope.Conditional(this.m_groups,
                    0x4u);

                // The same downlevel mask as the domain entry, built from the same three options.
                info.DownLevel =
                    ObjectPickerScope.Conditional(this.m_builtinSecurityPrinciples,
                    0x80020000u) |
                    ObjectPickerScope.Conditional(this.m_users,
                    0x80000001u) |
                    ObjectPickerScope.Conditional(this.m_groups,
                    0x80000006u);

                scopeInitInfo.Add(info);
            }
            // Holds one or two entries, depending on the two lookup options.
            return scopeInitInfo.ToArray();
        }
    }
}
