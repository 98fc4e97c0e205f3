using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using System;
using System.ComponentModel;
using System.Reflection;

namespace Eltator.AM
{
    /// <summary>
    /// Object-model class for a status report from an endpoint: progress, user data and status
    /// type.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.EndpointStatusBlock")]
	public class EndpointStatusBlock: AomObject
    {
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

	    public const string ProgressSchemaName = "Progress";
	    public const string UserDataSchemaName = "UserData";
	    public const string StatusTypeSchemaName = "StatusType";

		protected EndpointStatusBlock() : base() {}

        /// <summary>
        /// Builds the registered subclass when one is set, otherwise this class. It throws when the
        /// result is null and always resets the instance.
        /// </summary>
        public static Eltator.AM.EndpointStatusBlock ManufactureInstance() 
		{
			Eltator.AM.EndpointStatusBlock newObject = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type subClassType = SubClassAssembly.GetType(SubClassName);

                newObject = subClassType.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null, null, null) as Eltator.AM.EndpointStatusBlock;
            }
            else
            {
                newObject = new Eltator.AM.EndpointStatusBlock();
            }

			if (newObject == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlock");
            }

			newObject.Reset();

            return newObject;
        }
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusBlock";
			}
		}
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

        public static string AomStaticSchemaClassName = "AM.EndpointStatusBlock";

		/// <summary>
		/// Progress as a whole-number percentage. It reads the stored value or the schema default,
		/// and throws when the schema does not define it.
		/// </summary>
		[AomXmlAttribute]
		public  int Progress
		{
			get
			{
				object val = null;

				//
				// If it's been set, return the set value.
				//
				if (m_attributes.TryGetValue(ProgressSchemaName, out val) == true)
				{
					return Convert.ToInt32(val);
				}

				//
				// Otherwise, return the default value from the static schema.
				// 
				AomAttribute schemaAttribute = null;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out schemaAttribute))
				{
					return Convert.ToInt32(schemaAttribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusBlock.Progress' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				//
				// Validate the passed in value.
				//

				if ((value < 0) || (value > 100))
				{
					AomMinMaxValueOutOfRangeException ex;
					ex = new AomMinMaxValueOutOfRangeException(this, "Progress", value);

					throw ex;
				}
	

				//
				// Signal that a change is about to take place.
				// If validation is enforced on the framework, then the event handler will validate the
				// proposed value being passed in.
				//
				object oldVal = null;
				bool usingDefault = false;

				if (!m_attributes.TryGetValue(ProgressSchemaName, out oldVal))
				{
					//
					// Otherwise, take the default value from the static schema.
					// 
					AomAttribute schemaAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out schemaAttribute))
					{
						oldVal = Convert.ToInt32(schemaAttribute.Default);
						usingDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ProgressSchemaName, true, value, oldVal, usingDefault);

				// OnChanging runs before the store, so a veto leaves the old progress value in
				// place.
				OnChanging(this, args);

				//
				// Update the managed member idx.
				//
				m_attributes[ProgressSchemaName] = value;

				//
				// Signal that a change has taken place.
				//
				Manager txManager = this.TransactionManager;

				try
				{
					if (txManager != null) txManager.BeginTransaction();
					
					args.Type = ValroTro.Aom.Events.Action.Update;

					OnChanged(this, args);
					OnPropertyChanged("Progress");

					if (txManager != null) txManager.Commit();
				}
				catch (System.Exception ex)
				{
					// A business rule violation is undone and other failures are rolled back. Both
					// are rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						//
						// Don't roll back the transaction as the business rule exception may have been vetoed.
						// If it has actually been applied then another error will have been raised that will
						// inevitably roll back the transaction when it is finally handled.
						//
						if (txManager != null) txManager.Undo();
					}
					else
					{
						if (txManager != null) txManager.Rollback();
					}

					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Free-form string with no length or content check in this setter. It falls back to the
		/// schema default when unset.
		/// </summary>
		[AomXmlAttribute]
		public  string UserData
		{
			get
			{
				object val = null;

				//
				// If it's been set, return the set value.
				//
				if (m_attributes.TryGetValue(UserDataSchemaName, out val) == true)
				{
					return Convert.ToString(val);
				}

				//
				// Otherwise, return the default value from the static schema.
				// 
				AomAttribute schemaAttribute = null;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out schemaAttribute))
				{
					return Convert.ToString(schemaAttribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusBlock.UserData' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				//
				// Signal that a change is about to take place.
				// If validation is enforced on the framework, then the event handler will validate the
				// proposed value being passed in.
				//
				object oldVal = null;
				bool usingDefault = false;

				if (!m_attributes.TryGetValue(UserDataSchemaName, out oldVal))
				{
					//
					// Otherwise, take the default value from the static schema.
					// 
					AomAttribute schemaAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out schemaAttribute))
					{
						oldVal = Convert.ToString(schemaAttribute.Default);
						usingDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, UserDataSchemaName, true, value, oldVal, usingDefault);

				OnChanging(this, args);

				//
				// Update the managed member idx.
				//
				m_attributes[UserDataSchemaName] = value;

				//
				// Signal that a change has taken place.
				//
				Manager txManager = this.TransactionManager;

				try
				{
					if (txManager != null) txManager.BeginTransaction();
					
					args.Type = ValroTro.Aom.Events.Action.Update;

					OnChanged(this, args);
					OnPropertyChanged("UserData");

					if (txManager != null) txManager.Commit();
				}
				catch (System.Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						//
						// Don't roll back the transaction as the business rule exception may have been vetoed.
						// If it has actually been applied then another error will have been raised that will
						// inevitably roll back the transaction when it is finally handled.
						//
						if (txManager != null) txManager.Undo();
					}
					else
					{
						if (txManager != null) txManager.Rollback();
					}

					throw ex;
				}
			}
		}
		
		/// <summary>
		/// Status type stored as an integer enum. It falls back to the schema default when unset.
		/// </summary>
		[AomXmlEnum(Type="Integer")]
		public  Eltator.AM.EndpointStatusType StatusType
		{
			get
			{
				object val = null;

				//
				// If it's been set, return the set value.
				//
				if (m_enums.TryGetValue(StatusTypeSchemaName, out val) == true)
				{
					return (Eltator.AM.EndpointStatusType)System.Enum.Parse(typeof(Eltator.AM.EndpointStatusType), val.ToString());
				}

				//
				// Otherwise, return the default value from the static schema.
				// 
				AomEnum schemaEnumeration = null;

				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out schemaEnumeration))
				{
					return (Eltator.AM.EndpointStatusType)System.Enum.Parse(typeof(Eltator.AM.EndpointStatusType), schemaEnumeration.Value.ToString());
				}
				else
				{
					throw new System.ApplicationException("ERROR: The enum 'AM.EndpointStatusBlock.StatusType' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{	

				// Only values in the EndpointStatusType helper list are accepted. For example, 8
				// is rejected before any event is raised.
				if (EndpointStatusTypeHelpers.IsValid(value) == false)
				{
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + EndpointStatusTypeHelpers.AllowedValues);
				}

				//
				// Signal that a change is about to take place.
				// If validation is enforced on the framework, then the event handler will validate the
				// proposed value being passed in.
				//
				object oldVal = null;
				bool usingDefault = false;

				if (!m_enums.TryGetValue(StatusTypeSchemaName, out oldVal))
				{
					//
					// Otherwise, take the default value from the static schema.
					// 
					AomEnum schemaEnumeration = null;

					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out schemaEnumeration))
					{
						usingDefault = true;
						oldVal = (Eltator.AM.EndpointStatusType)System.Enum.Parse(typeof(Eltator.AM.EndpointStatusType), schemaEnumeration.Value.ToString());
					}
				}
				

				PropertyArgs args = new PropertyArgs(this, StatusTypeSchemaName, true, value, oldVal, usingDefault);

				OnChanging(this, args);

				//
				// Update the managed member idx. 
				//
				m_enums[StatusTypeSchemaName] = value;

				//
				// Signal that a change has taken place.
				//
				Manager txManager = this.TransactionManager;

				try
				{
					if (txManager != null) txManager.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Update;

					// The same event-then-commit order as the other setters. A failure in a
					// handler triggers Undo or Rollback and is then rethrown.
					OnChanged(this, args);
					OnPropertyChanged("StatusType");

					if (txManager != null) txManager.Commit();
				}
				catch (System.Exception ex)
				{
				
					if (ex is AomBusinessRuleViolationException)
					{
						//
						// Don't roll back the transaction as the business rule exception may have been vetoed.
						// If it has actually been applied then another error will have been raised that will
						// inevitably roll back the transaction when it is finally handled.
						//
						if (txManager != null) txManager.Undo();
					}
					else
					{
						if (txManager != null) txManager.Rollback();
					}

					throw ex;
				}
			}
		}
		
		public override string ToString()
        {
	        return this.Xml;
        }
    }
}
