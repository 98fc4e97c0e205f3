/*
 * Models a schema-backed object with a single string attribute, Text, stored in the inherited
 * m_attributes dictionary. Reading Text returns the stored value, otherwise the default from
 * UEMObjectsSchema's static attributes, otherwise it throws. Writing it raises a changing
 * notification, stores the value, and then raises changed notifications inside a
 * TransactionManager transaction when one is present. Creation goes through ManufactureInstance,
 * which can substitute a configured subclass and resets the instance.
 */
namespace UEM {
	using AomXmlAttributeAttribute = ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute;
	using PropertyArgs = ValroTro.Aom.Events.PropertyArgs;
	using Manager = ValroTro.Aom.Transactions.Manager;
	using Category = System.ComponentModel.CategoryAttribute;
	using System;
	using System.Reflection;
	using System.Xml.Serialization;

	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;

using UEM;	

	
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.Description")]
public class Description : AomObject
	{

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public const string TextSchemaName = "Text";

		/// <summary>
		/// The constructor is protected so callers use ManufactureInstance and get the Reset call.
		/// </summary>
		protected	Description()
		{
		}
		public static string AomStaticSchemaClassName = "UEM.Description";

		public static Description ManufactureInstance()
		{
			Description i = null;
			// The subclass is used only when SubClassAssembly is set and SubClassName is
			// non-empty, and its factory is invoked with no arguments.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type t = SubClassAssembly.GetType(SubClassName);
				i = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Description;
			}
			else
			{
				i = new Description();
			}
			// Null here means the subclass factory returned nothing, or returned an object not
			// derived from Description.
			if (i == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Description");
			}
			i.Reset();
			return i;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return("UEM.Description");
			}
		}
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return(global::UEMObjects.Schema.UEMObjectsSchema.Definition);
			}
		}
		
		/// <summary>
		///  Gets or Sets the Text attribute of the Description instance. 
		/// </summary>
		[AomXmlAttribute]
		public System.String Text
		{
			// An unset Text yields Convert.ToString of the schema default for
			// UEM.Description.Text. If that schema entry is missing, an ApplicationException is
			// thrown.
			get
			{
				object value;
				if (m_attributes.TryGetValue(TextSchemaName, out value))
				{
					return(System.Convert.ToString(value));
				}
				AomAttribute attribute;
				if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Description.Text", out attribute))
				{
					return(System.Convert.ToString(attribute.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'UEM.Description.Text' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			set
			{
				object oldValue;
				bool isDefault = false;
				// isDefault tells handlers whether oldValue came from the schema because no Text
				// was stored yet. When neither a stored value nor a schema entry exists, oldValue
				// is null.
				if (!m_attributes.TryGetValue(TextSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Description.Text", out attribute))
					{
					oldValue = System.Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, TextSchemaName, true, value, oldValue, isDefault);
				// OnChanging runs before the store and outside the try, so a throwing handler
				// leaves Text unchanged and no transaction begun.
				this.OnChanging(this, args);
				m_attributes[TextSchemaName] = value;
				Manager tm = this.TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged(this, args);
					this.OnPropertyChanged(TextSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (System.Exception e)
				{
					// Business-rule violations are undone and other failures rolled back, and the
					// exception is rethrown in both cases. Without a transaction manager it is
					// simply rethrown.
					if (e is AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw(e);
				}
			}
		}
		public override string ToString()
		{
			return(this.Xml);
		}
	}
}
