/*
 * Holds read-only snapshots of machine groups and their discovery filters for the module to hand
 * back to callers. Both classes are sealed. Each takes every value through an internal constructor
 * and exposes it only through getters, so code outside this assembly can read these objects but
 * cannot build or change them. A MachineGroup carries its DiscoveryFilter entries in Filters. The
 * Serializable attribute lets either object be copied field by field.
 */
using MELRERO.Data.Protect.Machines;
using System;
using System.Collections.Generic;

namespace MELRERO.PSModule.Protect.MachineGroups
{
    /// <summary>
    /// One discovery filter within a machine group; every field is readonly and is set once, in the
    /// constructor.
    /// </summary>
    [Serializable]
    public sealed class DiscoveryFilter
    {
        #region Members

        /// <summary>
        /// The constructor does no null or format checks, so any of these strings may be null and
        /// callers reading them should allow for that.
        /// </summary>
        private readonly string _adminCredentialName;
        private readonly DiscoveryFilterType _category;
        private readonly string _containerCredentialName;
        private readonly int _id;
        private readonly bool _isExcluded;
        private readonly string _name;
        private readonly string _note;

        #endregion

        #region Constructor

        /// <summary>
        /// Arguments are stored exactly as passed. adminCredentialName and containerCredentialName
        /// are adjacent parameters of the same type, so swapping them at a call site still
        /// compiles.
        /// </summary>
        internal DiscoveryFilter(int id, string name, DiscoveryFilterType category, bool isExcluded, string adminCredentialName, string containerCredentialName, string note)
        {
            _id = id;
            _name = name;
            _category = category;
            _isExcluded = isExcluded;
            _adminCredentialName = adminCredentialName;
            _containerCredentialName = containerCredentialName;
            _note = note;
        }

        #endregion

        #region Properties

        public string AdminCredentialName
        {
            get
            {
                return _adminCredentialName;
            }
        }

        public DiscoveryFilterType Category
        {
            get
            {
                return _category;
            }
        }

        public string ContainerCredentialName
        {
            get
            {
                return _containerCredentialName;
            }
        }

        public int Id
        {
            get
            {
                return _id;
            }
        }

        public bool IsExcluded
        {
            get
            {
                return _isExcluded;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Note
        {
            get
            {
                return _note;
            }
        }

        #endregion
    }

    /// <summary>
    /// Describes a machine group together with its connection settings, creator, path and the
    /// discovery filters attached to it.
    /// </summary>
    [Serializable]
    public sealed class MachineGroup
    {
        #region Members

        private readonly ConnectionMethod _connectionMethod;
        private readonly string _creator;
        private readonly string _credentialName;
        private readonly string _description;
        /// <summary>
        /// Keeps the list reference given to the constructor without copying it, so changes made
        /// through the caller's backing list stay visible through Filters.
        /// </summary>
        private readonly IReadOnlyList<DiscoveryFilter> _filters;
        private readonly int _id;
        private readonly bool _isBuiltIn;
        private readonly bool _isReadOnly;
        private readonly string _name;
        private readonly string _path;

        #endregion

        #region Constructor

        /// <summary>
        /// Parameter order differs from field order: id comes after isBuiltIn and isReadOnly, and
        /// filters comes last, so positional callers must follow this signature exactly. No
        /// argument is checked, so filters may arrive as null.
        /// </summary>
        internal MachineGroup(ConnectionMethod connectionMethod, string creator, string credentialName, string description, bool isBuiltIn, bool isReadOnly, int id, string name, string path, IReadOnlyList<DiscoveryFilter> filters)
        {
            _connectionMethod = connectionMethod;
            _creator = creator;
            _credentialName = credentialName;
            _description = description;
            _isBuiltIn = isBuiltIn;
            _isReadOnly = isReadOnly;
            _id = id;
            _name = name;
            _path = path;
            _filters = filters;
        }

        #endregion

        #region Properties

        public ConnectionMethod ConnectionMethod
        {
            get
            {
                return _connectionMethod;
            }
        }

        public string Creator
        {
            get
            {
                return _creator;
            }
        }

        public string CredentialName
        {
            get
            {
                return _credentialName;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        /// <summary>
        /// Returns the stored list itself, or null if the constructor received null. Callers that
        /// need a stable view should check for null and copy the list.
        /// </summary>
        public IReadOnlyList<DiscoveryFilter> Filters
        {
            get
            {
                return _filters;
            }
        }

        public int Id
        {
            get
            {
                return _id;
            }
        }

        public bool IsBuiltIn
        {
            get
            {
                return _isBuiltIn;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
        }

        #endregion
    }
}
