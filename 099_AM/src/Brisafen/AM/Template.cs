/*
 * Defines a named template that pairs two text attributes, Name and Description, with two owned
 * child objects, Configuration and Rule, all described by the AM schema. Text values are kept in
 * m_attributes with schema-default fallback. Children are kept in m_objects and manufactured on
 * first read. Every setter raises OnChanging before storing, then raises OnChanged and
 * OnPropertyChanged inside an optional transaction. The transaction is committed on success,
 * undone on a business-rule violation and rolled back otherwise.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;


namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.Template")]
	public class Template: AomObject
	{
		/// <summary>
		/// Setting both statics, with a non-empty name, redirects every
		/// Template.ManufactureInstance call in the process to the named type's own static factory.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		public static string AomStaticSchemaClassName = "AM.Template";
	
		/// <summary>
		/// Each constant keys the storage dictionaries and the change events. The schema lookup
		/// prefixes it with "AM.Template.".
		/// </summary>
		public const string NameSchemaName = "Name";
	
		public const string DescriptionSchemaName = "Description";
	
		public const string ConfigurationSchemaName = "Configuration";
	
		public const string RuleSchemaName = "Rule";

		/// <summary>
		/// The protected constructor leaves creation to ManufactureInstance, which resets each new
		/// object before returning it.
		/// </summary>
		protected Template()
			:base()
		{
						
		}

		/// <summary>
		/// A missing result, or a subclass result that the "as" cast rejects, becomes an
		/// AomApplicationException. Reset is applied to whichever instance survives.
		/// </summary>
		new public static Template ManufactureInstance()
		{
			Template instance = null;

			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Template;
			}
			else
			{
				instance = new Template();
			}

			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Template");
			}

			instance.Reset();
			return instance;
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
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// A stored Name takes priority. Otherwise the static schema default is returned, and an
		/// exception follows only when the schema has no "AM.Template.Name" entry. A stored null
		/// reads as "".
		/// </summary>
		[AomXmlAttribute]
		public string Name 
		{
			get
			{
				object tobject;

				if (m_attributes.TryGetValue(Template.NameSchemaName, out tobject))
				{
					return (string)Convert.ToString(tobject);
				}

				AomAttribute descriptor;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Name", out descriptor))
				{
					return (string)Convert.ToString(descriptor.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.Template.Name' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}	
			set
			{
				object oldValue;
				bool oldValueWasDefaulted = false;

				// With nothing stored, the events report the schema default as the old value and
				// mark it defaulted. With no schema entry either, they report null.
				if (!m_attributes.TryGetValue(Template.NameSchemaName, out oldValue))
				{
					AomAttribute descriptor;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Name", out descriptor))
					{	
						oldValue = (string)Convert.ToString(descriptor.Default);
						oldValueWasDefaulted = true;
					}
				}

				PropertyArgs changingArgs = new PropertyArgs(this, Template.NameSchemaName, true, value, oldValue, oldValueWasDefaulted);
				// Handlers see the change before it is stored. An exception here leaves Name
				// unchanged and no transaction open.
				this.OnChanging(this, changingArgs);

				// Storage happens outside the try, so the catch relies on the transaction manager
				// to reverse it. With no manager present, a failing handler leaves the new Name
				// stored.
				m_attributes[Template.NameSchemaName] = value;

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(Template.NameSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					// Commit sits inside the try, so a failing commit is also routed to Undo or
					// Rollback before the exception is rethrown.
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		/// <summary>
		/// Description follows the same read order as Name: stored value, then schema default, then
		/// an exception for an absent schema entry.
		/// </summary>
		[AomXmlAttribute]
		public string Description 
		{
			get
			{
				object tobject;

				if (m_attributes.TryGetValue(Template.DescriptionSchemaName, out tobject))
				{
					return (string)Convert.ToString(tobject);
				}

				AomAttribute descriptor;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Description", out descriptor))
				{
					return (string)Convert.ToString(descriptor.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.Template.Description' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}	
			set
			{
				object oldValue;
				bool oldValueWasDefaulted = false;

				if (!m_attributes.TryGetValue(Template.DescriptionSchemaName, out oldValue))
				{
					AomAttribute descriptor;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Template.Description", out descriptor))
					{	
						oldValue = (string)Convert.ToString(descriptor.Default);
						oldValueWasDefaulted = true;
					}
				}

				PropertyArgs changingArgs = new PropertyArgs(this, Template.DescriptionSchemaName, true, value, oldValue, oldValueWasDefaulted);
				this.OnChanging(this, changingArgs);

				m_attributes[Template.DescriptionSchemaName] = value;

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(Template.DescriptionSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		/// <summary>
		/// Reading Configuration creates, caches and subscribes a new instance when none is stored.
		/// Even a read-only caller therefore attaches a child.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public Configuration Configuration
		{
			get
			{
				object tobject;

				if (m_objects.TryGetValue(Template.ConfigurationSchemaName, out tobject))
				{
					return (Configuration)tobject;
				}
				
				Configuration obj = Brisafen.AM.Configuration.ManufactureInstance();

				if (obj != null)
				{
					m_objects[Template.ConfigurationSchemaName] = obj;
					this.SubscribeToChildObject(Template.ConfigurationSchemaName, obj);	
				}

				return obj;
			}	
			set
			{
				// An already owned Configuration is refused before any event or state change.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool oldValueWasDefaulted = false;

				m_objects.TryGetValue(Template.ConfigurationSchemaName, out oldValue);
				// The defaulted flag comes from IsObjectNull, independently of whether oldValue
				// was found.
				oldValueWasDefaulted = this.IsObjectNull(Template.ConfigurationSchemaName);

				PropertyArgs changingArgs = new PropertyArgs(this, Template.ConfigurationSchemaName, true, value, oldValue, oldValueWasDefaulted);
				this.OnChanging(this, changingArgs);
				
				if (oldValue != null)
				{
					// Unsubscribing first stops events from the replaced child reaching this
					// template.
					this.UnsubscribeFromChildObject(Template.ConfigurationSchemaName);
				}

				m_objects[Template.ConfigurationSchemaName] = value;

				// Null is written and then removed, so the key ends up absent and the next read
				// builds a fresh Configuration.
				if (value == null)
				{
					m_objects.Remove(Template.ConfigurationSchemaName);
				}

				if (value != null)
				{
					this.SubscribeToChildObject(Template.ConfigurationSchemaName, value);
				}

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(Template.ConfigurationSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		/// <summary>
		/// Rule is handled like Configuration: it is created on first read, refused when already
		/// owned, and removed from m_objects when set to null.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public Rule Rule
		{
			get
			{
				object tobject;

				if (m_objects.TryGetValue(Template.RuleSchemaName, out tobject))
				{
					return (Rule)tobject;
				}
				
				Rule obj = Brisafen.AM.Rule.ManufactureInstance();

				if (obj != null)
				{
					m_objects[Template.RuleSchemaName] = obj;
					this.SubscribeToChildObject(Template.RuleSchemaName, obj);	
				}

				return obj;
			}	
			set
			{
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool oldValueWasDefaulted = false;

				m_objects.TryGetValue(Template.RuleSchemaName, out oldValue);
				oldValueWasDefaulted = this.IsObjectNull(Template.RuleSchemaName);

				PropertyArgs changingArgs = new PropertyArgs(this, Template.RuleSchemaName, true, value, oldValue, oldValueWasDefaulted);
				this.OnChanging(this, changingArgs);
				
				if (oldValue != null)
				{
					this.UnsubscribeFromChildObject(Template.RuleSchemaName);
				}

				// Setting Rule to null and then reading it yields a newly manufactured, reset Rule
				// rather than null.
				m_objects[Template.RuleSchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(Template.RuleSchemaName);
				}

				if (value != null)
				{
					this.SubscribeToChildObject(Template.RuleSchemaName, value);
				}

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(Template.RuleSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		/// <summary>
		/// Returns the Xml serialization of the whole template, including whichever children have
		/// been created.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}	
	}
}
