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
    /// Object-model class holding a single string parameter for an endpoint command. Instances come
    /// only from ManufactureInstance.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.EndpointCommandParameter")]
	public class EndpointCommandParameter: AomObject
    {
        public static Assembly SubClassAssembly = null;
        public static string SubClassName = null;

	    public const string ValueSchemaName = "Value";

		protected EndpointCommandParameter() : base() {}

        /// <summary>
        /// Builds the registered subclass when SubClassAssembly and a non-empty SubClassName are
        /// set, otherwise this class. It throws when the result is null and always calls Reset
        /// before returning.
        /// </summary>
        public static Eltator.AM.EndpointCommandParameter ManufactureInstance() 
		{
			Eltator.AM.EndpointCommandParameter newObject = null;

            if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
            {
                Type subClassType = SubClassAssembly.GetType(SubClassName);

                newObject = subClassType.InvokeMember("ManufactureInstance",
                    BindingFlags.InvokeMethod,
                    null, null, null) as Eltator.AM.EndpointCommandParameter;
            }
            else
            {
                newObject = new Eltator.AM.EndpointCommandParameter();
            }

			if (newObject == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameter");
            }

			newObject.Reset();

            return newObject;
        }
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommandParameter";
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

        public static string AomStaticSchemaClassName = "AM.EndpointCommandParameter";

		/// <summary>
		/// Falls back to the static schema default when unset. The getter throws when the schema
		/// does not define AM.EndpointCommandParameter.Value.
		/// </summary>
		[AomXmlAttribute]
		public  string Value
		{
			get
			{
				object val = null;

				//
				// If it's been set, return the set value.
				//
				if (m_attributes.TryGetValue(ValueSchemaName, out val) == true)
				{
					return Convert.ToString(val);
				}

				//
				// Otherwise, return the default value from the static schema.
				// 
				AomAttribute schemaAttribute = null;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out schemaAttribute))
				{
					return Convert.ToString(schemaAttribute.Default);
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommandParameter.Value' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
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

				if (!m_attributes.TryGetValue(ValueSchemaName, out oldVal))
				{
					//
					// Otherwise, take the default value from the static schema.
					// 
					AomAttribute schemaAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out schemaAttribute))
					{
						oldVal = Convert.ToString(schemaAttribute.Default);
						usingDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, ValueSchemaName, true, value, oldVal, usingDefault);

				// Handlers see the proposed value before it is stored and can veto it by throwing.
				OnChanging(this, args);

				//
				// Update the managed member idx.
				//
				m_attributes[ValueSchemaName] = value;

				//
				// Signal that a change has taken place.
				//
				Manager txManager = this.TransactionManager;

				try
				{
					if (txManager != null) txManager.BeginTransaction();
					
					args.Type = ValroTro.Aom.Events.Action.Update;

					OnChanged(this, args);
					OnPropertyChanged("Value");

					if (txManager != null) txManager.Commit();
				}
				catch (System.Exception ex)
				{
					// A business rule violation is undone and any other exception is rolled back.
					// Both are rethrown.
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
