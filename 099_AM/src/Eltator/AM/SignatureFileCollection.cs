using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Eltator.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;

using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
	/// <summary>
	/// The SignatureFileCollection is a collection of SignatureFile objects.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.SignatureFileCollection")]
	public class SignatureFileCollection: AomMap<string, SignatureFile>
	{
		/// <summary>
		/// A subclass factory named here is invoked with a single argument, false.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		/// <summary>
		/// The default naming service pattern
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";


		/// <summary>
		/// This variable stores the next number to be used to generate a valid unique item key.
		/// </summary>
		protected ulong NamingServiceCounter;
		/// <summary>
		/// Class constructor.
		/// </summary>
		protected SignatureFileCollection() : base()
		{
			// Items are keyed by their CommandLine. SetKeyProperty and GetKeyProperty read and
			// write that property.
			SetKey("CommandLine");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((SignatureFile)o).CommandLine = (string)value;
		}
		

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((SignatureFile)o).CommandLine;
		}
		
		protected override AomObjectBase ManufactureElementInstance()
		{
			return SignatureFile.ManufactureInstance();
		}

		public SignatureFileCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			SetKey("CommandLine");
		}

		/// <summary>
		/// Used by the Aom run time to create an instance of this object. Do not use it.
		/// If you need to create an instance of this class, please use the aom constructor
		/// !AomObjectNameObject
		/// </summary>
		/// <returns>An instance of this aom object.</returns>
		public new static SignatureFileCollection ManufactureInstance()
		{
			SignatureFileCollection oLocal = null;

            if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
				Type tInstantiate = SubClassAssembly.GetType(SubClassName);
				oLocal = tInstantiate.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as SignatureFileCollection;
			}
			else
			{
				// Keys compare with invariant culture and ignore case, so "App.exe" and "app.exe"
				// are the same key.
				oLocal = new SignatureFileCollection(StringComparer.InvariantCultureIgnoreCase);
			}


			if(oLocal == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFileCollection");

			oLocal.Reset();

			// The array view is attached after Reset and gives indexed access alongside the keyed
			// map.
			AomArray<SignatureFile> oArrayObjects = AomArray<SignatureFile>.ManufactureInstance(true);
			oLocal.ArrayView = oArrayObjects;
			
			return oLocal;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.SignatureFileCollection";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return Eltator.AMSchema.Definition;
			}
		}

		protected override void ResetNamingServiceCounter()
		{
			// Generated names restart at "New Item (1)".
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// This method can be used to obtain a new item 'alias'.
		/// </summary>
		/// <returns>Returns an string that has not yet exist within the collection.</returns>
		protected override string NextKey()
		{
			string sResult = NamingServicePattern;
			// With the counter at 1 this gives "New Item (1)".
			sResult = sResult.Replace("*", NamingServiceCounter.ToString());
			
			// Each key already in use advances both the candidate name and the counter. The loop
			// ends only on an unused key.
			while(m_collection.ContainsKey(sResult))
			{
				sResult = AomMapNamingServiceString.Next(sResult, NamingServicePattern);
				NamingServiceCounter++;
			}
										
			// The counter rises once more for the name handed out. So with one collision it goes
			// from 1 to 3.
			NamingServiceCounter++;

			return sResult;
		}

		/// <summary>
		/// Returns a xml representation of this collection. 
		/// 
		/// Use the XmlDocumentType property to control the level of detail. Select one of 
		///	- None  : only the schema definition is included. 
		///	- Full  : the full collection is included. 
		///	- Diff  : includes only those items that differ from their original value. 
		///	- Delta : does not include any attribute values.
		///
		///	Delta respresents the changes that have occured to the object since the last time the
		/// state of the object was saved. 
		///	
		/// </summary>
		/// <returns>An xml representation of this object</returns>
		public override string ToString()
		{
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.SignatureFileCollection";
	}
}
