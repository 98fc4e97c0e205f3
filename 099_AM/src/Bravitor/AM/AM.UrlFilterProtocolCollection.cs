/*
 * Keeps UrlFilterProtocol objects in a map keyed by each element's Name, with the key read and
 * written through the GetKeyProperty and SetKeyProperty overrides. ManufactureInstance builds the
 * map with a case-insensitive invariant-culture comparer unless a subclass is configured, resets
 * it and attaches an array view. New elements come from UrlFilterProtocol.ManufactureInstance.
 * NextKey generates unused names from NamingServicePattern and NamingServiceCounter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Reflection;


using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
        [Serializable()]
        [AomXmlClass(FullyQualifiedName = "AM.UrlFilterProtocolCollection")]
        public class UrlFilterProtocolCollection : AomMap<String, UrlFilterProtocol>
        {                        

                public static System.Reflection.Assembly SubClassAssembly;
                public static string SubClassName;

                public   static string AomStaticSchemaClassName = "AM.UrlFilterProtocolCollection";

                /// <summary>
                /// This counter is substituted for the asterisk in NamingServicePattern, and
                /// ResetNamingServiceCounter sets it back to 1.
                /// </summary>
                protected UInt64 NamingServiceCounter;
                public static string NamingServicePattern = "New Item (*)";

                protected UrlFilterProtocolCollection()
			: base() 
                {
					// SetKey names the element property that serves as the map key; both
					// constructors make the same call.
					SetKey("Name");
                }

	
				protected override void SetKeyProperty(AomObjectBase o, object value)
				{
					((UrlFilterProtocol)o).Name = (String) value;
				}
				
				protected override object GetKeyProperty(AomObjectBase o)
				{
					return ((UrlFilterProtocol)o).Name;
				}


		/// <summary>
		/// Going through UrlFilterProtocol.ManufactureInstance means elements made by the map
		/// follow that class's subclass settings and come back reset.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return UrlFilterProtocol.ManufactureInstance();
		}
								
		
		public UrlFilterProtocolCollection(IEqualityComparer<String> theComparer)
			: base(theComparer)
		{
			SetKey("Name");
		}
		
				public static new UrlFilterProtocolCollection ManufactureInstance()
		{
                        UrlFilterProtocolCollection obj = null;

                        if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
                        {
                                Type tt = SubClassAssembly.GetType(SubClassName);
                                // Unlike UrlFilterProtocol's factory, the subclass method here is
                                // invoked with one argument, false.
                                obj = tt.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as UrlFilterProtocolCollection;
                        }
                        else
                        {
                                // Under InvariantCultureIgnoreCase, keys that differ only in
                                // letter case, such as "Office" and "OFFICE", compare equal.
                                obj = new UrlFilterProtocolCollection(System.StringComparer.InvariantCultureIgnoreCase);
                        }

                        if(obj == null)
                        {
                                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterProtocolCollection");
                        }

                        obj.Reset();
						// Each call gets its own new AomArray for ArrayView, assigned after Reset
						// has run.
						obj.ArrayView = AomArray<UrlFilterProtocol>.ManufactureInstance(true);
                        return obj;
                }

                        [Category("Aom Schema Definition")]
                        public override String AomSchemaClassName
                        {
                                get {return "AM.UrlFilterProtocolCollection";}
                        }

                        [Category("Aom Schema Definition")]
                        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
                        {
                                get {return AMSchema.Definition;}
                        }


    protected override void ResetNamingServiceCounter()
    {
        NamingServiceCounter = 1;
    }
    
    /// <summary>
    /// With the counter at 1 and no "New Item (1)" in the map, the result is "New Item (1)" and the
    /// counter moves to 2. When a candidate is taken, AomMapNamingServiceString.Next produces
    /// another candidate and the counter also advances, so each collision adds one on top of the
    /// final increment.
    /// </summary>
    protected override String NextKey()
    {
        String nextkey = NamingServicePattern;
        nextkey = nextkey.Replace("*", NamingServiceCounter.ToString());

		while (m_collection.ContainsKey(nextkey))
        {
            nextkey = AomMapNamingServiceString.Next(nextkey, NamingServicePattern);
            NamingServiceCounter++;
        }
        
        NamingServiceCounter++;
        return nextkey;
    }


		/// <summary>
		/// Return an Xml representation of this object as a string.
		/// </summary>
		public override String ToString()
		{
			return base.Xml;
		}
    
	}
}
