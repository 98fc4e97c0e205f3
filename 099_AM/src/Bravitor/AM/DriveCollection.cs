namespace Bravitor.AM
{
	using System;
	using System.Reflection;
	using System.Xml;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Generic;


	/// <summary>
	/// Drives keyed by Path; through ManufactureInstance the comparer ignores case, so "C:\" and
	/// "c:\" are the same key.
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.DriveCollection")]
	public class DriveCollection : ValroTro.Aom.Generic.AomMap<string, Bravitor.AM.Drive>
	{
		// assembly and type name of a subclass that can be created instead of this class when ManufactureInstance is invoked
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		// manufacturing an uninitialized instance is protected on AomMap and public on AomArray
		protected DriveCollection():base() 
		{
			SetKey("Path"); //this is the attribute or reference name which is used to store the key
		}

		// set the key property on the held object 
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{                            
			((Drive)o).Path = (string)value;
		}

		// return the key property from the held object 
		protected override object GetKeyProperty(AomObjectBase o)
		{
            // Path is read from Drive's base types; the map key always mirrors it.
            return ((Drive)o).Path;
		}

		// create an instance of this class based on the element type          
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Drive.ManufactureInstance();
		}
        
		// construct an instance of this class with a particular comparer
		public DriveCollection(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Path"); //this is the attribute or reference name which is used to store the key
		}

		//create an initialized instance of this class using a factory object
		//check the manufacturing SubClassAssembly and SubClassName			

		public static DriveCollection ManufactureInstance()
		{
			DriveCollection ret = null;
			//use the manufacturing alternative if not null
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) 
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				// Subclass factories for collections receive a single bool argument, unlike the
				// element factories.
				ret = classType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,new object[]{false}) as DriveCollection;
			} 
			else 
			{
				// Ignore-case comparison on the invariant culture gives the same key matching on
				// every machine locale.
				ret = new DriveCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (ret == null) 
			{
				//something failed above to create the object, so we cannot continue
				throw new AomApplicationException("ERROR: Failed to create an instance of class DriveCollection");
			}
            //we need to reset the manager!
            ret.Reset();
            //attach an array view of the held elements
            ret.ArrayView = AomArray<Drive>.ManufactureInstance(true);
            return ret;
		}


		//
		// Schema Definition - 
		//
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get { return "AM.DriveCollection"; }
		}

		//
		// Schema Definition - 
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
		// Schema Definition - 
		//
		public static string AomStaticSchemaClassName = "AM.DriveCollection";


        //
        // Naming Service
        //
        protected ulong NamingServiceCounter;
        /// <summary>
        /// Unnamed drives get placeholder paths like "New Item (1)" that are unique in this
        /// collection only.
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

        //
        // Naming Service
        //
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }
        //
        // Naming Service
        //
        protected override string NextKey()
        {
            string candidate = NamingServicePattern;
            candidate = candidate.Replace("*", NamingServiceCounter.ToString());

            // Loops until a free name is found; each skip also advances the counter.
            while (m_collection.ContainsKey(candidate))
            {
                candidate = AomMapNamingServiceString.Next(candidate, NamingServicePattern);
                NamingServiceCounter++;
            }
            // Advances past the returned name so the next call starts at the following number.
            NamingServiceCounter++;

            return candidate;
        }

		//
		// overrides
		//
		public override string ToString()
		{
			return Xml;
		}
	
	}//End Class DriveCollection


}//End Namespace
