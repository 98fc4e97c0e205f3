using System;
using System.Reflection;
using System.ComponentModel;

using UEMObjects.Schema;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace UEM
{
    /// <summary>
    /// History record. Its only own setting is the integer HistId, read from the attribute map or
    /// from the schema default.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.HistoryEntry")]
    public class HistoryEntry : AomObject
    {
        #region declarations

        public static string AomStaticSchemaClassName = "UEM.HistoryEntry";

        /// <summary>
        /// Gets/Sets the assembly that holds a class derived from <see cref="HistoryEntry"/> whose static
        /// ManufactureInstance function is used to create new instances. Used together with <see cref="SubClassName"/>.
        /// </summary>  
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Gets/Sets the full class name that gets used to manufacture new instances of this aom class. 
        /// </summary>  
        public static string SubClassName = null;
        #endregion

        #region Attributes
		public const string HistIdSchemaName = "HistId";

		
		#region public int HistId Property Definition
		
		/// <summary>
		/// Gets/Sets the value for <see cref="HistId"/>
		/// </summary>  
		[AomXmlAttribute]
		public int HistId
		{
			get 
			{ 
				Object val;
				// the value has not been set, so return the default from the static schema
				if (!m_attributes.TryGetValue(HistIdSchemaName, out val))
				{
					AomAttribute attrib;
					// An unset HistId reads as the schema default converted to int. The getter
					// throws only when the schema has no entry.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.HistoryEntry.HistId", out attrib))
					{
						return Convert.ToInt32(attrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'UEM.HistoryEntry.HistId' is not defined in the static schema " +
                                                       "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is " +
                                                       "a problem with the code generator or you have manually modified the code. ");
					}

				}
				// The stored value is converted to Int32 on every read.
				return Convert.ToInt32(val);
			}
			set
			{
				Object oldValue;	
				bool isPreviousValueDefault = false;
				
				// check the previous value incase an attribute hasnt been set yet and we need to return default for oldValue
				if (!m_attributes.TryGetValue(HistIdSchemaName, out oldValue))
				{
					AomAttribute attrib;
					// When the schema lacks the key, oldValue stays null and the event reports no
					// previous default.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.HistoryEntry.HistId", out attrib))
					{
						oldValue = Convert.ToInt32(attrib.Default);
						isPreviousValueDefault = true;
					}
				}

				// trigger changing event
				PropertyArgs e = new PropertyArgs(this, HistIdSchemaName,
							true, value, oldValue, isPreviousValueDefault);
				// Changing fires before the map is written, so handlers see the old value.
				OnChanging(this, e);				

				// set new value
				m_attributes[HistIdSchemaName] = value;

				// The value is stored before the transaction begins. Undo or Rollback below
				// reverses it on failure.
				Manager manager = TransactionManager;
				try 
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.ChangeProperty;									
					OnChanged(this, e);
					OnPropertyChanged(HistIdSchemaName);

					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business rule violation is undone and any other failure is rolled back.
					// The exception is rethrown either way.
					if (ex is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw ex;   
				}
			}
		}
		#endregion


        #endregion
        #region constructors

        /// <summary>
        /// Constructor. Do not use! use ManufactureInstance instead.
        /// </summary>  
        protected HistoryEntry() : base()
		{
		}
		
        /// <summary>
        /// Creates an instance of the object using the class defined by UEM.HistoryEntry unless the 
        /// SubClassAssembly and SubClassName are set to point to a different class! 
        /// Because object instances owned by other aom objects are created via this static member function you can
        /// redifine that function and effectivly overload operator new for this class. 
        /// The default behaviour is to create an instance of this class.
        /// </summary>  
        public static HistoryEntry ManufactureInstance()
        {
            HistoryEntry instance = null;
            if (SubClassAssembly != null && 
                SubClassName != null && 
                SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass must expose a static parameterless ManufactureInstance returning a
                // HistoryEntry. Anything else ends as null and throws below.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as HistoryEntry;
            }
            else
            {
                instance = new HistoryEntry();
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class HistoryEntry");
            }
            // Every instance is Reset before it is returned.
            instance.Reset();
            return instance;
        }
        #endregion
        #region public members

        #region public string AomSchemaClassName Property Definition
        
        /// <summary>
        /// Gets the AOMSchema static class name of the object. 
        /// </summary>  
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get 
            { 
                // Must match AomStaticSchemaClassName and the AomXmlClass name.
                return "UEM.HistoryEntry"; 
            }
        }
        #endregion

        #region public Definition AomSchemaDefinition Property Definition
        
        /// <summary>
        /// Gets the definition of the AOMSchema associated with the object.
        /// </summary>  
        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get 
            { 
                return UEMObjectsSchema.Definition; 
            }
        }
        #endregion

        /// <summary>
        /// The function overrides object to return xml
        /// </summary>  
        public override string ToString()
        {
            return Xml;
        }
        #endregion
    } // HistoryEntry
} // UEM
