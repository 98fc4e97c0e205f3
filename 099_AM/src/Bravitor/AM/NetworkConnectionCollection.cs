using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;

namespace Bravitor.AM
{
	/// <summary>
	/// A custom/derived AOM that corresponds to the deisgn-time AOM 'AM.NetworkConnectionCollection'.
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName="AM.NetworkConnectionCollection")]
	public class NetworkConnectionCollection : AomMap<string, NetworkConnection>
	{
		// 1. -----------------------------------------------------------------------------------------------
		//    'Extended' AOMs are very similar to normal Aom-derived classes but have the ability to load
		//    another sub-class (of the same name) at runtime. If this additional sub-class is detected and
		//    successfully loaded an instance of that class is returned instead. This is part of the AOM's
		//     'extensibility' support. 
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Same rule as NetworkConnection: both the assembly and a non-empty name are needed, or
		/// the default collection is built.
		/// </summary>
		public static string SubClassName;
		

		// 2. -----------------------------------------------------------------------------------------------
		//    The default constructor is 'protected'; instances are created through ManufactureInstance.
		protected UInt64 NamingServiceCounter;

		protected NetworkConnectionCollection() 
		{ 
			// The map is keyed on each element's Path; the two key overrides below read and write
			// that same property.
			SetKey("Path");
		}

		/// <summary>
		/// The cast assumes every element is a NetworkConnection; any other type throws
		/// InvalidCastException.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value) { ((NetworkConnection) o).Path = (string) value; }
		protected override object GetKeyProperty(AomObjectBase o) { return ((NetworkConnection) o).Path; }
		protected override AomObjectBase ManufactureElementInstance() { return NetworkConnection.ManufactureInstance(); }

		/// <summary>
		/// Class constructor (non default), used when a comparer requires constructor parameters
		/// </summary>
		/// <param name="theComparer">The comparar class to be used to interpret the Key value</param>
		public NetworkConnectionCollection(IEqualityComparer<string> theComparer) :
			base(theComparer) 
		{ 
			SetKey("Path");
		}

		/// <summary>
		/// Create an instance of the collection, normally called to being the manufacturing process
		/// </summary>
		/// <returns>The manufactured element</returns>
		public static NetworkConnectionCollection ManufactureInstance() 
		{
			NetworkConnectionCollection anInstance = null;

			if (SubClassAssembly != null 
				&& ((SubClassName != null)
				&& (SubClassName.Length > 0)))
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass factory receives a single false argument, unlike the element
				// factory, which gets none.
				object[] constructorParameters = { false };
				anInstance = type.InvokeMember ("ManufactureInstance", BindingFlags.InvokeMethod, null, null, constructorParameters) as NetworkConnectionCollection;
			}
			else 
			{
                // The default collection compares keys with InvariantCultureIgnoreCase, so "New
                // Item (1)" and "new item (1)" count as the same key.
                anInstance = new NetworkConnectionCollection(StringComparer.InvariantCultureIgnoreCase); 
			}

			if (null == anInstance) 
			{ 
                throw new AomApplicationException(string.Format("ERROR: Failed to create an instance of class NetworkConnectionCollection"));
			}
			anInstance.Reset();

			// A fresh array view is attached after Reset, so that Reset does not clear it.
			AomArray<NetworkConnection> arrayView = AomArray<NetworkConnection>.ManufactureInstance(true);
			anInstance.ArrayView = arrayView;

			return anInstance;
		}

		// 3. -----------------------------------------------------------------------------------------------
		//    Provide access to the Aom schema object.
        [Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
            get { return "AM.NetworkConnectionCollection"; }
		}
        static public string AomStaticSchemaClassName = "AM.NetworkConnectionCollection";

		// 4. -----------------------------------------------------------------------------------------------
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get{ return AMSchema.Definition; }
		}

        /// <summary>
        /// The "*" is replaced by the counter; with the counter at 1 the first key is "New Item
        /// (1)".
        /// </summary>
        public static string NamingServicePattern = "New Item (*)";

		protected override void ResetNamingServiceCounter() { NamingServiceCounter = 1; }

        protected override string NextKey() 
        {
            string result = NamingServicePattern;
            // The counter starts at the current value and only moves forward, so names freed by
            // deletion are not reused until ResetNamingServiceCounter runs.
            result = result.Replace("*", NamingServiceCounter.ToString());
            // On a collision the helper derives the next candidate and the counter moves with it;
            // for example, if "New Item (1)" exists, the result is "New Item (2)" and the counter
            // ends at 3.
            while (m_collection.ContainsKey(result))
            {
                result = AomMapNamingServiceString.Next(result, NamingServicePattern);
                NamingServiceCounter++;
            }
            NamingServiceCounter++;
            return result;
        }

		// 6. -----------------------------------------------------------------------------------------------
		//     Pass through the XML transformation that is used for printing and debugging.
		public override string ToString () { return Xml; }
	}

}
