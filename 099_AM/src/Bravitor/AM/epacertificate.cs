using System;
using System.Reflection;
using System.Xml;
using System.ComponentModel;
using System.Collections.Generic;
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
	#region AM.EPACertificate

	/// <summary>
	/// Certificate record whose EPACertIdentifier is stored as a normalised GUID string and which
	/// owns one DigitalCertificate child.
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.EPACertificate")]
	public class EPACertificate : ValroTro.Aom.Generic.AomObject
	{
		#region Construction
		protected EPACertificate() : base()
		{}
		/// <summary>
		/// Creates an instance of this type
		/// </summary>
		/// <returns></returns>
		public static EPACertificate ManufactureInstance()
		{
			EPACertificate theInstance = null;
			
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				System.Type ePACertificateType = SubClassAssembly.GetType(SubClassName);
				// The subclass must expose a static parameterless ManufactureInstance returning an
				// EPACertificate.
				theInstance = ePACertificateType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null , null) as EPACertificate;

				if (theInstance == null)
				{
					// This is probably because the type doesn't have a constructor, you didn't specify the assembly or class name properly, or you didn't set the subclass assembly and class names.
					// Either way, the sub classer failed in some way. 
				}
			}
			else theInstance = new EPACertificate();
			
			// A failed subclass factory ends here instead of returning null.
			if (theInstance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificate");

			theInstance.Reset();

			return theInstance;			
		}
		#endregion //Construction

		#region Class Identification information

		#region Static fields

		
			/// <summary>
			///  The fully qualified object model name of this class
			/// </summary>
			public static string AomStaticSchemaClassName = "AM.EPACertificate";

		#endregion //Static fields

		#region Instrumented properties
		
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPACertificate";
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
		
			public const string EPACertIdentifierSchemaName = "EPACertIdentifier";
		
				/// <summary>
				///  Gets or sets  the EPACertIdentifier value
				/// </summary>
				[AomXmlAttribute()]
				public string EPACertIdentifier
				{
					get
					{
						object theValue;

						// The stored value is cast, not converted, so it must already be a string;
						// the setter always stores the normalised form.
						if (m_attributes.TryGetValue(EPACertIdentifierSchemaName, out theValue)) return (System.String)theValue;
						// Suppress this in this case b/c the schema initializes default values
						AomAttribute attrib;
						// Unlike the plain string attributes, the normalised default is written
						// into m_attributes, so later reads return the stored copy without events
						// or a transaction.
						if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out attrib)) {string defaultValue; GUID.CreateGUIDStringFromString(attrib.Default, out defaultValue); m_attributes[EPACertIdentifierSchemaName] = defaultValue; return defaultValue;}

						throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificate.EPACertIdentifier' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}

					set
					{
						string newValue;
						// Input is normalised before anything else, so change events, the store
						// and the collection key all see the same GUID form.
						GUID.CreateGUIDStringFromString(value, out newValue);

						object theOldValue;
						bool BIsOldValueDefault = false;

						if (!m_attributes.TryGetValue(EPACertIdentifierSchemaName, out theOldValue))
						{
							AomAttribute attrib;
							if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out attrib))
							{
								// The old default is passed raw here while the getter returns its
								// normalised form, so the two can differ in text.
								theOldValue = attrib.Default;
								BIsOldValueDefault = true;
							}
							// else this is severe. The schema must change. 
						}

						//Create a Property notification args to signal end users. 
						PropertyArgs propargs = new PropertyArgs(this, EPACertIdentifierSchemaName, true, newValue, theOldValue, BIsOldValueDefault);
						//Raise a changing event to see if anyone wants to veto
						this.OnChanging(this, propargs);

						//now set it
						m_attributes[EPACertIdentifierSchemaName] = newValue;

						//tell the transaction manager if there is one
						Manager theTransactionManager = this.TransactionManager;

						try
						{	
							if (theTransactionManager != null) theTransactionManager.BeginTransaction();

							//and the end users
							propargs.Type = ValroTro.Aom.Events.Action.Updated;
							this.OnChanged(this, propargs);
							this.OnPropertyChanged(EPACertIdentifierSchemaName);
						
							if (theTransactionManager != null) theTransactionManager.Commit();
						}
						catch(System.Exception exception)
						{
							// Business-rule violations are undone, other exceptions rolled back,
							// then rethrown.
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
		
			/// <summary>
			///  Gets or sets the Certificate object
			/// </summary>
			public const string CertificateSchemaName = "Certificate";
		
			/// <summary>
			/// Hidden from property grids; the child is edited through its own properties.
			/// </summary>
			[Browsable(false)]
			[AomXmlObjectAttribute()]
			public DigitalCertificate Certificate
			{
				get
				{
					object theObject;
					if (m_objects.TryGetValue(CertificateSchemaName, out theObject)) return (DigitalCertificate)theObject;
					
					// Reading an unset Certificate creates and stores one and subscribes to it,
					// with no change events or transaction.
					DigitalCertificate theInstance = DigitalCertificate.ManufactureInstance(); 
					if (theInstance != null)
					{
						m_objects[CertificateSchemaName] = theInstance;
						this.SubscribeToChildObject(CertificateSchemaName, theInstance);
					}
					return theInstance;
				}

				set
				{
					// A certificate may belong to one parent only; an owned value is rejected
					// before any event fires.
					if ((value != null) && value.IsOwned) throw new AomObjectAlreadyOwnedException();

					object theOldValue;
					bool BIsOldValueDefault = false;
					m_objects.TryGetValue(CertificateSchemaName, out theOldValue);
					// The old value counts as default when no child is currently set.
					BIsOldValueDefault = this.IsObjectNull(CertificateSchemaName);

					//Create a Property notification args
					PropertyArgs propargs = new PropertyArgs(this, CertificateSchemaName, true, value, theOldValue, BIsOldValueDefault);
					//Raise a changing event
					this.OnChanging(this, propargs);

					//Unsubscribe Events
					if (theOldValue != null) this.UnsubscribeFromChildObject(CertificateSchemaName);

					//Set our new object references
					m_objects[CertificateSchemaName] = value;
					// Assigning null removes the entry, so the next get creates a fresh
					// certificate rather than returning null.
					if (value == null) m_objects.Remove(CertificateSchemaName);
					
					//Subscribe to events
					if (value != null) this.SubscribeToChildObject(CertificateSchemaName, value);
					
					//tell the transaction manager if there is one
					Manager theTransactionManager = this.TransactionManager;

					try
					{	
						if (theTransactionManager != null) theTransactionManager.BeginTransaction();

						//and the end users
						propargs.Type = ValroTro.Aom.Events.Action.Updated;
						this.OnChanged(this, propargs);
						this.OnPropertyChanged(CertificateSchemaName);
					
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

	#endregion // AM.EPACertificate

}// namespace
