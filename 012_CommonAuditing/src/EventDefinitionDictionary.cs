/*
 * Keeps EventDefinition objects in a map keyed by their EventID, wired into the AomMap base
 * through overrides. The key property is read and written through EventID, and new elements come
 * from EventDefinition.ManufactureInstance. NextKey hands out unused integer keys, starting from a
 * counter that ResetNamingServiceCounter sets to 1. ManufactureInstance builds the map, resets it
 * and attaches a fresh AomArray as its ArrayView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using Common.Auditing.Schema;

namespace Common.Auditing
{   
    /// <summary>
    /// Generated code for Aom class
    /// </summary>  
    [AomXmlClass (FullyQualifiedName = "Common.Auditing.EventDefinitionDictionary")]
    [Serializable]
    public class EventDefinitionDictionary : AomMap<Int32, EventDefinition>
    {
        public static Assembly SubClassAssembly;     
        public static String SubClassName;

        public static string AomStaticSchemaClassName = "Common.Auditing.EventDefinitionDictionary";
        protected int NamingServiceCounter;

        protected EventDefinitionDictionary(): base()
        {
            // Both constructors register EventID as the key property name, so each entry is keyed
            // by its element's EventID.
            base.SetKey(EventDefinition.EventIDSchemaName);      
        }

        #region Key property interaction methods  
        
        /// <summary>
        /// The value must be a boxed Int32; unboxing any other type, even a long, throws
        /// InvalidCastException. The assignment then runs the EventID setter's usual events and
        /// transaction.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, Object value)
        {
            ((EventDefinition) o).EventID = (Int32) value;
        }
        
        protected override Object GetKeyProperty(AomObjectBase o)
        {
            return ((EventDefinition) o).EventID;
        }
        #endregion

        #region "Manufacture Elements"
        protected override AomObjectBase ManufactureElementInstance()
        {
            // Goes through EventDefinition.ManufactureInstance, so any subclass configured there
            // is used for map elements too.
            return EventDefinition.ManufactureInstance();
        }
        #endregion
        
        public EventDefinitionDictionary (IEqualityComparer<int> theComparer)
            : base(theComparer)
        {
            base.SetKey(EventDefinition.EventIDSchemaName);
        }
        public static EventDefinitionDictionary ManufactureInstance()
        {           
            EventDefinitionDictionary result = null;
            
            if (SubClassAssembly != null && SubClassName != null  && SubClassName.Length > 0)
            {   
                Type t = SubClassAssembly.GetType(SubClassName);
                // Unlike EventDefinition's factory, this passes one argument, false, so the
                // subclass must expose a static ManufactureInstance taking one parameter that
                // accepts a boolean.
                result = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[1] {false}) as EventDefinitionDictionary;
            }
            else
            {
                result = new EventDefinitionDictionary();
            }   
            if (result == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EventDefinitionDictionary");
            }            
            result.Reset();
                        
            // Each new map gets its own AomArray as its ArrayView after Reset.
            AomArray<EventDefinition> collectionView = AomArray<EventDefinition>.ManufactureInstance(true);
            result.ArrayView = collectionView;
           
            return result;    
        }
             
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get { return AomStaticSchemaClassName; }            
        }
        
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get{ return CommonAuditingSchema.Definition; }
        }

        /// <summary>
        /// Reset the naming service counter
        /// </summary>
        protected override void ResetNamingServiceCounter ()
        {
            NamingServiceCounter = 1;
        }

        /// <summary>
        /// Returns the next valid key according to the naming service for this AomMap object. 
        /// Throws an exception if all keys are already present in the collection.
        /// </summary>
        protected override Int32 NextKey ()
        {
            // Probing starts at the counter. It throws once AomMapNamingServiceInt32.Next cycles
            // back to the starting value, meaning every key it can produce is taken.
            Int32 currentKey = NamingServiceCounter;
            Int32 counter = NamingServiceCounter;
            while (m_collection.ContainsKey(currentKey))
            {
                currentKey = ValroTro.Aom.AomMapNamingServiceInt32.Next(currentKey);
                if (currentKey == counter)
                {
                    //We have exhausted all available numbers in integer space.
                    throw new System.InvalidOperationException("ERROR: All available keys are represented in the current collection. ");
                }
            }

            //Make the next call more efficient
            NamingServiceCounter = currentKey;
            // The counter moves one past the key returned. For example, with the counter at 1 and
            // key 1 taken, if Next gives 2 and 2 is free, 2 is returned and the counter becomes 3.
            NamingServiceCounter++;

            return currentKey;
        }

        public override string ToString()
        {
            // Returns the map's serialized XML from the base class.
            return base.Xml;
        }
    }
}
