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
	/// Map of device rules keyed by each rule's Name; keys compare case-insensitively when built
	/// through ManufactureInstance, so "Rule A" and "rule a" collide.
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.DeviceRuleDictionary")]
	public class DeviceRuleDictionary : ValroTro.Aom.Generic.AomMap<string, Bravitor.AM.DeviceRule>
	{
		// assembly and type name of a subclass that can be created instead of this class when ManufactureInstance is invoked
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		// manufacturing an uninitialized instance is protected on AomMap and public on AomArray
		protected DeviceRuleDictionary():base() 
		{
			SetKey("Name"); //this is the attribute or reference name which is used to store the key
		}

		// set the key property on the held object 
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{                            
			((DeviceRule)o).Name = (string)value;
		}

		// return the key property from the held object 
		protected override object GetKeyProperty(AomObjectBase o)
		{
            return ((DeviceRule)o).Name;
		}

		// create an instance of this class based on the element type          
		protected override AomObjectBase ManufactureElementInstance()
		{
			return DeviceRule.ManufactureInstance();
		}
        
		// construct an instance of this class with a particular comparer
		public DeviceRuleDictionary(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Name"); //this is the attribute or reference name which is used to store the key
		}

		//create an initialized instance of this class using a factory object
		//check the manufacturing SubClassAssembly and SubClassName			

		public static DeviceRuleDictionary ManufactureInstance()
		{
			DeviceRuleDictionary ret = null;
			//use the manufacturing alternative if not null
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) 
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static ManufactureInstance taking one bool argument;
				// a type missing from the assembly leaves classType null and this line throws
				// before the null check below.
				ret = classType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,new object[]{false}) as DeviceRuleDictionary;
			} 
			else 
			{
				// The invariant-culture ignore-case comparer makes key lookups independent of the
				// current culture and of letter case.
				ret = new DeviceRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			// Reached when the subclass factory returns null or an object that is not a
			// DeviceRuleDictionary, since the "as" cast yields null.
			if (ret == null) 
			{
				//something failed above to create the object, so we cannot continue
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceRuleDictionary");
			}
            //we need to reset the manager!
            ret.Reset();
            //attach an array view of the held elements
            ret.ArrayView = AomArray<DeviceRule>.ManufactureInstance(true);
            return ret;
		}


		//
		// Schema Definition - 
		//
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get { return "AM.DeviceRuleDictionary"; }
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
		public static string AomStaticSchemaClassName = "AM.DeviceRuleDictionary";


        //
        // Naming Service
        //
        protected ulong NamingServiceCounter;
        public static string NamingServicePattern = "Device Rule (*)";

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
            // With the counter at 1 the first candidate is "Device Rule (1)"; if that key exists
            // the loop moves on.
            string candidate = NamingServicePattern;
            candidate = candidate.Replace("*", NamingServiceCounter.ToString());

            // Skips names already taken; the counter advances with every skip so the next call
            // starts past the names just tried.
            while (m_collection.ContainsKey(candidate))
            {
                candidate = AomMapNamingServiceString.Next(candidate, NamingServicePattern);
                NamingServiceCounter++;
            }
            // Advance once more for the name being handed out, so two calls in a row never offer
            // the same candidate even before the first is added.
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
	
	}//End Class DeviceRuleDictionary


}//End Namespace
