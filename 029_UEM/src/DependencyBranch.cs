/*
 * Declares a Branch subtype that adds no attributes of its own, only its schema identity, a
 * reflection-capable factory and an XML ToString. Instances are meant to come from
 * ManufactureInstance, which may build a configured subclass and calls Reset before returning.
 */
namespace UEM {
	using Category = System.ComponentModel.CategoryAttribute;
	using System;
	using System.Reflection;
	using System.Xml.Serialization;

	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;

	
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.DependencyBranch")]
public class DependencyBranch : Branch
	{

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		protected	DependencyBranch()
		{
		}
		public static string AomStaticSchemaClassName = "UEM.DependencyBranch";

		public static DependencyBranch ManufactureInstance()
		{
			DependencyBranch i = null;
			// A subclass replaces this class only when SubClassAssembly is set and SubClassName is
			// non-empty. Its parameterless ManufactureInstance must return a DependencyBranch, or
			// the method throws AomApplicationException.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type t = SubClassAssembly.GetType(SubClassName);
				i = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as DependencyBranch;
			}
			else
			{
				i = new DependencyBranch();
			}
			if (i == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DependencyBranch");
			}
			i.Reset();
			return i;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return("UEM.DependencyBranch");
			}
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return(global::UEMObjects.Schema.UEMObjectsSchema.Definition);
			}
		}
		public override string ToString()
		{
			return(this.Xml);
		}
	}
}
