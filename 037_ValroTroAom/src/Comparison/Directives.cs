using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// A class to encapsulate directives to the comparison process
    /// </summary>
    public class Directives
    {
        /// <summary>
        /// Dictionary relating the pattern path to an array to the attribute which should be use as a key for
        /// unique identification of an element
        /// </summary>
        public Dictionary<string, string> ArrayPathPropertyName;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Directives()
        {
            ArrayPathPropertyName = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        }
    }
}
