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
	/// Certificates keyed by RawCertificateData, compared case-insensitively when built through
	/// ManufactureInstance, so two encodings differing only in letter case count as one key.
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.DigitalCertificateCollection")]
	public class DigitalCertificateCollection : ValroTro.Aom.Generic.AomMap<string, Bravitor.AM.DigitalCertificate>
	{
		// assembly and type name of a subclass that can be created instead of this class when ManufactureInstance is invoked
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		// manufacturing an uninitialized instance is protected on AomMap and public on AomArray
		protected DigitalCertificateCollection():base() 
		{
			SetKey("RawCertificateData"); //this is the attribute or reference name which is used to store the key
		}

		// set the key property on the held object 
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{                            
			((DigitalCertificate)o).RawCertificateData = (string)value;
		}

		// return the key property from the held object 
		protected override object GetKeyProperty(AomObjectBase o)
		{
            return ((DigitalCertificate)o).RawCertificateData;
		}

		// create an instance of this class based on the element type          
		protected override AomObjectBase ManufactureElementInstance()
		{
			return DigitalCertificate.ManufactureInstance();
		}
        
		// construct an instance of this class with a particular comparer
		public DigitalCertificateCollection(System.Collections.Generic.IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("RawCertificateData"); //this is the attribute or reference name which is used to store the key
		}

		//create an initialized instance of this class using a factory object
		//check the manufacturing SubClassAssembly and SubClassName			

		public static DigitalCertificateCollection ManufactureInstance()
		{
			DigitalCertificateCollection ret = null;
			//use the manufacturing alternative if not null
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) 
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				// The subclass factory takes one bool argument; a null classType or a wrong return
				// type ends in the exception below.
				ret = classType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,new object[]{false}) as DigitalCertificateCollection;
			} 
			else 
			{
				ret = new DigitalCertificateCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (ret == null) 
			{
				//something failed above to create the object, so we cannot continue
				throw new AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificateCollection");
			}
            //we need to reset the manager!
            ret.Reset();
            //attach an array view of the held elements
            ret.ArrayView = AomArray<DigitalCertificate>.ManufactureInstance(true);
            return ret;
		}


		//
		// Schema Definition - 
		//
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get { return "AM.DigitalCertificateCollection"; }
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
		public static string AomStaticSchemaClassName = "AM.DigitalCertificateCollection";


        //
        // Naming Service
        //
        protected ulong NamingServiceCounter;
        /// <summary>
        /// Generated keys look like "New Item (1)", "New Item (2)"; they fill the
        /// RawCertificateData key, not real certificate data.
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

            // Each name already present pushes the counter on by one, so after skipping "New Item
            // (1)" and "New Item (2)" the counter ends at 4 once "New Item (3)" is returned.
            while (m_collection.ContainsKey(candidate))
            {
                candidate = AomMapNamingServiceString.Next(candidate, NamingServicePattern);
                NamingServiceCounter++;
            }
            // Counts the returned name itself, keeping successive calls from proposing the same
            // key.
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
	
	}//End Class DigitalCertificateCollection


}//End Namespace
