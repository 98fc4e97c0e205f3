/*
 * Defines an Action subtype with one string attribute, AssociatedIf, kept in the inherited
 * m_attributes dictionary. Reads return the stored value, otherwise the schema default from
 * UEMObjectsSchema, otherwise they throw. Writes notify before storing, then raise changed
 * notifications inside a TransactionManager transaction when one exists. On a failure they choose
 * Undo or Rollback by exception type. Instances come from ManufactureInstance, which can
 * substitute a configured subclass and always calls Reset on what it returns.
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
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;

using UEM;	

	
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.Else")]
public class Else : Action
	{

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		/// This is the key into m_attributes and the name reported in change notifications. The
		/// schema default is looked up under "UEM.Else.AssociatedIf".
		/// </summary>
		public const string AssociatedIfSchemaName = "AssociatedIf";

		protected	Else()
		{
		}
		public static string AomStaticSchemaClassName = "UEM.Else";

		public static Else ManufactureInstance()
		{
			Else i = null;
			// Reflection replaces this class only when SubClassAssembly is set and SubClassName is
			// non-empty. A factory result that is not an Else becomes null and triggers the
			// exception below.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				System.Type t = SubClassAssembly.GetType(SubClassName);
				i = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Else;
			}
			else
			{
				i = new Else();
			}
			if (i == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Else");
			}
			i.Reset();
			return i;
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get
			{
				return("UEM.Else");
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
		///  Gets or Sets the AssociatedIf attribute of the Else instance. 
		/// </summary>
		[AomXmlAttribute]
		public System.String AssociatedIf
		{
			// A value stored in m_attributes wins over the schema default. The stored value is
			// passed through Convert.ToString, so a non-string stored object is returned as its
			// string form.
			get
			{
				object value;
				if (m_attributes.TryGetValue(AssociatedIfSchemaName, out value))
				{
					return(System.Convert.ToString(value));
				}
				AomAttribute attribute;
				if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Else.AssociatedIf", out attribute))
				{
					return(System.Convert.ToString(attribute.Default));
				}
				throw new System.ApplicationException("ERROR: The attribute 'UEM.Else.AssociatedIf' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			set
			{
				object oldValue;
				bool isDefault = false;
				// When nothing is stored, oldValue is the schema default and isDefault is true, so
				// handlers can tell a first assignment from a change.
				if (!m_attributes.TryGetValue(AssociatedIfSchemaName, out oldValue))
				{
					AomAttribute attribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Else.AssociatedIf", out attribute))
					{
					oldValue = System.Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, AssociatedIfSchemaName, true, value, oldValue, isDefault);
				this.OnChanging(this, args);
				// The value is stored before BeginTransaction, so changed handlers see it. A
				// throwing OnChanging above leaves it unstored.
				m_attributes[AssociatedIfSchemaName] = value;
				Manager tm = this.TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged(this, args);
					this.OnPropertyChanged(AssociatedIfSchemaName);
					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (System.Exception e)
				{
					// An AomBusinessRuleViolationException leads to Undo and any other exception
					// to Rollback, and the exception is rethrown either way.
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
		/// <summary>
		/// Returns the base class's Xml serialization, so logging an Else prints its full XML form.
		/// </summary>
		public override string ToString()
		{
			return(this.Xml);
		}
	}
}
