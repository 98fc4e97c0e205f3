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
	/// UEM::ReusableNodesBase
	///
	/// 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.ReusableNodesBase")]
	public class ReusableNodesBase : UEM.NodeBase
	{
        #region Instance Factory Interfaces

        /// <summary>
        /// When set together with SubClassName, ManufactureInstance builds the named subclass
        /// instead of ReusableNodesBase.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// CONSTRUCTORS (generated, interface, mandatory, ReusableNodesBase): This constructor should NOT be used to create instances of ReusableNodesBase objects directly but instead via the ReusableNodesBase.ManufactureInstance() static method.
        /// </summary>	
        protected ReusableNodesBase()
        {
		}

		/// <summary>
		/// ManufactureInstance is part of a set of static factory methods that allow new instances of objects of type UEM.ReusableNodesBase to be created.
		/// This method can be used if sub-classing is not used, or if the optional corresponding constructor is not available.
		/// </summary>
		public static ReusableNodesBase ManufactureInstance()
        {
			ReusableNodesBase obj = null;

			// Both the assembly and a non-empty type name are needed; otherwise a plain
			// ReusableNodesBase is built.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type assemblyType = SubClassAssembly.GetType(SubClassName);
				
                // The named type must have a static parameterless ManufactureInstance returning a
                // ReusableNodesBase, or the result is null and the check below throws.
                obj = assemblyType.InvokeMember("ManufactureInstance",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                null) as ReusableNodesBase;
			
                if (obj == null){}
			}
			else
			{
				obj = new ReusableNodesBase();
			}

			if (obj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ReusableNodesBase");
			}

			// Every instance is reset before being returned, including ones built by a subclass
			// factory.
			obj.Reset();

			return obj;
		}
		#endregion Instance Factory Interfaces

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "UEM.ReusableNodesBase"; } }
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

		public static string AomStaticSchemaClassName = "UEM.ReusableNodesBase";
	}
}
