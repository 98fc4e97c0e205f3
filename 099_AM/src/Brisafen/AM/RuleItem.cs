using System;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;


//This is an automatically generated file, so don't manually edit this file since it will likely be overwritten
namespace Brisafen.AM
{
	#region Class RuleItem
	/// <summary>
	/// Rule entry whose attributes live in m_attributes by schema name. A value never set reads as
	/// the default declared for it in the static schema.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName="AM.RuleItem")]
	public class RuleItem : AomObject
	{
		#region variables and things
		/// <summary>
		/// Together with SubClassName, this redirects ManufactureInstance to a subclass in another
		/// assembly. Both must be set and the name non-empty, or the plain RuleItem is built.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		
		public static string AomStaticSchemaClassName = "AM.RuleItem";

		
					
		#endregion

		#region constructor/destructor
		
		//Hide undefined constructor, so it can't be access externally in order to prevent the creation of an object without the constructor's validation/business logic executing
		protected RuleItem () {}

		
		
		
		/// <summary>
		/// Always creates instances here, since the constructor is protected. Every result,
		/// including one built by a subclass, is Reset before it is returned.
		/// </summary>
		public static RuleItem ManufactureInstance ()
		{
			RuleItem rtnValue = null;
			//If the subclass name is defined, then reflect up the subclasses via the assembly and use reflection to call its manufacture instance functionality
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass must expose a static parameterless ManufactureInstance. It is
				// called with no arguments.
				Type subClass = SubClassAssembly.GetType(SubClassName);	
				//Manufacture an instance of the concrete sub-class via reflection
				rtnValue = (subClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as RuleItem);
			}
			else
			{
				rtnValue = new RuleItem ();
			}
			
			
			// A subclass result that is not a RuleItem becomes null through the 'as' cast and ends
			// up here as an exception.
			if (rtnValue == null)
				throw new AomApplicationException ("ERROR: Failed to create an instance of class RuleItem");
			rtnValue.Reset();
			return rtnValue;
		}
		#endregion 
		#region properties
		
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.RuleItem"; }
		}
			
			
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			// All AM classes share the one AMSchema.Definition. Attribute defaults are looked up
			// under keys of the form "AM.RuleItem.<name>".
			get { return AMSchema.Definition; }
		}
		
			
		#endregion
		#region object persistence schema related instance members


		#region Attribute properties


		/// <summary>
		/// Key in m_attributes and the name given to change events. Renaming it changes both the
		/// stored key and the property name observers receive.
		/// </summary>
		public const string PathSchemaName = "Path";
		[AomXmlAttribute]
		public virtual string Path
		{
			get 
			{ 

				object objValue;
				// An explicitly stored value wins, even one equal to the default. The schema
				// default is used only when the key is absent.
				if (m_attributes.TryGetValue(PathSchemaName, out objValue))	
					return Convert.ToString (objValue);
				else	
				{
					AomAttribute aomAttribute;
					// If the attribute is neither stored nor in the static schema, the getter
					// throws instead of returning null.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out aomAttribute))				
						return Convert.ToString (aomAttribute.Default);
					else
						throw new ApplicationException("ERROR: The attribute 'AM.RuleItem.Path' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}				 
				 
			}				
			set 
			{
			
				object objOld;
				bool isOldValueSchemaDefaulted = false;
				// The old value falls back to the schema default, and the flag tells listeners
				// that the old value was never stored. If the schema lacks the attribute, objOld
				// stays null and the flag stays false.
				if (!m_attributes.TryGetValue(PathSchemaName, out objOld))	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Path", out aomAttribute))
					{				
						objOld = Convert.ToString (aomAttribute.Default);
						isOldValueSchemaDefaulted = true;
					}
				}
				
				//Notify (of event) attempt to change object's state. I.e. allows e.g. business logic to revert back to original state cancel operation
				PropertyArgs args = new PropertyArgs(this, PathSchemaName, true, value, objOld, isOldValueSchemaDefaulted);
				// Runs before the value is stored, so a handler that throws here leaves
				// m_attributes untouched. No transaction has begun yet either.
				base.OnChanging(this, args);
				
				// The value is stored before the transaction starts. Without a manager it stays
				// stored even if a later handler throws.
				m_attributes[PathSchemaName] = value;
					
				
				Manager manager = TransactionManager;
				try	
				{
					
					//Start transaction, for rolling back changes
					if (manager != null)
						manager.BeginTransaction(); 
				
					//Notify object's state has changed. This is useful for domain object observers implementing dynamic update controls/behaviours
					args.Type = ValroTro.Aom.Events.Action.UPDATE;
					// The same args object is reused, now typed as UPDATE, so observers see the
					// old value, the new value and the defaulted flag as raised in OnChanging.
					base.OnChanged(this,args);
					base.OnPropertyChanged(PathSchemaName);
										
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
						// Any failure other than a business-rule violation rolls the whole
						// transaction back. A violation only undoes, and commits nothing.
						if (manager != null)
							manager.Rollback();	
					}
					
					// The exception always propagates, whichever undo path ran and whether or not
					// a manager exists.
					throw except;
				}

			}
		} 


			

		public const string DescriptionSchemaName = "Description";
		[AomXmlAttribute]
		public string Description
		{
			get 
			{ 

				object objValue;
				// Same lookup order as Path: stored value first, then the schema default for
				// "AM.RuleItem.Description", otherwise an exception.
				if (m_attributes.TryGetValue(DescriptionSchemaName, out objValue))	
					return Convert.ToString (objValue);
				else	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out aomAttribute))				
						return Convert.ToString (aomAttribute.Default);
					else
						throw new ApplicationException("ERROR: The attribute 'AM.RuleItem.Description' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}				 
				 
			}				
			set 
			{
			
				object objOld;
				bool isOldValueSchemaDefaulted = false;
				if (!m_attributes.TryGetValue(DescriptionSchemaName, out objOld))	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.Description", out aomAttribute))
					{				
						objOld = Convert.ToString (aomAttribute.Default);
						isOldValueSchemaDefaulted = true;
					}
				}
				
				//Notify (of event) attempt to change object's state. I.e. allows e.g. business logic to revert back to original state cancel operation
				PropertyArgs args = new PropertyArgs(this, DescriptionSchemaName, true, value, objOld, isOldValueSchemaDefaulted);
				// Handlers see the incoming value before it is stored, so throwing here cancels
				// the change without side effects.
				base.OnChanging(this, args);
				
				m_attributes[DescriptionSchemaName] = value;
					
				
				Manager manager = TransactionManager;
				try	
				{
					
					//Start transaction, for rolling back changes
					if (manager != null)
						manager.BeginTransaction(); 
				
					//Notify object's state has changed. This is useful for domain object observers implementing dynamic update controls/behaviours
					args.Type = ValroTro.Aom.Events.Action.UPDATE;
					base.OnChanged(this,args);
					base.OnPropertyChanged(DescriptionSchemaName);
										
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
					
					// Rethrown after Undo or Rollback, so callers still see the business-rule
					// violation.
					throw except;
				}

			}
		} 


			

		public const string UseRegularExpressionSchemaName = "UseRegularExpression";
		[AomXmlAttribute]
		public bool UseRegularExpression
		{
			get 
			{ 

				object objValue;
				// Convert.ToBoolean also accepts a stored string such as "true" or "False". A
				// string it cannot parse throws FormatException.
				if (m_attributes.TryGetValue(UseRegularExpressionSchemaName, out objValue))	
					return Convert.ToBoolean (objValue);
				else	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.UseRegularExpression", out aomAttribute))				
						return Convert.ToBoolean (aomAttribute.Default);
					else
						throw new ApplicationException("ERROR: The attribute 'AM.RuleItem.UseRegularExpression' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}				 
				 
			}				
			set 
			{
			
				object objOld;
				bool isOldValueSchemaDefaulted = false;
				if (!m_attributes.TryGetValue(UseRegularExpressionSchemaName, out objOld))	
				{
					AomAttribute aomAttribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.RuleItem.UseRegularExpression", out aomAttribute))
					{				
						// The default is converted to bool before it reaches the event args, so
						// listeners get a bool even when the schema stores it as text.
						objOld = Convert.ToBoolean (aomAttribute.Default);
						isOldValueSchemaDefaulted = true;
					}
				}
				
				//Notify (of event) attempt to change object's state. I.e. allows e.g. business logic to revert back to original state cancel operation
				PropertyArgs args = new PropertyArgs(this, UseRegularExpressionSchemaName, true, value, objOld, isOldValueSchemaDefaulted);
				base.OnChanging(this, args);
				
				m_attributes[UseRegularExpressionSchemaName] = value;
					
				
				Manager manager = TransactionManager;
				try	
				{
					
					//Start transaction, for rolling back changes
					if (manager != null)
						manager.BeginTransaction(); 
				
					//Notify object's state has changed. This is useful for domain object observers implementing dynamic update controls/behaviours
					args.Type = ValroTro.Aom.Events.Action.UPDATE;
					base.OnChanged(this,args);
					base.OnPropertyChanged(UseRegularExpressionSchemaName);
										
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
		/// Returns the object's XML serialization rather than a short label, so it can be large.
		/// </summary>
		public override string ToString()	{ return this.Xml; }




		#endregion	
	}
	#endregion

}
