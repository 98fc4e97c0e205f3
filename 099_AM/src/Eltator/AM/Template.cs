using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Eltator.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
	/// <summary>
	/// Represents a Template.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.Template")]
	public class Template : AomObject
	{
		/// <summary>
		/// When both fields are set and the name is non-empty, ManufactureInstance delegates to
		/// that type's static ManufactureInstance.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

			/// <summary>
				/// The name of the attribute Name in schema "AM.Template"
				/// </summary>
		public const string NameSchemaName = "Name";


			/// <summary>
				/// The name of the attribute Description in schema "AM.Template"
				/// </summary>
		public const string DescriptionSchemaName = "Description";


			/// <summary>
				/// The name of the attribute Configuration in schema "AM.Template"
				/// </summary>
		public const string ConfigurationSchemaName = "Configuration";


			/// <summary>
				/// The name of the attribute Rule in schema "AM.Template"
				/// </summary>
		public const string RuleSchemaName = "Rule";
		/// <summary>
		/// Class Constructor.
		/// </summary>
		protected Template()
		{
		}

		/// <summary>
		/// Used by the Aom run time to create an instance of this object. Do not use it.
		/// If you need to create an instance of this class, please use the aom constructor
		/// !AomObjectNameObject
		/// </summary>
		/// <returns>An instance of this aom object.</returns>
		public static Template ManufactureInstance()
		{
			Template oLocal = null;

            if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
				Type tInstantiate = SubClassAssembly.GetType(SubClassName);
				// The cast uses "as", so a factory result that is not a Template becomes null and
				// fails the check below.
				oLocal = tInstantiate.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Template;
			}
			else
			{
				oLocal = new Template();
			}


			// This check rejects a null or wrongly typed result from a subclass factory.
			if(oLocal == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class Template");

			// Reset runs on both creation paths.
			oLocal.Reset();
			return oLocal;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.Template";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return Eltator.AMSchema.Definition;
			}
		}

		/// <summary>
				/// The schema information for attribute Name
				/// (Auto Generated code).
				/// </summary>
			[AomXmlAttribute]
			public string Name
			{
				get
				{
					object oValue = null;
					// A stored Name wins. Otherwise the schema default is returned without being
					// stored.
					if(m_attributes.TryGetValue(NameSchemaName, out oValue))
						return Convert.ToString(oValue);
					
					AomAttribute aAttribute = null;
					if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Name", out aAttribute))
						return Convert.ToString(aAttribute.Default);
					throw new ApplicationException("ERROR: The attribute 'AM.Template.Name' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				set
				{
					object oValue = null;
					bool bIsDefault = false;

					// The old value for the event is the stored one, or the schema default flagged
					// through bIsDefault.
					if(!m_attributes.TryGetValue(NameSchemaName, out oValue))
					{					
						AomAttribute aAttribute = null;
						if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Name", out aAttribute))
						{
							oValue = Convert.ToString(aAttribute.Default);
							bIsDefault = true;
						}
					}

					PropertyArgs aArgs = new PropertyArgs(this, NameSchemaName, true, value, oValue, bIsDefault);

					// A handler that throws in OnChanging leaves Name unchanged, and no
					// transaction is opened.
					OnChanging(this, aArgs);

					// The store is written before the transaction starts, so OnChanged handlers
					// see the new Name.
					m_attributes[NameSchemaName] = value;

					Manager tm = TransactionManager; 
					try
					{
						if(tm != null)
							tm.BeginTransaction();
						aArgs.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, aArgs);
						OnPropertyChanged(NameSchemaName);

						if(tm != null)
							tm.Commit();
						
					}
					catch(Exception e)
					{
						// A business rule violation is undone and any other failure is rolled
						// back. The exception is always rethrown.
						if(e is AomBusinessRuleViolationException)
						{
							if(tm != null)
								tm.Undo();
						}
						else
						{
							if(tm != null)
								tm.Rollback();
						}
						throw e;
					}
				}
}

		/// <summary>
				/// The schema information for attribute Description
				/// (Auto Generated code).
				/// </summary>
			[AomXmlAttribute]
			public string Description
			{
				get
				{
					object oValue = null;
					if(m_attributes.TryGetValue(DescriptionSchemaName, out oValue))
						return Convert.ToString(oValue);
					
					AomAttribute aAttribute = null;
					if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Description", out aAttribute))
						return Convert.ToString(aAttribute.Default);
					throw new ApplicationException("ERROR: The attribute 'AM.Template.Description' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				set
				{
					object oValue = null;
					bool bIsDefault = false;

					// This setter follows the same order as Name: it resolves the old value,
					// raises OnChanging, stores the value, then raises events inside a
					// transaction.
					if(!m_attributes.TryGetValue(DescriptionSchemaName, out oValue))
					{					
						AomAttribute aAttribute = null;
						if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Description", out aAttribute))
						{
							oValue = Convert.ToString(aAttribute.Default);
							bIsDefault = true;
						}
					}

					PropertyArgs aArgs = new PropertyArgs(this, DescriptionSchemaName, true, value, oValue, bIsDefault);

					OnChanging(this, aArgs);

					m_attributes[DescriptionSchemaName] = value;

					Manager tm = TransactionManager; 
					try
					{
						if(tm != null)
							tm.BeginTransaction();
						aArgs.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, aArgs);
						OnPropertyChanged(DescriptionSchemaName);

						if(tm != null)
							tm.Commit();
						
					}
					catch(Exception e)
					{
						if(e is AomBusinessRuleViolationException)
						{
							if(tm != null)
								tm.Undo();
						}
						else
						{
							if(tm != null)
								tm.Rollback();
						}
						throw e;
					}
				}
}

		/// <summary>
				/// The schema information for subobject Configuration.
				/// (Auto Generated code).
				/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public Eltator.AM.Configuration Configuration
		{
			get
			{
				object oValue = null;
				if(m_objects.TryGetValue(ConfigurationSchemaName, out oValue))
					return (Eltator.AM.Configuration)oValue;
				

				// The first read creates and subscribes a Configuration without raising change
				// events, so reading has a side effect.
				Eltator.AM.Configuration oConfiguration = Eltator.AM.Configuration.ManufactureInstance();
				if (oConfiguration != null)
				{
					m_objects[ConfigurationSchemaName] = oConfiguration;
					SubscribeToChildObject(ConfigurationSchemaName, oConfiguration);
				}
				return oConfiguration;

			}
			set
			{
				// A Configuration already owned by another object is refused before any event.
				// Null clears the child.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object oValue;
				bool bIsDefault = false;
				m_objects.TryGetValue(ConfigurationSchemaName, out oValue);

				// bIsDefault is taken before replacement and is true when no Configuration was
				// present.
				bIsDefault = IsObjectNull(ConfigurationSchemaName);
					

				PropertyArgs aArgs = new PropertyArgs(this, ConfigurationSchemaName, true, value, oValue, bIsDefault);

				OnChanging(this, aArgs);

				// The old child is unsubscribed before the new one is stored, so it no longer
				// raises events into this Template.
				if(oValue != null)
					UnsubscribeFromChildObject(ConfigurationSchemaName);

				m_objects[ConfigurationSchemaName] = value;
				// Removing the key on null means the next read builds a new default Configuration.
				if(value == null)
					m_objects.Remove(ConfigurationSchemaName);
				if(value != null)
					SubscribeToChildObject(ConfigurationSchemaName, value);

				Manager tm = TransactionManager; 
				try
				{
					if(tm != null)
						tm.BeginTransaction();
					aArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, aArgs);
					OnPropertyChanged(ConfigurationSchemaName);
					if(tm != null)
						tm.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(tm != null)
							tm.Undo();
					}
					else
					{
							
						if(tm != null)
							tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
				/// The schema information for subobject Rule.
				/// (Auto Generated code).
				/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public Eltator.AM.Rule Rule
		{
			get
			{
				object oValue = null;
				if(m_objects.TryGetValue(RuleSchemaName, out oValue))
					return (Eltator.AM.Rule)oValue;
				

				// The first read creates and subscribes a Rule, and stores it for later reads.
				Eltator.AM.Rule oRule = Eltator.AM.Rule.ManufactureInstance();
				if (oRule != null)
				{
					m_objects[RuleSchemaName] = oRule;
					SubscribeToChildObject(RuleSchemaName, oRule);
				}
				return oRule;

			}
			set
			{
				// A Rule that already has an owner is rejected. Null removes the Rule.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object oValue;
				bool bIsDefault = false;
				m_objects.TryGetValue(RuleSchemaName, out oValue);

				bIsDefault = IsObjectNull(RuleSchemaName);
					

				PropertyArgs aArgs = new PropertyArgs(this, RuleSchemaName, true, value, oValue, bIsDefault);

				OnChanging(this, aArgs);

				// Unsubscribing from the old Rule comes before the swap, so the replaced Rule
				// raises no events here.
				if(oValue != null)
					UnsubscribeFromChildObject(RuleSchemaName);

				m_objects[RuleSchemaName] = value;
				// After a null assignment, the next read manufactures a fresh Rule.
				if(value == null)
					m_objects.Remove(RuleSchemaName);
				if(value != null)
					SubscribeToChildObject(RuleSchemaName, value);

				Manager tm = TransactionManager; 
				try
				{
					if(tm != null)
						tm.BeginTransaction();
					aArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, aArgs);
					OnPropertyChanged(RuleSchemaName);
					if(tm != null)
						tm.Commit();
				}
				catch(Exception e)
				{
					// Business rule violations are undone and other errors rolled back before the
					// exception is rethrown.
					if(e is AomBusinessRuleViolationException)
					{
						if(tm != null)
							tm.Undo();
					}
					else
					{
							
						if(tm != null)
							tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Returns a xml representation of this collection. 
		/// 
		/// Use the XmlDocumentType property to control the level of detail. Select one of 
		///	- None  : only the schema definition is included. 
		///	- Full  : the full collection is included. 
		///	- Diff  : includes only those items that differ from their original value. 
		///	- Delta : does not include any attribute values.
		///
		///	Delta respresents the changes that have occured to the object since the last time the
		/// state of the object was saved. 
		///	
		/// </summary>
		/// <returns>An xml representation of this object</returns>
		public override string ToString()
		{
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.Template";
    }
}
