/*
 * Holds one command for an endpoint: a string Destination, an EndpointCommandType CommandType and
 * a collection of parameters. Values live in the base class's m_attributes, m_enums and m_objects
 * dictionaries, keyed by property name. A getter falls back to the AMSchema static default when
 * its key is absent. Each setter builds PropertyArgs from the old and new value, calls OnChanging,
 * stores the value, then raises OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager is present. Instances come from ManufactureInstance, since the constructor is
 * protected.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using Action = ValroTro.Aom.Events.Action;

namespace Teltero.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = @"AM.EndpointCommand")]
	public class EndpointCommand : AomObject
	{
		/// <summary>
		/// ManufactureInstance builds the named subclass instead of this class only when this
		/// assembly is set and SubClassName is non-empty.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		public const string DestinationSchemaName = "Destination";
		public const string CommandTypeSchemaName = "CommandType";
		public const string ParametersSchemaName = "Parameters";

		protected EndpointCommand()
			: base()
		{
		}

		/// <summary>
		/// Builds an instance in one of two ways: by reflectively calling the subclass's static
		/// parameterless ManufactureInstance, or by the protected constructor. It then calls Reset
		/// on the result before returning it.
		/// </summary>
		public static EndpointCommand ManufactureInstance()
		{
			EndpointCommand manufacturedInstance = null;
			if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The as cast yields null when the subclass factory returns something that is not
				// an EndpointCommand, and the check below turns that null into an
				// AomApplicationException.
				manufacturedInstance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EndpointCommand;
			}
			else
			{
				manufacturedInstance = new EndpointCommand();
			}
			if ( manufacturedInstance == null )
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommand");
			manufacturedInstance.Reset();
			return manufacturedInstance;
		}

		#region Schema Properties

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommand";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Schema Type Attribute Elements

		/// <summary>
		/// A stored value takes precedence; with none stored, the schema default for
		/// AM.EndpointCommand.Destination is returned, and if the schema lacks that entry the
		/// getter throws.
		/// </summary>
		[AomXmlAttribute]
		public String Destination
		{
			get
			{
				object attributeValue;
				if ( m_attributes.TryGetValue("Destination", out attributeValue) )
					return Convert.ToString(attributeValue);

				AomAttribute aomAttribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out aomAttribute) )
					return Convert.ToString(aomAttribute.Default);

				throw new System.ApplicationException("ERROR: The attribute " + "'" + "AM.EndpointCommand.Destination" + "' is not defined in the static schema " + "Teltero.AMSchema.Definition.Static" +
					". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object originalValue;
				bool isDefault = false;
				// originalValue comes from m_attributes, or else from the schema default with
				// isDefault set to true. PropertyArgs therefore carries the value a reader would
				// have seen before this set; if neither source has one it stays null.
				if ( ! m_attributes.TryGetValue("Destination", out originalValue) )
				{
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommand.Destination", out aomAttribute) )
					{
						originalValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, "Destination", true, value, originalValue, isDefault);
				// OnChanging runs before the store, so an exception thrown from it leaves the old
				// value in place and no transaction is begun.
				this.OnChanging(this, args);
				// The new value is written before the transaction starts, so OnChanged handlers
				// already read the new value.
				m_attributes["Destination"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if ( transactionManager != null )
						transactionManager.BeginTransaction();
					args.Type = Action.Set;
					this.OnChanged(this, args);
                    OnPropertyChanged("Destination");
					if ( transactionManager != null )
						transactionManager.Commit();
				}
				catch ( Exception exception )
				{
					// A business-rule violation makes the manager Undo, while any other exception
					// makes it Rollback; in both cases the exception is rethrown to the caller.
					if ( exception is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
							transactionManager.Undo();
					}
					else
					{
						if ( transactionManager != null )
							transactionManager.Rollback();
					}
					throw exception;
				}
			}
		}

		#endregion

		#region Schema Enum Attribute Elements

		/// <summary>
		/// The getter turns the stored entry into text and parses it with Enum.Parse. Either a
		/// member name or its numeric text is therefore accepted, so a stored 2 comes back as the
		/// member whose value is 2.
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public EndpointCommandType CommandType
		{
			get
			{
				object enumValue;
				if ( m_enums.TryGetValue("CommandType", out enumValue) )
					return (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), enumValue.ToString());

				AomEnum aomEnum;
				if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out aomEnum) )
					return (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), aomEnum.Value.ToString());

				throw new System.ApplicationException("ERROR: The enum " + "'" + "AM.EndpointCommand.CommandType" + "' is not defined in the static schema " + "Teltero.AMSchema.Definition.Static" +
					". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// The check runs before any event fires, so a value missing from
				// EndpointCommandTypeHelpers.AllowedValues, such as (EndpointCommandType)9, throws
				// ArgumentOutOfRangeException and nothing is stored.
				if ( EndpointCommandTypeHelpers.IsValid(value) == false )
					throw new ArgumentOutOfRangeException("value", "The '" + "value" + "' parameter is invalid. It must be one of the following: " + EndpointCommandTypeHelpers.AllowedValues );
				
				object originalValue;
				bool isDefault = false;
				if ( ! m_enums.TryGetValue("CommandType", out originalValue) )
				{
					AomEnum aomEnum;
					if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointCommand.CommandType", out aomEnum) )
					{
						isDefault = true;
						// The default is parsed to the enum type so that originalValue has the
						// same type as the new value in PropertyArgs.
						originalValue = (EndpointCommandType)Enum.Parse(typeof(EndpointCommandType), aomEnum.Value.ToString());
					}
				}
				PropertyArgs args = new PropertyArgs(this, "CommandType", true, value, originalValue, isDefault);
				this.OnChanging(this, args);
				m_enums["CommandType"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if ( transactionManager != null )
						transactionManager.BeginTransaction();
					args.Type = Action.Set;
					this.OnChanged(this, args);
                    OnPropertyChanged("CommandType");
					if ( transactionManager != null )
						transactionManager.Commit();
				}
				catch ( Exception exception )
				{
					if ( exception is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
							transactionManager.Undo();
					}
					else
					{
						if ( transactionManager != null )
							transactionManager.Rollback();
					}
					throw exception;
				}
			}
		}

	#endregion

	#region Schema Object Attribute Elements

		/// <summary>
		/// The first read of an absent key manufactures an empty collection, stores it and
		/// subscribes to it. Later reads return that same instance until the setter replaces it.
		/// </summary>
		[AomXmlObject]
		[System.ComponentModel.Browsable(false)]
		public EndpointCommandParameterCollection Parameters
		{
			get
			{
				object unmanufacturedObject;
				if ( m_objects.TryGetValue("Parameters", out unmanufacturedObject) )
					return (EndpointCommandParameterCollection)unmanufacturedObject;

				EndpointCommandParameterCollection manufacturedObject = EndpointCommandParameterCollection.ManufactureInstance();
				if ( manufacturedObject != null ) 
				{
					m_objects["Parameters"] = manufacturedObject;
					SubscribeToChildObject("Parameters", manufacturedObject);
				}
				return manufacturedObject;
			}
			set
			{
				// A collection that already has an owner cannot be attached here, but null is
				// accepted and clears the slot.
				if ( value != null && value.IsOwned )
					throw new AomObjectAlreadyOwnedException();

				object originalValue;
				bool isDefault = false;
				m_objects.TryGetValue("Parameters", out originalValue);
				// For an object property, isDefault means that no object was set, rather than that
				// a schema default applied.
				isDefault = IsObjectNull("Parameters");
				PropertyArgs args = new PropertyArgs(this, "Parameters", true, value, originalValue, isDefault);
				this.OnChanging(this, args);
				// The old child is unsubscribed before it is replaced, so its change events stop
				// reaching this object.
				if ( originalValue != null )
				{
					UnsubscribeFromChildObject("Parameters");
				}
				m_objects["Parameters"] = value;
				if ( value == null )
				{
					// Removing the key, rather than storing null, makes the next get build a fresh
					// empty collection.
					m_objects.Remove("Parameters");
				}
				if ( value != null )
					SubscribeToChildObject("Parameters", value);
				Manager transactionManager = this.TransactionManager;
				try
				{
					if ( transactionManager != null )
						transactionManager.BeginTransaction();
					args.Type = Action.Set;
					this.OnChanged(this, args);
                    OnPropertyChanged("Parameters");
					if ( transactionManager != null )
						transactionManager.Commit();
				}
				catch ( Exception exception )
				{
					if ( exception is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
							transactionManager.Undo();
					}
					else
					{
						if ( transactionManager != null )
							transactionManager.Rollback();
					}
					throw exception;
				}
			}
		}
		#endregion

		/// <summary>
		/// Returns the object's Xml text rather than its type name.
		/// </summary>
		public override String ToString()
		{
			return this.Xml;
		}

		public static string AomStaticSchemaClassName = "AM.EndpointCommand";
	}
}
