using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using Common.Auditing;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
	/// <summary>
	/// Data-model object holding one string parameter of an endpoint command.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.EndpointCommandParameter")]
	public class EndpointCommandParameter : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Set together with SubClassName to make ManufactureInstance build a derived type; both
		/// are static and apply to every instance.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.EndpointCommandParameter"; 

		public const string ValueSchemaName = "Value";
		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		protected EndpointCommandParameter() : base() { }

		/// <summary>
		/// Loads this object - returns an instance of an AM.EndpointCommandParameter class
		/// </summary>
		public static EndpointCommandParameter ManufactureInstance()
		{
			EndpointCommandParameter newObject = null;

			#region Try to find a derived class
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{					
				// A derived class exists, so create an instance of this type =>
				Type derivedClass = SubClassAssembly.GetType(SubClassName);
				// Invoke a static method to create this instance - this method MUST be defined in the derived class. 
				// Failure to define this will result in the method being called on the base class only and this will break attribute
				// exentions, which are key to the AOM framework
				newObject = derivedClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointCommandParameter;
			}
			else
			{
				newObject = new EndpointCommandParameter();
			}
			#endregion
			// Reached when the derived factory returns something that is not an
			// EndpointCommandParameter.
			if (newObject == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameter"));
			}
			#region InitializeFollowingFactory

			#endregion InitializeFollowingFactory

			newObject.Reset();
			return newObject;
		}
		#endregion Constructors

		#region Public Methods

		#endregion Public Methods

		#region Public Properties
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{ 
			get { return "AM.EndpointCommandParameter"; } 
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{ 
			get { return AMSchema.Definition; } 
		}
		/// <summary>
		/// Returns or sets an attribute of type 'string'
		/// </summary>
		[AomXmlAttribute]
		public string Value
		{
			get
			{
				object internalPropertyValue;

				// Get the value of this attribute or default value if we haven't got one stored =>
				if (m_attributes.TryGetValue(ValueSchemaName , out internalPropertyValue)) 
					return Convert.ToString(internalPropertyValue);
				else
				{
					// Currently, no value exists for this property, so try to pull the default value out of 
					// the AM.EndpointCommandParameter static schema definition =>
					AomAttribute attributeSchema;
					// If no value is stored, the schema default is returned without being stored;
					// a missing schema entry throws.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out attributeSchema)) 
						return Convert.ToString(attributeSchema.Default);

					// Nothing defined for this attribute except that property's type is correct => 
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommandParameter.Value' is not defined " +
						"in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the " +
						"code generator or you have manually modified the code. ");
				} 
			}
			// OnChanging fires before the store, so a handler that throws there cancels the
			// change; OnChanged and OnPropertyChanged run after it, inside a transaction when a
			// manager exists.
			set
			{
				object existingPropertyValue = null;
				bool objectDefault = false;

				// Get the earlier value of this attribute (or the default if not present) as we must send the 
				// current value of the property to the event handler before changing it
				if (!m_attributes.TryGetValue(ValueSchemaName , out existingPropertyValue))
				{
					// Need to try to pull NOT NULL String default value out of the AM.EndpointCommandParameter static schema definition =>
					AomAttribute attributeSchema;
					// The schema default stands in as the old value when nothing was stored yet,
					// and the event is flagged as coming from a default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out attributeSchema)) 
					{
						existingPropertyValue = Convert.ToString(attributeSchema.Default);
						objectDefault = true;
					}
				}

				// Create eventargs for this property
				PropertyArgs eventArgs = new PropertyArgs(this, ValueSchemaName, true, value, existingPropertyValue, objectDefault); 	
				OnChanging(this, eventArgs);

				// Store the amended value
				m_attributes[ValueSchemaName] = value;
				ValroTro.Aom.Transactions.Manager transManager = TransactionManager;
				try
				{
					if (transManager != null)
					{
						transManager.BeginTransaction();
					}

					// Set action type to property change and call handler to log the event
					eventArgs.Type = ValroTro.Aom.Events.Action.Set;
					OnChanged(this, eventArgs);

					// Log the change via property changed
					OnPropertyChanged(ValueSchemaName);
					if (transManager != null)
					{
						transManager.Commit();
					}
				}
				catch (Exception e)
				{ 
					// A business-rule violation undoes the transaction; any other exception rolls
					// it back. The exception is rethrown either way.
					if (e is AomBusinessRuleViolationException)
					{
						//Undo
						if (transManager != null)
						{
							transManager.Undo();
						}
					}
					else
					{
						//Rollback
						if (transManager != null)
						{
							transManager.Rollback();
						}
					}
					throw (e);
				}
			}
		}

		#endregion Public Properties

		#region Public Events

		#endregion Public Events

		#region ToString
		/// <summary>
		/// Overrides ToString() returns the representation of the current object as an XML string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion ToString

	}
}
