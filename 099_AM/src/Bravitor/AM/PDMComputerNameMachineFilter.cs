/*
 * Represents one machine filter whose single setting, ComputerName, is a string kept in the
 * inherited m_attributes map. When nothing is stored, the value defaults from
 * AMSchema.Definition.Static under AM.PDMComputerNameMachineFilter.ComputerName. Reads and writes
 * follow the same order as the other schema-backed classes: stored value, then schema default,
 * then exception; and OnChanging, store, then notifications inside an optional transaction.
 * Instances come from ManufactureInstance. PDMComputerNameMachineFilterCollection keys its entries
 * on ComputerName, and its SetKeyProperty runs this class's setter.
 */
namespace Bravitor.AM
{
    using ValroTro.Aom;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Serialization.Attributes;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Transactions;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using Action = ValroTro.Aom.Events.Action;
    
    
    
    [System.Serializable()]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName="AM.PDMComputerNameMachineFilter")]
    public class PDMComputerNameMachineFilter : AomObject
    {
        
        /// <summary>
        /// Subclass selection works as in the other factories: when both static fields are set and
        /// the name is non-empty, creation goes through reflection; otherwise the class is
        /// constructed directly. Being static, the setting applies process-wide.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        
        public static System.String SubClassName;
        
        public const System.String ComputerNameSchemaName = "ComputerName";
        
        protected PDMComputerNameMachineFilter()
        {
        }
        
        /// <summary>
        /// Returns a Reset instance. It throws AomApplicationException when the subclass factory
        /// returns null or an object that cannot be cast to PDMComputerNameMachineFilter.
        /// </summary>
        public static PDMComputerNameMachineFilter ManufactureInstance()
        {
            PDMComputerNameMachineFilter obj = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type tp = SubClassAssembly.GetType(SubClassName);
                // Invokes the subclass's static, parameterless ManufactureInstance; the as cast
                // turns an incompatible result into null for the check below.
                obj = tp.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as PDMComputerNameMachineFilter;
                if (obj == null)
                {
                    // This code deliberately left empty!
                }
            }
            else
            {
                obj = new PDMComputerNameMachineFilter();
            }

            if (obj == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class PDMComputerNameMachineFilter");
            }
            
            obj.Reset();

            return obj;
        }
         
        [Category("Aom Schema Definition")]
        public override System.String AomSchemaClassName
        {
            get
            {
                return "AM.PDMComputerNameMachineFilter";
            }
        }

        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

        public static System.String AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilter";
        
      
        /// <summary>
        /// The getter returns the stored value through Convert.ToString, else the schema default,
        /// else throws ApplicationException. Because the collection reads keys through
        /// GetKeyProperty, this is also the value the map is keyed on.
        /// </summary>
        [AomXmlAttributeAttribute()]
        public System.String ComputerName
        {
            get
            {
                object value;
                if (m_attributes.TryGetValue(ComputerNameSchemaName, out value))
                {
                    return System.Convert.ToString(value);
                }

                AomAttribute attr;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out attr))
                {
                    return System.Convert.ToString(attr.Default);
                }
                
                throw new System.ApplicationException("ERROR: The attribute 'AM.PDMComputerNameMachineFilter.ComputerName' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
            }
            // The new value is not compared with the old one, so each assignment raises
            // OnChanging, OnChanged and OnPropertyChanged. The collection's SetKeyProperty assigns
            // through here, so a key set by the map goes through the same events and transaction.
            set
            {
                object oldValue;
                
                Boolean isDefault = false;
                // When no value is stored yet, the schema default becomes the reported old value
                // and isDefault is set to true; when the schema also lacks the key, oldValue is
                // null.
                if (!m_attributes.TryGetValue(ComputerNameSchemaName, out oldValue))
                {
                    AomAttribute attr;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out attr))
                    {
                        oldValue = System.Convert.ToString(attr.Default);
                        isDefault = true;
                    }
                }
                
                PropertyArgs args = new PropertyArgs(this, ComputerNameSchemaName, true, value, oldValue, isDefault);
                OnChanging(this, args);
                
                // This entry is written before the transaction starts. On failure the catch block
                // calls Undo or Rollback but does not remove the entry itself.
                m_attributes[ComputerNameSchemaName] = value;
                
                Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }

                    args.Type = Action.Modified;
                    OnChanged(this, args);
                    OnPropertyChanged(ComputerNameSchemaName);
                    
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception e)
                {
                    // AomBusinessRuleViolationException leads to Undo and anything else to
                    // Rollback, both only when a TransactionManager exists; the exception is
                    // rethrown either way.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    { 
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    throw e;
                }
            }
        }
        
      
        /// <summary>
        /// Returns the inherited Xml text, as the other schema classes do.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
