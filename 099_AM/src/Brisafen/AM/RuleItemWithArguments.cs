using System;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;


//This is an automatically generated file, so don't manually edit this file since it will likely be overwritten
namespace Brisafen.AM
{
	#region Class RuleItemWithArguments
	/// <summary>
	/// Rule entry that adds Arguments, an arguments-pattern flag and CommandLine to RuleItem.
	/// Inherited attributes still use their "AM.RuleItem.*" default keys.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItemWithArguments")]
	public class RuleItemWithArguments : Brisafen.AM.RuleItem
	{
		#region variables and things
		/// <summary>
		/// Hides the RuleItem static of the same name. Setting RuleItem.SubClassAssembly does not
		/// affect this factory, and setting this one does not affect RuleItem's.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		
		public static string AomStaticSchemaClassName = "AM.RuleItemWithArguments";

		

			
		#endregion

		#region constructor/destructor
		
		//Hide undefined constructor, so it can't be access externally in order to prevent the creation of an object without the constructor's validation/business logic executing
		protected RuleItemWithArguments () {}

		
		
		
		/// <summary>
		/// Builds RuleItemWithArguments or the configured subclass. RuleItem.ManufactureInstance
		/// never produces this type unless its own redirection names it.
		/// </summary>
		public static RuleItemWithArguments ManufactureInstance ()
		{
			RuleItemWithArguments rtnValue = null;
			//If the subclass name is defined, then reflect up the subclasses via the assembly and use reflection to call its manufacture instance functionality
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClass = SubClassAssembly.GetType(SubClassName);	
				//Manufacture an instance of the concrete sub-class via reflection
				rtnValue = (subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as RuleItemWithArguments);
			}
			else
			{
				rtnValue = new RuleItemWithArguments ();
			}
			
			
			if (rtnValue == null)
				throw new AomApplicationException ("ERROR: Failed to create an instance of class RuleItemWithArguments");
			// Reset is applied here too, so defaults come from the schema rather than from
			// leftover state.
			rtnValue.Reset();
			return rtnValue;
		}
		#endregion 
		#region properties
		
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.RuleItemWithArguments"; }
		}
			
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		
			
		#endregion
		#region object persistence schema related instance members


		#region Attribute properties


		/// <summary>
		/// Stored under "Arguments" in the same m_attributes dictionary as the base attributes, so
		/// names must not clash with RuleItem's.
		/// </summary>
		public const string ArgumentsSchemaName = "Arguments";
		[AomXmlAttribute]
		public virtual string Arguments
		{
			get 
			{ 

				object objValue;
				// Lookup order: stored value, then the "AM.RuleItemWithArguments.Arguments" schema
				// default, otherwise an exception.
				if (m_attributes.TryGetValue(ArgumentsSchemaName, out objValue))	
					return Convert.ToString (objValue);
				else	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out aomAttribute))				
						return Convert.ToString (aomAttribute.Default);
					else
						throw new ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.Arguments' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}				 
				 
			}				
			set 
			{
			
				object objOld;
				bool isOldValueSchemaDefaulted = false;
				// When nothing is stored, the old value reported to listeners is the schema
				// default, flagged as defaulted.
				if (!m_attributes.TryGetValue(ArgumentsSchemaName, out objOld))	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.Arguments", out aomAttribute))
					{				
						objOld = Convert.ToString (aomAttribute.Default);
						isOldValueSchemaDefaulted = true;
					}
				}
				
				//Notify (of event) attempt to change object's state. I.e. allows e.g. business logic to revert back to original state cancel operation
				PropertyArgs args = new PropertyArgs(this, ArgumentsSchemaName, true, value, objOld, isOldValueSchemaDefaulted);
				// Fires before the store, which lets business logic reject the new arguments with
				// nothing changed.
				base.OnChanging(this, args);
				
				m_attributes[ArgumentsSchemaName] = value;
					
				
				Manager manager = TransactionManager;
				try	
				{
					
					//Start transaction, for rolling back changes
					if (manager != null)
						manager.BeginTransaction(); 
				
					//Notify object's state has changed. This is useful for domain object observers implementing dynamic update controls/behaviours
					args.Type = ValroTro.Aom.Events.Action.UPDATE;
					base.OnChanged(this,args);
					// Raised only after OnChanged returns without throwing. A failing OnChanged
					// handler skips this notification.
					base.OnPropertyChanged(ArgumentsSchemaName);
										
					//Commit transaction 
					if (manager != null)
						manager.Commit();
				}
				catch (Exception except)
				{
				
					//Rollback transaction, i.e. undo any state changes prior to business rule violation
					if (except is AomBusinessRuleViolationException)
					{
						//Soft fail - undo (but leave transaction handling to external client, i.e. don't resume atomic updating via Manager.Commit(), etc
						if (manager != null)
							manager.Undo();	
					}
					else
					{
						if (manager != null)
							manager.Rollback();	
					}
					
					// Rethrown after Undo for rule violations or Rollback for anything else.
					throw except;
				}

			}
		} 


			

		public const string UseRegularExpressionArgsSchemaName = "UseRegularExpressionArgs";
		[AomXmlAttribute]
		public bool UseRegularExpressionArgs
		{
			get 
			{ 

				object objValue;
				// A stored non-boolean string makes Convert.ToBoolean throw. This property is
				// independent of the inherited UseRegularExpression flag.
				if (m_attributes.TryGetValue(UseRegularExpressionArgsSchemaName, out objValue))	
					return Convert.ToBoolean (objValue);
				else	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.UseRegularExpressionArgs", out aomAttribute))				
						return Convert.ToBoolean (aomAttribute.Default);
					else
						throw new ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.UseRegularExpressionArgs' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}				 
				 
			}				
			set 
			{
			
				object objOld;
				bool isOldValueSchemaDefaulted = false;
				if (!m_attributes.TryGetValue(UseRegularExpressionArgsSchemaName, out objOld))	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.UseRegularExpressionArgs", out aomAttribute))
					{				
						// Converted to bool so listeners receive the same type as the new value.
						objOld = Convert.ToBoolean (aomAttribute.Default);
						isOldValueSchemaDefaulted = true;
					}
				}
				
				//Notify (of event) attempt to change object's state. I.e. allows e.g. business logic to revert back to original state cancel operation
				PropertyArgs args = new PropertyArgs(this, UseRegularExpressionArgsSchemaName, true, value, objOld, isOldValueSchemaDefaulted);
				base.OnChanging(this, args);
				
				m_attributes[UseRegularExpressionArgsSchemaName] = value;
					
				
				// With no transaction manager, the value stays stored and the exception still
				// propagates.
				Manager manager = TransactionManager;
				try	
				{
					
					//Start transaction, for rolling back changes
					if (manager != null)
						manager.BeginTransaction(); 
				
					//Notify object's state has changed. This is useful for domain object observers implementing dynamic update controls/behaviours
					args.Type = ValroTro.Aom.Events.Action.UPDATE;
					base.OnChanged(this,args);
					base.OnPropertyChanged(UseRegularExpressionArgsSchemaName);
										
					//Commit transaction 
					if (manager != null)
						manager.Commit();
				}
				catch (Exception except)
				{
				
					//Rollback transaction, i.e. undo any state changes prior to business rule violation
					if (except is AomBusinessRuleViolationException)
					{
						//Soft fail - undo (but leave transaction handling to external client, i.e. don't resume atomic updating via Manager.Commit(), etc
						if (manager != null)
							manager.Undo();	
					}
					else
					{
						if (manager != null)
							manager.Rollback();	
					}
					
					throw except;
				}

			}
		} 


			

		public const string CommandLineSchemaName = "CommandLine";
		[AomXmlAttribute]
		public string CommandLine
		{
			get 
			{ 

				object objValue;
				// CommandLine is stored independently; nothing in this class derives it from Path
				// or Arguments.
				if (m_attributes.TryGetValue(CommandLineSchemaName, out objValue))	
					return Convert.ToString (objValue);
				else	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out aomAttribute))				
						return Convert.ToString (aomAttribute.Default);
					else
						throw new ApplicationException("ERROR: The attribute 'AM.RuleItemWithArguments.CommandLine' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}				 
				 
			}				
			set 
			{
			
				object objOld;
				bool isOldValueSchemaDefaulted = false;
				if (!m_attributes.TryGetValue(CommandLineSchemaName, out objOld))	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItemWithArguments.CommandLine", out aomAttribute))
					{				
						objOld = Convert.ToString (aomAttribute.Default);
						isOldValueSchemaDefaulted = true;
					}
				}
				
				//Notify (of event) attempt to change object's state. I.e. allows e.g. business logic to revert back to original state cancel operation
				PropertyArgs args = new PropertyArgs(this, CommandLineSchemaName, true, value, objOld, isOldValueSchemaDefaulted);
				// Listeners see both the old and new command line before the value is written.
				base.OnChanging(this, args);
				
				m_attributes[CommandLineSchemaName] = value;
					
				
				Manager manager = TransactionManager;
				try	
				{
					
					//Start transaction, for rolling back changes
					if (manager != null)
						manager.BeginTransaction(); 
				
					//Notify object's state has changed. This is useful for domain object observers implementing dynamic update controls/behaviours
					args.Type = ValroTro.Aom.Events.Action.UPDATE;
					base.OnChanged(this,args);
					base.OnPropertyChanged(CommandLineSchemaName);
										
					//Commit transaction 
					if (manager != null)
						manager.Commit();
				}
				catch (Exception except)
				{
				
					//Rollback transaction, i.e. undo any state changes prior to business rule violation
					if (except is AomBusinessRuleViolationException)
					{
						//Soft fail - undo (but leave transaction handling to external client, i.e. don't resume atomic updating via Manager.Commit(), etc
						if (manager != null)
							manager.Undo();	
					}
					else
					{
						if (manager != null)
							manager.Rollback();	
					}
					
					throw except;
				}

			}
		} 


			
		#endregion

		#endregion
		#region General Methods

	

		



		/// <summary>
		/// Serializes the whole object, including inherited attributes, to XML.
		/// </summary>
		public override string ToString()	{ return this.Xml; }




		#endregion	
	}
	#endregion

}
