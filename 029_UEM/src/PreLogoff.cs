using System;


using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace UEM
{
	/// <summary>
	/// UEM::PreLogoff
	///
	/// 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.PreLogoff")]
	public class PreLogoff : UEM.Trigger
	{
        #region Instance Factory Interfaces

        /// <summary>
        /// When set together with SubClassName, ManufactureInstance builds the named subclass
        /// instead of PreLogoff.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// CONSTRUCTORS (generated, interface, mandatory, PreLogoff): This constructor should NOT be used to create instances of PreLogoff objects directly but instead via the PreLogoff.ManufactureInstance() static method.
        /// </summary>	
        protected PreLogoff()
        {
		}

		/// <summary>
		/// ManufactureInstance is part of a set of static factory methods that allow new instances of objects of type UEM.PreLogoff to be created.
		/// This method can be used if sub-classing is not used, or if the optional corresponding constructor is not available.
		/// </summary>
		public static PreLogoff ManufactureInstance()
        {
			PreLogoff obj = null;

			// Both the assembly and a non-empty type name are needed; otherwise a plain PreLogoff
			// is built.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type assemblyType = SubClassAssembly.GetType(SubClassName);
				
                // The named type must have a static parameterless ManufactureInstance returning a
                // PreLogoff, or the result is null and the check below throws.
                obj = assemblyType.InvokeMember("ManufactureInstance",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                null) as PreLogoff;
			
                if (obj == null){}
			}
			else
			{
				obj = new PreLogoff();
			}

			if (obj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class PreLogoff");
			}

			// Every instance is reset before being returned, including ones built by a subclass
			// factory.
			obj.Reset();

			return obj;
		}
		#endregion Instance Factory Interfaces

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "UEM.PreLogoff"; } }
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjects.Schema.UEMObjectsSchema.Definition; }
		}


		/// <summary>
		/// ToString builds and returns a string represening the object instance in XML form
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}

		public static string AomStaticSchemaClassName = "UEM.PreLogoff";
	}
}
