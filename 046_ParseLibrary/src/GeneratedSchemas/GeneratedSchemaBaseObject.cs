/*
 * Wraps a CompositeInstance as the common base of the schema wrappers; Parent re-wraps the
 * instance's parent through GeneratedSchemaModel.Make, returning null when there is none.
 */
using ParseLibrary.GeneratedSchemas;

namespace ParseLibrary.GeneratedSchemas
{
	public class GeneratedSchemaBaseObject : GeneratedObject
	{
		public new GeneratedSchemaBaseObject Parent
		{
			get
			{
				if(_Instance.Parent != null)
					return GeneratedSchemaModel.Make(_Instance.Parent);
				return null;
			}
		}
		/// <summary>Returns this composite instance that is specific to the type GeneratedSchemaBaseObject.</summary>
		public static GeneratedSchemaBaseObject Make(CompositeInstance instance)
		{
			return new GeneratedSchemaBaseObject(instance);
		}

		protected GeneratedSchemaBaseObject(CompositeInstance instance)
		{
			_Instance = instance;
		}

	}
}
