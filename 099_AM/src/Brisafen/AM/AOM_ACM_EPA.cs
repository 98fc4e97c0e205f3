/*
 * Schema-bound data types for EPA certificates: a certificate record with a GUID-converted
 * identifier and an owned DigitalCertificate child, a map of those records keyed by that
 * identifier, a record with a plain string Identifier and an array of those, and a
 * file-to-certificate association record. Each type is obtained through its static
 * ManufactureInstance, which builds a registered subclass by reflection or constructs directly,
 * then calls Reset. Values live in the inherited m_attributes and m_objects dictionaries and fall
 * back to the static schema default. Each setter raises OnChanging, stores, then raises OnChanged
 * and OnPropertyChanged inside an optional transaction.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace Brisafen.AM
{
		// class AM.EPACertificate
		[System.Serializable]
		[AomXmlClass(FullyQualifiedName = "AM.EPACertificate")]
		public class EPACertificate : ValroTro.Aom.Generic.AomObject
		{
			// The fully qualified name of the sub class.
			// This is used to run time create classes if you are working
			// with an intermediate.  This is used by ManufactureInstance Code.
			public static System.Reflection.Assembly SubClassAssembly;
			/// <summary>
			/// SubClassName is looked up in SubClassAssembly only when both are set and the name is
			/// non-empty; if either is null or the name is empty, ManufactureInstance builds this
			/// class itself.
			/// </summary>
			public static string SubClassName;
	
			// The names of the attributes
			public const string EPACertIdentifierSchemaName = "EPACertIdentifier";
	
			// The names of the objects
			public const string CertificateSchemaName = "Certificate";
	
			// Constructor
			protected EPACertificate()
			{
			}
	
			/// <summary>
			/// Callers use this factory, and so does
			/// EPACertificateCollection.ManufactureElementInstance; the constructor is protected,
			/// so outside code gets instances only through here or through a subclass.
			/// </summary>
			public static EPACertificate ManufactureInstance()
			{
				EPACertificate tempIntermediate = null;
				// Example: SubClassAssembly set but SubClassName "" fails the Length check, so the
				// else branch builds a plain EPACertificate. When a subclass is named, its own
				// static ManufactureInstance is invoked with no arguments, and a result that is
				// not an EPACertificate turns into null through the as cast.
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					// Create the sub class.
					System.Type subType = SubClassAssembly.GetType(SubClassName);
	
					// Create an instance of the sub class
					tempIntermediate = subType.InvokeMember("ManufactureInstance",
						System.Reflection.BindingFlags.InvokeMethod,
						null, null, null) as EPACertificate;
	
					if (tempIntermediate == null)
					{
					}
				}
				else
				{
						// The direct path needs no registration: it uses the protected
						// constructor, which is reachable here because this is the class's own
						// static member.
						tempIntermediate = new EPACertificate();
				}
	
				// A null here can come only from the reflection branch, through the as cast; the
				// factory throws rather than hand back nothing.
				if (tempIntermediate == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificate");
				}
	
				// Reset runs on every instance returned, including one built by a subclass
				// factory, before the caller sees it.
				tempIntermediate.Reset();
				return tempIntermediate;
			}
	
			// Methods implementing abstract properties.
			[CategoryAttribute("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get
				{
					// Matches AomStaticSchemaClassName and the XML class attribute; the schema
					// keys used by the accessors below are this name, a dot and the attribute
					// name.
					return "AM.EPACertificate";
				}
			}
	
			[CategoryAttribute("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get
				{
					// All five types here report the same AM schema definition, and their
					// accessors read attribute defaults from its Static part.
					return Brisafen.AMSchema.Definition;
				}
			}
	
			[AomXmlAttribute]
			public string EPACertIdentifier
			{
				get
				{
					object tempValue;
					// A stored value is returned with a direct string cast, so this getter depends
					// on the setter storing strings only.
					if (m_attributes.TryGetValue(EPACertIdentifierSchemaName, out tempValue))
					{
						return (string)tempValue;
					}
	
					AomAttribute attributeSchema;
					// When nothing is stored yet, the default comes from the static schema entry
					// keyed by the fully qualified attribute name.
					if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out attributeSchema))
					{
						string tempGuidText;
						// The default is passed through the GUID helper and the result is written
						// back into m_attributes. The first read therefore fixes the value, and
						// later reads take the branch above. This write raises no OnChanging or
						// OnChanged event.
						GUID.CreateGUIDStringFromString(((string)(attributeSchema.Default)), out tempGuidText);
						m_attributes[EPACertIdentifierSchemaName] = tempGuidText;
						return tempGuidText;
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificate.EPACertIdentifier' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
	
				}
				set
				{
					// Incoming text goes through the same GUID helper as the getter's default. The
					// converted text, not the raw value, is stored and reported in the event
					// arguments.
					string tempGuidText;
					GUID.CreateGUIDStringFromString(value, out tempGuidText);
					object currentValue;
					bool defaultValue = false;
					// On a first assignment, the old value given to listeners is the raw schema
					// default, not the GUID-converted form the getter would return. defaultValue
					// marks that no real value had been stored.
					if (!m_attributes.TryGetValue(EPACertIdentifierSchemaName, out currentValue))
					{
						AomAttribute attributeSchema;
						if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificate.EPACertIdentifier", out attributeSchema))
						{
							currentValue = attributeSchema.Default;
							defaultValue = true;
						}
					}
	
					PropertyArgs eventArgs = new PropertyArgs(this, EPACertIdentifierSchemaName, true, tempGuidText, currentValue, defaultValue);
                      
					// OnChanging runs before the store and outside the try block. If it throws,
					// the attribute keeps its old value and no transaction is begun.
					OnChanging(this, eventArgs);
					// The new value is stored before the transaction starts; this setter does not
					// put the old value back itself if a later step throws.
					m_attributes[EPACertIdentifierSchemaName] = tempGuidText;
	
					// TransactionManager may be null. Events are then still raised, but nothing is
					// begun, committed, undone or rolled back.
					ValroTro.Aom.Transactions.Manager tempTransaction = TransactionManager;
					try
					{
                       if(tempTransaction != null)
                           tempTransaction.BeginTransaction();
                       // The same eventArgs object that OnChanging saw is reused; only its Type is
                       // switched to Change before OnChanged receives it.
                       eventArgs.Type = ValroTro.Aom.Events.Action.Change;
						
                       OnChanged(this, eventArgs);
                       OnPropertyChanged(EPACertIdentifierSchemaName);
                       
                       if (tempTransaction != null)
                           tempTransaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        // A business-rule violation leads to Undo and any other exception leads to
                        // Rollback; in both cases the exception is thrown on to the caller.
                        if (exception is AomBusinessRuleViolationException)
                        {
                            if (tempTransaction != null)
                                tempTransaction.Undo();
                        }
                        else
                        {
                            if (tempTransaction != null)
                                tempTransaction.Rollback();
                        }
						throw exception;    
					}
				}
			}
	
			// Child objects / installs
			[AomXmlObject]
			[System.ComponentModel.Browsable(false)]
			public DigitalCertificate Certificate
			{
				// Reading Certificate has a side effect. The first read of an unset child
				// manufactures a DigitalCertificate, stores it and subscribes to it, and later
				// reads return that same object.
				get
				{
					object tempValue;
					if (m_objects.TryGetValue(CertificateSchemaName, out tempValue))
					{
						return (DigitalCertificate)tempValue;
					}
					else
					{
						// A null result from the child factory is returned without being stored or
						// subscribed, so the next read tries to create one again.
						DigitalCertificate tempObject = DigitalCertificate.ManufactureInstance();
						if (tempObject != null)
						{
							m_objects[CertificateSchemaName] = tempObject;
							// The parent now listens to the new child, but this lazy creation
							// raises no OnChanging or OnChanged for the parent itself.
							SubscribeToChildObject(CertificateSchemaName, tempObject);
						}
						return tempObject;
					}
				}
				set
				{
					// Null is accepted and clears the child. A non-null object that is already
					// owned elsewhere is rejected with AomObjectAlreadyOwnedException before any
					// state changes or events are raised.
					if (value != null)
					{
						if (value.IsOwned)
						{
							throw new AomObjectAlreadyOwnedException();
						}
					}
				
					object tempOldValue;
					bool defaultValue = false;
					m_objects.TryGetValue(CertificateSchemaName, out tempOldValue);
		
					// defaultValue comes from IsObjectNull for this entry, while tempOldValue
					// stays null when no child was stored.
					defaultValue = IsObjectNull(CertificateSchemaName);
		
					// Create the event arguments before making any changes to the
					// internal collections inside this class.
					PropertyArgs eventArgs = new PropertyArgs(this, CertificateSchemaName, true, value, tempOldValue, defaultValue);

					// Call OnChanging before any real changes.
					OnChanging(this, eventArgs);
		
					// Disconnect any event handling about the old object if the
					// old Object is a not null.
					if (tempOldValue != null)
					{
						// The old child is unsubscribed before its entry is overwritten, so events
						// from the replaced object stop reaching this parent.
						UnsubscribeFromChildObject(CertificateSchemaName);
					}
		
					// Do the actual set against the dictionary.
					m_objects[CertificateSchemaName] = value;
		
					// Remove the association if we are actually pointing to nothing.
					if (value == null)
					{
						// Storing null and then removing the key leaves no entry at all, so a
						// later read of Certificate goes down the lazy-creation path and
						// manufactures a fresh child.
						m_objects.Remove(CertificateSchemaName);
					}
		
					// Start listening to events from this object
					if (value != null)
					{
						// Subscription follows the store, so the subscribed child is the one now
						// held under CertificateSchemaName.
						SubscribeToChildObject(CertificateSchemaName, value);
					}
			

					ValroTro.Aom.Transactions.Manager tempTransaction = TransactionManager;
					try
					{
						if (tempTransaction != null)
						{
							tempTransaction.BeginTransaction();
						}
			
						//Set the type to be "Change"
						eventArgs.Type = ValroTro.Aom.Events.Action.Change;
		
						//Raise event send events to the transaction manager
						//so it can track what we are doing.
						OnChanged(this, eventArgs);

						// Raise an event indicating a property was set
						OnPropertyChanged(CertificateSchemaName);
			
						// Commit is reached only if OnChanged and OnPropertyChanged both return
						// without throwing.
						if (tempTransaction != null)
						{
							tempTransaction.Commit();
						}
					}
					catch (Exception exception)
					{
						if (exception is AomBusinessRuleViolationException)
						{
							if (tempTransaction != null)
							{
								tempTransaction.Undo();
							}
						}
						else
						{
							if (tempTransaction != null)
							{
								tempTransaction.Rollback();
							}
						}
						throw exception;    
					}
				}
			}
	
			// Override ToString() to simply print out the XML of this class.
			public override string ToString()
			{
				// Xml comes from the base class; ToString is the same for all five types here.
				return base.Xml;
			}
	
			// Class designation.
			public static string AomStaticSchemaClassName = "AM.EPACertificate";
	
		}
		// class AM.EPACertificateCollection
		[System.Serializable]
		[AomXmlClass(FullyQualifiedName = "AM.EPACertificateCollection")]
		public class EPACertificateCollection : AomMap<string, EPACertificate>
		{
			// The fully qualified name of the sub class.
			// This is used to run time create classes if you are working
			// with an intermediate.  This is used by ManufactureInstance Code.
			public static System.Reflection.Assembly SubClassAssembly;
			/// <summary>
			/// As with EPACertificate, the subclass is used only when both fields are set and
			/// SubClassName is non-empty.
			/// </summary>
			public static string SubClassName;
	
				// Constructor
				protected EPACertificateCollection()
				{
					// The map key is the EPACertIdentifier property, read and written through
					// GetKeyProperty and SetKeyProperty. This protected constructor passes no
					// comparer to the base, unlike the public one that ManufactureInstance uses.
					SetKey("EPACertIdentifier");
				}
	
				// Override the key methods
				protected override void SetKeyProperty(AomObjectBase o, object value)
				{
					((EPACertificate)o).EPACertIdentifier = ((string)value);
				}
	
				/// <summary>
				/// Both key accessors cast the element to EPACertificate, so every element must be
				/// one. Setting the key goes through the GUID-converting setter and so raises
				/// change events on the element.
				/// </summary>
				protected override object GetKeyProperty(AomObjectBase o)
				{
					return ((EPACertificate)o).EPACertIdentifier;
				}
	
				// Override the manufacture.
				protected override AomObjectBase ManufactureElementInstance()
				{
					// Elements come from EPACertificate.ManufactureInstance, so a subclass
					// registered for EPACertificate also applies to elements the map creates.
					return EPACertificate.ManufactureInstance();
				}
	
				// Additional constructors
				public EPACertificateCollection(IEqualityComparer<string> theComparer) : base (theComparer)
				{
					// The caller chooses key equality here; ManufactureInstance passes a
					// culture-invariant, case-insensitive comparer.
					SetKey("EPACertIdentifier");
				}
	
			public static EPACertificateCollection ManufactureInstance()
			{
				EPACertificateCollection tempIntermediate = null;
				// Unlike the element factory, the subclass's ManufactureInstance is invoked with
				// one argument, false. The registered subclass must therefore expose a static
				// ManufactureInstance with a single parameter that accepts a bool.
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					// Create the sub class.
					System.Type subType = SubClassAssembly.GetType(SubClassName);
	
					// Create an instance of the sub class
					tempIntermediate = subType.InvokeMember("ManufactureInstance",
						System.Reflection.BindingFlags.InvokeMethod,
						null, null, new object[]{false}) as EPACertificateCollection;
	
					if (tempIntermediate == null)
					{
					}
				}
				else
				{
				// Under StringComparer.InvariantCultureIgnoreCase, the keys "AB12" and "ab12"
				// compare equal, so the map treats them as one key.
				tempIntermediate = new EPACertificateCollection(System.StringComparer.InvariantCultureIgnoreCase);
				}
	
				if (tempIntermediate == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateCollection");
				}
	
				// ArrayView is assigned after Reset, so the returned collection ends up with the
				// view created below, whatever Reset does.
				tempIntermediate.Reset();
	
				// We created the object as not being an ArrayView.  We'll override this
				AomArray<EPACertificate> newArray = AomArray<EPACertificate>.ManufactureInstance(true);
				// The view is a new AomArray of EPACertificate manufactured with true. This also
				// runs for the subclass branch and replaces any view the subclass factory set.
				tempIntermediate.ArrayView = newArray;
				return tempIntermediate;
			}
	
			// Methods implementing abstract properties.
			[CategoryAttribute("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get
				{
					return "AM.EPACertificateCollection";
				}
			}
	
			[CategoryAttribute("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get
				{
					return Brisafen.AMSchema.Definition;
				}
			}
	
			protected override string NextKey()
			{
				// Generated keys come from AomMapNamingServiceGuid.Next, not from any element's
				// EPACertIdentifier.
				return AomMapNamingServiceGuid.Next();
			}
	
			// Override ToString() to simply print out the XML of this class.
			public override string ToString()
			{
				return base.Xml;
			}
	
			// Class designation.
			public static string AomStaticSchemaClassName = "AM.EPACertificateCollection";
	
		}
		// class AM.EPACertificateGuid
		[System.Serializable]
		[AomXmlClass(FullyQualifiedName = "AM.EPACertificateGuid")]
		public class EPACertificateGuid : ValroTro.Aom.Generic.AomObject
		{
			// The fully qualified name of the sub class.
			// This is used to run time create classes if you are working
			// with an intermediate.  This is used by ManufactureInstance Code.
			public static System.Reflection.Assembly SubClassAssembly;
			public static string SubClassName;
	
			// The names of the attributes
			public const string IdentifierSchemaName = "Identifier";
	
			// Constructor
			protected EPACertificateGuid()
			{
			}
	
			/// <summary>
			/// This uses the same factory pattern as EPACertificate: a subclass built by reflection
			/// with no arguments, otherwise direct construction, then a null check and Reset.
			/// </summary>
			public static EPACertificateGuid ManufactureInstance()
			{
				EPACertificateGuid tempIntermediate = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					// Create the sub class.
					System.Type subType = SubClassAssembly.GetType(SubClassName);
	
					// Create an instance of the sub class
					tempIntermediate = subType.InvokeMember("ManufactureInstance",
						System.Reflection.BindingFlags.InvokeMethod,
						null, null, null) as EPACertificateGuid;
	
					if (tempIntermediate == null)
					{
					}
				}
				else
				{
						tempIntermediate = new EPACertificateGuid();
				}
	
				if (tempIntermediate == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuid");
				}
	
				tempIntermediate.Reset();
				return tempIntermediate;
			}
	
			// Methods implementing abstract properties.
			[CategoryAttribute("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get
				{
					return "AM.EPACertificateGuid";
				}
			}
	
			[CategoryAttribute("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get
				{
					return Brisafen.AMSchema.Definition;
				}
			}
	
			[AomXmlAttribute]
			public string Identifier
			{
				get
				{
					object tempValue;
					if (m_attributes.TryGetValue(IdentifierSchemaName, out tempValue))
					{
						// Unlike EPACertIdentifier, Identifier is a plain string with no GUID
						// conversion. The stored value goes through Convert.ToString, which turns
						// a stored null into an empty string.
						return System.Convert.ToString(tempValue);
					}
	
					AomAttribute attributeSchema;
					if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out attributeSchema))
					{
						// The default is converted on every read and never written back to
						// m_attributes, so an unset Identifier keeps following the schema default.
						return System.Convert.ToString(attributeSchema.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPACertificateGuid.Identifier' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
	
				}
				set
				{
					object currentValue;
					bool defaultValue = false;
					if (!m_attributes.TryGetValue(IdentifierSchemaName, out currentValue))
					{
						AomAttribute attributeSchema;
						if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPACertificateGuid.Identifier", out attributeSchema))
						{
							// The old value reported on a first assignment is the default already
							// converted to string, matching what the getter returns.
							currentValue = System.Convert.ToString(attributeSchema.Default);
							defaultValue = true;
						}
					}
	
					PropertyArgs eventArgs = new PropertyArgs(this, IdentifierSchemaName, true, value, currentValue, defaultValue);
                      
					OnChanging(this, eventArgs);
					// The raw value is stored unchanged, including null. The rest of the setter
					// follows the same event and transaction order as EPACertIdentifier.
					m_attributes[IdentifierSchemaName] = value;
	
					ValroTro.Aom.Transactions.Manager tempTransaction = TransactionManager;
					try
					{
                       if(tempTransaction != null)
                           tempTransaction.BeginTransaction();
                       eventArgs.Type = ValroTro.Aom.Events.Action.Change;
						
                       OnChanged(this, eventArgs);
                       OnPropertyChanged(IdentifierSchemaName);
                       
                       if (tempTransaction != null)
                           tempTransaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        if (exception is AomBusinessRuleViolationException)
                        {
                            if (tempTransaction != null)
                                tempTransaction.Undo();
                        }
                        else
                        {
                            if (tempTransaction != null)
                                tempTransaction.Rollback();
                        }
						throw exception;    
					}
				}
			}
	
			// Override ToString() to simply print out the XML of this class.
			public override string ToString()
			{
				return base.Xml;
			}
	
			// Class designation.
			public static string AomStaticSchemaClassName = "AM.EPACertificateGuid";
	
		}
		// class AM.EPACertificateGuids
		[System.Serializable]
		[AomXmlClass(FullyQualifiedName = "AM.EPACertificateGuids")]
		public class EPACertificateGuids : AomArray<EPACertificateGuid>
		{
			// The fully qualified name of the sub class.
			// This is used to run time create classes if you are working
			// with an intermediate.  This is used by ManufactureInstance Code.
			public static System.Reflection.Assembly SubClassAssembly;
			public static string SubClassName;
	
			// Constructor
			protected EPACertificateGuids(bool isViewArray):base(isViewArray)
			{
				// Each instance gets its own empty List, and the indexer below reads and writes
				// that list directly.
				m_collection = new List<EPACertificateGuid>();
			}
	
			/// <summary>
			/// This parameterless factory passes false to a subclass factory, or builds an array
			/// with isViewArray false directly, then calls Reset.
			/// </summary>
			public static EPACertificateGuids ManufactureInstance()
			{
				EPACertificateGuids tempIntermediate = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					// Create the sub class.
					System.Type subType = SubClassAssembly.GetType(SubClassName);
	
					// Create an instance of the sub class
					tempIntermediate = subType.InvokeMember("ManufactureInstance",
						System.Reflection.BindingFlags.InvokeMethod,
						null, null, new object[]{false}) as EPACertificateGuids;
	
					if (tempIntermediate == null)
					{
					}
				}
				else
				{
				tempIntermediate = new EPACertificateGuids(false);
				if (tempIntermediate != null)
				{
				string indexName = "";
				if (indexName.Length > 0)
				{
				AomCommonBase commonStructure = null;
 				Brisafen.AMSchema.Definition.IsIndexInInheritanceHierarchy("Brisafen.AM.EPACertificateGuid", "", out commonStructure);
 				PropertyInfo indexProperty = typeof(EPACertificateGuid).GetProperty("");
                tempIntermediate.Indexes[""] = new AomIndex("", indexProperty.PropertyType, tempIntermediate, commonStructure);
                tempIntermediate.m_indexProperty = indexName;
				}
				}
				}
	
				if (tempIntermediate == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");
				}
	
				tempIntermediate.Reset();
				return tempIntermediate;
			}
	
			/// <summary>
			/// This overload forwards isViewArray both to a subclass factory and to the protected
			/// constructor. EPACertificateCollection does not use it; it builds its view through
			/// AomArray of EPACertificate instead.
			/// </summary>
			public static EPACertificateGuids ManufactureInstance(bool isViewArray)
			{
				EPACertificateGuids tempIntermediate = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					// Create the sub class.
					System.Type subType = SubClassAssembly.GetType(SubClassName);
	
					// Create an instance of the sub class
					tempIntermediate = subType.InvokeMember("ManufactureInstance",
						System.Reflection.BindingFlags.InvokeMethod,
						null, null, new object[]{isViewArray}) as EPACertificateGuids;
	
					if (tempIntermediate == null)
					{
					}
				}
				else
				{
					// Here the caller's flag reaches the base constructor unchanged, with no index
					// setup.
					tempIntermediate = new EPACertificateGuids(isViewArray);
				}
	
				if (tempIntermediate == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EPACertificateGuids");
				}
	
				tempIntermediate.Reset();
				return tempIntermediate;
			}
	
			// Methods implementing abstract properties.
			protected override AomObjectBase ManufactureElementInstance()
			{
				// Elements created by the array come from EPACertificateGuid.ManufactureInstance,
				// so that type's subclass registration applies here too.
				return EPACertificateGuid.ManufactureInstance();
			}
	
			[CategoryAttribute("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get
				{
					return "AM.EPACertificateGuids";
				}
			}
	
			[CategoryAttribute("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get
				{
					return Brisafen.AMSchema.Definition;
				}
			}
	
			// Native offset indexer.
			public EPACertificateGuid this[int index]
			{
				// This indexes m_collection by position, so an index outside 0 to Count-1 throws
				// ArgumentOutOfRangeException from List. Neither accessor raises change events,
				// checks ownership or subscribes to the element.
				get
				{
					return m_collection[index] ;
				}
				set
				{
					m_collection[index] = value;
				}
			}
	
			// Override ToString() to simply print out the XML of this class.
			public override string ToString()
			{
				return base.Xml;
			}
	
			// Class designation.
			public static string AomStaticSchemaClassName = "AM.EPACertificateGuids";
	
		}
		// class AM.EPAFileCertificateAssociation
		[System.Serializable]
		[AomXmlClass(FullyQualifiedName = "AM.EPAFileCertificateAssociation")]
		public class EPAFileCertificateAssociation : ValroTro.Aom.Generic.AomObject
		{
			// The fully qualified name of the sub class.
			// This is used to run time create classes if you are working
			// with an intermediate.  This is used by ManufactureInstance Code.
			public static System.Reflection.Assembly SubClassAssembly;
			/// <summary>
			/// All three names declared here are string attributes and none is a child object.
			/// Certificate in this class therefore holds text, not a DigitalCertificate.
			/// </summary>
			public static string SubClassName;
	
			// The names of the attributes
			public const string FileCertificateAssociationUniqueIdSchemaName = "FileCertificateAssociationUniqueId";
			public const string FileSchemaName = "File";
			public const string CertificateSchemaName = "Certificate";
	
			// Constructor
			protected EPAFileCertificateAssociation()
			{
			}
	
			public static EPAFileCertificateAssociation ManufactureInstance()
			{
				EPAFileCertificateAssociation tempIntermediate = null;
				if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
				{
					// Create the sub class.
					System.Type subType = SubClassAssembly.GetType(SubClassName);
	
					// Create an instance of the sub class
					tempIntermediate = subType.InvokeMember("ManufactureInstance",
						System.Reflection.BindingFlags.InvokeMethod,
						null, null, null) as EPAFileCertificateAssociation;
	
					if (tempIntermediate == null)
					{
					}
				}
				else
				{
						tempIntermediate = new EPAFileCertificateAssociation();
				}
	
				if (tempIntermediate == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileCertificateAssociation");
				}
	
				tempIntermediate.Reset();
				return tempIntermediate;
			}
	
			// Methods implementing abstract properties.
			[CategoryAttribute("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get
				{
					return "AM.EPAFileCertificateAssociation";
				}
			}
	
			[CategoryAttribute("Aom Schema Definition")]
			public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
			{
				get
				{
					return Brisafen.AMSchema.Definition;
				}
			}
	
			/// <summary>
			/// FileCertificateAssociationUniqueId follows the EPACertIdentifier pattern:
			/// GUID-converted on set, and on first read the converted schema default is cached in
			/// m_attributes without raising events.
			/// </summary>
			[AomXmlAttribute]
			public string FileCertificateAssociationUniqueId
			{
				get
				{
					object tempValue;
					if (m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out tempValue))
					{
						return (string)tempValue;
					}
	
					AomAttribute attributeSchema;
					if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out attributeSchema))
					{
						string tempGuidText;
						GUID.CreateGUIDStringFromString(((string)(attributeSchema.Default)), out tempGuidText);
						m_attributes[FileCertificateAssociationUniqueIdSchemaName] = tempGuidText;
						return tempGuidText;
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
	
				}
				set
				{
					string tempGuidText;
					GUID.CreateGUIDStringFromString(value, out tempGuidText);
					object currentValue;
					bool defaultValue = false;
					if (!m_attributes.TryGetValue(FileCertificateAssociationUniqueIdSchemaName, out currentValue))
					{
						AomAttribute attributeSchema;
						if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.FileCertificateAssociationUniqueId", out attributeSchema))
						{
							currentValue = attributeSchema.Default;
							defaultValue = true;
						}
					}
	
					PropertyArgs eventArgs = new PropertyArgs(this, FileCertificateAssociationUniqueIdSchemaName, true, tempGuidText, currentValue, defaultValue);
                      
					OnChanging(this, eventArgs);
					m_attributes[FileCertificateAssociationUniqueIdSchemaName] = tempGuidText;
	
					ValroTro.Aom.Transactions.Manager tempTransaction = TransactionManager;
					try
					{
                       if(tempTransaction != null)
                           tempTransaction.BeginTransaction();
                       eventArgs.Type = ValroTro.Aom.Events.Action.Change;
						
                       OnChanged(this, eventArgs);
                       OnPropertyChanged(FileCertificateAssociationUniqueIdSchemaName);
                       
                       if (tempTransaction != null)
                           tempTransaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        if (exception is AomBusinessRuleViolationException)
                        {
                            if (tempTransaction != null)
                                tempTransaction.Undo();
                        }
                        else
                        {
                            if (tempTransaction != null)
                                tempTransaction.Rollback();
                        }
						throw exception;    
					}
				}
			}
	
			/// <summary>
			/// File and Certificate follow the Identifier pattern: Convert.ToString on read, the
			/// default recomputed on each read, and the raw value stored on set.
			/// </summary>
			[AomXmlAttribute]
			public string File
			{
				get
				{
					object tempValue;
					if (m_attributes.TryGetValue(FileSchemaName, out tempValue))
					{
						return System.Convert.ToString(tempValue);
					}
	
					AomAttribute attributeSchema;
					if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out attributeSchema))
					{
						return System.Convert.ToString(attributeSchema.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.File' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
	
				}
				set
				{
					object currentValue;
					bool defaultValue = false;
					if (!m_attributes.TryGetValue(FileSchemaName, out currentValue))
					{
						AomAttribute attributeSchema;
						if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.File", out attributeSchema))
						{
							currentValue = System.Convert.ToString(attributeSchema.Default);
							defaultValue = true;
						}
					}
	
					PropertyArgs eventArgs = new PropertyArgs(this, FileSchemaName, true, value, currentValue, defaultValue);
                      
					OnChanging(this, eventArgs);
					m_attributes[FileSchemaName] = value;
	
					ValroTro.Aom.Transactions.Manager tempTransaction = TransactionManager;
					try
					{
                       if(tempTransaction != null)
                           tempTransaction.BeginTransaction();
                       eventArgs.Type = ValroTro.Aom.Events.Action.Change;
						
                       OnChanged(this, eventArgs);
                       OnPropertyChanged(FileSchemaName);
                       
                       if (tempTransaction != null)
                           tempTransaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        if (exception is AomBusinessRuleViolationException)
                        {
                            if (tempTransaction != null)
                                tempTransaction.Undo();
                        }
                        else
                        {
                            if (tempTransaction != null)
                                tempTransaction.Rollback();
                        }
						throw exception;    
					}
				}
			}
	
			[AomXmlAttribute]
			public string Certificate
			{
				get
				{
					object tempValue;
					if (m_attributes.TryGetValue(CertificateSchemaName, out tempValue))
					{
						return System.Convert.ToString(tempValue);
					}
	
					AomAttribute attributeSchema;
					if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out attributeSchema))
					{
						return System.Convert.ToString(attributeSchema.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAFileCertificateAssociation.Certificate' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
	
				}
				set
				{
					object currentValue;
					bool defaultValue = false;
					if (!m_attributes.TryGetValue(CertificateSchemaName, out currentValue))
					{
						AomAttribute attributeSchema;
						if (Brisafen.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAFileCertificateAssociation.Certificate", out attributeSchema))
						{
							currentValue = System.Convert.ToString(attributeSchema.Default);
							defaultValue = true;
						}
					}
	
					PropertyArgs eventArgs = new PropertyArgs(this, CertificateSchemaName, true, value, currentValue, defaultValue);
                      
					OnChanging(this, eventArgs);
					// Setting Certificate here changes only this string attribute; it does not
					// look up, attach or subscribe to any DigitalCertificate object.
					m_attributes[CertificateSchemaName] = value;
	
					ValroTro.Aom.Transactions.Manager tempTransaction = TransactionManager;
					try
					{
                       if(tempTransaction != null)
                           tempTransaction.BeginTransaction();
                       eventArgs.Type = ValroTro.Aom.Events.Action.Change;
						
                       OnChanged(this, eventArgs);
                       OnPropertyChanged(CertificateSchemaName);
                       
                       if (tempTransaction != null)
                           tempTransaction.Commit();
                    }
                    catch (Exception exception)
                    {
                        if (exception is AomBusinessRuleViolationException)
                        {
                            if (tempTransaction != null)
                                tempTransaction.Undo();
                        }
                        else
                        {
                            if (tempTransaction != null)
                                tempTransaction.Rollback();
                        }
						throw exception;    
					}
				}
			}
	
			// Override ToString() to simply print out the XML of this class.
			public override string ToString()
			{
				// This is the same XML-based ToString as the other types.
				return base.Xml;
			}
	
			// Class designation.
			public static string AomStaticSchemaClassName = "AM.EPAFileCertificateAssociation";
	
		}
}
