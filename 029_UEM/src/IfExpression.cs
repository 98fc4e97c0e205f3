using System;
using System.Reflection;
using System.Collections.Generic;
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
    /// Action that carries the AssociatedEndIf string and an owned Expressions collection.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "UEM.IfExpression")]
    public class IfExpression : Action
    {
        #region declarations

        public static string AomStaticSchemaClassName = "UEM.IfExpression";

        /// <summary>
        /// Gets/Sets the assembly that holds a class derived from <see cref="IfExpression"/> whose static
        /// ManufactureInstance function is used to create new instances. Used together with <see cref="SubClassName"/>.
        /// </summary>  
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Gets/Sets the full class name that gets used to manufacture new instances of this aom class. 
        /// </summary>  
        public static string SubClassName = null;
        #endregion

        #region Attributes
		public const string AssociatedEndIfSchemaName = "AssociatedEndIf";

		
		#region public string AssociatedEndIf Property Definition
		
		/// <summary>
		/// Gets/Sets the value for <see cref="AssociatedEndIf"/>
		/// </summary>  
		[AomXmlAttribute]
		public string AssociatedEndIf
		{
			get 
			{ 
				Object val;
				// the value has not been set, so return the default from the static schema
				if (!m_attributes.TryGetValue(AssociatedEndIfSchemaName, out val))
				{
					AomAttribute attrib;
					// An unset AssociatedEndIf reads as the schema default. The getter throws only
					// when the schema has no entry.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.IfExpression.AssociatedEndIf", out attrib))
					{
						return Convert.ToString(attrib.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'UEM.IfExpression.AssociatedEndIf' is not defined in the static schema " +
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
				if (!m_attributes.TryGetValue(AssociatedEndIfSchemaName, out oldValue))
				{
					AomAttribute attrib;
					// When the schema lacks the key, oldValue stays null and the event reports no
					// previous default.
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.IfExpression.AssociatedEndIf", out attrib))
					{
						oldValue = Convert.ToString(attrib.Default);
						isPreviousValueDefault = true;
					}
				}

				// trigger changing event
				PropertyArgs e = new PropertyArgs(this, AssociatedEndIfSchemaName,
							true, value, oldValue, isPreviousValueDefault);
				// Changing fires before the map is written, so handlers see the old value.
				OnChanging(this, e);				

				// set new value
				m_attributes[AssociatedEndIfSchemaName] = value;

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
					OnPropertyChanged(AssociatedEndIfSchemaName);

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

		public const string ExpressionsSchemaName = "Expressions";


		#region public ActionBaseCollection Expressions Property Definition

		/// <summary>
		/// Gets/Sets the value for <see cref="Expressions"/>
		/// </summary>  
		[AomXmlObject()]
        [Browsable(false)]
		public ActionBaseCollection Expressions
		{
			get 
			{ 
				Object val;
				// Reading is not side-effect free. The first get creates an empty collection,
				// stores it and subscribes to it. Later gets return that same instance.
				if (m_objects.TryGetValue(ExpressionsSchemaName, out val))
				{
					return (ActionBaseCollection)val;
				}

                ActionBaseCollection newVal = ActionBaseCollection.ManufactureInstance();
                // If ManufactureInstance gave null, nothing is stored and the next read tries
                // again.
                if (newVal != null)
                {
                m_objects[ExpressionsSchemaName] = newVal;
                SubscribeToChildObject(ExpressionsSchemaName, newVal);
                }
                return newVal;
			}
			set
			{
				// Only allow the value to be set if its null or available
				if ((value != null) && (value.IsOwned))
				{
					throw new AomObjectAlreadyOwnedException();
				}	

                Object oldVal;
                bool previousWasDefault = false;
				m_objects.TryGetValue(ExpressionsSchemaName, out oldVal);
                // Whether the previous value counts as default comes from IsObjectNull, not from
                // the schema as it does for plain attributes.
                previousWasDefault = IsObjectNull(ExpressionsSchemaName);
				
                PropertyArgs e = new PropertyArgs(this, ExpressionsSchemaName,
												  true, value, oldVal, previousWasDefault);
				// Changing fires while the old collection is still stored and subscribed.
				OnChanging(this, e);

				// cleanup old object
				if (oldVal != null)
				{
					// The old child is unsubscribed before the new one is stored, so only one
					// child is ever subscribed under this key.
					UnsubscribeFromChildObject(ExpressionsSchemaName);
				}

				// set the new value
	            m_objects[ExpressionsSchemaName] = value;
                if (value == null)
                {
                    // Setting null removes the key, so the next get builds a fresh empty
                    // collection instead of returning null.
                    m_objects.Remove(ExpressionsSchemaName);
                } 

                if (value != null)
                {
                    SubscribeToChildObject(ExpressionsSchemaName, value);
                }        

				// The swap is already done when the transaction starts. Undo or Rollback below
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
					OnPropertyChanged(ExpressionsSchemaName);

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
        protected IfExpression() : base()
		{
		}
		
        /// <summary>
        /// Creates an instance of the object using the class defined by UEM.IfExpression unless the 
        /// SubClassAssembly and SubClassName are set to point to a different class! 
        /// Because object instances owned by other aom objects are created via this static member function you can
        /// redifine that function and effectivly overload operator new for this class. 
        /// The default behaviour is to create an instance of this class.
        /// </summary>  
        public static IfExpression ManufactureInstance()
        {
            IfExpression instance = null;
            if (SubClassAssembly != null && 
                SubClassName != null && 
                SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass must expose a static parameterless ManufactureInstance returning an
                // IfExpression, or creation throws below.
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as IfExpression;
            }
            else
            {
                instance = new IfExpression();
            }
            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class IfExpression");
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
                return "UEM.IfExpression"; 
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
    } // IfExpression
} // UEM
