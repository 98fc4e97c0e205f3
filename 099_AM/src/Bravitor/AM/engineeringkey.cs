using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
 
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	#region AM.EngineeringKey

	/// <summary>
	/// Schema-backed record holding a Name and a Value string. Values live in m_attributes; an
	/// attribute never set reads back the schema default.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.EngineeringKey")]
	public class EngineeringKey : ValroTro.Aom.Generic.AomObject
	{
		#region Construction
		protected EngineeringKey() : base()
		{}
		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EngineeringKey ManufactureInstance()
		{
			// Construction goes through this factory, not the protected constructor, so a subclass
			// registered through SubClassAssembly and SubClassName is used when both are set.
			EngineeringKey theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type engineeringKeyType = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static parameterless ManufactureInstance; the call
				// passes no target and no arguments, so an instance method will not match.
				theInstance = engineeringKeyType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , null) as EngineeringKey;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else theInstance = new EngineeringKey();
			
			// A subclass factory that returns null or a non-EngineeringKey type ends up here
			// rather than handing back null.
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKey");

			// Reset runs on every path, so a subclass instance gets the same initial state as a
			// direct one.
			theInstance.Reset();

			return theInstance;			
		}
		#endregion //Construction

		#region Class Identification information

		#region Static fields

		
			/// <summary>
			///  The fully qualified object model name of this class
			/// </summary>
			public static string AomStaticSchemaClassName = "AM.EngineeringKey";

		#endregion //Static fields

		#region Instrumented properties
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EngineeringKey";
			}
		}
			

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion Instrumented properties

		#endregion //Class Identification information

		#region Framework attributes

			/// <summary>
			///  Reference to the subclass assembly for this class
			/// </summary>
			public static System.Reflection.Assembly SubClassAssembly;
			
			/// <summary>
			///  The full name including namespace of the sub class
			/// </summary>
			public static string SubClassName;
			
			#endregion  //Framework attributes

		#region Schema Properties, Methods, and Events

		#region Attributes
		
			public const string NameSchemaName = "Name";
		
				/// <summary>
				///  Gets or sets  the Name value
				/// </summary>
				[AomXmlAttribute()]
				public string Name
				{
					get
					{
						object theValue;

						// A stored null is found by TryGetValue and read back as an empty string
						// by Convert.ToString, not as the schema default.
						if (m_attributes.TryGetValue(NameSchemaName, out theValue)) return System.Convert.ToString(theValue);
						// Suppress this in this case b/c the schema initializes default values
						AomAttribute attrib;
						// An unset attribute is not written back here; repeated reads keep
						// consulting the schema.
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out attrib)) return System.Convert.ToString(attrib.Default);

						throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Name' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}

					set
					{
						object theOldValue;
						bool BIsOldValueDefault = false;

						// When nothing is stored yet, the old value in the change args is the
						// schema default, flagged as such so listeners can tell a first assignment
						// from an overwrite.
						if (!m_attributes.TryGetValue(NameSchemaName, out theOldValue))
						{
							AomAttribute attrib;
							if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out attrib))
							{
								theOldValue = System.Convert.ToString(attrib.Default);
								BIsOldValueDefault = true;
							}
							// else this is severe. The schema must change. 
						}

						//Create a Property notification args to signal end users. 
						PropertyArgs propargs = new PropertyArgs(this, NameSchemaName, true, value, theOldValue, BIsOldValueDefault);
						//Raise a changing event to see if anyone wants to veto
						this.OnChanging(this, propargs);

						//now set it
						m_attributes[NameSchemaName] = value;

						//tell the transaction manager if there is one
						Manager theTransactionManager = this.TransactionManager;

						try
						{	
							if (theTransactionManager != null) theTransactionManager.BeginTransaction();

							//and the end users
							propargs.Type = ValroTro.Aom.Events.Action.Updated;
							this.OnChanged(this, propargs);
							this.OnPropertyChanged(NameSchemaName);
						
							if (theTransactionManager != null) theTransactionManager.Commit();
						}
						catch(System.Exception exception)
						{
							// Business-rule violations are undone, any other exception is rolled
							// back; either way the exception is rethrown.
							if (exception is AomBusinessRuleViolationException)
							{
								if (theTransactionManager != null) theTransactionManager.Undo();
							}
							else
							{
								if (theTransactionManager != null) theTransactionManager.Rollback();
							}
							// Rethrowing with "throw exception" resets the stack trace to this
							// line.
							throw exception;
						}
					}
				}
		
			public const string ValueSchemaName = "Value";
		
				/// <summary>
				///  Gets or sets  the Value value
				/// </summary>
				[AomXmlAttribute()]
				public string Value
				{
					get
					{
						object theValue;

						if (m_attributes.TryGetValue(ValueSchemaName, out theValue)) return System.Convert.ToString(theValue);
						// Suppress this in this case b/c the schema initializes default values
						AomAttribute attrib;
						// Same lookup order as Name: a stored value wins, then the schema default,
						// else an error.
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out attrib)) return System.Convert.ToString(attrib.Default);

						throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Value' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}

					set
					{
						object theOldValue;
						bool BIsOldValueDefault = false;

						// Mirrors the Name setter; see there for event and transaction order.
						if (!m_attributes.TryGetValue(ValueSchemaName, out theOldValue))
						{
							AomAttribute attrib;
							if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out attrib))
							{
								theOldValue = System.Convert.ToString(attrib.Default);
								BIsOldValueDefault = true;
							}
							// else this is severe. The schema must change. 
						}

						//Create a Property notification args to signal end users. 
						PropertyArgs propargs = new PropertyArgs(this, ValueSchemaName, true, value, theOldValue, BIsOldValueDefault);
						//Raise a changing event to see if anyone wants to veto
						this.OnChanging(this, propargs);

						//now set it
						m_attributes[ValueSchemaName] = value;

						//tell the transaction manager if there is one
						Manager theTransactionManager = this.TransactionManager;

						try
						{	
							if (theTransactionManager != null) theTransactionManager.BeginTransaction();

							//and the end users
							propargs.Type = ValroTro.Aom.Events.Action.Updated;
							this.OnChanged(this, propargs);
							this.OnPropertyChanged(ValueSchemaName);
						
							if (theTransactionManager != null) theTransactionManager.Commit();
						}
						catch(System.Exception exception)
						{
							if (exception is AomBusinessRuleViolationException)
							{
								if (theTransactionManager != null) theTransactionManager.Undo();
							}
							else
							{
								if (theTransactionManager != null) theTransactionManager.Rollback();
							}
							throw exception;
						}
					}
				}


		#endregion // Attributes

		#region Objects

			#endregion // Objects
		#endregion //Schema Properties

		#region // Member Functions

		#region // Schema Member Functions
		#endregion // Schema Member Functions

		#region Non-schema Member Functions

		public override string ToString()
		{
			return Xml;
		}

		#endregion //Non-schema Member Functions

		#endregion //Common Member Functions

	}// class

	#endregion // AM.EngineeringKey

}// namespace
