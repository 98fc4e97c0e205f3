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
	/// AomClass EventParameter
	/// </summary>
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass( FullyQualifiedName="Common.Auditing.EventParameter" )]
	public class EventParameter : ValroTro.Aom.Generic.AomObject
	{
		// A reference to the SubClassAssembly for this AomObject.
		// 
		// The class that we derive from might be a sub-class of Common.Auditing.EventParameter, so all static instance variables should be set here
		// 
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Set together with SubClassAssembly to make ManufactureInstance build the named type
		/// instead; both must be set and the name non-empty, or the base class is created.
		/// </summary>
		public static string SubClassName = null;


		/// <summary>
		/// Protected so callers go through ManufactureInstance, which also calls Reset on the new
		/// object.
		/// </summary>
		protected EventParameter() : base()
		{
			
		}

		/// <summary>
		/// Creates either the configured subclass, through its own static ManufactureInstance with
		/// no arguments, or a plain EventParameter, then resets it before returning.
		/// </summary>
		public static EventParameter ManufactureInstance()		
		{
			EventParameter newInstance  = null;

			if (EventParameter.SubClassAssembly != null && EventParameter.SubClassName != null && EventParameter.SubClassName.Length > 0 )
			{
				Type generatedType = EventParameter.SubClassAssembly.GetType(EventParameter.SubClassName );
				// If the named type has no such static method, InvokeMember throws; if it returns
				// something that is not an EventParameter, the "as" cast gives null and the check
				// below throws.
				newInstance = generatedType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as EventParameter;
			
				Debug.Assert( newInstance!=null );
			}
			else
				newInstance = new EventParameter();

			if (newInstance == null)
				throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class EventParameter" );

			// Reset runs on every path, including the subclass path, so an instance is never
			// handed out unreset.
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
            get { return "Common.Auditing.EventParameter"; }
        }
        public static string AomStaticSchemaClassName = "Common.Auditing.EventParameter";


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
		/// Gets or sets the identifier of the event parameter; when no value has been set, the schema's default value is used.
		///</summary>
        [AomXmlAttribute]
		public string Identifier
		{
			get
			{
                //Read from the instance's internal collection
				object value;
				// A stored value wins even when it is null, since TryGetValue succeeds for a
				// stored null key entry and Convert.ToString turns it into an empty string.
				if(m_attributes.TryGetValue(IdentifierSchemaName, out value) == true)
				{
                    return Convert.ToString(value);
				}

                //Attribute value has not been set so use the value of Common.Auditing.EventParameter.Identifier from the schema
                AomAttribute attributeSchemaValue;
                // Schema lookup uses the fully qualified attribute name, not IdentifierSchemaName;
                // renaming either side on its own makes this getter throw.
                if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventParameter.Identifier", out attributeSchemaValue) == true)
                {
                    return Convert.ToString( attributeSchemaValue.Default ); //Get the default/static value for the attribute;						
                }
                else
                {
                    throw new System.ApplicationException("ERROR: The attribute 'Common.Auditing.EventParameter.Identifier' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
			}

			// Order matters: Changing is raised before the value is stored, so a handler that
			// throws there leaves the stored value untouched and no transaction is begun.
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
                    if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Attributes.TryGetValue("Common.Auditing.EventParameter.Identifier", out attributeSchemaValue) == true)
                    {
                        oldValue = Convert.ToString(attributeSchemaValue.Default); //Get the default/static value for the attribute;						
                        // Marks the old value as the schema default rather than a stored one; it
                        // stays false when a value was already stored.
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
				// The value is already written at this point, so any failure from here on relies
				// on Undo or Rollback to restore it; with no manager attached the new value stays.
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
					// Business rule violations are undone, every other exception is rolled back;
					// both are then rethrown.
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
		#region Enum Properties
		public const string DataTypeSchemaName = "DataType";

		///<summary>
		/// Gets or sets the data type of the event parameter; when no value has been set, the schema's default value is used.
		///</summary>
        [AomXmlEnum( Type="Integer")]
		public DataType DataType
		{
			get
			{
                //Read from the instance's internal collection
				object value;
				if(m_enums.TryGetValue(DataTypeSchemaName, out value) == true)
				{
                    // Stored values may be the enum itself or its text; both parse through
                    // ToString, and an unknown name throws.
                    return  (DataType) Enum.Parse( typeof(DataType), value.ToString() );
				}

                //Enum value has not been set so use the value of Common.Auditing.EventParameter.DataType from the schema
                AomEnum enumSchemaValue;
                if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Enums.TryGetValue("Common.Auditing.EventParameter.DataType", out enumSchemaValue) == true)
                {
                    return  (DataType) Enum.Parse( typeof(DataType), enumSchemaValue.Value.ToString() ); //Get the default/static value for the enum;						
                }
                else
                {
                    throw new System.ApplicationException("ERROR: The enum 'Common.Auditing.EventParameter.DataType' is not defined in the static schema Common.Auditing.Schema.CommonAuditingSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
			}

			set
			{	
				// Checked before anything else so an out-of-range value raises no events and is
				// never stored.
				if(DataTypeHelpers.IsValid(value) == false)
					throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + DataTypeHelpers.AllowedValues);

			
				object oldValue;
				bool isSecondary = false;
				PropertyArgs args;
                ValroTro.Aom.Transactions.Manager manager;

				//Try and get the wrapped value, if it doesn't exist then use the schema's default value as the 'old value' required by the PropertyArgs below.
                if (m_enums.TryGetValue(DataTypeSchemaName, out oldValue) == false)
                {
                    AomEnum enumSchemaValue;
                    if(Common.Auditing.Schema.CommonAuditingSchema.Definition.Static.Enums.TryGetValue("Common.Auditing.EventParameter.DataType", out enumSchemaValue) == true)
                    {
                        isSecondary = true;
                        // Unlike the Identifier setter, this keeps the default as a DataType
                        // rather than a string.
                        oldValue = (DataType) Enum.Parse( typeof(DataType), enumSchemaValue.Value.ToString() ); //Get the default/static value for the enum;						
                    }
                }

				//Create the event arguments
				args = new ValroTro.Aom.Events.PropertyArgs(this, DataTypeSchemaName, true, value, oldValue, isSecondary);

				//Raise the AomChanging event
				base.OnChanging( this, args );

				//Do the intended stuff on the instance
				m_enums[DataTypeSchemaName] = value;

				//Raise the AomChanged event
				manager = base.TransactionManager;
				// Same pattern as Identifier: the value is already stored, and only an attached
				// manager can revert it on failure.
				try
				{
					//If the instance has been attached to a transaction manager then begin a transaction
					if(manager != null)
						manager.BeginTransaction();

                    args.Type = ValroTro.Aom.Events.Action.Modify;

					//Raise the AomChanged event to indicate that the change is complete or to do anything else while we are in the transactional context.
					base.OnChanged( this, args );

					//Let the property changed notify happen while in a transactional context too.
					base.OnPropertyChanged(DataTypeSchemaName);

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
            // ToString returns the serialized xml, not a short name, so it can be long.
            return base.Xml;
        }
	}
	#endregion

}
