using System;
using System.Xml.Serialization;

using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Seldavo
{
    /// <summary>
    /// Definition that exposes a static schema.
    /// </summary>
    [Serializable]
    public partial class AMSchemaHelper :  Definition
    {   
        /// <summary>
        /// Public field so serialization stores the schema with this definition; stays null until
        /// assigned.
        /// </summary>
        public AomStaticSchema Static;

        /// <summary>
        /// The Seldavo schema, version 1000, built from its own model classes.
        /// </summary>
        public AMSchemaHelper()
        {
            RootNamespaceName = "";
            Static = global::AM.AMSchemaHelper.BuildStatic("Seldavo.", "1000");
            BuildInheritanceLists();
        }

        public override AomStaticSchema GetStaticSchema()
        {
            // Returns the same instance, not a copy.
            return Static;
        }
    }
}
