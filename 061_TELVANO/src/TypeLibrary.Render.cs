#pragma warning disable 1591

namespace TELVANO 
{

	using ValroTro.Aom;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;

	[System.Serializable()]	
	[AomXmlClassAttribute(FullyQualifiedName="TELVANO.TypeLibrary")]
	public class TypeLibrary : ComBase
	{
		/// <summary>
		/// Set both SubClassAssembly and SubClassName to make ManufactureInstance return a derived
		/// type instead of TypeLibrary.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "TELVANO.TypeLibrary";

		#region Constructor and Factory Methods 
		protected TypeLibrary()
		{
		}

		/// <summary>
		/// This method instantiates an instance of TypeLibrary. The instance returned may be of a class 
		/// that derives from TypeLibrary depending on how IApplication::SetManufacturerInfo() was called.
		/// </summary>
		/// <returns>A new instance of TypeLibrary</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">If the instance could not be instantiated</exception>
		public static TypeLibrary ManufactureInstance()
		{
			TypeLibrary retVal = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The named type needs a static ManufactureInstance returning a TypeLibrary; an
				// unknown name makes GetType return null and throws NullReferenceException here.
				retVal = SubClassAssembly.GetType(SubClassName).InvokeMember( "ManufactureInstance",
																							 System.Reflection.BindingFlags.InvokeMethod,
																							 null,
																							 null,
													 										 null) as TypeLibrary;
			}
			else
			{
				retVal = new TypeLibrary();
			}

			if (retVal == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class TypeLibrary");
			}

			// Reset runs on every new instance, whatever factory path produced it.
			retVal.Reset();
			return retVal;
		}
		#endregion 

		#region Aom Methods
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "TELVANO.TypeLibrary";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return SchemaDefinition.Definition;
			}
		}
		#endregion 

		public override string ToString()
		{
            return base.Xml;
		}
	}
}
#pragma warning restore 1591
