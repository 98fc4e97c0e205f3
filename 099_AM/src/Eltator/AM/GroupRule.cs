/*
 * GroupRule is a Rule subtype with two string attributes, DisplayName and SID, kept in the
 * inherited m_attributes store. Each getter returns the stored value converted with
 * Convert.ToString. When nothing is stored, it returns the default of the matching "AM.GroupRule."
 * entry in the static AMSchema, and it throws if that entry is missing. Each setter raises
 * OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside an optional
 * transaction, undoing on a business-rule violation and rolling back on any other failure.
 * Instances come from ManufactureInstance, which can hand back a configured subclass and resets
 * the result.
 */
using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Runtime;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;

namespace Eltator.AM
{
	/// <summary>
	/// Aom service schema class name: AM.GroupRule
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.GroupRule")]

	public class GroupRule: Rule
	{
		#region Field declaration
		
		/// <summary>
		/// These are the keys for m_attributes and the names reported in change events. DisplayName
		/// is also the key property that GroupRuleDictionary uses for its entries.
		/// </summary>
		public const string DisplayNameSchemaName = "DisplayName";
		public const string SIDSchemaName = "SID";
		public static string AomStaticSchemaClassName = "AM.GroupRule";
		/// <summary>
		///	An optional attribute to specify an alternate assembly for the subclassed ManufactureInstance
		/// </summary>
		static public Assembly SubClassAssembly;

		/// <summary>
		///	An optional attribute to specify an alternate class name for the subclassed ManufactureInstance
		/// </summary>
		static public string SubClassName;
		#endregion


		#region Protected constructor

		/// <summary>
		/// The constructor is protected, so instances come through ManufactureInstance and Reset is
		/// applied to each one.
		/// </summary>
		protected
			GroupRule()
		{
		}
		#endregion
		

		#region ManufactureInstance method
		/// <summary>
		/// Returns a new instance of class GroupRule
		/// </summary>
		/// <remarks>
		/// Will return a new instance of class Eltator.AM.GroupRule or an instance of a subclass defined by the attributes SubClassAssembly and SubClassName.
		/// </remarks>
		/// <returns>
		///	Instance of class Eltator.AM.GroupRule
		/// </returns>
		static public 
			GroupRule ManufactureInstance()
		{
			GroupRule newObj = null;

			// If any part of the subclass configuration is missing, such as a null assembly or an
			// empty class name, a plain GroupRule is built instead.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
                Type classType = SubClassAssembly.GetType(SubClassName);

                // The reflective call passes no arguments. An object that is not a GroupRule
                // becomes null through the as-cast and triggers the exception below.
                newObj = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as GroupRule;
			}
			else
			{
				newObj = new GroupRule();
			}
			
			if(newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRule" );
			}

			// Reset is applied to whichever instance was produced, subclass or not.
			newObj.Reset();

			return newObj;
		}
		#endregion
		

		#region AomSchemaClassName property
		/// <summary>
		/// The name of this class' AOM schema
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaClassName"/>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName  
		{
			get
			{
				return ("AM.GroupRule");
			}
		}
		#endregion


		#region AomSchemaDefinition property
		
		/// <summary>
		/// The schema definition object for class GroupRule
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaDefinition"/>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition  
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion


		#region DisplayName attribute
		[AomXmlAttribute()]
		public string DisplayName
		{
			get
			{
				object theValue = null;
				
				// Convert.ToString turns the stored object into the returned string. A stored
				// value takes precedence over the schema default.
				if (m_attributes.TryGetValue(DisplayNameSchemaName, out theValue))
				{
					return (System.Convert.ToString(theValue));
				}

				AomAttribute aomAttribute = null;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out aomAttribute))
				{
					return (System.Convert.ToString(aomAttribute.Default));
				}

				// Thrown only when there is neither a stored value nor a static schema entry named
				// "AM.GroupRule.DisplayName".
				throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.DisplayName' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue = null;
				bool oldValueIsDefault = false;

				// oldValueIsDefault becomes true only when no value is stored and the schema
				// supplies a default, so the args passed to OnChanging and OnChanged record where
				// the previous value came from.
				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out aomAttribute))
					{
						oldValue = System.Convert.ToString(aomAttribute.Default);
						oldValueIsDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, args);

				// The value is stored before the transaction begins, so the notifications raised
				// below already read the new DisplayName. An exception from OnChanging above
				// prevents this write.
				m_attributes[DisplayNameSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;

				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(DisplayNameSchemaName);
	
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception e)
				{
					// Business-rule violations lead to Undo and other exceptions to Rollback, and
					// the exception is rethrown either way.
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}

					throw (e);
				}
			}
		}
		#endregion


		#region SID attribute
		[AomXmlAttribute()]
		public string SID
		{
			get
			{
				object theValue = null;
				
				if (m_attributes.TryGetValue(SIDSchemaName, out theValue))
				{
					return (System.Convert.ToString(theValue));
				}

				AomAttribute aomAttribute = null;

				// SID follows the same order, stored value first and then the default, using the
				// schema entry "AM.GroupRule.SID".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out aomAttribute))
				{
					return (System.Convert.ToString(aomAttribute.Default));
				}

				throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.SID' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue = null;
				bool oldValueIsDefault = false;

				if (!m_attributes.TryGetValue(SIDSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out aomAttribute))
					{
						oldValue = System.Convert.ToString(aomAttribute.Default);
						oldValueIsDefault = true;
					}
				}

				// The args carry the new SID, the old one and whether the old one was the schema
				// default. They are retagged as Modified before OnChanged.
				PropertyArgs args = new PropertyArgs(this, SIDSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, args);

				m_attributes[SIDSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;

				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(SIDSchemaName);
	
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}

					throw (e);
				}
			}
		}
		#endregion
		
		#region ToString method
		/// <summary>
		/// Returns the inherited Xml representation of this rule.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		} 
		#endregion
	}
}
