/*
 * Represents one blocked URL as a schema-driven AOM object with a single string attribute, Url,
 * which is also its key inside UrlFilterBlockedUrlCollection. ManufactureInstance builds the
 * object, optionally through a subclass named in the static fields, and resets it. The Url getter
 * returns the stored value or the schema default for AM.UrlFilterBlockedUrl.Url. The setter raises
 * change events around a transaction in the same way as the other classes here.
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
  [AomXmlClass(FullyQualifiedName="AM.UrlFilterBlockedUrl")]
  public class UrlFilterBlockedUrl : AomObject
  {
    protected UrlFilterBlockedUrl() : base()
    {
    }
    /// <summary>
    /// The factory works as the others here do: it goes through reflection to a named subclass when
    /// both statics are set, casts with as, throws on null and calls Reset before returning.
    /// </summary>
    public static UrlFilterBlockedUrl ManufactureInstance()
    {
      UrlFilterBlockedUrl Object = null;
      if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
      {
        Type SubClassType = SubClassAssembly.GetType(SubClassName);
        Object = SubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,
          null, null, null) as UrlFilterBlockedUrl;
      }
      else
      {
         Object = new UrlFilterBlockedUrl();
      }
      if (Object == null)
      {
    	throw new AomApplicationException("ERROR: Failed to create an instance of class "+"UrlFilterBlockedUrl");
      }
		Object.Reset();
		return Object;
    }
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get
			{
				return "AM.UrlFilterBlockedUrl";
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
		/// The collection's ManufactureElementInstance calls this class's factory, so setting these
		/// statics also changes what new collection elements are.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    public static string AomStaticSchemaClassName = "AM.UrlFilterBlockedUrl";
      
      #region Url
      /// <summary>
      /// This property is the collection key, since GetKeyProperty and SetKeyProperty in
      /// UrlFilterBlockedUrlCollection read and write it.
      /// </summary>
      public const string UrlSchemaName = "Url";
      [AomXmlAttribute]
      public string Url
      {
        get
        {
          object Value;
          if (m_attributes.TryGetValue (UrlSchemaName, out Value))
          {
            // A stored null comes back as an empty string through Convert.ToString.
            return Convert.ToString(Value);
          }
          else
          {
            AomAttribute AttributeDefinition;
            if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.Url", out AttributeDefinition))
            {
		        return Convert.ToString(AttributeDefinition.Default);
            }
		    throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterBlockedUrl.Url' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
          }
        }
        set
        {
          object OldValue;
          bool UsingDefault = false;
          PropertyArgs ea = null;
          Manager TM;
          AomAttribute AttributeDefinition;
          // The event gets the stored Url, or else the schema default with UsingDefault true.
          if (!m_attributes.TryGetValue(UrlSchemaName, out OldValue) &&  AMSchema.Definition.Static.Attributes.TryGetValue ("AM.UrlFilterBlockedUrl.Url", out AttributeDefinition))
          {
            OldValue = Convert.ToString(AttributeDefinition.Default);
            UsingDefault = true;
          }   
          ea = new PropertyArgs(this, UrlSchemaName, true, value, OldValue, UsingDefault);
          
          // OnChanging runs before the write and outside the try, so a throwing handler leaves the
          // old Url in place.
          OnChanging(this, ea);
          // The Url is stored before BeginTransaction, so if the handlers below fail, only the
          // catch's Undo or Rollback acts on the change; without a transaction manager the new
          // value stays.
          m_attributes[UrlSchemaName] = value;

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
            OnPropertyChanged (UrlSchemaName);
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
      /// Returns the inherited Xml text.
      /// </summary>
      public override string ToString()
      {
        return Xml;
      }
  }
}
