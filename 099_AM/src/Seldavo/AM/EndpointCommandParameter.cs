	/*
	 * Defines the AM.EndpointCommandParameter schema object, the element type of
	 * EndpointCommandParameterCollection, carrying one string attribute, Value.
	 * ManufactureInstance builds it, or a subclass named through SubClassAssembly and
	 * SubClassName, and calls Reset before handing it out. Value is read from the instance's
	 * m_attributes map with the static schema default as fallback. Writes go through OnChanging,
	 * then the store, then OnChanged and OnPropertyChanged under the inherited TransactionManager.
	 */
	namespace Seldavo.AM
	{
		using System;
		using System.Xml;
		using System.Reflection;
		using System.ComponentModel;
		using Microsoft.Win32.SafeHandles;
		using ValroTro.Aom;
		using ValroTro.Aom.Serialization;
		using ValroTro.Aom.Schema;
		using ValroTro.Aom.Schema.Structures;
		using ValroTro.Aom.Events;
		using ValroTro.Aom.Generic;
		using AomObject = ValroTro.Aom.Generic.AomObject;
		using ValroTro.Aom.Transactions;
		using ValroTro.Aom.Serialization.Attributes;

		[Serializable, AomXmlClass(FullyQualifiedName = "AM.EndpointCommandParameter")]
		public class EndpointCommandParameter : AomObject
		{

			public static Assembly SubClassAssembly;
			public static string SubClassName;
			
			public const string ValueSchemaName = "Value";
			

			protected EndpointCommandParameter() : base() {}

			public static EndpointCommandParameter ManufactureInstance()
			{
				EndpointCommandParameter theInstance = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
				{
					Type t = SubClassAssembly.GetType(SubClassName);
					// The named subclass must expose a static parameterless ManufactureInstance
					// returning an EndpointCommandParameter; any other result becomes null and
					// triggers the exception below.
					theInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,null) as EndpointCommandParameter;
				}
				else
				{
					theInstance = new EndpointCommandParameter();	
				}
				if (theInstance == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointCommandParameter");
				}
				theInstance.Reset();
				return theInstance;
			}
			
			// ***************************************************************************

			[ Category("Aom Schema Definition") ]
			public override string AomSchemaClassName {
				 get {
					return "AM.EndpointCommandParameter";
				}
			} 
			
			[ Category("Aom Schema Definition") ]
			public override Definition AomSchemaDefinition {
				get {
					return AMSchema.Definition;
				}
			}

			[ AomXmlAttribute ]
			public string Value
			{
				get 
				{ 
					// The stored value takes precedence, then the schema default for
					// AM.EndpointCommandParameter.Value; the exception is reached only when the
					// schema has no such entry.
					object attrValue;
					if (m_attributes.TryGetValue(ValueSchemaName, out attrValue))
						return Convert.ToString(attrValue);
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out schemaAttr))
						return Convert.ToString(schemaAttr.Default);
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointCommandParameter.Value' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
				}
				set 
				{
					object theOriginalValue;
					bool usingSchemaDefault = false;
					// With no stored value yet, the schema default is reported as the original
					// value and usingSchemaDefault is set, so the event arguments mark the old
					// value as a default rather than an assigned one.
					if (!m_attributes.TryGetValue(ValueSchemaName, out theOriginalValue))
					{
						AomAttribute schemaAttr;
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointCommandParameter.Value", out schemaAttr))
						{
							theOriginalValue = Convert.ToString(schemaAttr.Default);
							usingSchemaDefault = true;
						}
					}
					
					PropertyArgs args = new PropertyArgs
						(
							this,
							ValueSchemaName,
							true,
							value,
							theOriginalValue,
							usingSchemaDefault
						); 

					// OnChanging fires before the map is updated; the Modified events fire after
					// it.
					OnChanging(this, args);
					m_attributes[ValueSchemaName] = value;

					// When a manager exists, OnChanged and OnPropertyChanged run inside one
					// transaction; a business-rule violation causes Undo, any other exception
					// Rollback, and the exception is rethrown.
					Manager t = TransactionManager;
					try
					{
						if (t != null) t.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, args);
						OnPropertyChanged(ValueSchemaName);
						if (t != null) t.Commit();
					}
					catch(Exception ex)
					{
						if (ex is AomBusinessRuleViolationException)
						{
							if (t != null) t.Undo();
						}
						else
						{
							if (t != null) t.Rollback();
						}
						throw ex;
					}
				}
			}
			
			// ***************************************************************************

			public override string ToString() 
			{
				return Xml;
			}

			public static string AomStaticSchemaClassName = "AM.EndpointCommandParameter";
		}
	}
