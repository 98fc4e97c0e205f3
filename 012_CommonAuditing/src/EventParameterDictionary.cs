using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.Diagnostics;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;


namespace Common.Auditing
{
	#region Aom Definition
	/// 
	/// <summary>
	/// AomMap EventParameterDictionary
	/// </summary>
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass( FullyQualifiedName="Common.Auditing.EventParameterDictionary" )]
	public class EventParameterDictionary : ValroTro.Aom.Generic.AomMap<string, EventParameter >
	{
		// A reference to the SubClassAssembly for this AomObject.
		// 
		// The class that we derive from might be a sub-class of Common.Auditing.EventParameterDictionary, so all static instance variables should be set here
		// 
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

        /// <summary>
        /// The asterisk is replaced by the counter, so counter 2 yields "Param(2)".
        /// </summary>
        public static string NamingServicePattern = @"Param(*)";
        protected ulong NamingServiceCounter;


		/// <summary>
		/// Uses the default comparer; ManufactureInstance builds the case-insensitive variant.
		/// </summary>
		protected EventParameterDictionary() : base()
		{
			// Items are keyed by their Identifier property.
			SetKey("Identifier");//primary key property for this AomMap
		}



        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((EventParameter) o).Identifier = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((EventParameter) o).Identifier;
        }

		protected override AomObjectBase ManufactureElementInstance()
		{
			return EventParameter.ManufactureInstance();
		}





		public EventParameterDictionary(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			SetKey("Identifier");//primary key property for this AomMap
		}
		
		public static EventParameterDictionary ManufactureInstance()
		{
			EventParameterDictionary newInstance  = null;

			if (EventParameterDictionary.SubClassAssembly != null && EventParameterDictionary.SubClassName != null && EventParameterDictionary.SubClassName.Length > 0 )
			{
				Type generatedType = EventParameterDictionary.SubClassAssembly.GetType(EventParameterDictionary.SubClassName );
				object[] parameters = new object[] { false };

				// The subclass factory gets one false argument and must accept it.
				newInstance = generatedType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,parameters) as EventParameterDictionary;
			
				Debug.Assert( newInstance!=null );
			}
			else
				newInstance = new EventParameterDictionary(StringComparer.InvariantCultureIgnoreCase);

			if (newInstance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EventParameterDictionary" );

			newInstance.Reset();

			// Each new dictionary gets its own array view after Reset.
			AomArray<EventParameter> newArray = AomArray<EventParameter>.ManufactureInstance(true); //auto load
			newInstance.ArrayView = newArray;

			return newInstance;
		}





		#region Aom Schema Definition

        /// 
        /// <summary>
        /// Gets the fully qualified name of this class within the overall Aom containment heirarchy.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return "Common.Auditing.EventParameterDictionary"; }
        }
        public static string AomStaticSchemaClassName = "Common.Auditing.EventParameterDictionary";


        /// 
        /// <summary>
        /// Gets a reference to the schema definition object that defines the class heirarchy for this class.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return Common.Auditing.Schema.CommonAuditingSchema.Definition; }
        }
		#endregion












        /// 
        /// <summary>
        /// GetNextKey is a 'helper/utility' function that can be called by the user to obtain the next name value for adding items to the collection.
        /// The algorithm checks against the existing names in the collection and increments the default counter value until an unused name is obtained.
        /// </summary>
        protected override string NextKey()
        {
            // Keeps stepping until a name is free, so the returned key is not already in the
            // collection.
            string newKey = NamingServicePattern;
            newKey = newKey.Replace("*", NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(newKey))
            {
                newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
                // Counter follows each skipped name so later calls do not recheck them.
                NamingServiceCounter++;
            }

            // Counter 1 with "Param(1)" taken returns "Param(2)" and leaves the counter at 3.
            NamingServiceCounter++;
            return newKey;
        }

		protected override void ResetNamingServiceCounter()
		{
            // First key after a reset is "Param(1)".
            NamingServiceCounter = 1;//counters are 1 based
		}


        /// 
        /// <summary>
        /// Override ToString() to return the instance's xml.
        /// </summary>
        public override string ToString()
        {
            return base.Xml;
        }
	}
	#endregion

}
