using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Packaging;
using Common.Deployment.Schema;

namespace Common.Deployment 
{
	#region Unit class

	/// <summary>
	/// An AOM class describing a single deployment unit by its name, hash and file.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "Common.Deployment.Unit")]
	public class Unit : AomObject
	{
		/// <summary>
		/// Specifies an Assembly to load the subclass from.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// Specifies the full name of the subclass to load from the SubClassAssembly.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// The schema attribute name of the Name attribute
		/// </summary> 
		public const string NameSchemaName = "Name";

		/// <summary>
		/// The schema attribute name of the Hash attribute
		/// </summary> 
		public const string HashSchemaName = "Hash";

		/// <summary>
		/// The schema attribute name of the File attribute
		/// </summary> 
		public const string FileSchemaName = "File";

		/// <summary>
		/// AomStaticSchemaClassName defines the name of this AOM Class within the schema Common.Deployment.Schema.CommonDeploymentSchema.Definition in Common.Deployment.Schema.Common_Deployment.cs See also the static <see cref="AomSchemaClassName"/> constructor which points to the same AOM class.
		/// </summary> 
		public static string AomStaticSchemaClassName = "Common.Deployment.Unit";

		/// <summary>
		/// Unit constructor (takes 0 parameters). This is the default constructor. Warning! This constructor does not set default property values and can only 
		/// be used for deserialization, cloneing and interance management. All other uses must use the static ManufactureInstance() method instead. 
		/// </summary>
		protected Unit()
		{
		}

		/// <summary>
		/// The Unit manufacture method. Valid ways of calling this method are:
		/// Unit theInstance = Unit.ManufactureInstance()
		/// No parameters are allowed.
		/// </summary>
		public static Unit ManufactureInstance()
		{
			// Stays null when the subclass factory returns something that is not a Unit, so the
			// check below catches a bad SubClassName type.
			Unit theObject = null;

			// The subclass route is taken only when both the assembly and a non-empty class name
			// are set; otherwise a plain Unit is built.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type t					= SubClassAssembly.GetType(SubClassName);
				// Calls a public static parameterless ManufactureInstance on the subclass; GetType
				// returns null for an unknown name, so a misspelt SubClassName fails here rather
				// than at the null check.
				theObject				= t.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod, null, null, null) as Unit;
			}
			else
			{
				theObject				= new Unit();
			}

			if (theObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Unit");
			}

			// The protected constructor sets no defaults, so Reset must run before the instance is
			// handed out.
			theObject.Reset();

