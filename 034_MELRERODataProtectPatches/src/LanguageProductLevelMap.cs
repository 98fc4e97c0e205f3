using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Patches.DbAccess;


namespace MELRERO.Data.Protect.Patches {
    /// <summary>
    /// A POCO bind model for displaying language/product-level lookup data.
    /// </summary>
    internal sealed class LanguageProductLevelMap {

        private readonly LanguageProductLevelMappingAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="accessor">Product/Language lookup data.</param>
        internal LanguageProductLevelMap(LanguageProductLevelMappingAccessor accessor) {
            _accessor = accessor;
        }
        

        /// <summary>
        /// Null when the mapping row has no language.
        /// </summary>
        internal int? LanguageId {
            get { return _accessor.Language; }
        }

        internal int ProductLevelId {
            get { return _accessor.SpplID; }
        }

        /// <summary>
        /// Wraps each accessor one to one, in input order; an empty list gives an empty array.
        /// </summary>
        internal static LanguageProductLevelMap[] Bind(IList<LanguageProductLevelMappingAccessor> accessors) {

            return accessors
                .Select(accessor => new LanguageProductLevelMap(accessor))
                .ToArray();
        }
    }
}
