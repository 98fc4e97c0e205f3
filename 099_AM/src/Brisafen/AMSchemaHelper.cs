/*
 * Defines a serializable schema definition that builds its static schema once, in the constructor,
 * then computes inheritance lists; GetStaticSchema later returns that same stored object.
 */
using System;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using Brisafen;


namespace Brisafen
{
    [Serializable()]
    public partial class AMSchemaHelper : Definition
    {
        public AomStaticSchema Static;

        /// <summary>
        /// The Brisafen schema, version 0860, built from its own model classes.
        /// </summary>
        public AMSchemaHelper()
        {
            RootNamespaceName = "";
            // The global:: prefix is needed because this class is also named AMSchemaHelper, so
            // the call reaches the type in the AM namespace rather than this class.
            Static = global::AM.AMSchemaHelper.BuildStatic("Brisafen.", "0860");
            BuildInheritanceLists();
        }
        /// <summary>
        /// Returns the instance built in the constructor, not a new one.
        /// </summary>
        public override AomStaticSchema GetStaticSchema() { return Static; }
       
    }
     
}
