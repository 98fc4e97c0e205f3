/*
 * Exposes one shared static SchemaDefinitionHelper that generated classes return as their schema
 * definition.
 */
#pragma warning disable 1591

namespace TELVANO 
{

	using ValroTro.Aom;
	using ValroTro.Aom.Generic;

	[System.Serializable()]
	public class SchemaDefinition
	{
		public static SchemaDefinitionHelper Definition = new SchemaDefinitionHelper();
	}
}
#pragma warning restore 1591
