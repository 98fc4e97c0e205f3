using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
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
	/// This class provides the basic logic for a AM.RuleItemWithArguments object.
	/// These are the attributes for the class RuleItemWithArguments:
	/// 
	///		1) Arguments of type Text (this property can be null).
	///		2) UseRegularExpressionArgs of type Boolean (this property can be null).
	///		3) CommandLine of type Text (this property can be null).
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItemWithArguments")]
	public class RuleItemWithArguments : RuleItem
	{
		// This member specifies the assembly that contains the subclass definition for the SubClass named SubClassName.
		public static System.Reflection.Assembly SubClassAssembly;

		// This member specifies the fully qualified path to the SubClass to use for automatically instantiated RuleItemWithArguments objects
		public static string SubClassName;

		// This field defines the static schema name of the attribute Arguments that is contained in the class RuleItemWithArguments.
		public const string ArgumentsSchemaName = "Arguments";

		// This field defines the static schema name of the attribute UseRegularExpressionArgs that is contained in the class RuleItemWithArguments.
		public const string UseRegularExpressionArgsSchemaName = "UseRegularExpressionArgs";

		// This field defines the static schema name of the attribute CommandLine that is contained in the class RuleItemWithArguments.
		public const string CommandLineSchemaName = "CommandLine";

		/// <summary>
		/// This constructor is not supported
		/// This stops a user creating a RuleItemWithArguments without using ManufactureInstance.
		/// </summary>
		protected RuleItemWithArguments() {}

		/// <summary>
		/// This method is used to automatically instantiate RuleItemWithArguments objects.
		/// This method will check if a SubClassName is specified and then use reflection
		/// to instantiate the subclass;
		/// </summary>
		/// <returns>
		/// The RuleItemWithArguments object instance created using the current SubClassAssembly and SubClassName.
		/// </returns>
		public static RuleItemWithArguments ManufactureInstance()
		{
			// These statics hide those of RuleItem. RuleItem.ManufactureInstance never reads them,
			// and this method reads only these, so each class is configured separately.
			RuleItemWithArguments RuleItemWithArgumentsInstance = null;
			// Check if the SubClassName has been specified - if yes and reflection to call the static ManufactureInstance method on the class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Unless there is a error - this should always create an instance since its a subclass of the current class.
				System.Type RuleItemWithArgumentsType = SubClassAssembly.GetType(SubClassName);
				// The subclass must declare a public static parameterless ManufactureInstance. A
				// result that is not a RuleItemWithArguments becomes null through the cast and is
				// rejected below.
				RuleItemWithArgumentsInstance = RuleItemWithArgumentsType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as RuleItemWithArguments;
			}
			else
			{
				// Just instantiate an instance of the base class since the SubClassName has not been configured.
				RuleItemWithArgumentsInstance = new RuleItemWithArguments();
			}
			// This check covers a null return or a failed cast, so callers never receive null.
			if (RuleItemWithArgumentsInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RuleItemWithArguments");
			}

			// Reset the instance ready for use.
			RuleItemWithArgumentsInstance.Reset();
			// Reset runs whichever branch created the instance.
			return RuleItemWithArgumentsInstance;
		}

		/// <summary>
		/// This member overrides AomObject
		/// </summary>
		[Category("Aom Schema Definition"),]
		public override string AomSchemaClassName
		{
			get { 
	// This name must match the AomXmlClassAttribute name. The attributes of this class are looked
	// up in the schema under the "AM.RuleItemWithArguments." prefix, while the inherited ones keep
	// the "AM.RuleItem." prefix.
	return "AM.RuleItemWithArguments";
	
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
		public static string AomStaticSchemaClassName = "AM.RuleItemWithArguments";

		// **********************************************
		// BEGIN GENERATED CODE FOR THE Arguments PROPERTY
		// **********************************************

		/// <summary>
		/// This property defines the getter and setter for the Arguments attribute contained by the RuleItemWithArguments class.
		/// 
		/// The Arguments attribute is defined as follows:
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
		public virtual string Arguments
		{
			// The getter reads the stored value, then the schema default. A stored null reads as
			// an empty string.
			get {
				object AtpTemp;
				if (m_attributes.TryGetValue("Arguments", out AtpTemp))
				{
					return System.Convert.ToString(AtpTemp);
				}

				AomAttribute Atr;
				if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out Atr))
				{
					return System.Convert.ToString(Atr.Default);
				}
				else
				{
            			// This throws only when the static schema lacks the
            			// "AM.RuleItemWithArguments.Arguments" entry.
            			throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.Arguments' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			}
			set {
				object oldValue;
				bool isDefault = false;
				// If the schema has no entry, oldValue stays null and isDefault stays false, and
				// the setter continues.
				if (!m_attributes.TryGetValue("Arguments", out oldValue))
				{
					AomAttribute atrTemp;
					if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out atrTemp))
					{
						oldValue = System.Convert.ToString(atrTemp.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,"Arguments",true,value,oldValue,isDefault);
				// OnChanging fires before the store and outside the transaction, so a throwing
				// handler leaves Arguments unchanged.
				OnChanging(this,args);
    			// The value is stored before the transaction begins. Reverting a failure depends
    			// on the manager's Undo or Rollback, and with no manager the new value stays
    			// stored.
    			this.m_attributes["Arguments"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) 
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this,args);
					OnPropertyChanged("Arguments");
					if (transactionManager != null) 
					{
						transactionManager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business rule violation leads to Undo, anything else to Rollback, and the
					// exception is rethrown either way.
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
		// END GENERATED CODE FOR THE Arguments PROPERTY
		// **********************************************

		// **********************************************
		// BEGIN GENERATED CODE FOR THE UseRegularExpressionArgs PROPERTY
		// **********************************************

		/// <summary>
		/// This property defines the getter and setter for the UseRegularExpressionArgs attribute contained by the RuleItemWithArguments class.
		/// 
		/// The UseRegularExpressionArgs attribute is defined as follows:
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
		public bool UseRegularExpressionArgs
		{
			get {
				object AtpTemp;
				// A stored null reads as false, and a string other than "True" or "False" makes
				// Convert.ToBoolean throw FormatException.
				if (m_attributes.TryGetValue("UseRegularExpressionArgs", out AtpTemp))
				{
					return System.Convert.ToBoolean(AtpTemp);
				}

				AomAttribute Atr;
				if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.UseRegularExpressionArgs", out Atr))
				{
					// If the schema default is null, an unset flag reads as false.
					return System.Convert.ToBoolean(Atr.Default);
				}
				else
				{
            			throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.UseRegularExpressionArgs' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			}
			set {
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue("UseRegularExpressionArgs", out oldValue))
				{
					AomAttribute atrTemp;
					if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.UseRegularExpressionArgs", out atrTemp))
					{
						// Only the schema default is converted to bool here. A value already
						// stored reaches the change event as it was stored.
						oldValue = System.Convert.ToBoolean(atrTemp.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,"UseRegularExpressionArgs",true,value,oldValue,isDefault);
				// OnChanging fires before the store and outside the transaction, so a throwing
				// handler leaves the flag unchanged.
				OnChanging(this,args);
    			this.m_attributes["UseRegularExpressionArgs"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) 
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this,args);
					OnPropertyChanged("UseRegularExpressionArgs");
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
		// END GENERATED CODE FOR THE UseRegularExpressionArgs PROPERTY
		// **********************************************

		// **********************************************
		// BEGIN GENERATED CODE FOR THE CommandLine PROPERTY
		// **********************************************

		/// <summary>
		/// This property defines the getter and setter for the CommandLine attribute contained by the RuleItemWithArguments class.
		/// 
		/// The CommandLine attribute is defined as follows:
		/// 	<para>Description - none available</para>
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
		public string CommandLine
		{
			get {
				object AtpTemp;
				// The getter reads the stored value, then the schema default. A stored null reads
				// as an empty string.
				if (m_attributes.TryGetValue("CommandLine", out AtpTemp))
				{
					return System.Convert.ToString(AtpTemp);
				}

				AomAttribute Atr;
				if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out Atr))
				{
					return System.Convert.ToString(Atr.Default);
				}
				else
				{
            			throw new System.ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.CommandLine' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			
			}
			set {
				object oldValue;
				bool isDefault = false;
				if (!m_attributes.TryGetValue("CommandLine", out oldValue))
				{
					AomAttribute atrTemp;
					if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out atrTemp))
					{
						oldValue = System.Convert.ToString(atrTemp.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this,"CommandLine",true,value,oldValue,isDefault);
				// OnChanging fires before the store and outside the transaction, so a throwing
				// handler leaves CommandLine unchanged.
				OnChanging(this,args);
    			// The value is stored before BeginTransaction, so reverting a failed change is
    			// left to Undo or Rollback.
    			this.m_attributes["CommandLine"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) 
					{
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this,args);
					OnPropertyChanged("CommandLine");
					if (transactionManager != null) 
					{
						transactionManager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business rule violation leads to Undo, anything else to Rollback, and the
					// exception is rethrown either way.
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
		// END GENERATED CODE FOR THE CommandLine PROPERTY
		// **********************************************

		/// <summary>
		/// This member overrides AomObjectBase
		/// </summary>
		/// <returns>
		/// An Xml string
		/// </returns>
		public override string ToString()
		{
			// ToString returns the serialized XML, including the inherited RuleItem attributes.
			return this.Xml;	
		}
	}
}
