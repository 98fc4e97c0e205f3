	/*
	 * Defines the AM.ElevatedHost schema object, a RuleItem that adds one string attribute, URL,
	 * to what its base provides. Instances come from ManufactureInstance, which can hand
	 * construction to a subclass named at run time and calls Reset before returning. The URL
	 * getter reads the per-instance m_attributes map first and falls back to the static schema
	 * default. The setter records the old value, stores the new one and raises change events
	 * inside a transaction on the inherited TransactionManager.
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
		using ValroTro.Aom.Transactions;
		using ValroTro.Aom.Serialization.Attributes;

		[Serializable, AomXmlClass(FullyQualifiedName = "AM.ElevatedHost")]
		public class ElevatedHost : RuleItem
		{

			/// <summary>
			/// When both this and SubClassName are set, ManufactureInstance builds the named type
			/// from this assembly instead of ElevatedHost; an empty name counts as unset.
			/// </summary>
			public static Assembly SubClassAssembly;
			public static string SubClassName;
			
			public const string URLSchemaName = "URL";
			

			protected ElevatedHost() : base() {}

			public static new ElevatedHost ManufactureInstance()
			{
				ElevatedHost theInstance = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
				{
					Type t = SubClassAssembly.GetType(SubClassName);
					// Calls the subclass's static ManufactureInstance with no arguments; the as
					// cast turns a result of any other type into null, which the check below
					// reports.
					theInstance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null,null,null) as ElevatedHost;
				}
				else
				{
					theInstance = new ElevatedHost();	
				}
				if (theInstance == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class ElevatedHost");
				}
				// Reset runs on every instance, including one built by a subclass factory, before
				// it is returned.
				theInstance.Reset();
				return theInstance;
			}
			
			// ***************************************************************************

			[ Category("Aom Schema Definition") ]
			public override string AomSchemaClassName {
				 get {
					return "AM.ElevatedHost";
				}
			} 
			
			[ Category("Aom Schema Definition") ]
			public override Definition AomSchemaDefinition {
				get {
					return AMSchema.Definition;
				}
			}

			[ AomXmlAttribute ]
			public string URL
			{
				get 
				{ 
					// A value stored on this instance wins; otherwise the schema default for
					// AM.ElevatedHost.URL is returned, and the exception below only fires when the
					// schema lacks that entry.
					object attrValue;
					if (m_attributes.TryGetValue(URLSchemaName, out attrValue))
						return Convert.ToString(attrValue);
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ElevatedHost.URL", out schemaAttr))
						return Convert.ToString(schemaAttr.Default);
					throw new System.ApplicationException("ERROR: The attribute 'AM.ElevatedHost.URL' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "); 
				}
				set 
				{
					object theOriginalValue;
					bool usingSchemaDefault = false;
					// When nothing has been stored yet, the schema default is used as the original
					// value and usingSchemaDefault marks it as such in the event arguments.
					if (!m_attributes.TryGetValue(URLSchemaName, out theOriginalValue))
					{
						AomAttribute schemaAttr;
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ElevatedHost.URL", out schemaAttr))
						{
							theOriginalValue = Convert.ToString(schemaAttr.Default);
							usingSchemaDefault = true;
						}
					}
					
					PropertyArgs args = new PropertyArgs
						(
							this,
							URLSchemaName,
							true,
							value,
							theOriginalValue,
							usingSchemaDefault
						); 

					// OnChanging runs before the store, so listeners receive the previous value
					// through args; OnChanged and OnPropertyChanged run only after the new value
					// is in the map.
					OnChanging(this, args);
					m_attributes[URLSchemaName] = value;

					Manager t = TransactionManager;
					try
					{
						if (t != null) t.BeginTransaction();
						args.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, args);
						OnPropertyChanged(URLSchemaName);
						if (t != null) t.Commit();
					}
					catch(Exception ex)
					{
						// A business-rule violation raised during the change events leads to Undo,
						// any other exception to Rollback; in both cases the exception is rethrown
						// to the caller.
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
				// ToString returns the object's Xml form rather than a type name.
				return Xml;
			}

			public static string AomStaticSchemaClassName = "AM.ElevatedHost";
		}
	}
