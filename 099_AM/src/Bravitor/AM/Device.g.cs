using System ;
    using ValroTro.Aom ;
    using ValroTro.Aom.Events ;
    using ValroTro.Aom.Generic ;
    using System.ComponentModel ;
    using System.Reflection ;
    using ValroTro.Aom.Serialization.Attributes ;

namespace Bravitor.AM
{
    /// <summary>This class represents the generic base type for all types which implement AM.Device</summary>
    [Serializable]
    [AomXmlClass( FullyQualifiedName = "AM.Device" )]
    public class Device: AomObject
    {
        /// <summary>This is the assembly which will be used by the capability of manufacturing a new instance of a derived class</summary>
        public static Assembly SubClassAssembly ;
        /// <summary>This is the name of the class which will be used by the capability of manufacturing a new instance of a derived class</summary>
        public static string SubClassName ;

        /// <summary>The name of the Host attribute</summary>
        public const string HostSchemaName = "Host";
        /// <summary>The name of the UseRegularExpression attribute</summary>
        public const string UseRegularExpressionSchemaName = "UseRegularExpression";
        /// <summary>The name of the IncludeSubGroups attribute</summary>
        public const string IncludeSubGroupsSchemaName = "IncludeSubGroups";
        /// <summary>The name of the MatchHostRegularExpression attribute</summary>
        public const string MatchHostRegularExpressionSchemaName = "MatchHostRegularExpression";
        /// <summary>The name of the MatchIPRegularExpression attribute</summary>
        public const string MatchIPRegularExpressionSchemaName = "MatchIPRegularExpression";
        /// <summary>The name of the HostType enum</summary>
        public const string HostTypeSchemaName = "HostType";
        /// <summary>The name of the NameType enum</summary>
        public const string NameTypeSchemaName = "NameType";

        /// <summary>
        /// Defines the capability of preventing any other code from instantiating this 
        /// class directly by using the "new" keyword.
        /// </summary>
        protected Device()
        {
        }

        /// <summary>
        /// Manufacturing factory method allows object instances to be created based 
        /// on subclasses provided by embedding assembly.  This allows the embedding 
        /// assembly to replace instances of this class without having to modify the 
        /// code in the serialization engine.
        /// </summary>
        public static Device ManufactureInstance()
        {
            Device newInstance = null ;

            // check to see if the manufacturing assembly and class are defined.  
            // If they're null then just create a new instance in-place
            if ( SubClassAssembly != null && SubClassName != null && 
                SubClassName.Length > 0 ) 
            {
                // If the class and assembly are defined then we want to use type 
                // information to create an instance of the subclass
                Type subClass = SubClassAssembly.GetType( SubClassName ) ;

                newInstance = subClass.InvokeMember( "ManufactureInstance", 
                    BindingFlags.InvokeMethod, null, null, null) as Device;

                if ( newInstance == null )
                {
                    // DEVNOTE: in debug mode, we can use an assertion here to allow the 
                    // developer to attach and debug right away, which would probably be 
                    // a good thing.  In retail code, we should probably throw an exception, 
                    // but i've chosen not to do this just to be lenient with the consumer 
                    // for now.
                }

            } else 
            {
                // If no sub-class or assembly is specified then we just create an instance 
                // of the class directly.
                newInstance = new Device() ;
            }

            if ( newInstance == null ) 
            {
                throw new AomApplicationException( "ERROR: Failed to create an instance of class Device" );
            }

            newInstance.Reset() ;

            return newInstance;
        }

