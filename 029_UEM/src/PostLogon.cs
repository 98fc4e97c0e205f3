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
	/// UEM::PostLogon
	///
	/// 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.PostLogon")]
	public class PostLogon : UEM.Trigger
	{
        #region Instance Factory Interfaces

        /// <summary>
        /// When set together with SubClassName, ManufactureInstance builds the named subclass
        /// instead of PostLogon.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// CONSTRUCTORS (generated, interface, mandatory, PostLogon): This constructor should NOT be used to create instances of PostLogon objects directly but instead via the PostLogon.ManufactureInstance() static method.
        /// </summary>	
        protected PostLogon()
        {
		}

		/// <summary>
		/// ManufactureInstance is part of a set of static factory methods that allow new instances of objects of type UEM.PostLogon to be created.
		/// This method can be used if sub-classing is not used, or if the optional corresponding constructor is not available.
		/// </summary>
		public static PostLogon ManufactureInstance()
        {
			PostLogon obj = null;

			// Both the assembly and a non-empty type name are needed; otherwise a plain PostLogon
			// is built.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type assemblyType = SubClassAssembly.GetType(SubClassName);
				
                // The named type must have a static parameterless ManufactureInstance returning a
                // PostLogon, or the result is null and the check below throws.
                obj = assemblyType.InvokeMember("ManufactureInstance",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                null) as PostLogon;
			
                if (obj == null){}
			}
			else
			{
				obj = new PostLogon();
			}

			if (obj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class PostLogon");
			}

			// Every instance is reset before being returned, including ones built by a subclass
			// factory.
			obj.Reset();

			return obj;
		}
		#endregion Instance Factory Interfaces

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "UEM.PostLogon"; } }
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

		public static string AomStaticSchemaClassName = "UEM.PostLogon";
	}
}
