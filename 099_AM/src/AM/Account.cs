/*
 * Wraps an AomObject that has two string attributes, DisplayName and SID, kept in the inherited
 * m_attributes dictionary. ManufactureInstance works as in AccessTimes: either a subclass factory
 * found by reflection or the protected constructor, followed by Reset. Reads fall back to the
 * default recorded in AMSchema.Definition.Static when no value is stored. Writes raise changing,
 * changed and property-changed notifications, the last two inside a transaction when one is
 * available.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using Action = ValroTro.Aom.Events.Action;

namespace AM 
{
    /// <summary>
    /// Class    : Account.cs
    /// Summary  : Account control class definition file.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.Account")]
    public class Account : AomObject
    {
		#region Sub class constructor implementation
        /// <summary>
        /// Set both fields to route ManufactureInstance to a subclass's static ManufactureInstance.
        /// Being static, they apply to every later call.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;
		#endregion

		public static string AomStaticSchemaClassName = "AM.Account";

		#region Object attribute schema names
		#endregion

		#region Static class constructor(s)
		#endregion

		#region Class constructor
		/// <exclude />
		protected Account() : base()
        {
        }
		#endregion

		#region Factory methods
		/// <exclude />
		public static Account ManufactureInstance()
        {
			// A null SubClassAssembly, or a null or empty SubClassName, selects new Account().
			Account aomObject = null;

			// Check whether to use the subclass constructor function or not
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				// Extract the type information about the subclass constructor
				Type constructorType = SubClassAssembly.GetType(SubClassName);

				// Invoke the constructor function in the subclass
				aomObject =
					constructorType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Account;
			}
			else
			{
				// Create a standard object instance of the regular class            
				aomObject = new Account();
			}

			// Reached when the subclass factory returns null or returns something that is not an
			// Account, since the as cast then yields null.
			if (aomObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Account");
			}

			// Initialise the value of all of the attributes in this object instance to their default
			aomObject.Reset();

			return aomObject;
        }
		#endregion

		#region Properties
		[Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
				return "AM.Account";
            }
        }

        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }
		#endregion

		#region XmlObject attribute members
		#endregion

		#region XmlAttribute attribute members
		/// <summary>
		/// Keys into m_attributes. The schema lookups use separate qualified strings such as
		/// AM.Account.DisplayName, so both must change together.
		/// </summary>
		public const string DisplayNameSchemaName = "DisplayName";
		public const string SIDSchemaName = "SID";

		[AomXmlAttribute]
		public string DisplayName
		{
			get
			{
				object objectValue;

				// A stored entry wins over the schema default, even when it holds null.
				// Convert.ToString of a null object gives an empty string, so after DisplayName =
				// null the getter returns an empty string, not the default.
				if (m_attributes.TryGetValue(DisplayNameSchemaName, out objectValue))
				{
					return Convert.ToString(objectValue);
				}
				else
				{
					AomAttribute aomAttribute;

					// With nothing stored, the default is looked up in the static schema on every
					// read. Nothing is cached, so no entry appears in m_attributes until the
					// setter runs.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out aomAttribute))
					{
						return Convert.ToString(aomAttribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.Account.DisplayName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object objectValue;
				// True only when the old value came from the schema default rather than from
				// m_attributes. If the schema has no entry, the old value stays null, the flag
				// stays false, and the setter continues without throwing, unlike the getter.
				bool objectIsDefault = false;

				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out objectValue))
				{
					AomAttribute aomAttribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.DisplayName", out aomAttribute))
					{
						objectValue = Convert.ToString(aomAttribute.Default);
						objectIsDefault = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, DisplayNameSchemaName, true, value, objectValue, objectIsDefault);

				// Raised before the store changes, so a throwing handler leaves the old value in
				// place.
				OnChanging(this, eventArgs);

				// Unlike the object properties of AccessTimes, a null value is stored here rather
				// than removed.
				m_attributes[DisplayNameSchemaName] = value;

				// Read once for begin, commit and undo or rollback. A null manager means the
				// notifications run without any transaction.
				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(DisplayNameSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					// Business-rule violations lead to Undo and other failures to Rollback. Either
					// way the exception propagates after the new value has already been written to
					// m_attributes.
					if (error is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}

					throw error;
				}
			}
		}

		/// <summary>
		/// Same default-fallback getter and transactional setter as DisplayName, keyed by
		/// SIDSchemaName and looked up in the schema as AM.Account.SID.
		/// </summary>
		[AomXmlAttribute]
		public string SID
		{
			get
			{
				object objectValue;

				if (m_attributes.TryGetValue(SIDSchemaName, out objectValue))
				{
					return Convert.ToString(objectValue);
				}
				else
				{
					AomAttribute aomAttribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out aomAttribute))
					{
						return Convert.ToString(aomAttribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.Account.SID' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object objectValue;
				bool objectIsDefault = false;

				if (!m_attributes.TryGetValue(SIDSchemaName, out objectValue))
				{
					AomAttribute aomAttribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Account.SID", out aomAttribute))
					{
						// The same Convert.ToString conversion the getter uses, so the old value
						// in the event matches what a read would have returned.
						objectValue = Convert.ToString(aomAttribute.Default);
						objectIsDefault = true;
					}
				}

				PropertyArgs eventArgs = new PropertyArgs(this, SIDSchemaName, true, value, objectValue, objectIsDefault);

				OnChanging(this, eventArgs);

				m_attributes[SIDSchemaName] = value;

				Manager transactionManager = TransactionManager;

				try
				{
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = Action.Changed;
					OnChanged(this, eventArgs);

					OnPropertyChanged(SIDSchemaName);
					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (Exception error)
				{
					if (error is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}

					throw error;
				}
			}
		}
		#endregion

		#region XmlLink attribute members
		#endregion

		#region XmlString attribute members
		#endregion

		#region XmlObjectList members
		#endregion

		#region XmlObjectDictionary members
		#endregion

		#region XmlLinkList members
		#endregion

        #region XmlLinkDictionary members
        #endregion

        #region XmlStringList members
        #endregion

        #region ToString() method
        /// <exclude/>
        public override string ToString()
		{
			// Returns the inherited Xml property's value instead of the type name.
			return Xml;
		}
        #endregion
    }
}
