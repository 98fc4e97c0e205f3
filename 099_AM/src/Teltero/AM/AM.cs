using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Permissions;
using ValroTro.Aom.Transactions;
using System.Security;
using ValroTro.Aom.Serialization.Attributes;
using Action = ValroTro.Aom.Events.Action;

namespace Teltero.AM{
	#region class EndpointStatusBlockCollection - AM.EndpointStatusBlockCollection
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.EndpointStatusBlockCollection" )]
	public class EndpointStatusBlockCollection:AomArray<EndpointStatusBlock>{
		
		/// <summary>
		/// The base class is told whether this instance is a view. The backing list starts empty,
		/// and Reset runs afterwards in the factory.
		/// </summary>
		protected EndpointStatusBlockCollection( bool isViewArray ) : base( isViewArray )
		{
			m_collection = new List<EndpointStatusBlock>();
		}
		
		public static EndpointStatusBlockCollection ManufactureInstance()
		{
			EndpointStatusBlockCollection returnValue = null;
			
			// A registered subclass replaces this class. SubClassName must resolve to a type in
			// SubClassAssembly that has a public static ManufactureInstance taking one bool. Its
			// result must derive from this class, or the "as" cast yields null and the exception
			// below is thrown.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// This overload always asks the subclass for a regular array (false) and never for
				// a view.
				returnValue = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EndpointStatusBlockCollection;
				
			}
			else
			{
				returnValue = new EndpointStatusBlockCollection(false);

				//If we have been marked as a naming service index then we need to create and add the index now

				if (returnValue != null)
				{
					// The index property name is empty, so the block that would build a naming
					// service index does not run for this collection.
					string theIndexProperty = "";

					if (theIndexProperty.Length > 0)
					{
						AomCommonBase startPoint=null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy( "Teltero.AM.EndpointStatusBlock", "", out startPoint );
						
						PropertyInfo property = typeof(EndpointStatusBlock).GetProperty( "" );
						returnValue.Indexes[""] = new AomIndex( "", property.PropertyType, returnValue, startPoint );
						returnValue.m_indexProperty = theIndexProperty;
					}	
				}
								
			}
			
			if (returnValue == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EndpointStatusBlockCollection" );
			}
			
			// Reset runs on both paths, so a subclass instance is also returned in its reset
			// state.
			returnValue.Reset();
			
			return returnValue;

		}
		
		public static EndpointStatusBlockCollection ManufactureInstance( bool isViewArray  )
		{
			EndpointStatusBlockCollection returnValue = null;
			
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				returnValue = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EndpointStatusBlockCollection;
				
			}
			else
			{
				returnValue = new EndpointStatusBlockCollection(isViewArray);
								
			}
			
			if (returnValue == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EndpointStatusBlockCollection" );
			}
			
			returnValue.Reset();
			
