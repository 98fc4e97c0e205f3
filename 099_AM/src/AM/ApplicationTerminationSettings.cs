/*
 * Holds application termination settings as an AOM schema object: four Boolean attributes and the
 * integer WaitTime live in the inherited m_attributes dictionary, and the child Triggers object
 * lives in m_objects. Outside subclasses, instances come from ManufactureInstance, which can
 * delegate to a configured subclass and calls Reset on every new object. Each getter returns the
 * stored value or, if none is stored, the default from AMSchema.Definition.Static. Each setter
 * raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a
 * transaction when a TransactionManager exists, and on failure calls Undo or Rollback and
 * rethrows.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Security.Permissions;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

namespace AM
{
	/// <summary>
	/// The AomXmlClass name matches AomSchemaClassName and is the prefix of every static schema key
	/// that the properties below look up.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationSettings")]
	public class ApplicationTerminationSettings : AomObject
	{
		/// <summary>
		/// The AOM schema class name of this class.
		/// </summary>
		public static String AomStaticSchemaClassName = @"AM.ApplicationTerminationSettings";

		/// <summary>
		/// This value is used to dynamically generate instances of the class ApplicationTerminationSettings.
		/// You can use this field if you need to create an instance of another class that inherits this class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Static like SubClassAssembly, so once both are set every later ManufactureInstance call
		/// builds the named subclass; if either is null, or this has zero length, the base class is
		/// created.
		/// </summary>
		public static String SubClassName = null;

		/// <summary>
		/// Protected, so code outside subclasses has to go through ManufactureInstance, which also
		/// calls Reset on the new object.
		/// </summary>
		protected ApplicationTerminationSettings()
		{
		}

		/// <summary>
		/// Creates an instance of AM.ApplicationTerminationSettings
		/// </summary>
		public static new ApplicationTerminationSettings ManufactureInstance()
		{
			ApplicationTerminationSettings tmp = null;
			// The subclass route needs all three checks to pass. Otherwise the base class is
			// constructed directly.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's own static, parameterless ManufactureInstance by
				// reflection. The as cast yields null when the result is not an
				// ApplicationTerminationSettings.
				tmp = type.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as ApplicationTerminationSettings;
			}
			else
			{
				tmp = new ApplicationTerminationSettings();
			}
		
			// Only the subclass route can reach this point with null, when the as cast above
			// failed.
			if (tmp == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationSettings");
			}

			// Reset runs on every new instance, whichever route created it, before the instance is
			// returned.
			tmp.Reset();
		
			return (ApplicationTerminationSettings)tmp;
		}

		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			// Same string as AomStaticSchemaClassName. The attribute keys below are this name plus
			// a dot and the attribute name.
			get { return @"AM.ApplicationTerminationSettings"; }
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			// Shared with ApplicationTerminationTriggers. The getters and setters read attribute
			// defaults from its Static attributes.
			get { return AMSchema.Definition; }
		}

		/// <summary>
		/// Key into m_attributes and the property name passed to the change events. The schema key
		/// adds the class prefix, giving AM.ApplicationTerminationSettings.Enabled.
		/// </summary>
		public const String EnabledSchemaName = @"Enabled";
		/// <summary>
		/// Gets/Sets the value of the attribute [Enabled].
		/// </summary>
		[AomXmlAttribute()]
		
		public Boolean Enabled
		{
		    get
		    {
				Object obj = null;
				// Stored values go through Convert.ToBoolean rather than a plain cast, so a stored
				// string such as "True" also reads as true.
				if(m_attributes.TryGetValue(EnabledSchemaName, out obj))
					return (Boolean)Convert.ToBoolean(obj);
				else
				{
					AomAttribute attrib = null;
					// With nothing stored, the schema default is returned but not stored, so the
					// attribute stays unset until the setter runs.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.Enabled", out attrib))
						return (Boolean)Convert.ToBoolean(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.Enabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				// Unlike the getter, a missing schema entry does not throw here: oldValue stays
				// null and oldDefaultWasUsed stays false.
				if(!m_attributes.TryGetValue(EnabledSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.Enabled", out attrib))
					{
						oldValue = (Boolean)Convert.ToBoolean(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				// The args carry the new value, the old value, and whether the old one was a
				// schema default. On a fresh object, the first assignment reports the default as
				// oldValue and sets oldDefaultWasUsed to true.
				PropertyArgs e = new PropertyArgs(this, EnabledSchemaName, true, value, oldValue, oldDefaultWasUsed);
				// OnChanging runs before the store, so an exception thrown from it leaves
				// m_attributes unchanged, and no transaction is begun.
				OnChanging(this, e);
				// No equality check precedes the store, so assigning the current value again still
				// raises every event and opens a transaction.
				m_attributes[EnabledSchemaName] = value;

				// TransactionManager may be null. In that case the events still fire, but Begin,
				// Commit, Undo and Rollback are all skipped.
				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					// OnChanging received these args before this assignment, so only OnChanged
					// sees Type as RemoteProcedureCall.
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(EnabledSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					// Business-rule violations go to Undo and any other exception goes to
					// Rollback. In both cases the exception is rethrown to the caller of the
					// setter.
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}

		/// <summary>
		/// DisplayInitialWarningMessage follows the same read and write pattern as Enabled, under
		/// the schema key AM.ApplicationTerminationSettings.DisplayInitialWarningMessage.
		/// </summary>
		public const String DisplayInitialWarningMessageSchemaName = @"DisplayInitialWarningMessage";
		/// <summary>
		/// Gets/Sets the value of the attribute [DisplayInitialWarningMessage].
		/// </summary>
		[AomXmlAttribute()]
		
		public Boolean DisplayInitialWarningMessage
		{
		    get
		    {
				Object obj = null;
				if(m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out obj))
					return (Boolean)Convert.ToBoolean(obj);
				else
				{
					AomAttribute attrib = null;
					// If the static schema lacks this key, the getter throws ApplicationException
					// instead of falling back to false.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out attrib))
						return (Boolean)Convert.ToBoolean(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.DisplayInitialWarningMessage' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				if(!m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out attrib))
					{
						oldValue = (Boolean)Convert.ToBoolean(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				PropertyArgs e = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value, oldValue, oldDefaultWasUsed);
				OnChanging(this, e);
				// The value is already stored when the transaction begins. OnChanged handlers
				// therefore read the new value through the getter.
				m_attributes[DisplayInitialWarningMessageSchemaName] = value;

				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(DisplayInitialWarningMessageSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}

		/// <summary>
		/// CloseApplication is another Boolean attribute with the same stored-or-default getter and
		/// event-and-transaction setter as Enabled.
		/// </summary>
		public const String CloseApplicationSchemaName = @"CloseApplication";
		/// <summary>
		/// Gets/Sets the value of the attribute [CloseApplication].
		/// </summary>
		[AomXmlAttribute()]
		
		public Boolean CloseApplication
		{
		    get
		    {
				Object obj = null;
				if(m_attributes.TryGetValue(CloseApplicationSchemaName, out obj))
					return (Boolean)Convert.ToBoolean(obj);
				else
				{
					AomAttribute attrib = null;
					// The default comes from the shared static schema, so changing it there
					// changes what every unset instance reads.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.CloseApplication", out attrib))
						return (Boolean)Convert.ToBoolean(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.CloseApplication' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				if(!m_attributes.TryGetValue(CloseApplicationSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.CloseApplication", out attrib))
					{
						oldValue = (Boolean)Convert.ToBoolean(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				PropertyArgs e = new PropertyArgs(this, CloseApplicationSchemaName, true, value, oldValue, oldDefaultWasUsed);
				OnChanging(this, e);
				m_attributes[CloseApplicationSchemaName] = value;

				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(CloseApplicationSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}

		/// <summary>
		/// TerminateApplication repeats the Enabled pattern with its own key in m_attributes and in
		/// the static schema.
		/// </summary>
		public const String TerminateApplicationSchemaName = @"TerminateApplication";
		/// <summary>
		/// Gets/Sets the value of the attribute [TerminateApplication].
		/// </summary>
		[AomXmlAttribute()]
		
		public Boolean TerminateApplication
		{
		    get
		    {
				Object obj = null;
				if(m_attributes.TryGetValue(TerminateApplicationSchemaName, out obj))
					return (Boolean)Convert.ToBoolean(obj);
				else
				{
					AomAttribute attrib = null;
					// As with the other attributes, the schema default is returned without being
					// written into m_attributes.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.TerminateApplication", out attrib))
						return (Boolean)Convert.ToBoolean(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.TerminateApplication' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				if(!m_attributes.TryGetValue(TerminateApplicationSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.TerminateApplication", out attrib))
					{
						oldValue = (Boolean)Convert.ToBoolean(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				PropertyArgs e = new PropertyArgs(this, TerminateApplicationSchemaName, true, value, oldValue, oldDefaultWasUsed);
				OnChanging(this, e);
				m_attributes[TerminateApplicationSchemaName] = value;

				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(TerminateApplicationSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}

		/// <summary>
		/// WaitTime is the only attribute here with a range check; it is stored and read as Int32.
		/// </summary>
		public const String WaitTimeSchemaName = @"WaitTime";
		/// <summary>
		/// Gets/Sets the value of the attribute [WaitTime].
		/// </summary>
		[AomXmlAttribute()]
		
		public Int32 WaitTime
		{
		    get
		    {
				Object obj = null;
				// Convert.ToInt32 is used instead of a cast, so a stored numeric string or wider
				// integer also reads. Values written by this setter are always between 2 and 9999.
				if(m_attributes.TryGetValue(WaitTimeSchemaName, out obj))
					return (Int32)Convert.ToInt32(obj);
				else
				{
					AomAttribute attrib = null;
					// The schema default is returned as it is, without the 2 to 9999 check that
					// the setter applies.
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.WaitTime", out attrib))
						return (Int32)Convert.ToInt32(attrib.Default);
					else	
						throw new ApplicationException(@"ERROR: The attribute 'AM.ApplicationTerminationSettings.WaitTime' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
		    }
		    set
		    {
		    	// The range 2 to 9999 is inclusive: 2 and 9999 pass, while 1 or 10000 throw before
		    	// any event, store or transaction.
		    	if(value < 2 || value > 9999)
		    	{
		    	AomMinMaxValueOutOfRangeException ex = new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
		    	throw ex;
		    	}

				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				// For an unset WaitTime, oldValue is the schema default converted with
				// Convert.ToInt32, and oldDefaultWasUsed is true.
				if(!m_attributes.TryGetValue(WaitTimeSchemaName, out oldValue)
					)
				{
					AomAttribute attrib = null;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(@"AM.ApplicationTerminationSettings.WaitTime", out attrib))
					{
						oldValue = (Int32)Convert.ToInt32(attrib.Default);
						oldDefaultWasUsed = true;
					}
				}

				PropertyArgs e = new PropertyArgs(this, WaitTimeSchemaName, true, value, oldValue, oldDefaultWasUsed);
				OnChanging(this, e);
				m_attributes[WaitTimeSchemaName] = value;

				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(WaitTimeSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }

		}

		/// <summary>
		/// Key into m_objects, not m_attributes. The child is marked AomXmlObject for serialization
		/// and hidden from property grids by Browsable(false).
		/// </summary>
		public const String TriggersSchemaName = @"Triggers";
		/// <summary>
		/// Gets/Sets the value of the AomObject [Triggers].
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ApplicationTerminationTriggers Triggers
		{
		    get
		    {
				Object obj = null;
				// A stored child is returned with a direct cast, with no conversion as the
				// attribute getters use.
				if (m_objects.TryGetValue(TriggersSchemaName, out obj))
					return (ApplicationTerminationTriggers)obj;
				else
				{
					// With no child stored, a read creates one through
					// ApplicationTerminationTriggers.ManufactureInstance, stores it and subscribes
					// to it. Later reads return that same instance, and this creation raises no
					// change events.
					ApplicationTerminationTriggers instance = ApplicationTerminationTriggers.ManufactureInstance();
					if(instance != null)
					{
					m_objects[TriggersSchemaName] = instance;
						SubscribeToChildObject(TriggersSchemaName, instance);
					}
				return (ApplicationTerminationTriggers)instance;
				}
			}
		    set
		    {
			    // A value whose IsOwned is true is rejected before anything changes; null is
			    // accepted.
			    if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();	
				Object oldValue = null;
				Boolean oldDefaultWasUsed = false;
				m_objects.TryGetValue(TriggersSchemaName, out oldValue);
				// For objects, oldDefaultWasUsed comes from IsObjectNull instead of a static
				// schema lookup.
				oldDefaultWasUsed = IsObjectNull(TriggersSchemaName);
		
				PropertyArgs e = new PropertyArgs(this, TriggersSchemaName, true, value, oldValue, oldDefaultWasUsed);
				OnChanging(this, e);

				// The previous child is unsubscribed before the entry is replaced, so only the new
				// child stays subscribed.
				if (oldValue != null)
					UnsubscribeFromChildObject(TriggersSchemaName);

				m_objects[TriggersSchemaName] = value;
				// Assigning null removes the entry instead of keeping a null, so the next read of
				// Triggers manufactures and subscribes a fresh child.
				if (value == null)
					m_objects.Remove(TriggersSchemaName);
				if(value != null)
					SubscribeToChildObject(TriggersSchemaName, value);

				// The events and transaction run after the subscriptions are switched, so handlers
				// already see the new child in m_objects.
				Manager transManager = TransactionManager;
				try
				{
					if(transManager != null)
						transManager.BeginTransaction();
					e.Type = Action.RemoteProcedureCall;
					OnChanged(this, e);
					OnPropertyChanged(TriggersSchemaName);
					if(transManager != null)
						transManager.Commit();
				}
				catch (Exception Ex)
				{
					if (Ex is AomBusinessRuleViolationException)
					{
						if(transManager != null)
							transManager.Undo();
					}
					else
					{
						if(transManager != null)
							transManager.Rollback();
					}
					throw Ex;
				}
		    }
		}
		/// <summary>
		/// Returns the inherited Xml property, so converting this object to a string yields that
		/// same text.
		/// </summary>
		public override String ToString()
		{
		   return this.Xml;
		}
	}
}
