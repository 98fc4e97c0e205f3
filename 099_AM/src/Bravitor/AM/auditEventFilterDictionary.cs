using System;
using System.Collections;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;

namespace Bravitor.AM
{
	/// <summary>
	/// description: This class is for storing a collection of named file events to audit
	/// </summary>
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.AuditEventFilterDictionary")]
	public class AuditEventFilterDictionary: 
		AomMap<string,AuditEventFilter>
	{
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		// naming service settings

		public static string NamingServicePattern = "New File(*)";
		protected ulong NamingServiceCounter;

		/// <summary>Prevents a default instance of the <see cref="AuditEventFilterDictionary"/> class from being created.</summary>
		protected AuditEventFilterDictionary()
			:base()
		{
			// set up the key attribute for serialising to xml
			SetKey("File");
		}

		#region Key Get and Set Methods

		/// <summary>
		/// Set the value of the key property.
		/// </summary>
		/// <param name="o">The AomObject to update.</param>
		/// <param name="value">the key value.</param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((AuditEventFilter)o).File = (System.String)(value);
		}

		/// <summary>
		/// Get the value of the key property.
		/// </summary>
		/// <param name="o">The AomObject to get from.</param>
		/// <returns>The key value.</returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((AuditEventFilter)o).File;
		}

		/// <summary>
		/// Manufacture an instance of the correct element class for this container.
		/// </summary>
		/// <returns></returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return AuditEventFilter.ManufactureInstance();
		}

		#endregion


		#region Constructors

		public AuditEventFilterDictionary(IEqualityComparer<string> theComparer):base(theComparer)
		{
			// set up the key attribute for serialising to xml
			SetKey("File");
		}

		/// <summary>Factory method for AuditEventFilterDictionary</summary>
		public static AuditEventFilterDictionary ManufactureInstance()
		{
			AuditEventFilterDictionary theInstance = null;
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length >0)
			{
				Type subClassType;
				subClassType = SubClassAssembly.GetType(SubClassName);
				// Unlike the other factories, the subclass factory is called with a single false
				// argument, so the subclass must declare a matching parameter.
				theInstance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] {false}) as AuditEventFilterDictionary;
			}
			else
			{
				// Keys compare case-insensitively and culture-invariantly, so "A.txt" and "a.txt"
				// name the same entry.
				theInstance = new AuditEventFilterDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			// check manufacture successful
			if(theInstance == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class " + "AuditEventFilterDictionary");
			}

			theInstance.Reset();
			// The array view is attached after Reset, so Reset cannot clear it.
			AomArray<AuditEventFilter> theArray = AomArray<AuditEventFilter>.ManufactureInstance(true);
			theInstance.ArrayView = theArray;

			return theInstance;
		}

		#endregion
        #region Schema Definition

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get {return AuditEventFilterDictionary.AomStaticSchemaClassName;}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition;}
		}

		#endregion

		#region Naming Service Members






		/// <summary>
		/// Resets the naming service counter.
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}




		/// <summary>
		/// Provides the naming service to set the initial value 
		/// for the key of a new item
		/// </summary>
		/// <returns></returns>
		protected override string NextKey()
		{
			// The "*" in the pattern is replaced by the counter, so with the counter at 1 the
			// first key is "New File(1)".
			string retVal = NamingServicePattern;



			retVal = retVal.Replace("*", NamingServiceCounter.ToString());
			

			// Each taken key advances both the name and the counter; with "New File(1)" and "New
			// File(2)" present, the result is "New File(3)" and the counter ends at 4.
			while(m_collection.ContainsKey(retVal))
			{
				retVal = AomMapNamingServiceString.Next(retVal, NamingServicePattern);
				NamingServiceCounter++;
			}
			
			// The counter moves past the returned key, so the next call begins at a name not yet
			// handed out.
			NamingServiceCounter++;

			

			return retVal;
		}

		#endregion

		#region Overrides


		public override string ToString()
		{
			return Xml;
		}
		#endregion

		
		#region Static Schema Class Name


		public static string AomStaticSchemaClassName = "AM.AuditEventFilterDictionary";
		#endregion
	}
}
