/*
 * Describes one blocked address as a Url string and a UseRegularExpression flag. Both are stored
 * in the inherited m_attributes dictionary, with defaults from the static AM schema under keys
 * such as "AM.UrlFilterBlockedUrl.Url". Url also serves as the map key when instances sit in
 * UrlFilterBlockedUrlCollection, which reads and writes it through GetKeyProperty and
 * SetKeyProperty. Each setter captures the old value, raises OnChanging, stores the new value, and
 * then raises OnChanged and OnPropertyChanged inside an optional transaction that is undone or
 * rolled back on failure. Creation goes through ManufactureInstance, as the constructor is
 * protected.
 */
using System;
using ValroTro.Aom;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Bravitor.AM
{
    /// <summary>
    /// AM.UrlFilterBlockedUrl
    /// </summary>
    /// <ref-aom-file-last-modified-date>Wed May 04 16:33:08 BST 2011</ref-aom-file-last-modified-date>
    [System.Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilterBlockedUrl")]
    public class UrlFilterBlockedUrl : AomObject
    {
        /// <summary>
        /// When both this assembly and SubClassName are set, ManufactureInstance builds that
        /// subclass instead. Being static, the setting affects every later creation, including the
        /// elements that UrlFilterBlockedUrlCollection manufactures.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static System.String SubClassName;
        // constructors
            
        protected  UrlFilterBlockedUrl()
        {
        }
                
        /// <summary>
        /// Takes the subclass path only when SubClassName is non-empty. The subclass must expose a
        /// static parameterless ManufactureInstance that returns a UrlFilterBlockedUrl, or creation
        /// fails.
        /// </summary>
        public static UrlFilterBlockedUrl ManufactureInstance()
        {    
            UrlFilterBlockedUrl retval = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                // instantiate an application specific subclass
                System.Type type = SubClassAssembly.GetType(SubClassName);
                retval = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as UrlFilterBlockedUrl;
            }
            else
            {
                // instantiate the code generated AomObject subclass
                retval = new UrlFilterBlockedUrl();
            }
            if (retval == null) throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterBlockedUrl");
            // Reset is applied on both paths before the instance is handed out.
            retval.Reset();
            return retval;
        }
                    
        [CategoryAttribute("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // Same text as the AomXmlClass name; it also forms the prefix of the static schema
                // keys used below.
                return "AM.UrlFilterBlockedUrl";
            }
        }

        [CategoryAttribute("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }  
      
        #region Aom Class Properties

        // attributes
            
            
        public const System.String UrlSchemaName = "Url";
        [AomXmlAttribute()]
        public System.String Url
        {
            // Returns the stored value, or else the schema default. Convert.ToString maps a stored
            // null to an empty string, so a cleared Url reads back as "".
            get 
            {     
                object _tmpval;
                if (m_attributes.TryGetValue(UrlSchemaName, out _tmpval))
                {
                    return System.Convert.ToString(_tmpval);
                }
                else
                {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.Url" , out att))
                    {
                        return System.Convert.ToString(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.UrlFilterBlockedUrl.Url' is not defined in the static schema " +
                            "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            // Records the previous value, or the schema default with _mdefault set to true, so
            // OnChanging and OnChanged handlers can tell a first assignment from a replacement.
            set 
            {
                 object _oldval;
                 bool _mdefault = false;
                 if (!m_attributes.TryGetValue(UrlSchemaName, out _oldval))
                 {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.Url" , out att))
                    {
                        _oldval = System.Convert.ToString(att.Default);
                        _mdefault = true;
                    }
                 }
                 PropertyArgs args = new PropertyArgs(this, UrlSchemaName, true, value, _oldval, _mdefault);                    
                 OnChanging(this, args);                    
                 // Stored before the transaction begins. If a handler throws afterwards, this
                 // setter only calls Undo or Rollback on the transaction manager and does not put
                 // the old value back itself.
                 m_attributes[UrlSchemaName] = value;                 
                 ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                 try
                 {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.CHANGE;
                    OnChanged(this, args);
                    OnPropertyChanged(UrlSchemaName);                           
                    if (tm != null) tm.Commit();
                 }
                 catch (System.Exception e)
                 {
                    // Business-rule violations are undone and other exceptions rolled back; either
                    // way the exception is rethrown.
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    { 
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                         if (tm != null) tm.Rollback();
                    }
                    throw e;
                 }
            }
        }

        public const System.String UseRegularExpressionSchemaName = "UseRegularExpression";
        [AomXmlAttribute()]
        public System.Boolean UseRegularExpression
        {
            get 
            {     
                object _tmpval;
                if (m_attributes.TryGetValue(UseRegularExpressionSchemaName, out _tmpval))
                {
                    // Convert.ToBoolean accepts bool values and strings such as "True" or "false";
                    // any other text throws FormatException.
                    return System.Convert.ToBoolean(_tmpval);
                }
                else
                {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.UseRegularExpression" , out att))
                    {
                        return System.Convert.ToBoolean(att.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.UrlFilterBlockedUrl.UseRegularExpression' is not defined in the static schema " +
                            "Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                    }
                }
            }
            set 
            {
                 object _oldval;
                 bool _mdefault = false;
                 // If the schema also lacks the attribute, the old value passed on is null and
                 // _mdefault stays false.
                 if (!m_attributes.TryGetValue(UseRegularExpressionSchemaName, out _oldval))
                 {
                    AomAttribute att = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.UseRegularExpression" , out att))
                    {
                        _oldval = System.Convert.ToBoolean(att.Default);
                        _mdefault = true;
                    }
                 }
                 PropertyArgs args = new PropertyArgs(this, UseRegularExpressionSchemaName, true, value, _oldval, _mdefault);                    
                 OnChanging(this, args);                    
                 m_attributes[UseRegularExpressionSchemaName] = value;                 
                 ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                 try
                 {
                    if (tm != null) tm.BeginTransaction();
                    args.Type = ValroTro.Aom.Events.Action.CHANGE;
                    OnChanged(this, args);
                    OnPropertyChanged(UseRegularExpressionSchemaName);                           
                    if (tm != null) tm.Commit();
                 }
                 catch (System.Exception e)
                 {
                    if (e is ValroTro.Aom.AomBusinessRuleViolationException)
                    { 
                        if (tm != null) tm.Undo();
                    }
                    else
                    {
                         if (tm != null) tm.Rollback();
                    }
                    throw e;
                 }
            }
        }

        /// <summary>
        /// Static copy of the schema class name, usable without an instance.
        /// </summary>
        public static System.String AomStaticSchemaClassName = "AM.UrlFilterBlockedUrl";

        #endregion Aom Class Properties

        // toString
        public override string ToString()
        {
            // Returns the inherited Xml text.
            return Xml;
        }
    } // auto generated code, do not change
}
