using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Xml;
using System.Reflection;

// Interfaces
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;

// You may add additional using statements below this line
using ValroTro.Aom.Schema.Structures;

namespace Eltator.AM
{
	/// <summary>
    /// A computer name.
    /// 
    /// This object has a static schema of 'AM.PDMComputerNameMachineFilter'
	/// </summary>
	[Serializable()]
    [AomXmlClassAttribute(FullyQualifiedName= "AM.PDMComputerNameMachineFilter")]
	public class PDMComputerNameMachineFilter : AomObject
	{
		/// <summary>
		/// @AomIgnore - do not remove unless you know what you are doing.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// @AomIgnore - do not remove unless you know what you are doing.
		/// </summary>
		public static string SubClassName;
		
		/// <summary>
		/// The constructor is protected so that instances come from ManufactureInstance, which can
		/// substitute a registered subclass and always calls Reset.
		/// </summary>
		protected PDMComputerNameMachineFilter()
		{
		}
		public static PDMComputerNameMachineFilter ManufactureInstance() 
		{
			PDMComputerNameMachineFilter theObject = null;
			// @RemoveStartOnFirstCodeGeneration
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type assemblyClass = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static parameterless ManufactureInstance. A result of
				// any other type becomes null through the "as" cast and is reported by the check
				// below.
				theObject = assemblyClass.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as PDMComputerNameMachineFilter;
			}
			else
			// @RemoveEndOnFirstCodeGeneration
			{
				theObject = new PDMComputerNameMachineFilter();
			}
			if(theObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class " + "PDMComputerNameMachineFilter");
			}
			// Both creation branches are reset before being returned.
			theObject.Reset();
			return theObject;
		}

		#region Schema definitions
		/// <summary>
		/// Returns "AM.PDMComputerNameMachineFilter" as the name of the class that defines this AomObject 
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.PDMComputerNameMachineFilter";
			}
		}
		/// <summary>
		/// Returns Eltator.AMSchema.Definition as the Schema Definition object
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		/// <summary>
		/// This name is both the attribute-map key and the collection key property name. The schema
		/// lookup adds the prefix "AM.PDMComputerNameMachineFilter.".
		/// </summary>
		public const string ComputerNameSchemaName = "ComputerName";
		#endregion
        #region Attributes
        /// <summary>
		/// Gets or sets the non-encrypted 'ComputerName' attribute for this class. 
        /// <para>Defined in this schema as...</para>
        /// <code>
        /// ComputerName	(String / Default.AomObjectName32)
        /// </code>
		/// </summary>
		[AomXmlAttribute()]
		public string ComputerName
		{
			get
			{
				// A value assigned since construction or load wins. Otherwise the schema default
				// is returned, and a missing schema entry throws instead of returning null.
				if(m_attributes.ContainsKey(ComputerNameSchemaName))
				{
                    return System.Convert.ToString(m_attributes[ComputerNameSchemaName]);
				}
				// This attribute has not been initialised since construction so just return the schema default.
				else
				{
					AomAttribute a;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out a))
					{
						return System.Convert.ToString(a.Default);
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.PDMComputerNameMachineFilter.ComputerName' is not defined in the static schema Eltator.AMSchema.Definition.Static" +
							". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				// If client code has just created this object and they are reading a "set" attribute for the first time in their object's default "Constructor" 
				// then this will be null and there is no old value. 
                object oldValue = null;
				// If this is set to true then this event came from a constructor Default being read.
				bool unSetConstructorRead = false;
				// Before the first assignment, handlers receive the schema default as the old
				// value, with the flag marking a first write over a default.
				if(!m_attributes.TryGetValue(ComputerNameSchemaName, out oldValue))
				{
					AomAttribute a;
					if(((AMSchema.Definition.Static.Attributes).TryGetValue("AM.PDMComputerNameMachineFilter.ComputerName", out a)))
					{
						oldValue = System.Convert.ToString(a.Default);
						unSetConstructorRead = true;
					}
				}
                PropertyArgs e = new PropertyArgs(this, ComputerNameSchemaName, true, value, oldValue, unSetConstructorRead);
				// The changing event runs before the store, so a throwing handler leaves the name
				// unchanged.
				OnChanging(this, e);
				// Because the collection is keyed by ComputerName, setting it directly on an
				// element already in a collection stores the new name without this code re-keying
				// the map.
				m_attributes[ComputerNameSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
                    e.Type = ValroTro.Aom.Events.Action.Set;
                    OnChanged(this, e);
					OnPropertyChanged(ComputerNameSchemaName); 
					if (tm != null)
					{
						tm.Commit();
					}				
				}
				catch (Exception eee)
				{
					if (eee is AomBusinessRuleViolationException)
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
					throw eee;
				}
			}
		}
        #endregion
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			return Xml;
		}
        #region Abstract AomObject implementation
        public static string AomStaticSchemaClassName = "AM.PDMComputerNameMachineFilter";
        #endregion
    }
}
