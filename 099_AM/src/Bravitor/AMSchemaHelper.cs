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
    /// The Bravitor schema, version 0880, built from its own model classes.
    /// </summary>
    public AMSchemaHelper()
    {
      RootNamespaceName = "";
      Static = global::AM.AMSchemaHelper.BuildStatic("Bravitor.", "0880");
      BuildInheritanceLists();
    }

    /// <summary>
    /// Returns the field as stored; null if Static was never assigned.
    /// </summary>
    public override AomStaticSchema GetStaticSchema()
    {
      return this.Static;
    }
  }
}
