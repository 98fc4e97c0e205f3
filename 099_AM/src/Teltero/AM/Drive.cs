/*
 * Defines Drive, a RuleItem that declares no attributes of its own. It is created only through
 * ManufactureInstance, which can delegate to a subclass named in the static SubClassAssembly and
 * SubClassName fields and then calls Reset, and its ToString returns the inherited Xml.
 */
namespace Teltero.AM
{
	using System;
	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization.Attributes;

	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.Drive")]
	public class Drive : RuleItem
	{
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
		public static string AomStaticSchemaClassName = "AM.Drive";

		/// <summary>
		/// Protected, so instances come from ManufactureInstance or from a subclass.
		/// </summary>
		protected Drive()
		{
		}

		public static Drive ManufactureInstance()
		{
			Drive theInstance = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type t = SubClassAssembly.GetType(SubClassName);

				// The as cast gives null for a result that is not a Drive, which leads to the
				// AomApplicationException below.
				theInstance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{}) as Drive;
			}
			else
			{
				theInstance = new Drive();
			}

			if (theInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Drive");
			}
			theInstance.Reset();
			return theInstance;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.Drive";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		public override String ToString()
		{
			return this.Xml;
		}
	} //class Drive
} // namespace Teltero.AM