			return(theObject);
		}

		/// <summary>
		/// Gets the AOM schema qualified class name. The AOM schema qualified class name always starts with the 'AomSchemaClassName' property.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{ 
			get
			{
				return("Common.Deployment.Unit");
			} 
		}

		/// <summary>
		/// Gets the AOM schema for this object. This property returns the schema as used to manufacture this instance of Unit. It is not to be confused with the <see cref="AomStaticSchemaClassName"/> static property.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{ 
			get
			{
				return(CommonDeploymentSchema.Definition);
			} 
		}

		/// <summary>
		/// Gets or sets the Name attribute.
		/// </summary> 
		[AomXmlAttribute]
		public string Name
		{ 
			get
			{
				object theValue;

				// A stored value wins, even if it is null; only an attribute never set falls back
				// to the schema default.
				if (m_attributes.TryGetValue(NameSchemaName, out theValue))
				{
					return(Convert.ToString(theValue));
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaValue1;
					if (CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue("Common.Deployment.Unit.Name", out schemaValue1))
					{
						return(Convert.ToString(schemaValue1.Default));
					}
					else
					{
						// Reached only when the static schema lacks this attribute, meaning the
						// class and schema definitions disagree.
						throw new ApplicationException("ERROR: The attribute 'Common.Deployment.Unit.Name' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			} 
			set
			{
				object oldValue;
				bool oldFromDefault = false;

				// When the attribute was never set, the schema default is reported as the old
				// value and flagged as such, so listeners can tell a default from an explicit
				// value.
				if (!m_attributes.TryGetValue(NameSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaValue2;
					if (CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue("Common.Deployment.Unit.Name", out schemaValue2))
					{
						oldValue = Convert.ToString(schemaValue2.Default);
						oldFromDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, oldValue, oldFromDefault);

				// Changing fires before the store so a handler can throw and leave the old value
				// in place.
				OnChanging(this, args);
				// The value is stored before the transaction begins, so Undo or Rollback below is
				// what reverts it if a Changed handler fails.
				m_attributes[NameSchemaName] = value;
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(NameSchemaName);
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch(Exception theException)
				{
					// A business rule violation is undone, while any other failure rolls the
					// transaction back; either way the exception is rethrown.
					if (theException is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					// Rethrowing with "throw theException" resets the stack trace to this line.
					throw theException;
				}
			}
		}

		/// <summary>
		/// Gets or sets the Hash attribute.
		/// </summary> 
		[AomXmlAttribute]
		public string Hash
		{ 
			get
			{
				object theValue;

				if (m_attributes.TryGetValue(HashSchemaName, out theValue))
				{
					return(Convert.ToString(theValue));
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaValue3;
					if (CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue("Common.Deployment.Unit.Hash", out schemaValue3))
					{
						return(Convert.ToString(schemaValue3.Default));
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'Common.Deployment.Unit.Hash' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			} 
			set
			{
				object oldValue;
				bool oldFromDefault = false;

				// Same old-value and default handling as Name.
				if (!m_attributes.TryGetValue(HashSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaValue4;
					if (CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue("Common.Deployment.Unit.Hash", out schemaValue4))
					{
						oldValue = Convert.ToString(schemaValue4.Default);
						oldFromDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, HashSchemaName, true, value, oldValue, oldFromDefault);

				// Same ordering as Name: Changing, store, then Changed inside a transaction.
				OnChanging(this, args);
				m_attributes[HashSchemaName] = value;
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(HashSchemaName);
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch(Exception theException)
				{
					// Business rule violations undo and other exceptions roll back, as for Name.
					if (theException is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw theException;
				}
			}
		}

		/// <summary>
		/// Gets or sets the File attribute.
		/// </summary> 
		[AomXmlAttribute]
		public string File
		{ 
			get
			{
				object theValue;

				if (m_attributes.TryGetValue(FileSchemaName, out theValue))
				{
					return(Convert.ToString(theValue));
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaValue5;
					if (CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue("Common.Deployment.Unit.File", out schemaValue5))
					{
						return(Convert.ToString(schemaValue5.Default));
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'Common.Deployment.Unit.File' is not defined in the static schema Common.Deployment.Schema.CommonDeploymentSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			} 
			set
			{
				object oldValue;
				bool oldFromDefault = false;

				// Same old-value and default handling as Name.
				if (!m_attributes.TryGetValue(FileSchemaName, out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaValue6;
					if (CommonDeploymentSchema.Definition.Static.Attributes.TryGetValue("Common.Deployment.Unit.File", out schemaValue6))
					{
						oldValue = Convert.ToString(schemaValue6.Default);
						oldFromDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, FileSchemaName, true, value, oldValue, oldFromDefault);

				// Same ordering as Name: Changing, store, then Changed inside a transaction.
				OnChanging(this, args);
				m_attributes[FileSchemaName] = value;
				Manager theManager = TransactionManager;
				try
				{
					if (theManager != null)
					{
						theManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(FileSchemaName);
					if (theManager != null)
					{
						theManager.Commit();
					}
				}
				catch(Exception theException)
				{
					// Business rule violations undo and other exceptions roll back, as for Name.
					if (theException is AomBusinessRuleViolationException)
					{
						if (theManager != null)
						{
							theManager.Undo();
						}
					}
					else
					{
						if (theManager != null)
						{
							theManager.Rollback();
						}
					}
					throw theException;
				}
			}
		}

		/// <summary>
		/// Returns the values of all attributes and elements as an XML string.
		/// </summary>
		/// <returns>An XML string containing all attribute and element values.</returns> 
		public override string ToString()
		{
			return(Xml);
		}


	}
	#endregion Unit class

	#region UnitDictionary class

	/// <summary>
	/// A dictionary of Unit objects looked up by key. 
	///  
	/// The key is the Name attribute of each Unit.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "Common.Deployment.UnitDictionary")]
	public class UnitDictionary : AomMap<string, Unit>
	{
		/// <summary>
		/// Specifies an Assembly to load the subclass from.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// Specifies the full name of the subclass to load from the SubClassAssembly.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// AomStaticSchemaClassName defines the name of this AOM Class within the schema Common.Deployment.Schema.CommonDeploymentSchema.Definition in Common.Deployment.Schema.Common_Deployment.cs See also the static <see cref="AomSchemaClassName"/> constructor which points to the same AOM class.
		/// </summary> 
		public static string AomStaticSchemaClassName = "Common.Deployment.UnitDictionary";

		/// <summary>
		/// Specifies the naming service pattern for default names.
		/// </summary> 
		public static string NamingServicePattern = "New Item (*)";

		/// <summary>
		/// The current value of the naming service string counter.
		/// </summary>
		protected ulong NamingServiceCounter;

		/// <summary>
		/// UnitDictionary constructor (takes 0 parameters). This is the default constructor. Warning! This constructor does not set default property values and can only 
		/// be used for deserialization, cloneing and interance management. All other uses must use the static ManufactureInstance() method instead.
		/// </summary>
		protected UnitDictionary()
		{
			// Entries are keyed on each Unit's Name, so renaming a Unit changes its key.
			SetKey("Name");
		}

		/// <summary>
		/// Sets the member attribute indicated by the Name to value specified.
		/// </summary>
		/// <param name="o">The target object to set the property on.</param>
		/// <param name="value">The value to set the property to.</param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Unit)o).Name = (string)value;
		}

		/// <summary>
		/// Gets the value of a member attribute indicated by the Name.
		/// </summary>
		/// <param name="o">The target object to get the property value from.</param>
		/// <returns>The value of the member attribute.</returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return(((Unit)o).Name);
		}

		/// <summary>
		/// Manufactures a new Unit as specified in the AomSchemaClassName.
		/// </summary>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return (Unit.ManufactureInstance());
		}

		/// <summary>
		/// UnitDictionary constructor which takes initial values.
		/// </summary>
		/// <param name="theComparer">The comparer to use</param>
		public UnitDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("Name");
		}

		/// <summary>
		/// The UnitDictionary manufacture method. Valid ways of calling this method are:
		/// UnitDictionary theInstance = UnitDictionary.ManufactureInstance()
		/// No parameters are allowed.
		/// </summary>
		public static UnitDictionary ManufactureInstance()
		{
			UnitDictionary theObject = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type t					= SubClassAssembly.GetType(SubClassName);
				// Unlike Unit, the subclass factory here is passed a single false argument, so the
				// subclass must expose a matching ManufactureInstance(bool) overload.
				theObject				= t.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod, null, null, new object[] { false }) as UnitDictionary;
			}
			else
			{
				// Keys compare ignoring case with the invariant culture, so "Alpha" and "ALPHA"
				// collide.
				theObject				= new UnitDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if (theObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class UnitDictionary");
			}

			theObject.Reset();
			// Reset runs first, then the array view is attached, so Reset never sees the view.
			AomArray<Unit> tempArray = AomArray<Unit>.ManufactureInstance(true);
			theObject.ArrayView = tempArray;

			return(theObject);
		}

		/// <summary>
		/// Gets the AOM schema qualified class name. The AOM schema qualified class name always starts with the 'AomSchemaClassName' property.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{ 
			get
			{
				return("Common.Deployment.UnitDictionary");
			} 
		}

		/// <summary>
		/// Gets the AOM schema for this object. This property returns the schema as used to manufacture this instance of UnitDictionary. It is not to be confused with the <see cref="AomStaticSchemaClassName"/> static property.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{ 
			get
			{
				return(CommonDeploymentSchema.Definition);
			} 
		}

		/// <summary>
		/// Resets the naming service counter.
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Numbering restarts at 1, so the first generated key is "New Item (1)".
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Gets the next key to use when automatically inserting objects into this collection.
		/// </summary>
		protected override string NextKey()
		{
			string theKey;
			theKey = UnitDictionary.NamingServicePattern;
			// Every "*" in the pattern is replaced by the counter; with a counter of 3 this gives
			// "New Item (3)".
			theKey = theKey.Replace("*",NamingServiceCounter.ToString());
			// On a collision the name is advanced through the naming service and the counter is
			// bumped, until a free key is found.
			while (m_collection.ContainsKey(theKey))
			{
				theKey = AomMapNamingServiceString.Next(theKey, UnitDictionary.NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++; // this ensures the next null assigned name does not have to resolve collissions when it isn't necessary
			return(theKey);
		}

		/// <summary>
		/// Returns the values of all attributes and elements as an XML string.
		/// </summary>
		/// <returns>An XML string containing all attribute and element values.</returns>
		public override string ToString()
		{
			return(Xml);
		}

	}
	#endregion UnitDictionary class
}
