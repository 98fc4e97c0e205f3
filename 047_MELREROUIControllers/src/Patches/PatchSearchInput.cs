using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Provides patch search input for a patch search.
    /// </summary>
    public sealed class PatchSearchInput
    {
        private readonly bool _includeServicePacks;
        private readonly bool _includeSoftwareDistribution;
        /// <summary>
        /// These severity lists are stored as passed in and may be null; no copy is made.
        /// </summary>
        private readonly IReadOnlyCollection<PatchSeverity> _nonSecurityPatches;
        /// <summary>
        /// This is a bit field of patch types; Empty uses 0, which selects no type bits.
        /// </summary>
        private readonly short _patchTypeMask;
        private readonly IReadOnlyCollection<PatchSeverity> _securityPatches;
        /// <summary>
        /// These lists start empty and their setters turn null into empty, so readers never see
        /// null here.
        /// </summary>
        private IReadOnlyList<Family> _families = Array.Empty<Family>();
        private IReadOnlyList<ProductVendorHierarchy> _vendors = Array.Empty<ProductVendorHierarchy>();
        private IReadOnlyList<ProductVersion> _versions = Array.Empty<ProductVersion>();

        /// <summary>
        /// Initializes an instance of the <see cref="PatchSearchInput"/> class.
        /// </summary>
        /// <param name="patchTypeMask">A bit field value representing the patch types to return during a patch search.</param>
        /// <param name="nonSecurityPatches">Non security patches.</param>
        /// <param name="securityPatches">Security patches.</param>
        /// <param name="includeSoftwareDistribution">Include Software distributions?</param>
        /// <param name="includeServicePacks">Include service packs potentially returned with a patch search? (Windows only)</param>
        public PatchSearchInput(short patchTypeMask,
                                IReadOnlyCollection<PatchSeverity> securityPatches,
                                IReadOnlyCollection<PatchSeverity> nonSecurityPatches,
                                bool includeSoftwareDistribution,
                                bool includeServicePacks)
        {
            _patchTypeMask = patchTypeMask;
            _securityPatches = securityPatches;
            _nonSecurityPatches = nonSecurityPatches;
            _includeSoftwareDistribution = includeSoftwareDistribution;
            _includeServicePacks = includeServicePacks;
        }

        /// <summary>
        /// Gets an empty search input.
        /// </summary>
        public static PatchSearchInput Empty
        {
            get
            {
                return _instance;
            }
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the users's family selections.
        /// </summary>
        public IReadOnlyList<Family> Families
        {
            get
            {
                return _families;
            }
            set
            {
                // Null is stored as an empty array, so consumers can enumerate Families without a
                // null check.
                _families = value ?? Array.Empty<Family>();
            }
        }

        /// <summary>
        /// Gets a value indicating whether service pack patches should be included.
        /// </summary>
        internal bool IncludeServicePacks
        {
            get
            {
                return _includeServicePacks;
            }
        }

        /// <summary>
        /// Gets a value indicating whether software distribution should be included.
        /// </summary>
        internal bool IncludeSoftwareDistribution
        {
            get
            {
                return _includeSoftwareDistribution;
            }
        }

        /// <summary>
        /// Gets the user's non-security patch severity selections.
        /// </summary>
        internal IReadOnlyCollection<PatchSeverity> NonSecurityPatches
        {
            get
            {
                return _nonSecurityPatches;
            }
        }

        /// <summary>
        /// Gets the bit field mask used to filter which patch types should be returned based upon the catalogue search.
        /// </summary>
        internal short PatchTypeMask
        {
            get
            {
                return _patchTypeMask;
            }
        }

        /// <summary>
        /// Gets the user's security patch severity selections.
        /// </summary>
        internal IReadOnlyCollection<PatchSeverity> SecurityPatches
        {
            get
            {
                return _securityPatches;
            }
        }

        /// <summary>
        /// Gets or sets the users's vendor selections.
        /// </summary>
        public IReadOnlyList<ProductVendorHierarchy> Vendors
        {
            get
            {
                return _vendors;
            }
            set
            {
                // Null becomes empty, matching the behaviour of Families.
                _vendors = value ?? Array.Empty<ProductVendorHierarchy>();
            }
        }

        /// <summary>
        /// Gets or sets the users's version selections.
        /// </summary>
        public IReadOnlyList<ProductVersion> Versions
        {
            get
            {
                return _versions;
            }
            set
            {
                // Null becomes empty, matching the behaviour of Families.
                _versions = value ?? Array.Empty<ProductVersion>();
            }
        }

        #endregion

        private static PatchSearchInput CreateEmpty()
        {
            // Each severity list holds a single default(PatchSeverity) element, not zero elements.
            // Software distribution is included and service packs are excluded.
            return new PatchSearchInput(0, new PatchSeverity[1], new PatchSeverity[1], true, false)
                   {
                       Families = Array.Empty<Family>(),
                       Vendors = Array.Empty<ProductVendorHierarchy>(),
                       Versions = Array.Empty<ProductVersion>()
                   };
        }

        /// <summary>
        /// This shared instance is returned by Empty, and its Families, Vendors and Versions
        /// setters are public, so a change to it affects every caller.
        /// </summary>
        private static readonly PatchSearchInput _instance = CreateEmpty();
    }
}
