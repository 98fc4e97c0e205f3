namespace Bravitor.AM
{
	using System;
	using System.Reflection;
	using Microsoft.Win32;
	using System.ComponentModel;
	using ValroTro.Aom;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Events;




	/// <summary>
	/// 
	/// This class allows you to create and modify 
	/// instances of AM.Drive
	/// 
	/// For a full description see the AM Object Model Documention
	/// 
	/// </summary>
	///
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.Drive")]
	public class Drive : Bravitor.AM.RuleItem
	{
		//
		// constructors
		//
		//use the factory ManufactureInstance() to create instances of this class (and subclasses) that have been 'ready initialized'
		protected Drive():base()  
		{}


		// subclass assembly/type settings
		public static Assembly SubClassAssembly = null;	//ie. Assembly.GetExecutingAssembly() 
		public static string SubClassName = null;	//ie. MyVendor.MyValroTroModule.MyClass
		//create an initialized instance of this class using a factory object
		//check the manufacturing SubClassAssembly and SubClassName			
		public static Drive ManufactureInstance()
		{
			Drive ret = null;
			//use the manufacturing alternative if not null
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) 
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				// The subclass ManufactureInstance is called with no arguments and its result must
				// be a Drive, or the null check below throws.
				ret = classType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null ) as Drive;
			} 
			else 
			{
				ret = new Drive();
			}

			if (ret == null) 
			{
				//something failed above to create the object, so we cannot continue
				throw new AomApplicationException("ERROR: Failed to create an instance of class Drive");
			}
			// Applied whichever path built the object, so subclasses start from the same reset
			// state.
			ret.Reset();
			return ret;
		}



		//
		// Schema Definition -   AM.Drive
		//
		[Category("Aom Schema Definition")]
		public override string  AomSchemaClassName 
		{
			get { return "AM.Drive"; }
		}

		//
		// Schema Definition -   AM.Drive
		//
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get 
			{
				return AMSchema.Definition;
			}
		}


		//
		// Schema Definition -   AM.Drive
		//
		public static string AomStaticSchemaClassName = "AM.Drive";

	    //
		// overrides
		//
		public override string ToString()
		{
			return Xml;
		}
	
	}//End Class Drive
}//End Namespace
