namespace AM
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Xml;
   using System.Xml.Schema;
   using Common.Auditing;
   using ValroTro.Aom;
   using ValroTro.Aom.Attributes;
   using ValroTro.Aom.Events;
   using ValroTro.Aom.Schema;
   using ValroTro.Aom.Schema.Structures;
   using ValroTro.Aom.Serialization;
   using ValroTro.Aom.Transactions;
   using ValroTro.Aom.Generic;
   using AomObject = ValroTro.Aom.Generic.AomObject;
   using ValroTro.Aom.Serialization.Attributes;

   /// <summary>
   /// Audit event filtering settings.
   /// </summary>
   /// 
   [Serializable()]
   [AomXmlClassAttribute(FullyQualifiedName = "AM.AuditEventFiltering")]
   public class AuditEventFiltering : AomObject
   {

       /// <summary>
       /// Value of AomStaticSchemaClassName property
       /// </summary>
       public static string AomStaticSchemaClassName = "AM.AuditEventFiltering";
       #region Class interface
       /// <summary>
       /// Sub-class assembly for overriding behaviour.
       /// </summary>
       public static System.Reflection.Assembly SubClassAssembly = null;

       /// <summary>
       /// Sub-class name for overriding behaviour.
       /// </summary>
       public static string SubClassName = null;

       /// <summary>
       /// The schema name of the Enabled attribute
       /// </summary>
       /// <value>The schema name of the Enabled attribute.</value>
       public const string EnabledSchemaName = "Enabled";

       /// <summary>
       /// The schema name of the Files object that was defined
       /// </summary>
       /// <value>The schema name of the Files attribute.</value>
       public const string FilesSchemaName = "Files";

       /// <summary>
       /// Protected constructor.
       /// </summary>
       /// 
       protected AuditEventFiltering( )
       {
       }
        
       #endregion

       #region Instance interface

       /// <summary>
       /// Factory method to manufacture instances of AuditEventFiltering
       /// </summary>
       public static AuditEventFiltering ManufactureInstance()
       {
           // Starts null so a failed or mistyped subclass creation falls through to the null
           // check.
           AuditEventFiltering r = null;
           
           // The subclass path is taken only when the assembly and a non-empty name are both
           // given.
           if (SubClassAssembly != null
               && SubClassName != null
               && SubClassName.Length > 0)
           {
               // An unknown type name gives null here, so the InvokeMember call below fails before
               // the null check is reached.
               Type t = SubClassAssembly.GetType( SubClassName);
               r = t.InvokeMember(
                   "ManufactureInstance", 
                   System.Reflection.BindingFlags.InvokeMethod,
                   null,
                   null,
                   null) as AuditEventFiltering;
           }
           else
           {
               r = new AuditEventFiltering();
           }
           
           if (r == null)
           {
               throw new AomApplicationException("ERROR: Failed to create an instance of class AuditEventFiltering");
           }
           
           // Both creation paths end with Reset, so callers always get an instance in its initial
           // state.
           r.Reset();
           return r;
       }
       /// <summary>
       /// Get value of AomSchemaClassName property
       /// </summary>
       /// 
       [System.ComponentModel.Category("Aom Schema Definition")]
       public override string AomSchemaClassName
       {
          get { return "AM.AuditEventFiltering"; }
       }
       
       /// <summary>
       /// Get value of AomSchemaDefinition property
       /// </summary>
       /// 
       [System.ComponentModel.Category("Aom Schema Definition")]
       public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
       {
          get { return AMSchema.Definition; }
       }

        /// <summary>
        /// Gets/sets the Enabled attribute
        /// </summary>
        /// <definition>
        /// Whether audit event filtering is enabled.<para/>
        /// Type: bool<br/>
        /// 
        /// </definition>
        /// <value>The Enabled attribute.</value>
        [AomXmlAttribute()]
        public bool Enabled
        {
            get
            {
                object o;
                // A stored value is converted with Convert.ToBoolean; an unset value falls back to
                // the schema default.
                if (m_attributes.TryGetValue(EnabledSchemaName, out o))
                {
                    return System.Convert.ToBoolean(o);
                }

                AomAttribute r;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled",out r))
                {
                    return System.Convert.ToBoolean(r.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFiltering.Enabled' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // if property has never been set get its default value to raise the changing event correctly.
                object oldValue;
                bool isDefault = false;

               // The schema default, converted to bool, stands in as the old value when Enabled
               // was never set, so listeners see a real previous state.
               if (!m_attributes.TryGetValue(EnabledSchemaName, out oldValue))
               {
                   AomAttribute schemaAttribute;
                   if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFiltering.Enabled",out schemaAttribute))
                   { 
                       oldValue = System.Convert.ToBoolean(schemaAttribute.Default);
                       isDefault = true;
                   }
               }
               PropertyArgs args = new PropertyArgs(this,EnabledSchemaName,true,value, oldValue, isDefault);
               // A listener that throws here stops the change before anything is stored.
               OnChanging(this, args);
    
               
               // set property value.
               m_attributes[EnabledSchemaName] = value;
           
               // raise changed event in a transaction.
               Manager m = TransactionManager;
               
               try {
                   if (m != null)
                   {
                       m.BeginTransaction();
                   }
                   
                   args.Type = ValroTro.Aom.Events.Action.Update;
                   OnChanged(this,args);
                   
                   OnPropertyChanged(EnabledSchemaName);
                   
                   if (m != null)
                   {
                       m.Commit();
                   }
               }
               catch (Exception e)
               {
               // Business rule violations are undone and other failures rolled back; the exception
               // is thrown again in both cases.
               if( e is AomBusinessRuleViolationException)
               {
               	   if( m != null)
               		    m.Undo();
               }
               else
               {
                   if (m != null)
                       m.Rollback();
               } 
                   throw e;
               }
           }
       }

        /// <summary>
        /// Gets or sets the Files object.
        /// </summary>
        /// <definition>
        /// All files for which audit event filtering is to be applied.<para/>
        /// Type: AuditEventFilterDictionary<br/>
        /// 
        /// </definition>
        /// <value>The Files object.</value>
        [AomXmlObjectAttribute()]
        [Browsable(false)]
        public AuditEventFilterDictionary Files
        {
           get
           {
               object o;
               // Only the child object is looked up here; a missing one is created on first read
               // instead of returning null.
               if (m_objects.TryGetValue( FilesSchemaName, out o))
               {
                   return (AuditEventFilterDictionary)o;
               }
               
               // Lazy creation means reading Files on a fresh instance adds an empty,
               // case-insensitive dictionary and subscribes to it.
               AuditEventFilterDictionary member = AuditEventFilterDictionary.ManufactureInstance();
               if( member != null)
               {
                   m_objects[ FilesSchemaName] = member;
                   // Subscribing forwards the child's change events through this object.
                   this.SubscribeToChildObject( FilesSchemaName, member);
               }
               return member;
           }
           set
           {
               // An object may have only one owner; attaching one that already has an owner is
               // refused before any event fires.
               if( value != null && value.IsOwned == true)
               {
                   throw new AomObjectAlreadyOwnedException();
               }
                           
               // raise changing event.
               object oldValue;
               bool isDefault=false;
               m_objects.TryGetValue( FilesSchemaName, out oldValue);
               // isDefault records whether there was no Files object before this change.
               isDefault = IsObjectNull( FilesSchemaName);
                   
               PropertyArgs args = new PropertyArgs(this,FilesSchemaName,true,value, oldValue, isDefault);
               OnChanging(this, args);
               
               // The old child is unsubscribed first so its later changes no longer reach this
               // object.
               if( oldValue != null)
               { 
                   this.UnsubscribeFromChildObject( FilesSchemaName);
               }
               
    
                    
               // set property value.
               m_objects[FilesSchemaName] = value;
    
               // Assigning null removes the entry rather than storing null, so the next read
               // builds a new empty dictionary.
               if( value == null)
               {
                   m_objects.Remove( FilesSchemaName);
               }
    
               if( value != null)
               {
                   this.SubscribeToChildObject( FilesSchemaName, value);
               }
                            
            
               // raise changed event in a transaction.
               Manager m = TransactionManager;
               
               // As with the attributes, the object is swapped before the transaction, so
               // restoring it on failure falls to Undo or Rollback.
               try {
                   if (m != null)
                   {
                       m.BeginTransaction();
                   }
                   
                   args.Type = ValroTro.Aom.Events.Action.Update;
                   OnChanged(this,args);
                   
                   OnPropertyChanged(FilesSchemaName);
                   
                   if (m != null)
                   {
                       m.Commit();
                   }
               }
               catch (Exception e)
               {
               // Rule violations are undone and other failures rolled back, and then the exception
               // is thrown again.
               if( e is AomBusinessRuleViolationException)
               {
               	   if( m != null)
               		    m.Undo();
               }
               else
               {
                   if (m != null)
                       m.Rollback();
               } 
                   throw e;
               }
           }
        }

       /// <summary>
       /// Return a string representation of the property values in this instance.
       /// It has the same value as the Xml property.
       /// </summary>
       /// 
       public override string ToString()
       {
           return Xml;
       }
        #endregion
        
    }
}
