using System;

namespace Teltero
{
    [Serializable]
    public partial class AMSchemaHelper : ValroTro.Aom.Schema.Definition
    {
        /// <summary>
        /// This stores all static schema information
        /// </summary>
        public ValroTro.Aom.Schema.Structures.AomStaticSchema Static;

        /// <summary>
        /// The Teltero schema, version 0800, built from its own model classes.
        /// </summary>
        public AMSchemaHelper()
        {
            RootNamespaceName = "";
            Static = global::AM.AMSchemaHelper.BuildStatic("Teltero.", "0800");
            BuildInheritanceLists();
        }

        /// <summary>
        /// Returns the public Static field as it stands, so this yields null until a caller assigns
        /// it.
        /// </summary>
        public override ValroTro.Aom.Schema.Structures.AomStaticSchema GetStaticSchema()
        {
            return this.Static;
        }
    }
}