        /// <summary>The full AM Schema class name for this class</summary>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.Device";
            }
        }

        /// <summary>The default aom schema definition for this class</summary>
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        /// <summary>Gets/Sets the value of the AMDevice_Host attribute</summary>
        [AomXmlAttribute()]
        public string Host 
        {
            get 
            {
                ValroTro.Aom.Schema.Structures.AomAttribute def ;
                string result = null;
                object retval = null;

                if (m_attributes.TryGetValue(HostSchemaName, out retval))
                    result = Convert.ToString(retval);
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host",  out def))
                {
                    result = Convert.ToString(def.Default);
                }
                else
                {
                    // this can only happen if there's a problem with the code generator, 
                    // or someone has manually modified this code
                    throw new ApplicationException( 
                        "ERROR: The attribute 'AM.Device.Host' is not defined in the static schema " + typeof(AMSchema).Namespace + "." + typeof(AMSchema).Name + ".Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }

                return result;
                
            }            
            set 
            {               
                object oldValue = null;
                
                bool oldIsNull = false;

                if (!m_attributes.TryGetValue(HostSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute def;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.Host", out def))
                    {
                        oldValue = Convert.ToString(def.Default);
                        oldIsNull = true;
                    }
                }

                PropertyArgs eventArgs =
                    new PropertyArgs( this, HostSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                {
                    m_attributes[HostSchemaName] = value;
                } 

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( HostSchemaName ) ;

                    if ( transaction != null ) 
                    {
                        transaction.Commit() ;
                    }
                }
                catch ( Exception ex ) 
                {
                    if ( ex is AomBusinessRuleViolationException ) 
                    {
                        if ( transaction != null ) transaction.Undo() ;
                    } else 
                    {
                        if ( transaction != null ) transaction.Rollback() ;
                    }
                    throw;
                }
            }
        }
 
        /// <summary>Gets/Sets the value of the AMDevice_UseRegularExpression attribute</summary>
        [AomXmlAttribute()]
        public bool UseRegularExpression 
        {
            get 
            {
                ValroTro.Aom.Schema.Structures.AomAttribute def ;
                bool result = false;
                object retval = null;

                if (m_attributes.TryGetValue(UseRegularExpressionSchemaName, out retval))
                    result = Convert.ToBoolean(retval);
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.UseRegularExpression",  out def))
                {
                    result = Convert.ToBoolean(def.Default);
                }
                else
                {
                    // this can only happen if there's a problem with the code generator, 
                    // or someone has manually modified this code
                    throw new ApplicationException( 
                        "ERROR: The attribute 'AM.Device.UseRegularExpression' is not defined in the static schema " + typeof(AMSchema).Namespace + "." + typeof(AMSchema).Name + ".Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }

                return result;  
            }
            set 
            {
                object oldValue = null;
                bool oldIsNull = false;

                if (!m_attributes.TryGetValue(UseRegularExpressionSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute def;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.UseRegularExpression", out def))
                    {
                        oldValue = Convert.ToBoolean(def.Default);
                        oldIsNull = true;
                    }
                }

                PropertyArgs eventArgs =
                    new PropertyArgs( this, UseRegularExpressionSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                {
                    m_attributes[UseRegularExpressionSchemaName] = value;
                } 

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( UseRegularExpressionSchemaName ) ;

                    if ( transaction != null ) 
                    {
                        transaction.Commit() ;
                    }
                }
                catch ( Exception ex ) 
                {
                    if ( ex is AomBusinessRuleViolationException ) 
                    {
                        if ( transaction != null ) transaction.Undo() ;
                    } else 
                    {
                        if ( transaction != null ) transaction.Rollback() ;
                    }
                    throw;
                }
            }
        }
 
        /// <summary>Gets/Sets the value of the AMDevice_IncludeSubGroups attribute</summary>
        [AomXmlAttribute()]
        public bool IncludeSubGroups 
        {
            get 
            {
                ValroTro.Aom.Schema.Structures.AomAttribute def ;
                bool result = false;
                object retval = null;

                if (m_attributes.TryGetValue(IncludeSubGroupsSchemaName, out retval))
                    result = Convert.ToBoolean(retval);
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.IncludeSubGroups",  out def))
                {
                    result = Convert.ToBoolean(def.Default);
                }
                else
                {
                    // this can only happen if there's a problem with the code generator, 
                    // or someone has manually modified this code
                    throw new ApplicationException( 
                        "ERROR: The attribute 'AM.Device.IncludeSubGroups' is not defined in the static schema " + typeof(AMSchema).Namespace + "." + typeof(AMSchema).Name + ".Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }

                return result;  
            }
            set 
            {
                object oldValue = null;
                bool oldIsNull = false;

                if (!m_attributes.TryGetValue(IncludeSubGroupsSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute def;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.IncludeSubGroups", out def))
                    {
                        oldValue = Convert.ToBoolean(def.Default);
                        oldIsNull = true;
                    }
                }

                PropertyArgs eventArgs =
                    new PropertyArgs( this, IncludeSubGroupsSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                {
                    m_attributes[IncludeSubGroupsSchemaName] = value;
                } 

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( IncludeSubGroupsSchemaName ) ;

                    if ( transaction != null ) 
                    {
                        transaction.Commit() ;
                    }
                }
                catch ( Exception ex ) 
                {
                    if ( ex is AomBusinessRuleViolationException ) 
                    {
                        if ( transaction != null ) transaction.Undo() ;
                    } else 
                    {
                        if ( transaction != null ) transaction.Rollback() ;
                    }
                    throw;
                }
            }
        }
 
        /// <summary>Gets/Sets the value of the AMDevice_MatchHostRegularExpression attribute</summary>
        [AomXmlAttribute()]
        public bool MatchHostRegularExpression 
        {
            get 
            {
                ValroTro.Aom.Schema.Structures.AomAttribute def ;
                bool result = false;
                object retval = null;

                if (m_attributes.TryGetValue(MatchHostRegularExpressionSchemaName, out retval))
                    result = Convert.ToBoolean(retval);
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchHostRegularExpression",  out def))
                {
                    result = Convert.ToBoolean(def.Default);
                }
                else
                {
                    // this can only happen if there's a problem with the code generator, 
                    // or someone has manually modified this code
                    throw new ApplicationException( 
                        "ERROR: The attribute 'AM.Device.MatchHostRegularExpression' is not defined in the static schema " + typeof(AMSchema).Namespace + "." + typeof(AMSchema).Name + ".Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }

                return result;  
            }
            set 
            {
                object oldValue = null;
                bool oldIsNull = false;

                if (!m_attributes.TryGetValue(MatchHostRegularExpressionSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute def;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchHostRegularExpression", out def))
                    {
                        oldValue = Convert.ToBoolean(def.Default);
                        oldIsNull = true;
                    }
                }

                PropertyArgs eventArgs =
                    new PropertyArgs( this, MatchHostRegularExpressionSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                {
                    m_attributes[MatchHostRegularExpressionSchemaName] = value;
                } 

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( MatchHostRegularExpressionSchemaName ) ;

                    if ( transaction != null ) 
                    {
                        transaction.Commit() ;
                    }
                }
                catch ( Exception ex ) 
                {
                    if ( ex is AomBusinessRuleViolationException ) 
                    {
                        if ( transaction != null ) transaction.Undo() ;
                    } else 
                    {
                        if ( transaction != null ) transaction.Rollback() ;
                    }
                    throw;
                }
            }
        }
 
        /// <summary>Gets/Sets the value of the AMDevice_MatchIPRegularExpression attribute</summary>
        [AomXmlAttribute()]
        public bool MatchIPRegularExpression 
        {
            get 
            {
                ValroTro.Aom.Schema.Structures.AomAttribute def ;
                bool result = false;
                object retval = null;

                if (m_attributes.TryGetValue(MatchIPRegularExpressionSchemaName, out retval))
                    result = Convert.ToBoolean(retval);
                else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchIPRegularExpression",  out def))
                {
                    result = Convert.ToBoolean(def.Default);
                }
                else
                {
                    // this can only happen if there's a problem with the code generator, 
                    // or someone has manually modified this code
                    throw new ApplicationException( 
                        "ERROR: The attribute 'AM.Device.MatchIPRegularExpression' is not defined in the static schema " + typeof(AMSchema).Namespace + "." + typeof(AMSchema).Name + ".Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }

                return result;  
            }
            set 
            {
                object oldValue = null;
                bool oldIsNull = false;

                if (!m_attributes.TryGetValue(MatchIPRegularExpressionSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomAttribute def;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Device.MatchIPRegularExpression", out def))
                    {
                        oldValue = Convert.ToBoolean(def.Default);
                        oldIsNull = true;
                    }
                }

                PropertyArgs eventArgs =
                    new PropertyArgs( this, MatchIPRegularExpressionSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                {
                    m_attributes[MatchIPRegularExpressionSchemaName] = value;
                } 

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( MatchIPRegularExpressionSchemaName ) ;

                    if ( transaction != null ) 
                    {
                        transaction.Commit() ;
                    }
                }
                catch ( Exception ex ) 
                {
                    if ( ex is AomBusinessRuleViolationException ) 
                    {
                        if ( transaction != null ) transaction.Undo() ;
                    } else 
                    {
                        if ( transaction != null ) transaction.Rollback() ;
                    }
                    throw;
                }
            }
        }
 
        /// <summary>Gets/Sets the value of the AMDevice_HostType enum</summary>
        [AomXmlEnum(Type= "Integer" )]
        public DeviceType HostType 
        {
            get 
            {
                ValroTro.Aom.Schema.Structures.AomEnum def ;
                DeviceType result;
                object retval = null;

                if (m_enums.TryGetValue(HostTypeSchemaName, out retval))
                    result = (DeviceType)Enum.Parse(typeof(DeviceType), retval.ToString());
                
                else if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType",  out def))
                {
                    result = (DeviceType)Enum.Parse(typeof(DeviceType), def.Value.ToString());
                }
                else
                {
                    // this can only happen if there's a problem with the code generator, 
                    // or someone has manually modified this code
                    throw new ApplicationException( 
                        "ERROR: The enum 'AM.Device.HostType' is not defined in the static schema " + typeof(AMSchema).Namespace + "." + typeof(AMSchema).Name + ".Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
                return result;
            }
            set 
            {
                if ( !DeviceTypeHelpers.IsValid( value ) )
                {
                    throw new ArgumentOutOfRangeException( "value" , 
                        "The 'value' parameter is invalid. It must be one of the following: " +  DeviceTypeHelpers.AllowedValues ) ; 
                }

                object oldValue = null ;
                bool oldIsNull = false;

                if (!m_enums.TryGetValue(HostTypeSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomEnum def;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.HostType",  out def))
                    {
                        oldIsNull = true;
                        oldValue = (DeviceType)Enum.Parse(typeof(DeviceType), def.Value.ToString());
                    }
                }

                PropertyArgs eventArgs =
                    new PropertyArgs( this, HostTypeSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                {
                    m_enums[HostTypeSchemaName] = value;
                } 

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( HostTypeSchemaName ) ;

                    if ( transaction != null ) 
                    {
                        transaction.Commit() ;
                    }
                }
                catch ( Exception ex ) 
                {
                    if ( ex is AomBusinessRuleViolationException ) 
                    {
                        if ( transaction != null ) transaction.Undo() ;
                    } else 
                    {
                        if ( transaction != null ) transaction.Rollback() ;
                    }
                    throw;
                }
            }
        }
 
        /// <summary>Gets/Sets the value of the AMDevice_NameType enum</summary>
        [AomXmlEnum(Type= "Integer" )]
        public HostNameType NameType 
        {
            get 
            {
                ValroTro.Aom.Schema.Structures.AomEnum def ;
                HostNameType result;
                object retval = null;

                if (m_enums.TryGetValue(NameTypeSchemaName, out retval))
                    result = (HostNameType)Enum.Parse(typeof(HostNameType), retval.ToString());
                
                else if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType",  out def))
                {
                    result = (HostNameType)Enum.Parse(typeof(HostNameType), def.Value.ToString());
                }
                else
                {
                    // this can only happen if there's a problem with the code generator, 
                    // or someone has manually modified this code
                    throw new ApplicationException( 
                        "ERROR: The enum 'AM.Device.NameType' is not defined in the static schema " + typeof(AMSchema).Namespace + "." + typeof(AMSchema).Name + ".Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
                return result;
            }
            set 
            {
                if ( !HostNameTypeHelpers.IsValid( value ) )
                {
                    throw new ArgumentOutOfRangeException( "value" , 
                        "The 'value' parameter is invalid. It must be one of the following: " +  HostNameTypeHelpers.AllowedValues ) ; 
                }

                object oldValue = null ;
                bool oldIsNull = false;

                if (!m_enums.TryGetValue(NameTypeSchemaName, out oldValue))
                {
                    ValroTro.Aom.Schema.Structures.AomEnum def;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.Device.NameType",  out def))
                    {
                        oldIsNull = true;
                        oldValue = (HostNameType)Enum.Parse(typeof(HostNameType), def.Value.ToString());
                    }
                }

                PropertyArgs eventArgs =
                    new PropertyArgs( this, NameTypeSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                {
                    m_enums[NameTypeSchemaName] = value;
                } 

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( NameTypeSchemaName ) ;

                    if ( transaction != null ) 
                    {
                        transaction.Commit() ;
                    }
                }
                catch ( Exception ex ) 
                {
                    if ( ex is AomBusinessRuleViolationException ) 
                    {
                        if ( transaction != null ) transaction.Undo() ;
                    } else 
                    {
                        if ( transaction != null ) transaction.Rollback() ;
                    }
                    throw;
                }
            }
        }

        /// <summary>The Xml schema definition for the entire class</summary>
        public override string ToString() 
        {
            return Xml ;
        }
        
        #region Schema Parameters
        /// <summary>Contains the name of the class as defined in the schema, which will also be used in its serialized representation</summary>
        public static string AomStaticSchemaClassName = "AM.Device";
        #endregion
    }
    
}
