namespace AM
{
   using System;
   using System.Collections;
   using System.Collections.Generic;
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
   using ValroTro.Aom.Serialization.Attributes;

   /// <summary>
   /// Collection of file filters.
   /// </summary>
   /// 
   [Serializable()]
   [AomXmlClassAttribute(FullyQualifiedName = "AM.AuditEventFilterDictionary")]
   public class AuditEventFilterDictionary : AomMap<string,AuditEventFilter>
   {

       /// <summary>
       /// Value of AomStaticSchemaClassName property
       /// </summary>
       public static string AomStaticSchemaClassName = "AM.AuditEventFilterDictionary";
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
       /// Gets or sets the naming service pattern to generate unique keys for the elements in this instance.
       /// </summary>
       /// <value>The naming service pattern.</value>
       public static string NamingServicePattern = "New File(*)";

       /// <summary>
       /// Protected constructor.
       /// </summary>
       /// 
       protected AuditEventFilterDictionary( )
       {
            // Elements are keyed by their File attribute, so the map key and File must stay in
            // step.
            SetKey( "File");
       }
       
       /// <summary>
       /// Sets the key property of the object.
       /// </summary>
       /// <param name="o">The object.</param>
       /// <param name="value">The value.</param>
       protected override void SetKeyProperty(AomObjectBase o, object value)
       {
            ((AuditEventFilter)o).File = (string)value;
       }
       /// <summary>
       /// Return the key for the object.
       /// </summary>
       /// <param name="o">The object to extract the key from.</param>
       /// <returns>The key.</returns>
       protected override object GetKeyProperty(AomObjectBase o)
       {
           // The key comes from the element's File, so renaming a File changes the key it lives
           // under.
           return ((AuditEventFilter)o).File;
       }

       /// <summary>
       /// Create an instance of the element.
       /// </summary>
       protected override AomObjectBase ManufactureElementInstance()
       {
           return (AomObjectBase)AuditEventFilter.ManufactureInstance();
       }
       
       /// <summary>
       /// Constructor taking an equality comparer.
       /// </summary>
       /// <param name="theComparer">IEqualityComparer.</param>
       public AuditEventFilterDictionary(IEqualityComparer<string> theComparer)
           : base(theComparer)
       {
           SetKey("File");
       }
       #endregion

       #region Instance interface

       /// <summary>
       /// Factory method to manufacture instances of AuditEventFilterDictionary
       /// </summary>
       public static AuditEventFilterDictionary ManufactureInstance()
       {
           AuditEventFilterDictionary r = null;
           
           if (SubClassAssembly != null
               && SubClassName != null
               && SubClassName.Length > 0)
           {
               Type t = SubClassAssembly.GetType( SubClassName);
               // Unlike the element factory, this one passes a single false argument, so the
               // subclass method must accept one bool parameter.
               r = t.InvokeMember(
                   "ManufactureInstance", 
                   System.Reflection.BindingFlags.InvokeMethod,
                   null,
                   null,
                   new object[] { false}) as AuditEventFilterDictionary;
           }
           else
           {
               // Keys compare case-insensitively, so "a.exe" and "A.EXE" count as the same file.
               r = new AuditEventFilterDictionary(StringComparer.InvariantCultureIgnoreCase);
           }
           
           if (r == null)
           {
               throw new AomApplicationException("ERROR: Failed to create an instance of class AuditEventFilterDictionary");
           }
           
           // Reset runs before ArrayView is attached, so the ordered array view is not cleared by
           // it.
           r.Reset();
           // The true argument is passed straight to the AomArray factory; the array gives the map
           // an ordered view.
           AomArray<AuditEventFilter> array = AomArray<AuditEventFilter>.ManufactureInstance(true);
           r.ArrayView = array;
        
           return r;
       }
       /// <summary>
       /// Get value of AomSchemaClassName property
       /// </summary>
       /// 
       [System.ComponentModel.Category("Aom Schema Definition")]
       public override string AomSchemaClassName
       {
          get { return "AM.AuditEventFilterDictionary"; }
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
        /// Resets the naming service counter.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
           // Restarts numbering at 1, so the first generated key is "New File(1)".
           NamingServiceCounter = 1;
        }
       /// <summary>
       /// Generates an unused key to be used as the collection key of a new element.
       /// </summary>
       /// <returns>The next key.</returns>
       protected override string NextKey()
       {
           // The counter replaces the "*", e.g. with a counter of 3 the key becomes "New File(3)".
           string key = NamingServicePattern;
           key = key.Replace("*", NamingServiceCounter.ToString());
           // Steps past keys that are taken, advancing the counter with each; the case-insensitive
           // comparer makes "new file(3)" a collision too.
           while (m_collection.ContainsKey(key))
           {
               key = AomMapNamingServiceString.Next(key, NamingServicePattern);
               NamingServiceCounter++;
           }
           
           // Advances once more so the next call starts after the key just returned; e.g.
           // returning "New File(3)" leaves the counter at 4.
           NamingServiceCounter++;
                 
           return key;
       }
       /// <summary>
       /// The naming service counter.
       /// </summary>
       protected ulong NamingServiceCounter = 0;
        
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
