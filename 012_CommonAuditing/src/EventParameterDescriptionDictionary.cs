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
	/// AomMap EventParameterDescriptionDictionary
	/// </summary>
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass( FullyQualifiedName="Common.Auditing.EventParameterDescriptionDictionary" )]
	public class EventParameterDescriptionDictionary : ValroTro.Aom.Generic.AomMap<string, EventParameterDescription >
	{
		// A reference to the SubClassAssembly for this AomObject.
		// 
		// The class that we derive from might be a sub-class of Common.Auditing.EventParameterDescriptionDictionary, so all static instance variables should be set here
		// 
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

        /// <summary>
        /// The asterisk is replaced by the counter, so counter 3 yields "Param(3)".
        /// </summary>
        public static string NamingServicePattern = @"Param(*)";
        protected ulong NamingServiceCounter;


		/// <summary>
		/// Uses the default comparer; ManufactureInstance uses the case-insensitive constructor
		/// instead.
		/// </summary>
		protected EventParameterDescriptionDictionary() : base()
		{
			// Items are keyed by their Identifier, read and written through GetKeyProperty and
			// SetKeyProperty.
			SetKey("Identifier");//primary key property for this AomMap
		}



        protected override void SetKeyProperty(AomObjectBase o, object value)
        {
            ((EventParameterDescription) o).Identifier = (string)value;
        }

        protected override object GetKeyProperty(AomObjectBase o)
        {
            return ((EventParameterDescription) o).Identifier;
        }

		protected override AomObjectBase ManufactureElementInstance()
		{
			return EventParameterDescription.ManufactureInstance();
		}





		public EventParameterDescriptionDictionary(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			SetKey("Identifier");//primary key property for this AomMap
		}
		
		public static EventParameterDescriptionDictionary ManufactureInstance()
		{
			EventParameterDescriptionDictionary newInstance  = null;

			if (EventParameterDescriptionDictionary.SubClassAssembly != null && EventParameterDescriptionDictionary.SubClassName != null && EventParameterDescriptionDictionary.SubClassName.Length > 0 )
			{
				Type generatedType = EventParameterDescriptionDictionary.SubClassAssembly.GetType(EventParameterDescriptionDictionary.SubClassName );
				object[] parameters = new object[] { false };

				// The subclass factory is called with a single false argument, so it must accept
				// one matching parameter.
				newInstance = generatedType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,parameters) as EventParameterDescriptionDictionary;
			
				Debug.Assert( newInstance!=null );
			}
			else
				newInstance = new EventParameterDescriptionDictionary(StringComparer.InvariantCultureIgnoreCase);

			if (newInstance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EventParameterDescriptionDictionary" );

			newInstance.Reset();

			// A fresh array view is attached after Reset, so every instance starts with its own
			// view.
			AomArray<EventParameterDescription> newArray = AomArray<EventParameterDescription>.ManufactureInstance(true); //auto load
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
            get { return "Common.Auditing.EventParameterDescriptionDictionary"; }
        }
        public static string AomStaticSchemaClassName = "Common.Auditing.EventParameterDescriptionDictionary";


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
            // Starts from the current counter and steps past taken names, so the returned key is
            // unused at the time of the call.
            string newKey = NamingServicePattern;
            newKey = newKey.Replace("*", NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(newKey))
            {
                newKey = AomMapNamingServiceString.Next(newKey, NamingServicePattern);
                // The counter moves with each skipped name so the next call starts after the names
                // already checked.
                NamingServiceCounter++;
            }

            // Advanced once more for the returned key; with "Param(1)" and "Param(2)" taken and
            // the counter at 1, this returns "Param(3)" and leaves the counter at 4.
            NamingServiceCounter++;
            return newKey;
        }

		protected override void ResetNamingServiceCounter()
		{
            // After a reset the first generated key is "Param(1)".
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
