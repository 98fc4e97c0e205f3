/*
 * Holds one blocked URL entry as a schema-backed object with two attributes: the URL text and a
 * flag that tells whether that text is a regular expression. Values live in the inherited
 * m_attributes map. Until assigned, reads fall back to defaults declared under
 * 'AM.UrlFilterBlockedUrl.' in AMSchema.Definition.Static. Each setter captures the old value,
 * raises OnChanging, stores the new value, then raises OnChanged and OnPropertyChanged inside a
 * TransactionManager transaction when one is available, undoing or rolling back on failure before
 * rethrowing. UrlFilterBlockedUrlCollection keys its entries by Url and writes that property
 * through SetKeyProperty.
 */
using System;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;

namespace Brisafen.AM
{
//////////////////////////////////////////////////////////////////////////////
	
	/// <summary>
	///   Class class definition for 'AM.UrlFilterBlockedUrl'
    /// </summary>
	[Serializable]
    [AomXmlClass(FullyQualifiedName="AM.UrlFilterBlockedUrl")]
	public class UrlFilterBlockedUrl : AomObject
	{
        #region Aom Properties and Methods

        /// <summary>
        /// Set this together with SubClassName to make ManufactureInstance build a subclass. Both
        /// fields are static and affect every later call.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;
        public static string AomStaticSchemaClassName = "AM.UrlFilterBlockedUrl";

        /// <summary>
        /// These short names key m_attributes and name the property in PropertyArgs. Schema lookups
        /// prefix them with 'AM.UrlFilterBlockedUrl.'.
        /// </summary>
        public const string UrlSchemaName = "Url";
        public const string UseRegularExpressionSchemaName = "UseRegularExpression";

        /// <summary>
        /// Constructor
        /// </summary>
        protected UrlFilterBlockedUrl () : base()
        {
        }
 
        /// <summary>
        /// Uses the named subclass's static ManufactureInstance, called by reflection with no
        /// arguments, when an assembly and a non-empty name are set; otherwise it uses the
        /// protected constructor. A result that does not cast to UrlFilterBlockedUrl becomes null
        /// and raises AomApplicationException.
        /// </summary>
        public static UrlFilterBlockedUrl ManufactureInstance ()
        {
            UrlFilterBlockedUrl instance = null;
            if (UrlFilterBlockedUrl.SubClassAssembly != null && UrlFilterBlockedUrl.SubClassName != null && UrlFilterBlockedUrl.SubClassName.Length > 0)
            {
                Type type = UrlFilterBlockedUrl.SubClassAssembly.GetType(UrlFilterBlockedUrl.SubClassName);
                instance = type.InvokeMember("ManufactureInstance",
				                             BindingFlags.InvokeMethod,
                                             null,
                                             null,
                                             null) as UrlFilterBlockedUrl;
                if (instance == null)
                {
                    // To allow debugging - however ideally you shouldn't get here as the method should not be defined in
                    // the subclass - i.e. you can delete the definition of the method in the subclass and and above line 
                    // should still work.
                }
            }
            else
            {
                instance = new UrlFilterBlockedUrl();
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterBlockedUrl");
            }
            
            // Reset is applied on both creation paths before the instance is handed out.
            instance.Reset();

            return instance;
        }

        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string  AomSchemaClassName
        {
            get { return ("AM.UrlFilterBlockedUrl"); }
        }
 
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get { return (AMSchema.Definition); }
        } 
 
        #endregion

        #region Attributes

        #region Attribute Url

