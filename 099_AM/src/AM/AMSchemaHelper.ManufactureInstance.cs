namespace AM
{
	/// <summary>
	/// This class is the schema definition helper class for the schema 'AM.AMSchema.Definition'
	/// </summary>
	public partial class AMSchemaHelper : ValroTro.Aom.Schema.Definition
	{
		/// <summary> 
		/// <para>
		/// This method is used to manufacture and return an instance of a scoped schema class by 
		/// specifying only the class name. 
		/// </para>
		/// <para>
		/// Returns null if no type can be found for the given class name.
		/// </para>
		/// </summary> 
		/// <exception cref="System.ArgumentNullException">
		/// Thrown if 'className' is null. 
		/// </exception>
		public override ValroTro.Aom.AomObjectBase ManufactureInstance( string className )
		{
			if( className == null ) throw new System.ArgumentNullException( "className" );
			// The schema name is the type's full name (root namespace ""), e.g. "AM.Account", and
			// is both cached and passed to Type.GetType as it is.

			System.Type type = GetType( className );
			if( type == null ) return null;

			// The static, parameterless ManufactureInstance of the found type is invoked; a type
			// lacking one makes InvokeMember throw instead of returning null.
			object o = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null );

			return o as ValroTro.Aom.AomObjectBase;
		}

		/// <summary>
		/// The cache is static and shared by every helper instance, so it is read and written
		/// under its lock.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, System.Type> m_typeCache = new System.Collections.Generic.Dictionary<string, System.Type>();

		private System.Type GetType( string name )
		{
			System.Type t;
			lock( m_typeCache )
			{
				if( m_typeCache.TryGetValue( name, out t ) )
				{
					return t;
				}

				// A null result is cached too, so an unknown class name keeps returning null without
				// repeating the lookup.
				t = System.Type.GetType( name );
				m_typeCache[ name ] = t;
				return t;
			}
		}
	}
}
