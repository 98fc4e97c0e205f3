namespace AM
{
   using System;
   using System.ComponentModel;
   using System.IO;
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
   /// A file whose audit events are to be filtered.
   /// </summary>
   /// 
   [Serializable()]
   [AomXmlClassAttribute(FullyQualifiedName = "AM.AuditEventFilter")]
   public class AuditEventFilter : AomObject
   {

       /// <summary>
       /// Value of AomStaticSchemaClassName property
       /// </summary>
       public static string AomStaticSchemaClassName = "AM.AuditEventFilter";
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
       /// The schema name of the File attribute
       /// </summary>
       /// <value>The schema name of the File attribute.</value>
       public const string FileSchemaName = "File";

       /// <summary>
       /// The schema name of the Events attribute
       /// </summary>
       /// <value>The schema name of the Events attribute.</value>
       public const string EventsSchemaName = "Events";

       /// <summary>
       /// Protected constructor.
       /// </summary>
       /// 
       protected AuditEventFilter( )
       {
       }
        
       #endregion

       #region Instance interface

       /// <summary>
       /// Factory method to manufacture instances of AuditEventFilter
       /// </summary>
       public static AuditEventFilter ManufactureInstance()
       {
           // Starts null so a subclass factory that returns the wrong type, or nothing, is caught
           // by the null check below.
           AuditEventFilter r = null;
           
           // A subclass override is used only when both the assembly and a non-empty class name
           // are set; otherwise the base class is built directly.
           if (SubClassAssembly != null
               && SubClassName != null
               && SubClassName.Length > 0)
           {
               // GetType returns null for an unknown name, so a wrong SubClassName fails here with
               // a NullReferenceException rather than the AomApplicationException below.
               Type t = SubClassAssembly.GetType( SubClassName);
               // Invokes the subclass's own static ManufactureInstance with no arguments; the "as"
               // cast turns a result of another type into null.
               r = t.InvokeMember(
                   "ManufactureInstance", 
                   System.Reflection.BindingFlags.InvokeMethod,
                   null,
                   null,
                   null) as AuditEventFilter;
           }
           else
           {
               r = new AuditEventFilter();
           }
           
           // Reached when the subclass factory returned null or something that is not an
           // AuditEventFilter.
           if (r == null)
           {
               throw new AomApplicationException("ERROR: Failed to create an instance of class AuditEventFilter");
           }
           
           // Every instance, from either path, is reset before it is handed out.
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
          get { return "AM.AuditEventFilter"; }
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
        /// Gets/sets the File attribute
        /// </summary>
        /// <definition>
        /// A file whose audit events are to be filtered.<para/>
        /// Type: string<br/>
        /// 
        /// </definition>
        /// <value>The File attribute.</value>
        [AomXmlAttribute()]
        public string File
        {
            get
            {
                object o;
                // A value stored in the attribute bag wins; the schema default is used only when
                // the attribute was never set.
                if (m_attributes.TryGetValue(FileSchemaName, out o))
                {
                    return System.Convert.ToString(o);
                }

                AomAttribute r;
                // The static schema must define this attribute; without it the getter has no
                // fallback and throws.
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File",out r))
                {
                    return System.Convert.ToString(r.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFilter.File' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // if property has never been set get its default value to raise the changing event correctly.
                object oldValue;
                bool isDefault = false;

               // When the attribute was never set, the schema default stands in as the old value
               // so the changing event reports a real previous value and flags it as a default.
               if (!m_attributes.TryGetValue(FileSchemaName, out oldValue))
               {
                   AomAttribute schemaAttribute;
                   if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.File",out schemaAttribute))
                   { 
                       oldValue = System.Convert.ToString(schemaAttribute.Default);
                       isDefault = true;
                   }
               }
               // The args are built before the store so listeners in OnChanging can see both old
               // and new values; an exception thrown from OnChanging leaves the stored value
               // untouched.
               PropertyArgs args = new PropertyArgs(this,FileSchemaName,true,value, oldValue, isDefault);
               // The new value is written after this returns and before any transaction begins, so
               // a failure later on is left to Undo or Rollback to restore it.
               OnChanging(this, args);
    
               
               // set property value.
               m_attributes[FileSchemaName] = value;
           
               // raise changed event in a transaction.
               Manager m = TransactionManager;
               
               // The transaction covers only the changed notifications; with no TransactionManager
               // they still run, but nothing is committed or undone.
               try {
                   if (m != null)
                   {
                       m.BeginTransaction();
                   }
                   
                   args.Type = ValroTro.Aom.Events.Action.Update;
                   OnChanged(this,args);
                   
                   OnPropertyChanged(FileSchemaName);
                   
                   if (m != null)
                   {
                       m.Commit();
                   }
               }
               catch (Exception e)
               {
               // A business rule violation is undone while any other failure is rolled back;
               // either way the exception is thrown again.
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
                   // "throw e" resets the stack trace to this line; "throw;" would keep the
                   // original.
                   throw e;
               }
           }
       }

        /// <summary>
        /// Gets/sets the Events attribute
        /// </summary>
        /// <definition>
        /// Ability to filter events raised in a process for the specified file.<para/>
        /// Type: string<br/>
        /// 
        /// </definition>
        /// <value>The Events attribute.</value>
        [AomXmlAttribute()]
        public string Events
        {
            get
            {
                object o;
                // A stored value wins over the schema default, as for File.
                if (m_attributes.TryGetValue(EventsSchemaName, out o))
                {
                    return System.Convert.ToString(o);
                }

                AomAttribute r;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events",out r))
                {
                    return System.Convert.ToString(r.Default);
                }
                throw new System.ApplicationException("ERROR: The attribute 'AM.AuditEventFilter.Events' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            set
            {
                // if property has never been set get its default value to raise the changing event correctly.
                object oldValue;
                bool isDefault = false;

               // A missing value is reported to listeners as the schema default with isDefault
               // set, so the changing event always has an old value when the schema defines one.
               if (!m_attributes.TryGetValue(EventsSchemaName, out oldValue))
               {
                   AomAttribute schemaAttribute;
                   if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.AuditEventFilter.Events",out schemaAttribute))
                   { 
                       oldValue = System.Convert.ToString(schemaAttribute.Default);
                       isDefault = true;
                   }
               }
               PropertyArgs args = new PropertyArgs(this,EventsSchemaName,true,value, oldValue, isDefault);
               OnChanging(this, args);
    
               
               // set property value.
               m_attributes[EventsSchemaName] = value;
           
               // raise changed event in a transaction.
               Manager m = TransactionManager;
               
               try {
                   if (m != null)
                   {
                       m.BeginTransaction();
                   }
                   
                   args.Type = ValroTro.Aom.Events.Action.Update;
                   OnChanged(this,args);
                   
                   OnPropertyChanged(EventsSchemaName);
                   
                   if (m != null)
                   {
                       m.Commit();
                   }
               }
               catch (Exception e)
               {
               // Rule violations are undone and other failures rolled back, then the exception is
               // thrown again to the caller.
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
