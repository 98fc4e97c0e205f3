using System;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace AM
{
    [Serializable]
    public partial class AMSchemaHelper : Definition
    {
        public AomStaticSchema Static;

        /// <summary>
        /// Hands back whatever Static holds; null stays null, nothing is built here.
        /// </summary>
        public override AomStaticSchema GetStaticSchema()
        {
            return Static;
        }
    }
}
