/*
 * UserRule is a Rule with two string attributes, DisplayName and SID, stored in the inherited
 * m_attributes map under the schema-name constants. A getter returns the stored value, or else the
 * default from AMSchema.Definition.Static under "AM.UserRule.<name>", and throws if the schema has
 * no such attribute. A setter records the old value, or the schema default with oldValueIsNull
 * set, raises OnChanging, stores the new value and then raises OnChanged and OnPropertyChanged
 * inside a transaction when a TransactionManager exists. Creation goes through
 * ManufactureInstance, which works as in URMRules and calls Reset before returning.
 */
namespace Brisafen.AM
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using Action = ValroTro.Aom.Events.Action;


    /// <summary>
    /// Values live in the base class's m_attributes map rather than in fields, keyed by
    /// DisplayNameSchemaName and SIDSchemaName.
    /// </summary>
    [Serializable]
    [AomXmlClass( FullyQualifiedName = "AM.UserRule" )]
    public class UserRule : Rule
    {
        /// <summary>
        /// Location of a user defined related class.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
		
        /// <summary>
        /// Full name of a user defined sub class.
        /// </summary>
        public static string SubClassName;

        /// <summary>
        /// Schema name for the DisplayName attribute.
        /// </summary>
        public const string DisplayNameSchemaName = "DisplayName";

        /// <summary>
        /// Schema name for the SID attribute.
        /// </summary>
        public const string SIDSchemaName = "SID";

			
        /// <summary>
        /// <para> Optional constructor </para>
        /// </summary>
        protected UserRule() {}


        /// <summary>
        /// <para> Creates a new instance of <see cref="UserRule"/> </para>
        /// </summary>
        /// <returns><see cref="UserRule"/> the new instance</returns>
        public static UserRule ManufactureInstance()
        {
            // Stays null only if the subclass path yields nothing of type UserRule.
            UserRule instance = null;

            // The subclass path is taken only when both static fields are set and SubClassName is
            // non-empty.
            if (   (SubClassAssembly != null)
                && (SubClassName     != null)
                && (SubClassName.Length > 0))
            {
                System.Type lType = SubClassAssembly.GetType( SubClassName );
                // Calls a static ManufactureInstance on the named type; the "as" cast gives null
                // for any result that is not a UserRule.
                instance = lType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as UserRule;
            }
            else
            {
                // The protected constructor is reachable here and from subclasses only.
                instance = new UserRule();
            }

            // Turns both a null result and a wrong-typed result into an AomApplicationException.
            if (instance == null)
            {
                throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class UserRule");
            }

            // Reset runs on every instance handed out, whichever path built it.
            instance.Reset();

            return instance;
        }


	    /// <summary>
	    /// <para> Static string to reference the class.  </para>
        /// <para> This value is required by the generic AOM, it reduces reflection when the class name is required. </para>
	    /// </summary>
        public static string AomStaticSchemaClassName = "AM.UserRule";
        /// <summary>
        /// <para> Instance based string to reference the class.  </para>
        /// <para> This value is required by the generic AOM, it reduces reflection when the class name is required. </para>
        /// </summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                // Matches AomStaticSchemaClassName, so the instance and static names agree.
                return "AM.UserRule";
            }
        }

        /// <summary>
        /// <para> Instance based string to reference the schema definition for the class.  </para>
        /// <para> This value is required by the generic AOM, it reduces reflection when the class definition is required. </para>
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            get
            {                
                // Shares the single AMSchema definition with the other classes in this namespace.
                return Brisafen.AMSchema.Definition;
            }
        }   

    
        /// <summary>
        /// <para> DisplayName </para>
        /// </summary>
        [AomXmlAttribute]
        public String DisplayName
        {
            get
            {
                object tmpValue;
                
                // Whatever is stored is passed through Convert.ToString; a stored null comes back
                // as an empty string, not as the schema default.
                if (m_attributes.TryGetValue(     DisplayNameSchemaName,
                                                out tmpValue ))
                {
                    return Convert.ToString(tmpValue);
                }
                else
                {
                    AomAttribute tmpAttributeDef;
                    
                    // The schema default is returned without being written into m_attributes, so
                    // the attribute stays unset until a setter runs.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue(  "AM.UserRule.DisplayName",
                                                                            out tmpAttributeDef) == true)
                    {
                        return Convert.ToString(tmpAttributeDef.Default);
                    }
                    else
                    {
                        // Reached only when neither a stored value nor a schema entry exists for
                        // DisplayName.
                        throw new System.ApplicationException("ERROR: The attribute 'AM.UserRule.DisplayName' is not " +
                            "defined in the static schema Brisafen.AMSchema.Definition.Static. " +
                            "This can only happen if there is a problem with the code generator or you " +
                            "have manually modified the code. ");
                    }
                }
            }
            set
            {
                object oldValue = null;
                bool oldValueIsNull = false;

                // If nothing is stored yet, the schema default stands in as the old value and
                // oldValueIsNull is set to true; a stored value, even null, leaves the flag false.
                if (m_attributes.TryGetValue(   DisplayNameSchemaName, out oldValue ) == false)
                {
                    AomAttribute tmpAttributeDef;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue(  "AM.UserRule.DisplayName", out tmpAttributeDef ))
                    {
                        oldValue = Convert.ToString(tmpAttributeDef.Default);
                        oldValueIsNull = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(  this,
                                                    DisplayNameSchemaName, 
                                                    true, 
                                                    value, oldValue,
                                                    oldValueIsNull );
                // OnChanging runs before the map is written, so a throwing handler leaves
                // DisplayName unchanged.
                OnChanging( this, e );

                // Null is stored as an entry rather than removed; for example, after DisplayName =
                // null the getter returns "" instead of the schema default.
                m_attributes[DisplayNameSchemaName] = value;

                // With no TransactionManager the value stays stored and the events fire without
                // begin or commit.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    // The reused arguments are marked as a Modify action only after the value is
                    // stored.
                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    OnPropertyChanged(  "DisplayName" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A business-rule violation leads to Undo, anything else to Rollback, and the
                    // exception is then rethrown.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }
                    }

                    throw ex;
                }

            }
        }

        /// <summary>
        /// <para> SID </para>
        /// </summary>
        [AomXmlAttribute]
        public String SID
        {
            get
            {
                object tmpValue;
                
                // SID is read the same way: stored value first, then the schema default
                // "AM.UserRule.SID".
                if (m_attributes.TryGetValue(     SIDSchemaName,
                                                out tmpValue ))
                {
                    return Convert.ToString(tmpValue);
                }
                else
                {
                    AomAttribute tmpAttributeDef;
                    
                    // The default is looked up on each read while SID is unset, and is never
                    // cached.
                    if (AMSchema.Definition.Static.Attributes.TryGetValue(  "AM.UserRule.SID",
                                                                            out tmpAttributeDef) == true)
                    {
                        return Convert.ToString(tmpAttributeDef.Default);
                    }
                    else
                    {
                        throw new System.ApplicationException("ERROR: The attribute 'AM.UserRule.SID' is not " +
                            "defined in the static schema Brisafen.AMSchema.Definition.Static. " +
                            "This can only happen if there is a problem with the code generator or you " +
                            "have manually modified the code. ");
                    }
                }
            }
            set
            {
                object oldValue = null;
                bool oldValueIsNull = false;

                // For a SID never set before, OnChanging receives the schema default as the old
                // value with oldValueIsNull set to true.
                if (m_attributes.TryGetValue(   SIDSchemaName, out oldValue ) == false)
                {
                    AomAttribute tmpAttributeDef;

                    if (AMSchema.Definition.Static.Attributes.TryGetValue(  "AM.UserRule.SID", out tmpAttributeDef ))
                    {
                        oldValue = Convert.ToString(tmpAttributeDef.Default);
                        oldValueIsNull = true;
                    }
                }

                PropertyArgs e = new PropertyArgs(  this,
                                                    SIDSchemaName, 
                                                    true, 
                                                    value, oldValue,
                                                    oldValueIsNull );
                OnChanging( this, e );

                // After this line the key exists, so later reads no longer fall back to the schema
                // default even if the value is null.
                m_attributes[SIDSchemaName] = value;

                // The transaction wraps only the notifications; the new SID is already stored.
                Manager t = TransactionManager;

                try
                {
                    if (t != null)
                    {
                        t.BeginTransaction();
                    }

                    e.Type = Action.Modify;

                    OnChanged(this, e);

                    // Raised after OnChanged and before the commit.
                    OnPropertyChanged(  "SID" );


                    if (t != null)
                    {
                        t.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // The exception type picks Undo or Rollback before it is rethrown.
                    if (ex is ValroTro.Aom.AomBusinessRuleViolationException)
                    {
                        if (t != null)
                        {
                            t.Undo();
                        }
                    }
                    else
                    {
                        if (t != null)
                        {
                            t.Rollback();
                        }
                    }

                    throw ex;
                }

            }
        }


        /// <summary>
        /// <para> Returns the Aom Xml </para>
        /// </summary>
        public override string ToString()
	    {
		    // String conversion of a UserRule yields its inherited Xml form.
		    return Xml;
	    }

    }
}
