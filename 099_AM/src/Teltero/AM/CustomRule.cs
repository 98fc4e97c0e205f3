/*
 * Defines a custom rule on top of Rule, adding DisplayName and SID strings kept in m_attributes
 * and a Devices child dictionary kept in m_objects. ManufactureInstance can delegate construction
 * to a registered subclass and resets whatever it gets. The text setters follow the same order as
 * the other schema classes: changing event, store, then changed events inside an optional
 * transaction. Devices also manages event subscription to the child and creates it on first read.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

using Common.Auditing;

using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

using Action = ValroTro.Aom.Events.Action;

namespace Teltero.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.CustomRule")]
	public class CustomRule : Rule
	{
		#region Constructors & Initializers


		/// <summary>
		/// These are static and shared: setting both redirects every CustomRule.ManufactureInstance
		/// call in the process to the named type.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		/// <summary>
		// Constructor - protected for use by ManufactureInstance
		/// </summary>
		protected CustomRule()
			: base()
		{


		}


		/// <summary>
		/// Method to manufacture an object after resetting it to new instance state
		/// </summary>
		/// <returns>A new object instance after resetting it to new instance state</returns>
		public static CustomRule ManufactureInstance()
		{
			CustomRule theReturnObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type objectType = SubClassAssembly.GetType(SubClassName);
				// The named type's ManufactureInstance is invoked with no arguments and the result
				// cast with as, so a result that is not a CustomRule is caught as null below.
				theReturnObject = objectType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as CustomRule;
			}
			else
			{
				theReturnObject = new CustomRule();
			}

			if (theReturnObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "CustomRule");
			}

			theReturnObject.Reset();

			return theReturnObject;
		}


		#endregion

		#region Schema Code


		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return CustomRule.AomStaticSchemaClassName;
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


		public static string AomStaticSchemaClassName = "AM.CustomRule";


		#endregion

		#region AomAttribute Implementations: Properties

		[AomXmlAttribute]
		public string DisplayName
		{
			set
			{
				object value_old;
				bool value_isDefault = false;
				if (!m_attributes.TryGetValue(DisplayNameSchemaName, out value_old))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.CustomRule.DisplayName", out attribute))
					{
						value_old = Convert.ToString(attribute.Default);
						value_isDefault = true;
					}
				}

				// DisplayName and SID take any string without validation. When the key was never
				// set, the old value handed to OnChanging is the schema default, flagged by
				// value_isDefault.
				PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, value_old, value_isDefault);

				this.OnChanging(this, args);

				m_attributes[DisplayNameSchemaName] = value;

				Manager theManager = this.TransactionManager;
				try
				{
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(DisplayNameSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{

						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}


			}
			get
			{
				object value;
				if (m_attributes.TryGetValue(DisplayNameSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.CustomRule.DisplayName", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.CustomRule.DisplayName' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

					}
				}

			}
		}
		public const string DisplayNameSchemaName = "DisplayName";


		[AomXmlAttribute]
		public string SID
		{
			set
			{
				object value_old;
				bool value_isDefault = false;
				if (!m_attributes.TryGetValue(SIDSchemaName, out value_old))
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.CustomRule.SID", out attribute))
					{
						value_old = Convert.ToString(attribute.Default);
						value_isDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, SIDSchemaName, true, value, value_old, value_isDefault);

				this.OnChanging(this, args);

				m_attributes[SIDSchemaName] = value;

				Manager theManager = this.TransactionManager;
				try
				{
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(SIDSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{

						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}


			}
			get
			{
				object value;
				if (m_attributes.TryGetValue(SIDSchemaName, out value))
				{
					return Convert.ToString(value);
				}
				else
				{
					AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.CustomRule.SID", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.CustomRule.SID' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");

					}
				}

			}
		}
		public const string SIDSchemaName = "SID";

		#endregion


		#region Object Hierarchy Implementations: Children




		[AomXmlObject()]
		[Browsable(false)]
		public DeviceDictionary Devices
		{
			set
			{
				// Only null or a dictionary whose IsOwned is false can be attached. An owned one
				// throws before any state changes or events fire.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object value_old;
				bool value_isDefault = false;
				m_objects.TryGetValue(DevicesSchemaName, out value_old);
				// Here value_isDefault reflects whether IsObjectNull reports an empty slot, not
				// whether a schema default applies.
				value_isDefault = this.IsObjectNull(DevicesSchemaName);

				PropertyArgs args = new PropertyArgs(this, DevicesSchemaName, true, value, value_old, value_isDefault);

				this.OnChanging(this, args);

				// Unsubscribing happens while the old child is still stored under
				// DevicesSchemaName, the only argument UnsubscribeFromChildObject receives.
				if (value_old!=null)
				{
					this.UnsubscribeFromChildObject(DevicesSchemaName);
				}

				m_objects[DevicesSchemaName] = value;

				// Assigning null removes the slot rather than storing null, so the next read of
				// Devices manufactures a new dictionary instead of returning null.
				if (value==null)
				{
					m_objects.Remove(DevicesSchemaName);
				}

				if (value!=null)
				{
					this.SubscribeToChildObject(DevicesSchemaName, value);
				}

				// The new child is already stored and subscribed when the transaction begins, and
				// the catch block does not detach it.
				Manager theManager = this.TransactionManager;
				try
				{
					if (theManager != null) theManager.BeginTransaction();

					args.Type = Action.Set;

					this.OnChanged(this, args);

					this.OnPropertyChanged(DevicesSchemaName);

					if (theManager != null) theManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{

						if (theManager != null) theManager.Undo();
					}
					else
					{
						if (theManager != null) theManager.Rollback();
					}
					throw ex;
				}
			}
			get
			{
				object value;
				if (m_objects.TryGetValue(DevicesSchemaName, out value))
				{
					return (DeviceDictionary)value;
				}

				// The created dictionary is stored and subscribed without OnChanging or OnChanged,
				// so the first read changes m_objects silently. If ManufactureInstance returns
				// null, nothing is stored and null is returned.
				DeviceDictionary devices = DeviceDictionary.ManufactureInstance();
				if (devices != null)
				{
					// Subscribe to events on the child Devices
					m_objects[DevicesSchemaName] = devices;
					this.SubscribeToChildObject(DevicesSchemaName, devices);
				}

				// May or may not be null
				return (DeviceDictionary)devices;

			}
		}
		public const string DevicesSchemaName = "Devices";


		#endregion

		#region Basic Methods

		/// <summary>
		/// Returns the inherited Xml text rather than the type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}

		#endregion


	}
}
