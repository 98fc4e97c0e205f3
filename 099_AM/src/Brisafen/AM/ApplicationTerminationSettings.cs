/*
 * Holds a group of application-termination settings as a schema-backed AomObject. Four flags and a
 * wait time live in the inherited m_attributes dictionary, and one ApplicationTerminationTriggers
 * child lives in m_objects. Outside code gets instances from ManufactureInstance, which can hand
 * creation to a subclass named through two static fields and calls Reset before returning. Each
 * getter returns the stored value, or else the default recorded in AMSchema.Definition.Static.
 * Each setter raises OnChanging, stores the value, and then raises OnChanged and OnPropertyChanged
 * inside a transaction of the inherited TransactionManager. When those handlers throw, it undoes
 * or rolls back that transaction.
 */
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using Action = ValroTro.Aom.Events.Action;

namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.ApplicationTerminationSettings")]
	public class ApplicationTerminationSettings : AomObject 
	{ 
		/// <summary>
		/// Set together with SubClassName to make ManufactureInstance build a subclass instead of
		/// this class; both are static, so the choice holds for every later call until they are
		/// changed.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// These names are the keys in m_attributes or m_objects and the property names passed to
		/// the change events; the schema lookups use the same names prefixed with
		/// AM.ApplicationTerminationSettings.
		/// </summary>
		public const string EnabledSchemaName = "Enabled";
		public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";
		public const string CloseApplicationSchemaName = "CloseApplication";
		public const string TerminateApplicationSchemaName = "TerminateApplication";
		public const string WaitTimeSchemaName = "WaitTime";
		public const string TriggersSchemaName = "Triggers";

		/// <summary>
		/// Protected, so outside code goes through ManufactureInstance, which also calls Reset on
		/// the new object.
		/// </summary>
		protected ApplicationTerminationSettings()
		{
		}

		public static ApplicationTerminationSettings ManufactureInstance()
		{ 
			ApplicationTerminationSettings instance = null;

			// The subclass path runs only when an assembly is set and the type name is non-null
			// and non-empty; in every other case the base class is constructed directly.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// Invokes the named type's own static ManufactureInstance; the as cast yields null
				// when the result is not an ApplicationTerminationSettings, and the check below
				// turns that null into an AomApplicationException.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ApplicationTerminationSettings;
			}
			else
			{
				instance = new ApplicationTerminationSettings();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ApplicationTerminationSettings");
			}

			// Reset runs on both paths, so an object from a subclass factory is also reset here
			// before it is handed out.
			instance.Reset();

			return instance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				// Matches the FullyQualifiedName in the AomXmlClass attribute and the prefix of
				// every key this class looks up in the static schema.
				return "AM.ApplicationTerminationSettings";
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

		/// <summary>
		/// Static copy of the schema class name, readable without an instance.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.ApplicationTerminationSettings";

		[AomXmlAttribute()]
		public bool Enabled
		{ 
			get
			{    
				object value;

				// A stored value wins; otherwise the schema default is read again on each call and
				// is not written back, so the attribute stays unset in m_attributes until the
				// setter runs.
				if (m_attributes.TryGetValue(EnabledSchemaName, out value))
				{ 
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.Enabled", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToBoolean(defaultValue);
					}
					else
					{
						// Reached only when the static schema has no entry for this key; the
						// getter then fails instead of inventing a value.
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.Enabled' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				object oldValue;
				bool defaulted = false;

				// With nothing stored yet, the schema default stands in as the old value and
				// defaulted records that; if the schema has no entry either, oldValue stays null
				// and defaulted stays false.
				if (!m_attributes.TryGetValue(EnabledSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.Enabled", out attribute))
					{ 
						oldValue = Convert.ToBoolean(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, EnabledSchemaName, true, value, oldValue, defaulted);

				// OnChanging runs before the store, so an exception thrown from it leaves the
				// stored value as it was and opens no transaction.
				OnChanging(this, args);

				// The store happens before the transaction begins and outside the try, so the
				// catch below does not put the old value back itself; any reversal is left to the
				// manager's Undo or Rollback.
				m_attributes[EnabledSchemaName] = value;

				// When TransactionManager is null, the change events still fire, but no
				// transaction surrounds them.
				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					// The same args object that went to OnChanging is marked as a Set before the
					// after-change events see it.
					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(EnabledSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                // A business-rule violation from the handlers leads to Undo, and any other
	                // exception leads to Rollback; in both cases the exception is thrown on to the
	                // caller.
	                if (exception is AomBusinessRuleViolationException) 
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
	                throw exception;
	            }
			}
		} 

		/// <summary>
		/// Uses the same stored-value, schema-default and transactional-set pattern as Enabled,
		/// keyed by DisplayInitialWarningMessageSchemaName.
		/// </summary>
		[AomXmlAttribute()]
		public bool DisplayInitialWarningMessage
		{ 
			get
			{    
				object value;

				if (m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out value))
				{ 
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToBoolean(defaultValue);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.DisplayInitialWarningMessage' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				object oldValue;
				bool defaulted = false;

				if (!m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.DisplayInitialWarningMessage", out attribute))
					{ 
						oldValue = Convert.ToBoolean(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value, oldValue, defaulted);

				OnChanging(this, args);

				m_attributes[DisplayInitialWarningMessageSchemaName] = value;

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(DisplayInitialWarningMessageSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                if (exception is AomBusinessRuleViolationException) 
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
	                throw exception;
	            }
			}
		} 

		/// <summary>
		/// Uses the same pattern as Enabled, keyed by CloseApplicationSchemaName.
		/// </summary>
		[AomXmlAttribute()]
		public bool CloseApplication
		{ 
			get
			{    
				object value;

				if (m_attributes.TryGetValue(CloseApplicationSchemaName, out value))
				{ 
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.CloseApplication", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToBoolean(defaultValue);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.CloseApplication' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				object oldValue;
				bool defaulted = false;

				if (!m_attributes.TryGetValue(CloseApplicationSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.CloseApplication", out attribute))
					{ 
						oldValue = Convert.ToBoolean(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, CloseApplicationSchemaName, true, value, oldValue, defaulted);

				OnChanging(this, args);

				m_attributes[CloseApplicationSchemaName] = value;

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(CloseApplicationSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                if (exception is AomBusinessRuleViolationException) 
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
	                throw exception;
	            }
			}
		} 

		/// <summary>
		/// Uses the same pattern as Enabled, keyed by TerminateApplicationSchemaName.
		/// </summary>
		[AomXmlAttribute()]
		public bool TerminateApplication
		{ 
			get
			{    
				object value;

				if (m_attributes.TryGetValue(TerminateApplicationSchemaName, out value))
				{ 
					return Convert.ToBoolean(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.TerminateApplication", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToBoolean(defaultValue);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.TerminateApplication' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				object oldValue;
				bool defaulted = false;

				if (!m_attributes.TryGetValue(TerminateApplicationSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.TerminateApplication", out attribute))
					{ 
						oldValue = Convert.ToBoolean(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, TerminateApplicationSchemaName, true, value, oldValue, defaulted);

				OnChanging(this, args);

				m_attributes[TerminateApplicationSchemaName] = value;

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(TerminateApplicationSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                if (exception is AomBusinessRuleViolationException) 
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
	                throw exception;
	            }
			}
		} 

		[AomXmlAttribute()]
		public int WaitTime
		{ 
			get
			{    
				object value;

				if (m_attributes.TryGetValue(WaitTimeSchemaName, out value))
				{ 
					// Convert.ToInt32 turns the stored object into an int.
					return Convert.ToInt32(value);
				}
				else
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.WaitTime", out attribute))
					{ 
						object defaultValue = attribute.Default;
	
						return Convert.ToInt32(defaultValue);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.ApplicationTerminationSettings.WaitTime' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{  
				// The accepted range is 2 to 9999 inclusive: 2 and 9999 pass, while 1 or 10000
				// throw AomMinMaxValueOutOfRangeException. Because this check comes first, a
				// rejected value raises no events and changes nothing.
				if (value < 2 || value > 9999)
				{ 
					AomMinMaxValueOutOfRangeException minMaxValueOutOfRangeException = new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
					throw minMaxValueOutOfRangeException;
				} 

				object oldValue;
				bool defaulted = false;

				if (!m_attributes.TryGetValue(WaitTimeSchemaName, out oldValue))
				{
					AomAttribute attribute;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ApplicationTerminationSettings.WaitTime", out attribute))
					{ 
						oldValue = Convert.ToInt32(attribute.Default);
						defaulted = true;
					}
				} 

				PropertyArgs args = new PropertyArgs(this, WaitTimeSchemaName, true, value, oldValue, defaulted);

				OnChanging(this, args);

				m_attributes[WaitTimeSchemaName] = value;

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(WaitTimeSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                if (exception is AomBusinessRuleViolationException) 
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
	                throw exception;
	            }
			}
		} 

		/// <summary>
		/// Child object stored in m_objects rather than m_attributes; Browsable(false) keeps it out
		/// of property grids.
		/// </summary>
		[AomXmlObject()]
		[Browsable(false)]
		public ApplicationTerminationTriggers Triggers
		{ 
			get
			{    
				object value;

				if (m_objects.TryGetValue(TriggersSchemaName, out value))
				{ 
					return (ApplicationTerminationTriggers)value;
				}
				else
				{ 
					// An empty slot is filled on first read: a new triggers object is
					// manufactured, stored and subscribed to, without raising OnChanging or
					// OnChanged, so later reads return that same instance.
					ApplicationTerminationTriggers val = ApplicationTerminationTriggers.ManufactureInstance();

					if (val != null)
					{ 
						m_objects[TriggersSchemaName] = val;

						SubscribeToChildObject(TriggersSchemaName, val);
					} 
	
					return val;
				}
			}
			set
			{  
				// A child that IsOwned reports as already owned is rejected before anything
				// changes; null passes this check and clears the child.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				} 

				object oldValue;
				bool defaulted = false;

				m_objects.TryGetValue(TriggersSchemaName, out oldValue);

				// Unlike the attribute setters, defaulted comes from IsObjectNull for this name
				// and not from the schema.
				defaulted = IsObjectNull(TriggersSchemaName);
			
				PropertyArgs args = new PropertyArgs(this, TriggersSchemaName, true, value, oldValue, defaulted);

				OnChanging(this, args);

				// Unsubscribing is done only when a previous child was present and before the slot
				// is overwritten.
				if (oldValue != null)
				{ 
					UnsubscribeFromChildObject(TriggersSchemaName);
				}

				m_objects[TriggersSchemaName] = value;

				// Setting null removes the key rather than keeping a null entry, so a following
				// read of Triggers manufactures a fresh, reset instance instead of returning null.
				if (value == null)
				{
					m_objects.Remove(TriggersSchemaName);
				}

				if (value != null)
				{ 
					SubscribeToChildObject(TriggersSchemaName, value);
				}

				Manager manager = TransactionManager;

	            try
	            {   
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(TriggersSchemaName);

		            if (manager != null)
					{
	                    manager.Commit();
					}
				}
	            catch(Exception exception) 
	            {
	                if (exception is AomBusinessRuleViolationException) 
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
	                throw exception;
	            }
			}
		} 

		/// <summary>
		/// Returns the object's Xml text rather than the default type name.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
	}
}
