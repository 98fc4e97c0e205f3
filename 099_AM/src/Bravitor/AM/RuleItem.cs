using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	/// <summary>
	/// DO NOT MODIFY THIS FILE.
	/// 
	/// This code is code generated and will be overwritten on the next code generation.
	/// 
	/// This class provides the basic logic for a AM.RuleItem object.
	/// These are the attributes for the class RuleItem:
	/// 
	///		1) Path of type Text (this property can be null).
	///		2) Description of type Text (this property can be null).
	///		3) UseRegularExpression of type Boolean (this property can be null).
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItem")]
	public class RuleItem : AomObject
	{
		// This member specifies the assembly that contains the subclass definition for the SubClass named SubClassName.
		public static System.Reflection.Assembly SubClassAssembly;

		// This member specifies the fully qualified path to the SubClass to use for automatically instantiated RuleItem objects
		public static string SubClassName;

		// This field defines the static schema name of the attribute Path that is contained in the class RuleItem.
		public const string PathSchemaName = "Path";

		// This field defines the static schema name of the attribute Description that is contained in the class RuleItem.
		public const string DescriptionSchemaName = "Description";

		// This field defines the static schema name of the attribute UseRegularExpression that is contained in the class RuleItem.
		public const string UseRegularExpressionSchemaName = "UseRegularExpression";

		/// <summary>
		/// This constructor is not supported
		/// This stops a user creating a RuleItem without using ManufactureInstance.
		/// </summary>
		protected RuleItem() {}

		/// <summary>
		/// This method is used to automatically instantiate RuleItem objects.
		/// This method will check if a SubClassName is specified and then use reflection
		/// to instantiate the subclass;
		/// </summary>
		/// <returns>
		/// The RuleItem object instance created using the current SubClassAssembly and SubClassName.
		/// </returns>
		public static RuleItem ManufactureInstance()
		{
			// When both statics are set, the subclass's own static ManufactureInstance is invoked
			// by reflection with no arguments. That subclass must therefore declare a public
			// static parameterless ManufactureInstance whose result can be cast to RuleItem.
			RuleItem RuleItemInstance = null;
			// Check if the SubClassName has been specified - if yes and reflection to call the static ManufactureInstance method on the class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Unless there is a error - this should always create an instance since its a subclass of the current class.
				System.Type RuleItemType = SubClassAssembly.GetType(SubClassName);
				// The "as" cast yields null rather than throwing when the subclass factory returns
				// some other type. The null check below turns that into an
				// AomApplicationException.
				RuleItemInstance = RuleItemType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as RuleItem;
			}
			else
			{
				// Just instantiate an instance of the base class since the SubClassName has not been configured.
				RuleItemInstance = new RuleItem();
			}
			// This check covers both a null return from the subclass factory and a failed cast, so
			// callers never receive null from this method.
			if (RuleItemInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItem");
			}

			// Reset the instance ready for use.
			RuleItemInstance.Reset();
			// Reset runs on both branches, so every instance handed out has been reset, whichever
			// type created it.
			return RuleItemInstance;
		}

		/// <summary>
		/// This member overrides AomObject
		/// </summary>
		[Category("Aom Schema Definition"),]
		public override string AomSchemaClassName
		{
			get { 
	// This name must match the AomXmlClassAttribute name and AomStaticSchemaClassName. The
	// property getters and setters look up schema entries under the same "AM.RuleItem." prefix.
	return "AM.RuleItem";
	
	}
		}

		/// <summary>
		/// This member overrides AomObject
		/// </summary>
		[Category("Aom Schema Definition"),]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return Bravitor.AMSchema.Definition; }
		}

		/// <summary>
		/// This field defines the static schema name of this AomObject
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.RuleItem";

		// **********************************************
		// BEGIN GENERATED CODE FOR THE Path PROPERTY
		// **********************************************

		/// <summary>
		/// This property defines the getter and setter for the Path attribute contained by the RuleItem class.
		/// 
		/// The Path attribute is defined as follows:
		/// 	<para>
		/// This attribute defines the path or expression which specifies the application(s) to which this rule should be applied to.
		/// </para>
		/// 
		///		Attribute Type		: 	Text
		///		Nullable Attribute	: 	Yes
		///		Minimum Value		: 	None
		///		Maximum Value		: 	None
		///		Pattern				: 	[ANYCHAR]+
		///		Serialized			: 	True
		///		Olympus Reference	:	Not Defined
		/// </summary>
		[AomXmlAttributeAttribute()]
		public virtual string Path
		{
			// The getter reads the stored value first and falls back to the schema default. An
			// attribute that was never set reads as its default. A stored null reads as an empty
			// string, because Convert.ToString of a null object returns an empty string.
			get {
				object AtpTemp;
				if (m_attributes.TryGetValue("Path", out AtpTemp))
				{
					return System.Convert.ToString(AtpTemp);
				}

				AomAttribute Atr;
				if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out Atr))
				{
					return System.Convert.ToString(Atr.Default);
				}
				else
				{
            			// This throws only when the static schema has no "AM.RuleItem.Path" entry,
            			// that is, when this class and the schema definition disagree.
            			throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItem.Path' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			}
			set {
				// If the schema has no entry, oldValue stays null and isDefault stays false. The
				// setter carries on in that case, while the getter would throw.
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue("Path", out oldValue))
				{
					AomAttribute atrTemp;
					if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out atrTemp))
					{
						oldValue = System.Convert.ToString(atrTemp.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,"Path",true,value,oldValue,isDefault);
				// OnChanging fires before the value is stored and before any transaction begins. A
				// handler that throws here leaves the stored value unchanged and opens no
				// transaction.
				OnChanging(this,args);
    			// The new value is stored before the transaction begins. If a Changed handler then
    			// fails, getting the old value back depends on the manager's Undo or Rollback.
    			// Without a manager the new value stays stored and the exception still propagates.
    			this.m_attributes["Path"] = value;
				// With no transaction manager the events still fire, but nothing is begun,
				// committed or reverted.
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) 
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this,args);
					OnPropertyChanged("Path");
					if (transactionManager != null) 
					{
						transactionManager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business rule violation is undone, and any other exception is rolled back.
					// In both cases the exception is thrown again to the caller.
					if (e is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) 
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// The change was invalid or a violation has occurred notify and stop.
						if (transactionManager != null) 
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		// **********************************************
		// END GENERATED CODE FOR THE Path PROPERTY
		// **********************************************

		// **********************************************
		// BEGIN GENERATED CODE FOR THE Description PROPERTY
		// **********************************************

		/// <summary>
		/// This property defines the getter and setter for the Description attribute contained by the RuleItem class.
		/// 
		/// The Description attribute is defined as follows:
		/// 	<para>Description - none available</para>
		/// 
		///		Attribute Type		: 	Text
		///		Nullable Attribute	: 	Yes
		///		Minimum Value		: 	None
		///		Maximum Value		: 	None
		///		Pattern				: 	[ANYCHAR]*
		///		Serialized			: 	True
		///		Olympus Reference	:	Not Defined
		/// </summary>
		[AomXmlAttributeAttribute()]
		public string Description
		{
			get {
				object AtpTemp;
				// The same lookup order as Path applies: stored value, then schema default under
				// "AM.RuleItem.Description". A stored null reads as an empty string.
				if (m_attributes.TryGetValue("Description", out AtpTemp))
				{
					return System.Convert.ToString(AtpTemp);
				}

				AomAttribute Atr;
				if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out Atr))
				{
					return System.Convert.ToString(Atr.Default);
				}
				else
				{
            			throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItem.Description' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			}
			set {
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue("Description", out oldValue))
				{
					AomAttribute atrTemp;
					if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out atrTemp))
					{
						oldValue = System.Convert.ToString(atrTemp.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,"Description",true,value,oldValue,isDefault);
				// OnChanging fires before the value is stored and outside the transaction, so a
				// throwing handler leaves the old value in place.
				OnChanging(this,args);
    			// The value is stored before BeginTransaction, so reverting a failed change is
    			// left to Undo or Rollback.
    			this.m_attributes["Description"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) 
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this,args);
					OnPropertyChanged("Description");
					if (transactionManager != null) 
					{
						transactionManager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business rule violation leads to Undo, any other failure to Rollback, and
					// the exception is rethrown either way.
					if (e is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) 
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// The change was invalid or a violation has occurred notify and stop.
						if (transactionManager != null) 
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		// **********************************************
		// END GENERATED CODE FOR THE Description PROPERTY
		// **********************************************

		// **********************************************
		// BEGIN GENERATED CODE FOR THE UseRegularExpression PROPERTY
		// **********************************************

		/// <summary>
		/// This property defines the getter and setter for the UseRegularExpression attribute contained by the RuleItem class.
		/// 
		/// The UseRegularExpression attribute is defined as follows:
		/// 	<para>Description - none available</para>
		/// 
		///		Attribute Type		: 	Boolean
		///		Nullable Attribute	: 	Yes
		///		Minimum Value		: 	None
		///		Maximum Value		: 	None
		///		Pattern				: 	None
		///		Serialized			: 	True
		///		Olympus Reference	:	Not Defined
		/// </summary>
		[AomXmlAttributeAttribute()]
		public bool UseRegularExpression
		{
			get {
				object AtpTemp;
				// A stored value of true or false, or the strings "True" and "False", converts as
				// expected. A stored null reads as false, and any other string makes
				// Convert.ToBoolean throw FormatException.
				if (m_attributes.TryGetValue("UseRegularExpression", out AtpTemp))
				{
					return System.Convert.ToBoolean(AtpTemp);
				}

				AomAttribute Atr;
				if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.UseRegularExpression", out Atr))
				{
					// If the schema default is null, an unset flag reads as false.
					return System.Convert.ToBoolean(Atr.Default);
				}
				else
				{
            			throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItem.UseRegularExpression' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			}
			set {
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue("UseRegularExpression", out oldValue))
				{
					AomAttribute atrTemp;
					if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.UseRegularExpression", out atrTemp))
					{
						// Only the schema default is converted to bool here. A value already
						// stored is passed to the change event as it was stored.
						oldValue = System.Convert.ToBoolean(atrTemp.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,"UseRegularExpression",true,value,oldValue,isDefault);
				// OnChanging fires before the store and outside the transaction, so a throwing
				// handler leaves the flag unchanged.
				OnChanging(this,args);
    			this.m_attributes["UseRegularExpression"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) 
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this,args);
					OnPropertyChanged("UseRegularExpression");
					if (transactionManager != null) 
					{
						transactionManager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business rule violation leads to Undo, anything else to Rollback, and the
					// exception is always rethrown.
					if (e is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) 
						{
							transactionManager.Undo();
						}
					}
					else
					{
						// The change was invalid or a violation has occurred notify and stop.
						if (transactionManager != null) 
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}

		// **********************************************
		// END GENERATED CODE FOR THE UseRegularExpression PROPERTY
		// **********************************************

		/// <summary>
		/// This member overrides AomObjectBase
		/// </summary>
		/// <returns>
		/// An Xml string
		/// </returns>
		public override string ToString()
		{
			// ToString returns the whole serialized XML of the item, reflecting its current
			// attribute values, rather than a short label.
			return this.Xml;	
		}
	}
}
