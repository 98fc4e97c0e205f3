using System ;
    using ValroTro.Aom ;
    using ValroTro.Aom.Events ;
    using ValroTro.Aom.Generic ;
    using System.ComponentModel ;
    using System.Reflection ;
    using ValroTro.Aom.Serialization.Attributes ;

namespace Bravitor.AM
{
    /// <summary>This class represents the generic base type for all types which implement AM.DeviceRule</summary>
    [Serializable]
    [AomXmlClass( FullyQualifiedName = "AM.DeviceRule" )]
    public class DeviceRule: Bravitor.AM.Rule        
    {
        /// <summary>This is the assembly which will be used by the capability of manufacturing a new instance of a derived class</summary>
        public static Assembly SubClassAssembly ;
        /// <summary>This is the name of the class which will be used by the capability of manufacturing a new instance of a derived class</summary>
        public static string SubClassName ;

        /// <summary>The name of the Devices element</summary>
        public const string DevicesSchemaName = "Devices";

        /// <summary>
        /// Defines the capability of preventing any other code from instantiating this 
        /// class directly by using the "new" keyword.
        /// </summary>
        protected DeviceRule()
        {
        }

        /// <summary>
        /// Manufacturing factory method allows object instances to be created based 
        /// on subclasses provided by embedding assembly.  This allows the embedding 
        /// assembly to replace instances of this class without having to modify the 
        /// code in the serialization engine.
        /// </summary>
        public static DeviceRule ManufactureInstance()
        {
            DeviceRule newInstance = null ;

            // check to see if the manufacturing assembly and class are defined.  
            // If they're null then just create a new instance in-place
            if ( SubClassAssembly != null && SubClassName != null && 
                SubClassName.Length > 0 ) 
            {
                // If the class and assembly are defined then we want to use type 
                // information to create an instance of the subclass
                Type subClass = SubClassAssembly.GetType( SubClassName ) ;

                newInstance = subClass.InvokeMember( "ManufactureInstance", 
                    BindingFlags.InvokeMethod, null, null, null) as DeviceRule;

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
                newInstance = new DeviceRule() ;
            }

            if ( newInstance == null ) 
            {
                throw new AomApplicationException( "ERROR: Failed to create an instance of class DeviceRule" );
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
                return "AM.DeviceRule";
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

        /// <summary>Gets/Sets the value of the AMDeviceRule_Devices element</summary>
        [AomXmlObject()]
        [Browsable(false)]
        public DeviceDictionary Devices 
        {
            get 
            {
                object result = null;

                if (!m_objects.TryGetValue(DevicesSchemaName, out result))
                {
                    DeviceDictionary defValue = DeviceDictionary.ManufactureInstance();
                    if (defValue != null)
                    {
                        m_objects[DevicesSchemaName] = defValue;
                        SubscribeToChildObject(DevicesSchemaName, defValue);
                    }
                    result = defValue;
                }

                return (DeviceDictionary)result;                
            }            
            set 
            {
                if (value != null)
                {
                    if (value.IsOwned)
                        throw new AomObjectAlreadyOwnedException();
                }
                object oldValue = null;
                
                bool oldIsNull = false;

                m_objects.TryGetValue(DevicesSchemaName, out oldValue);
                oldIsNull = IsObjectNull(DevicesSchemaName);

                PropertyArgs eventArgs =
                    new PropertyArgs( this, DevicesSchemaName, true, value, oldValue, oldIsNull) ;

                OnChanging( this, eventArgs ) ;

                if (oldValue != null)
                    UnsubscribeFromChildObject(DevicesSchemaName);		

                m_objects[DevicesSchemaName] = value;
                if (value == null)
                    m_objects.Remove(DevicesSchemaName);
                if (value != null)
                    SubscribeToChildObject(DevicesSchemaName, value);

                ValroTro.Aom.Transactions.Manager transaction = TransactionManager;
                try 
                {
                    if ( transaction != null ) 
                    {
                        transaction.BeginTransaction() ;
                    }

                    eventArgs.Type = ValroTro.Aom.Events.Action.Update ; 

                    OnChanged( this, eventArgs ) ;

                    OnPropertyChanged( DevicesSchemaName ) ;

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
        public static string AomStaticSchemaClassName = "AM.DeviceRule";
        #endregion
    }
    
}
