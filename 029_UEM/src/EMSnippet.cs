using System;
using System.Reflection;
using System.ComponentModel;

using UEMObjects.Schema;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace UEM
{
    /// <summary>
    /// Clipboard snippet object. Its own setting is CreatedByVerion, held in the attribute map and
    /// falling back to the static schema default when unset.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.EMSnippet")]
    public class EMSnippet : EMClipboardObject
    {
        #region declarations

        public static string AomStaticSchemaClassName = "UEM.EMSnippet";

        /// <summary>
        /// Gets/Sets the assembly that holds a class derived from <see cref="EMSnippet"/> whose static
        /// ManufactureInstance function is used to create new instances. Used together with <see cref="SubClassName"/>.
        /// </summary>  
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Gets/Sets the full class name that gets used to manufacture new instances of this aom class. 
        /// </summary>  
        public static string SubClassName = null;
        #endregion

        #region Attributes
		public const string CreatedByVerionSchemaName = "CreatedByVerion";

		
		#region public string CreatedByVerion Property Definition
		
		/// <summary>
		/// Gets/Sets the value for <see cref="CreatedByVerion"/>
		/// </summary>  
		[AomXmlAttribute]
		public string CreatedByVerion
		{
			get 
			{ 
				Object val;
				// the value has not been set, so return the default from the static schema
				if (!m_attributes.TryGetValue(CreatedByVerionSchemaName, out val))
				{
					AomAttribute attrib;
					// An unset attribute reads as the schema default, so a fresh instance still
					// returns a value. The getter only throws when the schema has no entry for the
					// key.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.EMSnippet.CreatedByVerion", out attrib))
					{
						return Convert.ToString(attrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'UEM.EMSnippet.CreatedByVerion' is not defined in the static schema " +
                                                       "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is " +
                                                       "a problem with the code generator or you have manually modified the code. ");
					}

				}
				// A stored value is converted on every read, so the getter always returns a
				// string.
				return Convert.ToString(val);
			}
			set
			{
				Object oldValue;	
				bool isPreviousValueDefault = false;
				
				// check the previous value incase an attribute hasnt been set yet and we need to return default for oldValue
				if (!m_attributes.TryGetValue(CreatedByVerionSchemaName, out oldValue))
				{
					AomAttribute attrib;
					// When the schema lacks the key, oldValue stays null and
					// isPreviousValueDefault stays false. The change event then carries no prior
					// value instead of throwing.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.EMSnippet.CreatedByVerion", out attrib))
					{
						oldValue = Convert.ToString(attrib.Default);
						isPreviousValueDefault = true;
					}
				}

				// trigger changing event
				PropertyArgs e = new PropertyArgs(this, CreatedByVerionSchemaName,
							true, value, oldValue, isPreviousValueDefault);
				// Changing fires before the map is written, so handlers still see the old value in
				// place.
				OnChanging(this, e);				

				// set new value
				m_attributes[CreatedByVerionSchemaName] = value;

				// The new value is already stored before the transaction begins. The Undo or
				// Rollback below is what reverses it on failure.
				Manager manager = TransactionManager;
				try 
				{
					// With no transaction manager, the value and events go through with nothing to
					// reverse them.
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					e.Type = ValroTro.Aom.Events.Action.ChangeProperty;									
					OnChanged(this, e);
					OnPropertyChanged(CreatedByVerionSchemaName);

					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch(Exception ex)
				{
					// A business rule violation is undone and any other failure is rolled back. In
					// both cases the exception reaches the caller.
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
        protected EMSnippet() : base()
		{
		}
		
        /// <summary>
        /// Creates an instance of the object using the class defined by UEM.EMSnippet unless the 
        /// SubClassAssembly and SubClassName are set to point to a different class! 
        /// Because object instances owned by other aom objects are created via this static member function you can
        /// redifine that function and effectivly overload operator new for this class. 
        /// The default behaviour is to create an instance of this class.
        /// </summary>  
        public static EMSnippet ManufactureInstance()
        {
            EMSnippet instance = null;
            if (SubClassAssembly != null && 
                SubClassName != null && 
                SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The named type needs a static parameterless ManufactureInstance. If GetType
                // finds no such type, it returns null and the call fails here, before the null
                // check.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EMSnippet;
            }
            else
            {
                instance = new EMSnippet();
            }
            // A result that is not an EMSnippet becomes null through the as-cast and ends here.
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EMSnippet");
            }
            // Every instance is Reset before it is returned, whichever path created it.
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
                // Must match AomStaticSchemaClassName and the AomXmlClass name. Schema attribute
                // keys are built as "UEM.EMSnippet." plus the attribute name.
                return "UEM.EMSnippet"; 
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
            // Returns the XML serialization of the object, not a display name.
            return Xml;
        }
        #endregion
    } // EMSnippet
} // UEM
