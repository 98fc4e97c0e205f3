/*
 * Holds one URL filter setting as a schema-driven AOM object. It has two boolean flags and a
 * redirection string, kept in the inherited m_attributes dictionary, plus a child protocol
 * collection kept in m_objects. Instances come from ManufactureInstance, which can hand creation
 * to a subclass named at run time and then calls Reset. Each getter returns the stored value or
 * else the default declared in AMSchema.Definition.Static under the fully qualified name. Each
 * setter raises OnChanging, stores the value, then raises OnChanged and OnPropertyChanged inside a
 * TransactionManager transaction when one exists, undoing or rolling back before it rethrows a
 * failure.
 */
using System;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
  /// <summary>
  /// The same class name string appears again in AomSchemaClassName and AomStaticSchemaClassName
  /// below.
  /// </summary>
  [Serializable()]
  [AomXmlClass(FullyQualifiedName="AM.UrlFilter")]
  public class UrlFilter : AomObject
  {
    /// <summary>
    /// The constructor is protected, so outside code goes through ManufactureInstance, which also
    /// applies Reset; subclasses can still chain to this constructor.
    /// </summary>
    protected UrlFilter() : base()
    {
    }
    public static UrlFilter ManufactureInstance()
    {
      UrlFilter Object = null;
      // Subclass redirection applies only when both statics are set and the name is not empty;
      // otherwise a plain UrlFilter is built.
      if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
      {
        Type SubClassType = SubClassAssembly.GetType(SubClassName);
        // The named type's static ManufactureInstance is invoked by reflection with no arguments;
        // the result is cast with as, so an object that is not a UrlFilter becomes null and
        // reaches the exception below.
        Object = SubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,
          null, null, null) as UrlFilter;
      }
      else
      {
         Object = new UrlFilter();
      }
      if (Object == null)
      {
    	throw new AomApplicationException("ERROR: Failed to create an instance of class "+"UrlFilter");
      }
		// Reset runs on whichever instance was produced, including one already built by a subclass
		// factory, before it is returned.
		Object.Reset();
		return Object;
    }
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get
			{
				return "AM.UrlFilter";
			}
		}
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{
			get
			{
				// Every class here returns the same AMSchema.Definition, whose Static attribute
				// table the accessors use for their defaults.
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// These are public statics, one pair per class, so assigning them changes what
		/// ManufactureInstance returns for every caller; while either is null the plain constructor
		/// is used.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    public static string AomStaticSchemaClassName = "AM.UrlFilter";
      
      #region Enabled
      /// <summary>
      /// This short name is the key in m_attributes and in change events, while the schema lookup
      /// uses the longer AM.UrlFilter.Enabled form.
      /// </summary>
      public const string EnabledSchemaName = "Enabled";
      [AomXmlAttribute]
      public bool Enabled
      {
        get
        {
          object Value;
          // A stored value wins over the schema; Convert.ToBoolean turns the object slot back into
          // a bool.
          if (m_attributes.TryGetValue (EnabledSchemaName, out Value))
          {
            return Convert.ToBoolean(Value);
          }
          else
          {
            AomAttribute AttributeDefinition;
            // With nothing stored, the schema default is returned but not stored, so reads keep
            // following the schema until a setter runs.
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.Enabled", out AttributeDefinition))
            {
		        return Convert.ToBoolean(AttributeDefinition.Default);
            }
		    throw new ApplicationException("ERROR: The attribute 'AM.UrlFilter.Enabled' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
        set
        {
          object OldValue;
          bool UsingDefault = false;
          PropertyArgs ea = null;
          Manager TM;
          AomAttribute AttributeDefinition;
          // The old value for the event is the stored value if there is one, else the schema
          // default with UsingDefault true; if neither exists, OldValue stays null and
          // UsingDefault stays false.
          if (!m_attributes.TryGetValue(EnabledSchemaName, out OldValue) &&  AMSchema.Definition.Static.Attributes.TryGetValue ("AM.UrlFilter.Enabled", out AttributeDefinition))
          {
            OldValue = Convert.ToBoolean(AttributeDefinition.Default);
            UsingDefault = true;
          }   
          ea = new PropertyArgs(this, EnabledSchemaName, true, value, OldValue, UsingDefault);
          
          // OnChanging fires before the store and outside the try, so a handler that throws here
          // leaves the old value in place and opens no transaction.
          OnChanging(this, ea);
          // The new value is written before the transaction begins, and no line in this setter
          // writes it back, so a failure in the handlers below leaves recovery to the transaction
          // manager's Undo or Rollback.
          m_attributes[EnabledSchemaName] = value;

          // TransactionManager may be null, and then the change events run with no transaction
          // around them.
          TM = TransactionManager;
          // The next commit will cause an exception if the transaction fails so take care when using the TM from now!
          try
          {
            if (TM != null)
            {
              TM.BeginTransaction();
            }
            // Type is set to VALUE_SET only after OnChanging, so OnChanging handlers see whatever
            // Type the PropertyArgs constructor gave.
            ea.Type = ValroTro.Aom.Events.Action.VALUE_SET;
            OnChanged(this, ea);
            OnPropertyChanged (EnabledSchemaName);
            if (TM != null)
            {
              TM.Commit();
            }
          }
          catch (Exception e)
          {
            // The transaction failed so one of the follow is required
            if (e is AomBusinessRuleViolationException)
            {
              if (TM != null)
              {
                TM.Undo();
              }
            }
            else if (TM != null)
            {
              TM.Rollback();
            }
            throw e;
          }
        }
      }
      #endregion     
      
      #region RedirectToCustomUrl
      /// <summary>
      /// RedirectToCustomUrl follows the same getter and setter pattern as Enabled, keyed by
      /// RedirectToCustomUrl and AM.UrlFilter.RedirectToCustomUrl.
      /// </summary>
      public const string RedirectToCustomUrlSchemaName = "RedirectToCustomUrl";
      [AomXmlAttribute]
      public bool RedirectToCustomUrl
      {
        get
        {
          object Value;
          if (m_attributes.TryGetValue (RedirectToCustomUrlSchemaName, out Value))
          {
            return Convert.ToBoolean(Value);
          }
          else
          {
            AomAttribute AttributeDefinition;
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.RedirectToCustomUrl", out AttributeDefinition))
            {
		        return Convert.ToBoolean(AttributeDefinition.Default);
            }
		    throw new ApplicationException("ERROR: The attribute 'AM.UrlFilter.RedirectToCustomUrl' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
        set
        {
          object OldValue;
          bool UsingDefault = false;
          PropertyArgs ea = null;
          Manager TM;
          AomAttribute AttributeDefinition;
          if (!m_attributes.TryGetValue(RedirectToCustomUrlSchemaName, out OldValue) &&  AMSchema.Definition.Static.Attributes.TryGetValue ("AM.UrlFilter.RedirectToCustomUrl", out AttributeDefinition))
          {
            OldValue = Convert.ToBoolean(AttributeDefinition.Default);
            UsingDefault = true;
          }   
          ea = new PropertyArgs(this, RedirectToCustomUrlSchemaName, true, value, OldValue, UsingDefault);
          
          OnChanging(this, ea);
          m_attributes[RedirectToCustomUrlSchemaName] = value;

          TM = TransactionManager;
          // The next commit will cause an exception if the transaction fails so take care when using the TM from now!
          try
          {
            if (TM != null)
            {
              TM.BeginTransaction();
            }
            ea.Type = ValroTro.Aom.Events.Action.VALUE_SET;
            OnChanged(this, ea);
            OnPropertyChanged (RedirectToCustomUrlSchemaName);
            if (TM != null)
            {
              TM.Commit();
            }
          }
          catch (Exception e)
          {
            // The transaction failed so one of the follow is required
            if (e is AomBusinessRuleViolationException)
            {
              if (TM != null)
              {
                TM.Undo();
              }
            }
            else if (TM != null)
            {
              TM.Rollback();
            }
            throw e;
          }
        }
      }
      #endregion     
      
      #region CustomRedirectionUrl
      public const string CustomRedirectionUrlSchemaName = "CustomRedirectionUrl";
      [AomXmlAttribute]
      public string CustomRedirectionUrl
      {
        get
        {
          object Value;
          if (m_attributes.TryGetValue (CustomRedirectionUrlSchemaName, out Value))
          {
            // Convert.ToString turns a stored null into an empty string, so a null set here reads
            // back as "".
            return Convert.ToString(Value);
          }
          else
          {
            AomAttribute AttributeDefinition;
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilter.CustomRedirectionUrl", out AttributeDefinition))
            {
		        return Convert.ToString(AttributeDefinition.Default);
            }
		    throw new ApplicationException("ERROR: The attribute 'AM.UrlFilter.CustomRedirectionUrl' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
        set
        {
          object OldValue;
          bool UsingDefault = false;
          PropertyArgs ea = null;
          Manager TM;
          AomAttribute AttributeDefinition;
          if (!m_attributes.TryGetValue(CustomRedirectionUrlSchemaName, out OldValue) &&  AMSchema.Definition.Static.Attributes.TryGetValue ("AM.UrlFilter.CustomRedirectionUrl", out AttributeDefinition))
          {
            OldValue = Convert.ToString(AttributeDefinition.Default);
            UsingDefault = true;
          }   
          ea = new PropertyArgs(this, CustomRedirectionUrlSchemaName, true, value, OldValue, UsingDefault);
          
          OnChanging(this, ea);
          // Any string, including null or empty, is stored as given; this setter makes no URL
          // check of its own.
          m_attributes[CustomRedirectionUrlSchemaName] = value;

          TM = TransactionManager;
          // The next commit will cause an exception if the transaction fails so take care when using the TM from now!
          try
          {
            if (TM != null)
            {
              TM.BeginTransaction();
            }
            ea.Type = ValroTro.Aom.Events.Action.VALUE_SET;
            OnChanged(this, ea);
            OnPropertyChanged (CustomRedirectionUrlSchemaName);
            if (TM != null)
            {
              TM.Commit();
            }
          }
          catch (Exception e)
          {
            // The transaction failed so one of the follow is required
            if (e is AomBusinessRuleViolationException)
            {
              if (TM != null)
              {
                TM.Undo();
              }
            }
            else if (TM != null)
            {
              TM.Rollback();
            }
            throw e;
          }
        }
      }
      #endregion     
      
      #region Protocols
      public const string ProtocolsSchemaName = "Protocols";
      /// <summary>
      /// Protocols is marked AomXmlObject rather than AomXmlAttribute, and it lives in m_objects,
      /// not m_attributes; Browsable(false) hides it from property grids.
      /// </summary>
      [AomXmlObject]
      [global::System.ComponentModel.Browsable(false)]
      public UrlFilterProtocolCollection Protocols
      {
        get
        {
          object Value;
          if (m_objects.TryGetValue (ProtocolsSchemaName, out Value))
          {
            return (UrlFilterProtocolCollection) Value;
          }
          // On first read with nothing stored, a new collection is made, stored and subscribed to
          // without raising OnChanging or OnChanged; later reads return that same instance.
          UrlFilterProtocolCollection v = UrlFilterProtocolCollection.ManufactureInstance();
		  if (v != null)
		  {
		  	m_objects[ProtocolsSchemaName] = v;
		  	SubscribeToChildObject (ProtocolsSchemaName, v);
		  }
		  return v;
        }
        set
        {
          // Cant add an object that already has a parent.
          if (value != null && value.IsOwned)
          {
            throw new AomObjectAlreadyOwnedException();
          }
          object OldValue;
          bool UsingDefault = false;
          m_objects.TryGetValue(ProtocolsSchemaName, out OldValue);
          // Here UsingDefault comes from IsObjectNull, not from a schema default.
          UsingDefault = IsObjectNull(ProtocolsSchemaName);
          PropertyArgs ea = new PropertyArgs(this, ProtocolsSchemaName, true, value, OldValue, UsingDefault);
          OnChanging(this, ea);
          if (OldValue != null) 
          {
            // The old child is unsubscribed before it is replaced, so this object stops following
            // it.
            UnsubscribeFromChildObject(ProtocolsSchemaName);

          }
          m_objects[ProtocolsSchemaName] = value;
          if (value == null) 
		  {
		  	// Null removes the key instead of keeping a null entry, so the next read of Protocols
		  	// builds a fresh empty collection rather than returning null.
		  	m_objects.Remove(ProtocolsSchemaName);
		  }
          if (value != null)
          {
            SubscribeToChildObject (ProtocolsSchemaName, value);
          }

          Manager TM = TransactionManager;
          // The next commit will cause an exception if the transaction fails so take care when using the TM from now!
          try
          {
            if (TM != null)
            {
              TM.BeginTransaction();
            }
            ea.Type = ValroTro.Aom.Events.Action.VALUE_SET;
            OnChanged(this, ea);
            OnPropertyChanged (ProtocolsSchemaName);
            if (TM != null)
            {
              TM.Commit();
            }
          }
          catch (Exception e)
          {
            // The transaction failed so one of the follow is required
            if (e is AomBusinessRuleViolationException)
            {
              if (TM != null)
              {
                TM.Undo();
              }
            }
            else if (TM != null)
            {
              TM.Rollback();
            }
            throw e;
          }
    
        }
      }
      #endregion     
      /// <summary>
      /// Returns the Xml text from the base class, so string concatenation or logging of a
      /// UrlFilter yields its XML form.
      /// </summary>
      public override string ToString()
      {
        return Xml;
      }
  }
}
