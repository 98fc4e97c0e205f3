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
	/// Data-model object for a status report from an endpoint: a progress percentage, free-form
	/// user data and a status type.
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.EndpointStatusBlock")]
	public class EndpointStatusBlock : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Set together with SubClassName to make ManufactureInstance build a derived type; both
		/// are static and apply to every instance.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlock"; 

		public const string ProgressSchemaName = "Progress";
		public const string UserDataSchemaName = "UserData";
		public const string StatusTypeSchemaName = "StatusType";
		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		protected EndpointStatusBlock() : base() { }

		/// <summary>
		/// Loads this object - returns an instance of an AM.EndpointStatusBlock class
		/// </summary>
		public static EndpointStatusBlock ManufactureInstance()
		{
			EndpointStatusBlock newObject = null;

			#region Try to find a derived class
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{					
				// A derived class exists, so create an instance of this type =>
				Type derivedClass = SubClassAssembly.GetType(SubClassName);
				// Invoke a static method to create this instance - this method MUST be defined in the derived class. 
				// Failure to define this will result in the method being called on the base class only and this will break attribute
				// exentions, which are key to the AOM framework
				newObject = derivedClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointStatusBlock;
			}
			else
			{
				newObject = new EndpointStatusBlock();
			}
			#endregion
			// Reached when the derived factory returns something that is not an
			// EndpointStatusBlock.
			if (newObject == null)
			{
				throw (new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlock"));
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
			get { return "AM.EndpointStatusBlock"; } 
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{ 
			get { return AMSchema.Definition; } 
		}
		/// <summary>
		/// Returns or sets an attribute of type 'int'
		/// </summary>
		[AomXmlAttribute]
		public int Progress
		{
			get
			{
				object internalPropertyValue;

				// Get the value of this attribute or default value if we haven't got one stored =>
				if (m_attributes.TryGetValue(ProgressSchemaName , out internalPropertyValue)) 
					return Convert.ToInt32(internalPropertyValue);
				else
				{
					// Currently, no value exists for this property, so try to pull the default value out of 
					// the AM.EndpointStatusBlock static schema definition =>
					AomAttribute attributeSchema;
					// If no value is stored, the schema default is converted to int and returned;
					// a missing schema entry throws.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out attributeSchema)) 
						return Convert.ToInt32(attributeSchema.Default);

					// Nothing defined for this attribute except that property's type is correct => 
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusBlock.Progress' is not defined " +
						"in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the " +
						"code generator or you have manually modified the code. ");
				} 
			}
			set
			{
				// Progress is a percentage from 0 to 100 inclusive, so 0 and 100 are accepted and
				// -1 or 101 throw before any event fires.
				if ( (value < 0) || (value > 100))
				{
					AomMinMaxValueOutOfRangeException aomException = 
						new AomMinMaxValueOutOfRangeException(this, ProgressSchemaName, value);
					throw (aomException);
				}
				object existingPropertyValue = null;
				bool objectDefault = false;

				// Get the earlier value of this attribute (or the default if not present) as we must send the 
				// current value of the property to the event handler before changing it
				if (!m_attributes.TryGetValue(ProgressSchemaName , out existingPropertyValue))
				{
					// Need to try to pull NOT NULL Integer default value out of the AM.EndpointStatusBlock static schema definition =>
					AomAttribute attributeSchema;
					// When nothing was stored yet, the schema default is reported as the old value
					// and flagged as a default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out attributeSchema)) 
					{
						existingPropertyValue = Convert.ToInt32(attributeSchema.Default);
						objectDefault = true;
					}
				}

				// Create eventargs for this property
				PropertyArgs eventArgs = new PropertyArgs(this, ProgressSchemaName, true, value, existingPropertyValue, objectDefault); 	
				// OnChanging fires before the store, so a handler that throws there cancels the
				// change; the later events run inside a transaction when a manager exists.
				OnChanging(this, eventArgs);

				// Store the amended value
				m_attributes[ProgressSchemaName] = value;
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
					OnPropertyChanged(ProgressSchemaName);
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

		/// <summary>
		/// Returns or sets an attribute of type 'string'
		/// </summary>
		[AomXmlAttribute]
		public string UserData
		{
			get
			{
				object internalPropertyValue;

				// Get the value of this attribute or default value if we haven't got one stored =>
				if (m_attributes.TryGetValue(UserDataSchemaName , out internalPropertyValue)) 
					return Convert.ToString(internalPropertyValue);
				else
				{
					// Currently, no value exists for this property, so try to pull the default value out of 
					// the AM.EndpointStatusBlock static schema definition =>
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out attributeSchema)) 
						return Convert.ToString(attributeSchema.Default);

					// Nothing defined for this attribute except that property's type is correct => 
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusBlock.UserData' is not defined " +
						"in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the " +
						"code generator or you have manually modified the code. ");
				} 
			}
			set
			{
				object existingPropertyValue = null;
				bool objectDefault = false;

				// Get the earlier value of this attribute (or the default if not present) as we must send the 
				// current value of the property to the event handler before changing it
				if (!m_attributes.TryGetValue(UserDataSchemaName , out existingPropertyValue))
				{
					// Need to try to pull NOT NULL String default value out of the AM.EndpointStatusBlock static schema definition =>
					AomAttribute attributeSchema;
					// When nothing was stored yet, the schema default is reported as the old value
					// and flagged as a default.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out attributeSchema)) 
					{
						existingPropertyValue = Convert.ToString(attributeSchema.Default);
						objectDefault = true;
					}
				}

				// Create eventargs for this property
				PropertyArgs eventArgs = new PropertyArgs(this, UserDataSchemaName, true, value, existingPropertyValue, objectDefault); 	
				// A handler that throws in OnChanging stops the change before anything is stored.
				OnChanging(this, eventArgs);

				// Store the amended value
				m_attributes[UserDataSchemaName] = value;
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
					OnPropertyChanged(UserDataSchemaName);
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

		/// <summary>
		/// Returns or sets an enumeration of type EndpointStatusType
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public EndpointStatusType StatusType
		{
			get
			{
				object internalPropertyValue;

				//	Get the value of this attribute or default value if we haven't got one stored =>
				if (m_enums.TryGetValue(StatusTypeSchemaName, out internalPropertyValue)) 
					return (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), internalPropertyValue.ToString());
				else
				{
					// Currently, no value exists for this property, so try to pull the default value out of 
					// the AM.EndpointStatusBlock static schema definition =>
					AomEnum enumSchema;
					// The schema default is parsed from its text form into the enum each time it
					// is read.
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out enumSchema)) 
						return (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), enumSchema.Value.ToString());

					// Nothing defined for this enumeration except that property's type is correct => 
					throw new System.ApplicationException("ERROR: The enum 'AM.EndpointStatusBlock.StatusType' is not defined " +
						"in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the " +
						"code generator or you have manually modified the code. ");
				} 
			}
			set
			{
				// A status type outside the allowed list is rejected before any event fires or
				// anything is stored.
				if (!EndpointStatusTypeHelpers.IsValid(value))
					throw new System.ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. " +
						"It must be one of the following: " + EndpointStatusTypeHelpers.AllowedValues);

				object existingPropertyValue = null;
				bool objectDefault = false;

				// Get the earlier value of this attribute (or the default if not present) as we must send the 
				// current value of the property to the event handler before changing it
				if (!m_enums.TryGetValue(StatusTypeSchemaName , out existingPropertyValue))
				{
					// Need to try to pull NOT NULL String default value out of the AM.EndpointStatusBlock static schema definition =>
					AomEnum enumSchema;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out enumSchema)) 
					{
						objectDefault = true;
						existingPropertyValue = (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), enumSchema.Value.ToString());
					}
				}

				// Create eventargs for this property
				PropertyArgs eventArgs = new PropertyArgs(this, StatusTypeSchemaName, true, value, existingPropertyValue, objectDefault); 	
				// The handler sees the old value, or the parsed schema default if nothing was
				// stored yet, before the new value is stored.
				OnChanging(this, eventArgs);

				// Store the amended value
				m_enums[StatusTypeSchemaName] = value;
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
					OnPropertyChanged(StatusTypeSchemaName);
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
