using System;

using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor
{
  [Serializable]
  public partial class AMSchemaHelper : Definition
  {
    public AomStaticSchema Static;

    /// <summary>
    /// Returns the field as stored; null if Static was never assigned.
    /// </summary>
    public override AomStaticSchema GetStaticSchema()
    {
      return this.Static;
    }
  }
}