			return returnValue;

		}
				
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlockCollection";
		
		/// <summary>
		/// Overrides the AomArray class method
		/// </summary>
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements come from the element class's own factory, so a subclass registered for
			// EndpointStatusBlock is also used when the array builds elements.
			return (AomObjectBase)EndpointStatusBlock.ManufactureInstance();
		}
		
		/// <summary>
		/// This property contains the fully qualified name of the XML schema class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override string  AomSchemaClassName {get{ return "AM.EndpointStatusBlockCollection"; }  }
		
		/// <summary>
		/// This property returns the schema definition containing this class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get{ return AMSchema.Definition; }  }
		
		/// <summary>
		/// Returns the element at the specified index in the collection. 
		/// </summary>

		public new EndpointStatusBlock this[ int index ]
		{ 
			// The indexer reads and writes the backing list directly. Setting an element here
			// raises no change events and starts no transaction in this code, and an out-of-range
			// index throws from the list.
			get { return m_collection[index];    }
	        set { m_collection[index] = value; } 
		}

		
		public override string ToString()
		{
			// The string form is the object's XML, which can be long for large collections.
			return base.Xml;
		}
		
	}//EndpointStatusBlockCollection
	#endregion
	#region class EndpointStatusReport - AM.EndpointStatusReport
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.EndpointStatusReport" )]
	public class EndpointStatusReport:AomObject{
		
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		
		
		/// <summary>
		/// Initialises a new instance of the EndpointStatusReport class.
		/// </summary>
		
		protected EndpointStatusReport() 
		{
			
		}
		
		public static EndpointStatusReport ManufactureInstance()
		{
			EndpointStatusReport returnValue = null;
			
			// Reports use the parameterless ManufactureInstance on the subclass, so no argument
			// array is passed.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				returnValue = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointStatusReport;
				
			}
			else
			{
				returnValue = new EndpointStatusReport();
			}
			
			// Both a failed cast and a null result from the subclass end here instead of handing a
			// null to callers.
			if (returnValue == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EndpointStatusReport" );
			}

			returnValue.Reset();
			return returnValue;
		}
				
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReport";
		
		/// <summary>
		/// This property contains the fully qualified name of the XML schema class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override string  AomSchemaClassName {get{ return "AM.EndpointStatusReport"; }  }
		
		/// <summary>
		/// This property returns the schema definition containing this class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get{ return AMSchema.Definition; }  }
		
		public const string SourceSchemaName = @"Source";

		[AomXmlAttribute]
		public string Source
		{
			get 
			{ 
				object attribute;
				// An attribute that has never been set is absent from m_attributes, and the getter
				// then reports the static schema default. A value explicitly set to null stays in
				// the map and converts to an empty string.
				if (m_attributes.TryGetValue( SourceSchemaName, out attribute ) == true)
				{ 
					return Convert.ToString( attribute );
				}
				else
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out schema) == true)
					{
						return Convert.ToString( schema.Default );
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Source' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				
			}
			set 
			{

				object attribute;
				bool isTheSchemaDefault = false;
				// When nothing is stored yet, the "old value" passed to the changing event is the
				// schema default, flagged by isTheSchemaDefault, so listeners can tell a first
				// assignment from a real change.
				if ( m_attributes.TryGetValue( SourceSchemaName, out attribute ) == false)
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out schema) == true)
					{
						attribute = Convert.ToString( schema.Default );
						isTheSchemaDefault = true;
					}

				}
				
				//Raise the "changing" event for the value

				PropertyArgs theChangingArgs = new PropertyArgs( this, SourceSchemaName, true, value, attribute, isTheSchemaDefault);
				// OnChanging runs before the store. If a handler throws here, the new value is
				// never written, and no transaction has been started yet.
				this.OnChanging(this, theChangingArgs);

				//Store the new value in the collection

				m_attributes[SourceSchemaName] = value;

				//Raise the "Changed" and PropertyChanged() events

				Manager theTransactionManager = TransactionManager;

				// The changed event and PropertyChanged run inside one transaction, so work done
				// by listeners commits or is reverted together. The value itself has already been
				// stored before the transaction begins.
				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theChangingArgs.Type = Action.ObjectChanged;
					this.OnChanged(this, theChangingArgs);

					this.OnPropertyChanged(SourceSchemaName);
			
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception theException)
				{
					// A business rule violation from a listener is answered with Undo. Any other
					// exception gets Rollback. In both cases the exception is passed on to the
					// caller.
					if (theException is AomBusinessRuleViolationException)
					{
						//This is not a crash - just an explicit undo request from the application - so undo is the appropriate response

						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						//This is an unexpected exception - so perform a rollback to return the system to a consistent state as best we can

						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					
					//Rethrow the exception so the calling code can deal with it

					throw theException;
				}

			}
		}

		public const string TimestampSchemaName = @"Timestamp";

		[AomXmlAttribute]
		public string Timestamp
		{
			get 
			{ 
				object attribute;
				if (m_attributes.TryGetValue( TimestampSchemaName, out attribute ) == true)
				{ 
					return Convert.ToString( attribute );
				}
				else
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out schema) == true)
					{
						return Convert.ToString( schema.Default );
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Timestamp' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				
			}
			set 
			{

				object attribute;
				bool isTheSchemaDefault = false;
				if ( m_attributes.TryGetValue( TimestampSchemaName, out attribute ) == false)
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out schema) == true)
					{
						attribute = Convert.ToString( schema.Default );
						isTheSchemaDefault = true;
					}

				}
				
				//Raise the "changing" event for the value

				PropertyArgs theChangingArgs = new PropertyArgs( this, TimestampSchemaName, true, value, attribute, isTheSchemaDefault);
				this.OnChanging(this, theChangingArgs);

				//Store the new value in the collection

				m_attributes[TimestampSchemaName] = value;

				//Raise the "Changed" and PropertyChanged() events

				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theChangingArgs.Type = Action.ObjectChanged;
					this.OnChanged(this, theChangingArgs);

					this.OnPropertyChanged(TimestampSchemaName);
			
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						//This is not a crash - just an explicit undo request from the application - so undo is the appropriate response

						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						//This is an unexpected exception - so perform a rollback to return the system to a consistent state as best we can

						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					
					//Rethrow the exception so the calling code can deal with it

					throw theException;
				}

			}
		}

		public const string StatusesSchemaName = @"Statuses";
		
		[AomXmlObject]
		[Browsable(false)]
		public EndpointStatusBlockCollection Statuses
		{
			get
			{
				object attribute;
				// The getter creates the collection lazily. The first read stores an empty
				// collection in m_objects and subscribes to it, so even reading changes the
				// object's state.
				if (m_objects.TryGetValue( StatusesSchemaName, out attribute ) == true)
				{
					return (EndpointStatusBlockCollection)attribute;
				}
				else
				{
					EndpointStatusBlockCollection returnValue = EndpointStatusBlockCollection.ManufactureInstance();
					
					if (returnValue != null)
					{
						m_objects[StatusesSchemaName] = returnValue;
						this.SubscribeToChildObject( StatusesSchemaName, returnValue );
					}
					
					return returnValue;
				}
			}
			set 
			{ 

				// One collection can belong to only one parent, so assigning a collection that is
				// already owned is refused before any event fires.
				if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				
				object attribute;
				bool isTheSchemaDefault = false;
				m_objects.TryGetValue( StatusesSchemaName, out attribute );

				// The previous value counts as the schema default when no collection is currently
				// held.
				isTheSchemaDefault = IsObjectNull( StatusesSchemaName );

				PropertyArgs theChangingArgs = new PropertyArgs( this, StatusesSchemaName, true, value, attribute, isTheSchemaDefault);
				this.OnChanging(this, theChangingArgs);

				if (attribute != null)
				{
					// The old child is unsubscribed before the new one is stored, so events from a
					// replaced collection no longer reach this report.
					this.UnsubscribeFromChildObject( StatusesSchemaName );
				}
					 
				m_objects[StatusesSchemaName] = value;
				// Assigning null removes the entry entirely. The next read of Statuses then
				// creates a fresh, empty collection instead of returning null.
				if (value == null)
				{
					m_objects.Remove( StatusesSchemaName );
				}

				if (value != null)
				{
					this.SubscribeToChildObject( StatusesSchemaName, value );
				}

				Manager theTransactionManager = TransactionManager;
			
				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}
				
					theChangingArgs.Type = Action.ObjectChanged;
					this.OnChanged(this, theChangingArgs);

					this.OnPropertyChanged(StatusesSchemaName);

					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						//This is not a crash - just an explicit undo request from the application - so undo is the appropriate response

						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						//This is an unexpected exception - so perform a rollback to return the system to a consistent state as best we can

						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
				
					//Rethrow the exception so the calling code can deal with it

					throw theException;
				}
			

			}
		}
		
		public override string ToString()
		{
			return base.Xml;
		}
		
	}//EndpointStatusReport
	#endregion
	#region class EndpointStatusReportDictionary - AM.EndpointStatusReportDictionary
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.EndpointStatusReportDictionary" )]
	public class EndpointStatusReportDictionary:AomMap<string, EndpointStatusReport>{
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		protected ulong NamingServiceCounter;

		/// <summary>
		/// Initialises a new instance of the EndpointStatusReportDictionary class.
		/// </summary>
		protected EndpointStatusReportDictionary()
		{
			// The dictionary is keyed on the report's Source attribute. GetKeyProperty and
			// SetKeyProperty below must read and write that same property, or keys and stored
			// objects will drift apart.
			base.SetKey( "Source" );
		}

		public static string NamingServicePattern = "New Item (*)";

		protected override void  SetKeyProperty(AomObjectBase o, object value)
		{
			((EndpointStatusReport)o).Source = (string)value;
		}

		protected override object  GetKeyProperty(AomObjectBase o)
		{
			return ((EndpointStatusReport)o).Source;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements are built through EndpointStatusReport's factory, so any registered report
			// subclass applies here too.
			return (AomObjectBase)EndpointStatusReport.ManufactureInstance();
		}
		
		/// <summary>
		/// Initialises a new instance of the EndpointStatusReportDictionary class that will use the specified comparer. 
		/// </summary>

		public EndpointStatusReportDictionary( IEqualityComparer<string> theComparer ):base( theComparer )
		{
			

			base.SetKey( "Source" );
		}

		public static EndpointStatusReportDictionary ManufactureInstance()
		{
			EndpointStatusReportDictionary returnValue = null;

			// The subclass factory is invoked with a single false argument, so it must accept one
			// bool. The comparer is then whatever that subclass chooses, not necessarily the
			// case-insensitive one used below.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				returnValue = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EndpointStatusReportDictionary;
				
			}
			else
			{
				// Keys compare with InvariantCultureIgnoreCase. Two reports whose Source differs
				// only in letter case therefore map to the same entry.
				returnValue = new EndpointStatusReportDictionary(StringComparer.InvariantCultureIgnoreCase);

			}

			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReportDictionary");
			}

			returnValue.Reset();

			//Create a view on this array and if successful set it on the array view - if this is a regular array pass in false, or to create a view (ArrayView) pass in true 

			AomArray<EndpointStatusReport> theArray = AomArray<EndpointStatusReport>.ManufactureInstance( true );
			returnValue.ArrayView = theArray;

			return returnValue;
		}
				
		/// <summary>
		/// This property contains the fully qualified name of the XML schema class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override string  AomSchemaClassName {get{ return "AM.EndpointStatusReportDictionary"; }  }
		
		/// <summary>
		/// This property returns the schema definition containing this class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get{ return AMSchema.Definition; }  }
		
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReportDictionary";
		
		protected override void ResetNamingServiceCounter()
		{
			// The counter restarts at 1 and not 0, so the first generated key reads "New Item
			// (1)".
			NamingServiceCounter = 1;
		}

		protected override string NextKey()
		{
			// Numbering continues from the counter, not from zero. The counter is 1 after a reset,
			// so the first candidate is "New Item (1)".
			string theString = NamingServicePattern;
			theString = theString.Replace( "*", NamingServiceCounter.ToString() );	

			// The loop skips names already used as keys. For example, if "New Item (1)" and "New
			// Item (2)" both exist, the loop steps past both, and each step also advances the
			// counter. The key lookup uses the dictionary's comparer, so with the default instance
			// a key that differs only in case also counts as taken.
			while (m_collection.ContainsKey( theString ))
			{
				theString = AomMapNamingServiceString.Next( theString, NamingServicePattern );
				NamingServiceCounter++;
			}

			// The counter moves one past the name handed out, so the next call starts at the
			// following number and does not test the same name again.
			NamingServiceCounter++;

			return theString;

		}
	
		public override string ToString()
		{
			return base.Xml;
		}
		
	}//EndpointStatusReportDictionary
	#endregion
	#region class EndpointStatusTypeHelpers - AM.EndpointStatusType
	
	/// <summary>
	/// This class supports the Enumeration "AM.EndpointStatusType"
	/// </summary>
	
	public class EndpointStatusTypeHelpers
	{
		
		/// <summary>
		/// Checks whether a value is part of the enumeration.
		/// </summary>
		/// <returns>Flag indicating whether the value was found in the enumeration.</returns>
		
		public static bool IsValid(EndpointStatusType theValue)
		{
			// The value is wrapped in the same pipe delimiters as AllowedValues, so only a whole
			// number matches. For example, 7 looks up "|7|" and is found, while 8 looks up "|8|"
			// and returns false. The cast to long makes negative values appear as "-1" and so on,
			// and none of those is listed.
			string theStringValue = "|" + Convert.ToString((long)theValue) + "|";

			if ( AllowedValues.IndexOf(theStringValue) == -1 )
			{
				return false;
			}

			return true;
		}

		
		/// <summary>
		/// Returns the description for a supplied enum value, or throws an ArgumentOutOfRangeException if no such enum exists.
		/// </summary>
		/// <returns>The description for the supplied enum value.</returns>
		
		public static string GetDescriptionOf(EndpointStatusType theValue)
		{
			if (IsValid(theValue) == false)
			{
				throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
			}

			// Convert.ToString on the enum gives its member name, not the text from
			// AllowedValuesDescription.
			return Convert.ToString(theValue);
			
		}
	
		/// <summary>
		/// This list must stay in step with the EndpointStatusType members. IsValid trusts only
		/// this string, so a member missing here is treated as invalid.
		/// </summary>
		public static string AllowedValues = "|0|1|2|3|4|5|6|7|";
		
		public static string AllowedValuesDescription = "|0 (ConnectionStatus)|1 (RulesAnalyzerLoggingStatus)|2 (EpaApplicationUsageStatus)|3 (EpaInstalledAppsStatus)|4 (AgentRunning)|5 (AgentLicensed)|6 (AgentVersion)|7 (AgentUptime)|";
	}//EndpointStatusType
	#endregion
	#region class EngineeringKey - AM.EngineeringKey
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.EngineeringKey" )]
	public class EngineeringKey:AomObject{
		
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		
		
		/// <summary>
		/// Initialises a new instance of the EngineeringKey class.
		/// </summary>
		
		protected EngineeringKey() 
		{
			
		}
		
		public static EngineeringKey ManufactureInstance()
		{
			// The engineering key factory follows the same subclass rule as the report: a
			// parameterless static ManufactureInstance, with a null or wrong-typed result ending
			// in the exception below.
			EngineeringKey returnValue = null;
			
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				returnValue = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EngineeringKey;
				
			}
			else
			{
				returnValue = new EngineeringKey();
			}
			
			if (returnValue == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EngineeringKey" );
			}

			returnValue.Reset();
			return returnValue;
		}
				
		public static string AomStaticSchemaClassName = "AM.EngineeringKey";
		
		/// <summary>
		/// This property contains the fully qualified name of the XML schema class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override string  AomSchemaClassName {get{ return "AM.EngineeringKey"; }  }
		
		/// <summary>
		/// This property returns the schema definition containing this class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get{ return AMSchema.Definition; }  }
		
		public const string NameSchemaName = @"Name";

		[AomXmlAttribute]
		public string Name
		{
			get 
			{ 
				object attribute;
				if (m_attributes.TryGetValue( NameSchemaName, out attribute ) == true)
				{ 
					return Convert.ToString( attribute );
				}
				else
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out schema) == true)
					{
						return Convert.ToString( schema.Default );
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Name' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				
			}
			set 
			{

				object attribute;
				bool isTheSchemaDefault = false;
				// As with the report attributes, the first assignment reports the schema default
				// as the old value.
				if ( m_attributes.TryGetValue( NameSchemaName, out attribute ) == false)
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out schema) == true)
					{
						attribute = Convert.ToString( schema.Default );
						isTheSchemaDefault = true;
					}

				}
				
				//Raise the "changing" event for the value

				PropertyArgs theChangingArgs = new PropertyArgs( this, NameSchemaName, true, value, attribute, isTheSchemaDefault);
				// A handler that throws during OnChanging leaves Name unchanged.
				this.OnChanging(this, theChangingArgs);

				//Store the new value in the collection

				m_attributes[NameSchemaName] = value;

				//Raise the "Changed" and PropertyChanged() events

				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theChangingArgs.Type = Action.ObjectChanged;
					this.OnChanged(this, theChangingArgs);

					this.OnPropertyChanged(NameSchemaName);
			
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						//This is not a crash - just an explicit undo request from the application - so undo is the appropriate response

						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						//This is an unexpected exception - so perform a rollback to return the system to a consistent state as best we can

						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					
					//Rethrow the exception so the calling code can deal with it

					throw theException;
				}

			}
		}

		public const string ValueSchemaName = @"Value";

		[AomXmlAttribute]
		public string Value
		{
			get 
			{ 
				object attribute;
				if (m_attributes.TryGetValue( ValueSchemaName, out attribute ) == true)
				{ 
					return Convert.ToString( attribute );
				}
				else
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out schema) == true)
					{
						return Convert.ToString( schema.Default );
					}
					else
					{
						throw new ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Value' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				
			}
			set 
			{

				object attribute;
				bool isTheSchemaDefault = false;
				if ( m_attributes.TryGetValue( ValueSchemaName, out attribute ) == false)
				{
					AomAttribute schema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out schema) == true)
					{
						attribute = Convert.ToString( schema.Default );
						isTheSchemaDefault = true;
					}

				}
				
				//Raise the "changing" event for the value

				PropertyArgs theChangingArgs = new PropertyArgs( this, ValueSchemaName, true, value, attribute, isTheSchemaDefault);
				this.OnChanging(this, theChangingArgs);

				//Store the new value in the collection

				m_attributes[ValueSchemaName] = value;

				//Raise the "Changed" and PropertyChanged() events

				Manager theTransactionManager = TransactionManager;

				try
				{
					if (theTransactionManager != null)
					{
						theTransactionManager.BeginTransaction();
					}

					theChangingArgs.Type = Action.ObjectChanged;
					this.OnChanged(this, theChangingArgs);

					this.OnPropertyChanged(ValueSchemaName);
			
					if (theTransactionManager != null)
					{
						theTransactionManager.Commit();
					}
				}
				catch (Exception theException)
				{
					if (theException is AomBusinessRuleViolationException)
					{
						//This is not a crash - just an explicit undo request from the application - so undo is the appropriate response

						if (theTransactionManager != null)
						{
							theTransactionManager.Undo();
						}
					}
					else
					{
						//This is an unexpected exception - so perform a rollback to return the system to a consistent state as best we can

						if (theTransactionManager != null)
						{
							theTransactionManager.Rollback();
						}
					}
					
					//Rethrow the exception so the calling code can deal with it

					throw theException;
				}

			}
		}
		
		public override string ToString()
		{
			return base.Xml;
		}
		
	}//EngineeringKey
	#endregion
	#region class EngineeringKeyCollection - AM.EngineeringKeyCollection
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.EngineeringKeyCollection" )]
	public class EngineeringKeyCollection:AomArray<EngineeringKey>{
		
		protected EngineeringKeyCollection( bool isViewArray ) : base( isViewArray )
		{
			m_collection = new List<EngineeringKey>();
		}
		
		public static EngineeringKeyCollection ManufactureInstance()
		{
			EngineeringKeyCollection returnValue = null;
			
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				returnValue = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EngineeringKeyCollection;
				
			}
			else
			{
				returnValue = new EngineeringKeyCollection(false);

				//If we have been marked as a naming service index then we need to create and add the index now

				if (returnValue != null)
				{
					string theIndexProperty = "";

					if (theIndexProperty.Length > 0)
					{
						AomCommonBase startPoint=null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy( "Teltero.AM.EngineeringKey", "", out startPoint );
						
						PropertyInfo property = typeof(EngineeringKey).GetProperty( "" );
						returnValue.Indexes[""] = new AomIndex( "", property.PropertyType, returnValue, startPoint );
						returnValue.m_indexProperty = theIndexProperty;
					}	
				}
								
			}
			
			if (returnValue == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EngineeringKeyCollection" );
			}
			
			returnValue.Reset();
			
			return returnValue;

		}
		
		public static EngineeringKeyCollection ManufactureInstance( bool isViewArray  )
		{
			EngineeringKeyCollection returnValue = null;
			
			// The subclass factory receives the caller's isViewArray flag, so view and regular
			// arrays can both be produced by a registered subclass.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				returnValue = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EngineeringKeyCollection;
				
			}
			else
			{
				returnValue = new EngineeringKeyCollection(isViewArray);
								
			}
			
			if (returnValue == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class EngineeringKeyCollection" );
			}
			
			returnValue.Reset();
			
			return returnValue;

		}
				
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		
		public static string AomStaticSchemaClassName = "AM.EngineeringKeyCollection";
		
		/// <summary>
		/// Overrides the AomArray class method
		/// </summary>
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			return (AomObjectBase)EngineeringKey.ManufactureInstance();
		}
		
		/// <summary>
		/// This property contains the fully qualified name of the XML schema class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override string  AomSchemaClassName {get{ return "AM.EngineeringKeyCollection"; }  }
		
		/// <summary>
		/// This property returns the schema definition containing this class
		/// </summary>
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {get{ return AMSchema.Definition; }  }
		
		/// <summary>
		/// Returns the element at the specified index in the collection. 
		/// </summary>

		public new EngineeringKey this[ int index ]
		{ 
			get { return m_collection[index];    }
	        set { m_collection[index] = value; } 
		}

		
		public override string ToString()
		{
			return base.Xml;
		}
		
	}//EngineeringKeyCollection
	#endregion
}
