namespace AM // Automatically generated class - do not edit
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;
    using System.Reflection;
    using Common.Auditing;

    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Serialization;
    using ValroTro.Aom.Transactions;

    using ValroTro.Aom.Serialization.Attributes;

    /// <summary>
    /// Class  to implement an Applications Manager class.
    /// 
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.ProcessTerminationControl")]
    public class ProcessTerminationControl : SystemControl
    {
        /// <summary>
        /// Value to hold the assembly that we should load in ManufactureInstance to create
        /// instances of a user supplied sub-class. Normally this will be null.
        ///</summary>
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// Schema class name of this class.
        /// </summary>
        public static string AomStaticSchemaClassName = "AM.ProcessTerminationControl";

        /// <summary>
        /// Client supplied sub-classname.
        ///</summary>
        public static string SubClassName = null;


        #region Constants declaration.
        /// <summary>
        /// Name of the Process
        /// </summary>
        public const String ProcessSchemaName = "Process";
        #endregion



        /// <summary>
        /// Class Constructor.
        /// </summary>
        protected ProcessTerminationControl()
            : base()
        {
        }
/// <summary>
/// Instantiate an instance of this class - either using the
/// class itself, or a sub-class if one has been specified using
/// SubClassAssembly and SubClassName.
/// </summary>
/// <returns>Class instance</returns>
		 public static ProcessTerminationControl ManufactureInstance()
		 {

		         ProcessTerminationControl ret = null;

  				 if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
		         {
                     Type type = SubClassAssembly.GetType(SubClassName);
                     ret = type.InvokeMember("ManufactureInstance",
                         BindingFlags.InvokeMethod,
                         null,
                         null,
                         null) as ProcessTerminationControl;
				 }
		         else {
ret = new ProcessTerminationControl()
;
				}

      		    if (ret == null)
                  throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessTerminationControl");
        		ret.Reset();

				
        		return ret;
		     }

        #region Properties - Requested by AomObjectBase and overrideen
        /////////


        /// <summary>
        /// Read-only property to get the class Name.
        /// </summary>
        /// <returns>Class Name</returns>
        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.ProcessTerminationControl"; } }


        /// <summary>
        /// Class Schema Definition is used to access information about the schema
        ///  element, properties and relationships that are contained in the Aom
        ///  schema.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition { get { return AMSchema.Definition; } }


        #endregion


/// <summary>
/// A single rule item.
/// </summary>
    [AomXmlObject]
    [Browsable(false)]
        public RuleItem Process
        {
           [DebuggerStepThrough]
            get
            {
                object obj_temp;
				if (this.m_objects.TryGetValue(ProcessSchemaName, out obj_temp))
				 	return (RuleItem)(obj_temp); 
				RuleItem obj_ret_val = RuleItem.ManufactureInstance();
                if (obj_ret_val != null)
                {
				    this.m_objects[ProcessSchemaName] = obj_ret_val;
                    this.SubscribeToChildObject(ProcessSchemaName, obj_ret_val);
				}
				return obj_ret_val;            
				}
            [DebuggerStepThrough]
            set
            {
                if ((value!= null) && (value.IsOwned))
                    throw new AomObjectAlreadyOwnedException();
				object old_value;
				bool old_value_is_null = false;
				this.m_objects.TryGetValue(ProcessSchemaName, out old_value);
				old_value_is_null = IsObjectNull(ProcessSchemaName);
				PropertyArgs evt = new PropertyArgs(this, ProcessSchemaName,true, value, old_value, old_value_is_null);
				OnChanging(this, evt);
				if (old_value != null)
					this.UnsubscribeFromChildObject(ProcessSchemaName);
                this.m_objects[ProcessSchemaName] = value;
				if (value == null)
				    this.m_objects.Remove(ProcessSchemaName);
                if (value != null)
                	this.SubscribeToChildObject(ProcessSchemaName, value);
                Manager mgr = this.TransactionManager;
                try
                {
                    if (mgr != null)
                        mgr.BeginTransaction();
                    evt.Type = ValroTro.Aom.Events.Action.Setting;
					OnChanged(this, evt);
                    this.OnPropertyChanged(ProcessSchemaName);
                    if (mgr != null)
                        mgr.Commit();
                }
                catch (Exception e)
                {
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (mgr != null)
                            mgr.Undo();
                    }
                    else
                    {
                        if (mgr != null)
                            mgr.Rollback();
                    }
                    throw e;
                }
            }
        }




        #region Utility Methods

        /// <summary>
        /// Method to provide an overload for to string.
        /// </summary>
        /// <returns>The XML of this object.</returns>
        public override String ToString()
        {
            return this.Xml;
        }

        #endregion


    } // class ProcessTerminationControl extends SystemControl
} // "AM"
