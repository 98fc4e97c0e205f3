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
    /// Action that carries the AssociatedIf string, held in the attribute map with a schema
    /// default.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.IfElseGroup")]
    public class IfElseGroup : Action
    {
        #region declarations

        public static string AomStaticSchemaClassName = "UEM.IfElseGroup";

        /// <summary>
        /// Gets/Sets the assembly that holds a class derived from <see cref="IfElseGroup"/> whose static
        /// ManufactureInstance function is used to create new instances. Used together with <see cref="SubClassName"/>.
        /// </summary>  
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Gets/Sets the full class name that gets used to manufacture new instances of this aom class. 
        /// </summary>  
        public static string SubClassName = null;
        #endregion

        #region Attributes
		public const string AssociatedIfSchemaName = "AssociatedIf";

		
		#region public string AssociatedIf Property Definition
		
		/// <summary>
		/// Gets/Sets the value for <see cref="AssociatedIf"/>
		/// </summary>  
		[AomXmlAttribute]
		public string AssociatedIf
		{
			get 
			{ 
				Object val;
				// the value has not been set, so return the default from the static schema
				if (!m_attributes.TryGetValue(AssociatedIfSchemaName, out val))
				{
					AomAttribute attrib;
					// An unset AssociatedIf reads as the schema default. The getter throws only
					// when the schema has no entry.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.IfElseGroup.AssociatedIf", out attrib))
					{
						return Convert.ToString(attrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'UEM.IfElseGroup.AssociatedIf' is not defined in the static schema " +
                                                       "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is " +
                                                       "a problem with the code generator or you have manually modified the code. ");
					}

				}
				return Convert.ToString(val);
			}
			set
			{
				Object oldValue;	
				bool isPreviousValueDefault = false;
				
				// check the previous value incase an attribute hasnt been set yet and we need to return default for oldValue
				if (!m_attributes.TryGetValue(AssociatedIfSchemaName, out oldValue))
				{
					AomAttribute attrib;
					// When the schema lacks the key, oldValue stays null and
					// isPreviousValueDefault stays false.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.IfElseGroup.AssociatedIf", out attrib))
					{
						oldValue = Convert.ToString(attrib.Default);
						isPreviousValueDefault = true;
					}
				}

				// trigger changing event
				PropertyArgs e = new PropertyArgs(this, AssociatedIfSchemaName,
							true, value, oldValue, isPreviousValueDefault);
				// Changing fires before the map is written, so handlers see the old value.
				OnChanging(this, e);				

				// set new value
				m_attributes[AssociatedIfSchemaName] = value;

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
					OnPropertyChanged(AssociatedIfSchemaName);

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
        protected IfElseGroup() : base()
		{
		}
		
        /// <summary>
        /// Creates an instance of the object using the class defined by UEM.IfElseGroup unless the 
        /// SubClassAssembly and SubClassName are set to point to a different class! 
        /// Because object instances owned by other aom objects are created via this static member function you can
        /// redifine that function and effectivly overload operator new for this class. 
        /// The default behaviour is to create an instance of this class.
        /// </summary>  
        public static IfElseGroup ManufactureInstance()
        {
            IfElseGroup instance = null;
            if (SubClassAssembly != null && 
                SubClassName != null && 
                SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass must expose a static parameterless ManufactureInstance returning an
                // IfElseGroup. Otherwise the result is null and creation throws below.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as IfElseGroup;
            }
            else
            {
                instance = new IfElseGroup();
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class IfElseGroup");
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
                return "UEM.IfElseGroup"; 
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
    } // IfElseGroup
} // UEM
