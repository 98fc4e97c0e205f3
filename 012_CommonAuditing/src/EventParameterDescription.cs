using System;
using System.ComponentModel;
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
	/// AomClass EventParameterDescription
	/// </summary>
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass( FullyQualifiedName="Common.Auditing.EventParameterDescription" )]
	public class EventParameterDescription : ValroTro.Aom.Generic.AomObject
	{
		// A reference to the SubClassAssembly for this AomObject.
		// 
		// The class that we derive from might be a sub-class of Common.Auditing.EventParameterDescription, so all static instance variables should be set here
		// 
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Set together with SubClassAssembly to make ManufactureInstance build the named type
		/// instead; both must be set and the name non-empty.
		/// </summary>
		public static string SubClassName = null;


		/// <summary>
		/// Protected so callers go through ManufactureInstance, which also calls Reset.
		/// </summary>
		protected EventParameterDescription() : base()
		{
			
		}

		/// <summary>
		/// Creates the configured subclass through its static ManufactureInstance, or a plain
		/// EventParameterDescription, then resets it.
		/// </summary>
		public static EventParameterDescription ManufactureInstance()		
		{
			EventParameterDescription newInstance  = null;

			if (EventParameterDescription.SubClassAssembly != null && EventParameterDescription.SubClassName != null && EventParameterDescription.SubClassName.Length > 0 )
			{
				Type generatedType = EventParameterDescription.SubClassAssembly.GetType(EventParameterDescription.SubClassName );
				// A missing method makes InvokeMember throw; a wrong return type becomes null
				// through "as" and is rejected below.
				newInstance = generatedType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as EventParameterDescription;
			
				Debug.Assert( newInstance!=null );
			}
			else
				newInstance = new EventParameterDescription();

			if (newInstance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EventParameterDescription" );

			newInstance.Reset();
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
            get { return "Common.Auditing.EventParameterDescription"; }
        }
        public static string AomStaticSchemaClassName = "Common.Auditing.EventParameterDescription";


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












		#region Attribute Properties

		public const string IdentifierSchemaName = "Identifier";

		///<summary>
		/// Gets or sets the identifier of the described parameter; when no value has been set, the schema's default value is used.
		///</summary>
        [AomXmlAttribute]
		public string Identifier
		{
			get
			{
                //Read from the instance's internal collection
				object value;
				// A stored null is still a hit here and comes back as an empty string.
				if(m_attributes.TryGetValue(IdentifierSchemaName, out value) == true)
				{
                    return Convert.ToString(value);
				}

                //Attribute value has not been set so use the value of Common.Auditing.EventParameterDescription.Identifier from the schema
                AomAttribute attributeSchemaValue;
                // Looked up by the fully qualified name; it must match the schema entry exactly or
                // the getter throws.
                if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventParameterDescription.Identifier", out attributeSchemaValue) == true)
                {
                    return Convert.ToString( attributeSchemaValue.Default ); //Get the default/static value for the attribute;						
                }
                else
                {
                    throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventParameterDescription.Identifier' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
			}

			// Changing is raised before the store, so a throwing handler there leaves the old
			// value in place.
			set
			{
				object oldValue;
				bool isSecondary = false;
				PropertyArgs args;
                ValroTro.Aom.Transactions.Manager manager;

				//Try and get the wrapped value, if it doesn't exist then use the schema's default value as the 'old value' required by the PropertyArgs below.
                if (m_attributes.TryGetValue(IdentifierSchemaName, out oldValue) == false)
                {
                    AomAttribute attributeSchemaValue;
                    if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventParameterDescription.Identifier", out attributeSchemaValue) == true)
                    {
                        oldValue = Convert.ToString(attributeSchemaValue.Default); //Get the default/static value for the attribute;						
                        // True only when no value had been stored, telling handlers the old value
                        // came from the schema.
                        isSecondary = true;
                    }
                }

				//Create the event arguments
				args = new ValroTro.Aom.Events.PropertyArgs(this, IdentifierSchemaName, true, value, oldValue, isSecondary);

				//Raise the AomChanging event
				base.OnChanging( this, args );

				//Do the intended stuff on the instance
				m_attributes[IdentifierSchemaName] = value;

				//Raise the AomChanged event
				manager = base.TransactionManager;
				// The new value is already stored; without a manager, nothing reverts it if a
				// handler throws.
				try
				{
					//If the instance has been attached to a transaction manager then begin a transaction
					if(manager != null)
						manager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modify;

					//Raise the AomChanged event to indicate that the change is complete or to do anything else while we are in the transactional context.
					base.OnChanged( this, args );

					//Let the property changed notify happen while in a transactional context too.
					base.OnPropertyChanged(IdentifierSchemaName);

					//Commit the transaction
					if(manager != null)
						manager.Commit();
				}
				catch(System.Exception ex)
				{
					// Business rule violations are undone, other failures rolled back, and the
					// exception is rethrown in both cases.
					if(ex is AomBusinessRuleViolationException)
					{
						//Undo the change on the instance otherwise .Net service orientation will serialize the 'wrong' xml back to the caller.
						if(manager != null)
							manager.Undo();
					}
					else
					{
						if(manager != null)
							manager.Rollback();
					}
		
					//Re-throw the exception
					throw ex;
				}
			}
		}
		public const string DescriptionSchemaName = "Description";

		///<summary>
		/// Gets or sets the description of the parameter; when no value has been set, the schema's default value is used.
		///</summary>
        [AomXmlAttribute]
		public string Description
		{
			// Same lookup order as Identifier: stored value first, then the schema default,
			// otherwise throw.
			get
			{
                //Read from the instance's internal collection
				object value;
				if(m_attributes.TryGetValue(DescriptionSchemaName, out value) == true)
				{
                    return Convert.ToString(value);
				}

                //Attribute value has not been set so use the value of Common.Auditing.EventParameterDescription.Description from the schema
                AomAttribute attributeSchemaValue;
                if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventParameterDescription.Description", out attributeSchemaValue) == true)
                {
                    return Convert.ToString( attributeSchemaValue.Default ); //Get the default/static value for the attribute;						
                }
                else
                {
                    throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventParameterDescription.Description' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
			}

			// Same sequence as Identifier: Changing event, store, then Changed and PropertyChanged
			// inside the transaction.
			set
			{
				object oldValue;
				bool isSecondary = false;
				PropertyArgs args;
                ValroTro.Aom.Transactions.Manager manager;

				//Try and get the wrapped value, if it doesn't exist then use the schema's default value as the 'old value' required by the PropertyArgs below.
                if (m_attributes.TryGetValue(DescriptionSchemaName, out oldValue) == false)
                {
                    AomAttribute attributeSchemaValue;
                    if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventParameterDescription.Description", out attributeSchemaValue) == true)
                    {
                        oldValue = Convert.ToString(attributeSchemaValue.Default); //Get the default/static value for the attribute;						
                        isSecondary = true;
                    }
                }

				//Create the event arguments
				args = new ValroTro.Aom.Events.PropertyArgs(this, DescriptionSchemaName, true, value, oldValue, isSecondary);

				//Raise the AomChanging event
				base.OnChanging( this, args );

				//Do the intended stuff on the instance
				m_attributes[DescriptionSchemaName] = value;

				//Raise the AomChanged event
				manager = base.TransactionManager;
				// Failures after the store rely on the manager to restore the previous
				// description.
				try
				{
					//If the instance has been attached to a transaction manager then begin a transaction
					if(manager != null)
						manager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modify;

					//Raise the AomChanged event to indicate that the change is complete or to do anything else while we are in the transactional context.
					base.OnChanged( this, args );

					//Let the property changed notify happen while in a transactional context too.
					base.OnPropertyChanged(DescriptionSchemaName);

					//Commit the transaction
					if(manager != null)
						manager.Commit();
				}
				catch(System.Exception ex)
				{
					if(ex is AomBusinessRuleViolationException)
					{
						//Undo the change on the instance otherwise .Net service orientation will serialize the 'wrong' xml back to the caller.
						if(manager != null)
							manager.Undo();
					}
					else
					{
						if(manager != null)
							manager.Rollback();
					}
		
					//Re-throw the exception
					throw ex;
				}
			}
		}
		#endregion












        /// 
        /// <summary>
        /// Override ToString() to return the instance's xml.
        /// </summary>
        public override string ToString()
        {
            // Returns the serialized xml of the instance.
            return base.Xml;
        }
	}
	#endregion

}
