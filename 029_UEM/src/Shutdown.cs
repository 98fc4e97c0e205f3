using System.ComponentModel;

namespace UEM
{
	using System;
	using System.Reflection;
	using System.Xml;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Serialization.Attributes;
	using Common.Auditing;
	using UEM = UEM;

	/// <summary>
	/// Defines the schema of, and accesses the data of, UEM.Shutdown objects.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="UEM.Shutdown")]
	public class Shutdown : Trigger
	{
		/// <summary>
		/// Assembly holding an optional subclass to create instead of this class
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// Name of the optional subclass to create instead of this class
		/// </summary>
		public static String SubClassName;

		/// <summary>
		/// Constructor
		/// </summary>
		protected Shutdown() : base () 
		{
		}

		/// <summary>
		/// Builds an instance of UEM.Shutdown. The standard AOM engine uses this
		/// method to produce an instance of this class.
		/// </summary>
		/// <returns>An instance of UEM.Shutdown that can be used by Aom</returns>
		public static Shutdown ManufactureInstance()
		{
			// A registered subclass must expose a static parameterless ManufactureInstance
			// returning a Shutdown; otherwise instance is null or InvokeMember throws.
			Shutdown instance = null;
			// If we have the name of another assembly and class continue
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// Get an instance to the sub type assembly/class
				Type type = SubClassAssembly.GetType(SubClassName);
				// Instantiate an instance of the right class by calling its ManufactureInstance method.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Shutdown;
			}
			else
			{
				// If there is no sub class being used, create an instance of this class
				instance = new Shutdown();
			}
			// The as cast yields null for a factory returning another type, which lands here
			// instead of causing a cast exception.
			if ( instance == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class Shutdown" );
			}
			// Reset runs for subclass and base instances alike before the object is handed out.
			instance.Reset();			

			return instance;
		}

		/// <summary>
		///   Gets the data definition expressed in a UEM.Shutdown object.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return "UEM.Shutdown";
			}
		}

		/// <summary>
		///   Gets the schema definition for UEM.Shutdown objects.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}

		/// <summary>
		/// Makes an unhandled override call to this object used by logging and error reporting
		/// to get the string representation of about this object in the appropriate format.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}

		/// <summary>
		/// Fully qualified schema class name.
		/// </summary>
		public static String AomStaticSchemaClassName = "UEM.Shutdown";
	}
} // end namespace UEM
