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
        /// Returns the public Static field as it stands, so this yields null until a caller assigns
        /// it.
        /// </summary>
        public override ValroTro.Aom.Schema.Structures.AomStaticSchema GetStaticSchema()
        {
            return this.Static;
        }
    }
}
