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
	#region AM.EPACertificateGuid

	/// <summary>
	/// Schema record holding one Identifier string, used as an element of EPACertificateGuids.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificateGuid")]
	public class EPACertificateGuid : ValroTro.Aom.Generic.AomObject
	{
		#region Construction
		protected EPACertificateGuid() : base()
		{}
		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EPACertificateGuid ManufactureInstance()
		{
			EPACertificateGuid theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type ePACertificateGuidType = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static parameterless ManufactureInstance returning an
				// EPACertificateGuid.
				theInstance = ePACertificateGuidType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , null) as EPACertificateGuid;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else theInstance = new EPACertificateGuid();
			
			// A failed subclass factory ends here rather than returning null.
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuid");

			// Reset runs on both paths so subclass instances start from the same state.
			theInstance.Reset();

			return theInstance;			
		}
		#endregion //Construction

		#region Class Identification information

		#region Static fields

		
			/// <summary>
			///  The fully qualified object model name of this class
			/// </summary>
			public static string AomStaticSchemaClassName = "AM.EPACertificateGuid";

		#endregion //Static fields

		#region Instrumented properties
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificateGuid";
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
		
			public const string IdentifierSchemaName = "Identifier";
		
				/// <summary>
				///  Gets or sets  the Identifier value
				/// </summary>
				[AomXmlAttribute()]
				public string Identifier
				{
					get
					{
						object theValue;

						// Unlike EPACertIdentifier, Identifier is not normalised as a GUID; it is
						// returned as stored, a stored null reading as an empty string.
						if (m_attributes.TryGetValue(IdentifierSchemaName, out theValue)) return System.Convert.ToString(theValue);
						// Suppress this in this case b/c the schema initializes default values
						AomAttribute attrib;
						// The schema default is returned without being stored, so reads of an
						// unset value never change the object.
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out attrib)) return System.Convert.ToString(attrib.Default);

						throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificateGuid.Identifier' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}

					set
					{
						object theOldValue;
						bool BIsOldValueDefault = false;

						// With no stored value, the old value is the schema default, flagged so
						// listeners can tell a first assignment.
						if (!m_attributes.TryGetValue(IdentifierSchemaName, out theOldValue))
						{
							AomAttribute attrib;
							if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out attrib))
							{
								theOldValue = System.Convert.ToString(attrib.Default);
								BIsOldValueDefault = true;
							}
							// else this is severe. The schema must change. 
						}

						//Create a Property notification args to signal end users. 
						PropertyArgs propargs = new PropertyArgs(this, IdentifierSchemaName, true, value, theOldValue, BIsOldValueDefault);
						//Raise a changing event to see if anyone wants to veto
						this.OnChanging(this, propargs);

						//now set it
						m_attributes[IdentifierSchemaName] = value;

						//tell the transaction manager if there is one
						Manager theTransactionManager = this.TransactionManager;

						try
						{	
							if (theTransactionManager != null) theTransactionManager.BeginTransaction();

							//and the end users
							propargs.Type = ValroTro.Aom.Events.Action.Updated;
							this.OnChanged(this, propargs);
							this.OnPropertyChanged(IdentifierSchemaName);
						
							if (theTransactionManager != null) theTransactionManager.Commit();
						}
						catch(System.Exception exception)
						{
							// Business-rule violations are undone, other exceptions rolled back;
							// the exception is always rethrown.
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

	#endregion // AM.EPACertificateGuid

}// namespace
