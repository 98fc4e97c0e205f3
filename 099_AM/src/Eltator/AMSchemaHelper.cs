using System;
using ValroTro.Aom.Schema.Structures;
namespace Eltator
{
	[Serializable]
	public partial class AMSchemaHelper : ValroTro.Aom.Schema.Definition
	{
		/// <summary>
		/// static schema
		/// </summary>
		public AomStaticSchema Static;

		/// <summary>
		/// The Eltator schema, version 0810, built from its own model classes.
		/// </summary>
		public AMSchemaHelper()
		{
			RootNamespaceName = "";
			Static = global::AM.AMSchemaHelper.BuildStatic("Eltator.", "0810");
			BuildInheritanceLists();
		}

		/// <summary>
		/// get static schema 
		/// </summary>
		public override AomStaticSchema GetStaticSchema()
		{
			// Returns the public Static field as is; null until a caller assigns it.
			return this.Static;
		}
	}
}
