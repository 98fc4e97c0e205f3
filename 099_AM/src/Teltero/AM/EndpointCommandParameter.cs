/*
 * Holds one parameter of an endpoint command as a single string Value, stored in the base class's
 * m_attributes under the key Value. The getter falls back to the AMSchema static default when no
 * value is stored. The setter reports the change through OnChanging, then stores the value, then
 * raises OnChanged and OnPropertyChanged inside a transaction when a TransactionManager exists.
 * Instances are created through ManufactureInstance, which can redirect creation to a configured
 * subclass.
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
	[AomXmlClass(FullyQualifiedName = @"AM.EndpointCommandParameter")]
	public class EndpointCommandParameter : AomObject
	{
		/// <summary>
		/// ManufactureInstance uses the subclass only when both this and a non-empty SubClassName
		/// are set.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		public const string ValueSchemaName = "Value";

		protected EndpointCommandParameter()
			: base()
		{
		}

		/// <summary>
		/// Either calls the subclass's static ManufactureInstance by reflection or uses the
		/// protected constructor, turns a null result into an AomApplicationException, and calls
		/// Reset before returning.
		/// </summary>
		public static EndpointCommandParameter ManufactureInstance()
		{
			EndpointCommandParameter manufacturedInstance = null;
			if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				manufacturedInstance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EndpointCommandParameter;
			}
			else
			{
				manufacturedInstance = new EndpointCommandParameter();
			}
			if ( manufacturedInstance == null )
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameter");
			manufacturedInstance.Reset();
			return manufacturedInstance;
		}

		#region Schema Properties

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointCommandParameter";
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

		[AomXmlAttribute]
		public String Value
		{
			get
			{
				object attributeValue;
				// A stored value wins even if it is null; only a missing key falls through to the
				// schema default for AM.EndpointCommandParameter.Value.
				if ( m_attributes.TryGetValue("Value", out attributeValue) )
					return Convert.ToString(attributeValue);

				AomAttribute aomAttribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out aomAttribute) )
					return Convert.ToString(aomAttribute.Default);

				throw new System.ApplicationException("ERROR: The attribute " + "'" + "AM.EndpointCommandParameter.Value" + "' is not defined in the static schema " + "Teltero.AMSchema.Definition.Static" +
					". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object originalValue;
				bool isDefault = false;
				// When nothing is stored yet, the schema default becomes originalValue and
				// isDefault is set to true, so listeners can tell that the first assignment
				// replaces a default.
				if ( ! m_attributes.TryGetValue("Value", out originalValue) )
				{
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out aomAttribute) )
					{
						originalValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, "Value", true, value, originalValue, isDefault);
				// OnChanging is raised before the store, so a handler that throws keeps the old
				// value.
				this.OnChanging(this, args);
				m_attributes["Value"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if ( transactionManager != null )
						transactionManager.BeginTransaction();
					args.Type = Action.Set;
					this.OnChanged(this, args);
                    OnPropertyChanged("Value");
					if ( transactionManager != null )
						transactionManager.Commit();
				}
				catch ( Exception exception )
				{
					// Business-rule violations are undone and other failures rolled back, and then
					// the exception propagates.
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
		/// Returns the object's Xml text.
		/// </summary>
		public override String ToString()
		{
			return this.Xml;
		}

		public static string AomStaticSchemaClassName = "AM.EndpointCommandParameter";
	}
}
