/*
 * Defines a group rule that extends Rule with two string attributes, DisplayName and SID. Both are
 * kept in the inherited m_attributes dictionary, with defaults from the static AM schema.
 * ManufactureInstance is the creation path; it optionally builds a configured subclass by
 * reflection and resets the result. Each setter raises OnChanging, stores the value, then raises
 * OnChanged and OnPropertyChanged inside a transaction. That transaction is committed, undone on a
 * business-rule violation, or rolled back on any other error. GroupRuleDictionary creates its
 * elements through ManufactureInstance and keys them by Name rather than by either attribute here.
 */
using System;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Brisafen.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.GroupRule")]
	public partial class GroupRule: Rule
	{
		/// <summary>
		/// Optionally specify a Sub Class dertived from the auto-generated class.
		/// </summary>
		/// <remarks>
		/// Usage: Parent.SubClassAssembly = Assembly.Load("ProductBuild2003");  Parent.SubClassName = ""Product2003.TestConfigParent"";
		/// </remarks>
		public static System.Reflection.Assembly SubClassAssembly;
		/// <summary>
		/// Set together with SubClassAssembly to make ManufactureInstance, and therefore
		/// GroupRuleDictionary, produce a subclass.
		/// </summary>
		public static string SubClassName;

		protected GroupRule(): base()
		{
		}

		public static new GroupRule ManufactureInstance()
		{
			GroupRule theTempObject = null;		

			if (GroupRule.SubClassAssembly != null && GroupRule.SubClassName != null && GroupRule.SubClassName.Length > 0)
			{
				// Create an instance of the specified Sub class
				System.Type theObjectType = GroupRule.SubClassAssembly.GetType(GroupRule.SubClassName);
				// Invoked with no arguments. A result that is not a GroupRule becomes null through
				// the as cast and is reported by the throw below.
				theTempObject = theObjectType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as GroupRule;
			}
			else
			{
				// Create an instance of the vanilla class
				theTempObject = new GroupRule();
			}

			// Last resort, if we didn't find our new object this is a FATAL error
			if (theTempObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRule");
			}
			
			// Clear the object
			theTempObject.Reset();
			
			return theTempObject;
		}

		#region Standard Attributes

		#region AomSchemaClassName

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// The schema keys below, such as "AM.GroupRule.SID", use this same class name as
				// their prefix.
				return "AM.GroupRule";
			}
		}

		public static string AomStaticSchemaClassName = "AM.GroupRule";

		#endregion

		#region AomSchemaDefinition

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion
		#endregion

		#region Attributes		
		#region DisplayName
		public const string DisplayNameSchemaName = "DisplayName";

		[AomXmlAttribute()]
		public string DisplayName
		{
			get
			{
				object theTempValue;
				// Read order: the stored value, then the schema default, then an
				// ApplicationException if neither exists.
				if (m_attributes.TryGetValue(GroupRule.DisplayNameSchemaName, out theTempValue))
				{
					return Convert.ToString(theTempValue);
				}
				else
				{				
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out theTempSchema))
					{
						return Convert.ToString(theTempSchema.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.DisplayName' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object theOldValue;
				bool theIsDefault = false;
				// If nothing is stored, the old value reported to listeners is the schema default
				// and theIsDefault is true.
				if (!m_attributes.TryGetValue(GroupRule.DisplayNameSchemaName, out theOldValue))
				{
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out theTempSchema))
					{
						theOldValue = Convert.ToString(theTempSchema.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, GroupRule.DisplayNameSchemaName, true, value, theOldValue, theIsDefault);

				// Runs before the store and outside the try, so a throwing listener cancels the
				// change without starting a transaction.
				this.OnChanging(this, e);
										
				m_attributes[GroupRule.DisplayNameSchemaName] = value;

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											

					this.OnChanged(this, e);
					this.OnPropertyChanged("DisplayName");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						// Only AomBusinessRuleViolationException takes the Undo path; every other
						// exception type rolls back.
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}
			}
		}
		#endregion
		#region SID
		public const string SIDSchemaName = "SID";

		[AomXmlAttribute()]
		public string SID
		{
			get
			{
				object theTempValue;
				if (m_attributes.TryGetValue(GroupRule.SIDSchemaName, out theTempValue))
				{
					// A stored null reads back as an empty string, not as the schema default,
					// because the key is still present.
					return Convert.ToString(theTempValue);
				}
				else
				{				
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out theTempSchema))
					{
						return Convert.ToString(theTempSchema.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.GroupRule.SID' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object theOldValue;
				bool theIsDefault = false;
				if (!m_attributes.TryGetValue(GroupRule.SIDSchemaName, out theOldValue))
				{
					AomAttribute theTempSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out theTempSchema))
					{
						theOldValue = Convert.ToString(theTempSchema.Default);
						theIsDefault = true;
					}
				}
				PropertyArgs e = new PropertyArgs(this, GroupRule.SIDSchemaName, true, value, theOldValue, theIsDefault);

				this.OnChanging(this, e);
										
				m_attributes[GroupRule.SIDSchemaName] = value;

				// Transaction support
				Manager transactionManager = this.TransactionManager;
				try
				{
					if (transactionManager != null) transactionManager.BeginTransaction();

					e.Type = ValroTro.Aom.Events.Action.Set;											

					this.OnChanged(this, e);
					// Listeners bound by property name receive "SID", which equals SIDSchemaName.
					this.OnPropertyChanged("SID");

					if (transactionManager != null) transactionManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transactionManager != null) transactionManager.Undo();
					}
					else
					{
						if (transactionManager != null) transactionManager.Rollback();
					}
					Exception theException = ex;
					throw theException;
				}
			}
		}
		#endregion
		#endregion
		#region ToString
		/// <summary>
		/// Convenience ToString() override which returns the object as Xml.
		/// </summary>
		public override string ToString()
		{
			// Returns the base class's Xml serialization rather than the type name.
			return this.Xml;
		}
		#endregion
	}
}
