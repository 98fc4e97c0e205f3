/*
 * Describes one IP address and port pair to block as a schema-driven AOM object with two string
 * attributes, IPAddress and Port, kept in the inherited m_attributes dictionary.
 * ManufactureInstance creates it, possibly through a subclass named in SubClassAssembly and
 * SubClassName, and calls Reset. Getters return the stored value or else the default from
 * AMSchema.Definition.Static under the fully qualified attribute name, and throw
 * ApplicationException when neither exists. Setters raise OnChanging, store the value, then raise
 * OnChanged and OnPropertyChanged inside a TransactionManager transaction when one is available,
 * undoing a business rule violation or rolling back any other failure before rethrowing.
 */
using System;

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
  [Serializable()]
  [AomXmlClass(FullyQualifiedName="AM.UrlFilterIPAndPortToBlock")]
  public class UrlFilterIPAndPortToBlock : AomObject
  {
    protected UrlFilterIPAndPortToBlock() : base()
    {
    }
    /// <summary>
    /// When both statics are set, the named type's static ManufactureInstance is called by
    /// reflection and cast with as; a result that is not this class becomes null and throws
    /// AomApplicationException. Otherwise the protected constructor is used, and Reset then runs on
    /// either result.
    /// </summary>
    public static UrlFilterIPAndPortToBlock ManufactureInstance()
    {
      UrlFilterIPAndPortToBlock Object = null;
      if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
      {
        Type SubClassType = SubClassAssembly.GetType(SubClassName);
        Object = SubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,
          null, null, null) as UrlFilterIPAndPortToBlock;
      }
      else
      {
         Object = new UrlFilterIPAndPortToBlock();
      }
      if (Object == null)
      {
    	throw new AomApplicationException("ERROR: Failed to create an instance of class "+"UrlFilterIPAndPortToBlock");
      }
		Object.Reset();
		return Object;
    }
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get
			{
				return "AM.UrlFilterIPAndPortToBlock";
			}
		}
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// These are public statics for this class alone; assigning them redirects every later
		/// ManufactureInstance call.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    public static string AomStaticSchemaClassName = "AM.UrlFilterIPAndPortToBlock";
      
      #region IPAddress
      public const string IPAddressSchemaName = "IPAddress";
      [AomXmlAttribute]
      public string IPAddress
      {
        get
        {
          object Value;
          if (m_attributes.TryGetValue (IPAddressSchemaName, out Value))
          {
            // Convert.ToString turns a stored null into an empty string, so callers get "" instead
            // of null.
            return Convert.ToString(Value);
          }
          else
          {
            AomAttribute AttributeDefinition;
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.IPAddress", out AttributeDefinition))
            {
		        return Convert.ToString(AttributeDefinition.Default);
            }
		    throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterIPAndPortToBlock.IPAddress' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
        set
        {
          object OldValue;
          bool UsingDefault = false;
          PropertyArgs ea = null;
          Manager TM;
          AomAttribute AttributeDefinition;
          // The event's old value is the stored value, else the schema default with UsingDefault
          // set; with neither, it stays null.
          if (!m_attributes.TryGetValue(IPAddressSchemaName, out OldValue) &&  AMSchema.Definition.Static.Attributes.TryGetValue ("AM.UrlFilterIPAndPortToBlock.IPAddress", out AttributeDefinition))
          {
            OldValue = Convert.ToString(AttributeDefinition.Default);
            UsingDefault = true;
          }   
          ea = new PropertyArgs(this, IPAddressSchemaName, true, value, OldValue, UsingDefault);
          
          // OnChanging runs before the write and outside the try, so a throwing handler stops the
          // change before anything is stored or a transaction is opened.
          OnChanging(this, ea);
          // Any text is accepted; this setter does not check that the string is an address.
          m_attributes[IPAddressSchemaName] = value;

          // With no TransactionManager the events still run, but nothing here reverses the write
          // if they throw.
          TM = TransactionManager;
          // The next commit will cause an exception if the transaction fails so take care when using the TM from now!
          try
          {
            if (TM != null)
            {
              TM.BeginTransaction();
            }
            // VALUE_SET is assigned only now, after OnChanging has already received ea.
            ea.Type = ValroTro.Aom.Events.Action.VALUE_SET;
            OnChanged(this, ea);
            OnPropertyChanged (IPAddressSchemaName);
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
      
      #region Port
      public const string PortSchemaName = "Port";
      [AomXmlAttribute]
      public string Port
      {
        get
        {
          object Value;
          if (m_attributes.TryGetValue (PortSchemaName, out Value))
          {
            return Convert.ToString(Value);
          }
          else
          {
            AomAttribute AttributeDefinition;
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.Port", out AttributeDefinition))
            {
		        return Convert.ToString(AttributeDefinition.Default);
            }
		    throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterIPAndPortToBlock.Port' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
        set
        {
          object OldValue;
          bool UsingDefault = false;
          PropertyArgs ea = null;
          Manager TM;
          AomAttribute AttributeDefinition;
          if (!m_attributes.TryGetValue(PortSchemaName, out OldValue) &&  AMSchema.Definition.Static.Attributes.TryGetValue ("AM.UrlFilterIPAndPortToBlock.Port", out AttributeDefinition))
          {
            OldValue = Convert.ToString(AttributeDefinition.Default);
            UsingDefault = true;
          }   
          ea = new PropertyArgs(this, PortSchemaName, true, value, OldValue, UsingDefault);
          
          OnChanging(this, ea);
          // Like IPAddress, the value is written before the transaction opens, and a failure below
          // is handled only by the catch's Undo or Rollback.
          m_attributes[PortSchemaName] = value;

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
            OnPropertyChanged (PortSchemaName);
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
      /// Returns the inherited Xml text of the object.
      /// </summary>
      public override string ToString()
      {
        return Xml;
      }
  }
}
