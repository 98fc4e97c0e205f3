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
		/// get static schema 
		/// </summary>
		public override AomStaticSchema GetStaticSchema()
		{
			// Returns the public Static field as is; null until a caller assigns it.
			return this.Static;
		}
	}
}