        [AomXmlAttribute()]
        public string Url
        {
            // Reads the stored value, then the static schema default, then throws
            // ApplicationException. A stored null comes back as "", because Convert.ToString maps
            // a null object to an empty string.
            get
            {
                object returnobject = null;
                if (m_attributes.TryGetValue(UrlFilterBlockedUrl.UrlSchemaName, out returnobject))
                {
					//The attribute value is in the generic attribute map
                    return (System.Convert.ToString(returnobject));
                }

                // The attribute value has not been modified so we can return the default value
                AomAttribute attribute = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.Url", out attribute))
                {
                    return (System.Convert.ToString(attribute.Default));
                }

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterBlockedUrl.Url' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            } 
            // Assigning null keeps a null entry in m_attributes, so reads return "" from then on
            // instead of the schema default.
            set
            {
                object currentvalue = null;
                bool isdefault = false;

                // The attribute hasn't yet been modified check for the default value
                if (!m_attributes.TryGetValue(UrlFilterBlockedUrl.UrlSchemaName, out currentvalue))
                {
                    AomAttribute attribute = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.Url", out attribute))
                    {
                        currentvalue = System.Convert.ToString(attribute.Default);
                        isdefault = true;
                    }
                }

                // PropertyArgs carries the new value, the previous stored or default value and
                // whether that previous value was the default. It is built before OnChanging so
                // handlers can compare the two.
                PropertyArgs args = new PropertyArgs (this, UrlFilterBlockedUrl.UrlSchemaName, true, value, currentvalue, isdefault);
                OnChanging (this, args);
 
				// Set the current value of the attribute
                m_attributes[UrlFilterBlockedUrl.UrlSchemaName] = value;

                Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Modify;
                    OnChanged (this, args);
                    OnPropertyChanged("Url");
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    // Business rule violations are reverted with Undo and other failures with
                    // Rollback; the exception is then rethrown unchanged.
                    if (e is AomBusinessRuleViolationException)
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
                    throw (e);
                }
            }
        }

        #endregion
 
        #region Attribute UseRegularExpression

        [AomXmlAttribute()]
        public bool UseRegularExpression
        {
            // Uses the same lookup order as Url. Convert.ToBoolean accepts a bool or text such as
            // "true", and other text throws FormatException.
            get
            {
                object returnobject = null;
                if (m_attributes.TryGetValue(UrlFilterBlockedUrl.UseRegularExpressionSchemaName, out returnobject))
                {
					//The attribute value is in the generic attribute map
                    return (System.Convert.ToBoolean(returnobject));
                }

                // The attribute value has not been modified so we can return the default value
                AomAttribute attribute = null;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.UseRegularExpression", out attribute))
                {
                    return (System.Convert.ToBoolean(attribute.Default));
                }

                throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterBlockedUrl.UseRegularExpression' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            } 
            // Follows the Url setter's sequence exactly, reporting changes under the
            // UseRegularExpression name.
            set
            {
                object currentvalue = null;
                bool isdefault = false;

                // The attribute hasn't yet been modified check for the default value
                if (!m_attributes.TryGetValue(UrlFilterBlockedUrl.UseRegularExpressionSchemaName, out currentvalue))
                {
                    AomAttribute attribute = null;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterBlockedUrl.UseRegularExpression", out attribute))
                    {
                        currentvalue = System.Convert.ToBoolean(attribute.Default);
                        isdefault = true;
                    }
                }

                PropertyArgs args = new PropertyArgs (this, UrlFilterBlockedUrl.UseRegularExpressionSchemaName, true, value, currentvalue, isdefault);
                OnChanging (this, args);
 
				// Set the current value of the attribute
                m_attributes[UrlFilterBlockedUrl.UseRegularExpressionSchemaName] = value;

                Manager manager = TransactionManager;

                try
                {
                    if (manager != null)
                    {
                        manager.BeginTransaction();
                    }
                    args.Type = Action.Modify;
                    OnChanged (this, args);
                    OnPropertyChanged("UseRegularExpression");
                    if (manager != null)
                    {
                        manager.Commit();
                    }
                }
                catch(Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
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
                    throw (e);
                }
            }
        }

        #endregion
 
        #endregion

        #region Objects

        #endregion

        #region Overridden Base Methods

        /// <summary>
        /// Returns the serialized Xml rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return (this.Xml);
        }

        #endregion

        #region Links

		#endregion
	}
 
//////////////////////////////////////////////////////////////////////////////
}
