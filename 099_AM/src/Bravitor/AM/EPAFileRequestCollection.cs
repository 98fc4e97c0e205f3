/*
 * Maps identifier strings to EPAFileRequest objects, keyed by each request's EPAFileIdentifier.
 * The key-property overrides read and write that identifier, and new elements come from
 * EPAFileRequest.ManufactureInstance. ManufactureInstance builds a case-insensitive map, or a
 * configured subclass, then calls Reset and attaches a fresh AomArray as ArrayView. With the
 * default comparer, two identifiers that differ only in letter case map to the same entry.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Serialization.Attributes;
namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EPAFileRequestCollection")]
	public class EPAFileRequestCollection : AomMap<System.String, EPAFileRequest> {
		#region Statics

		public static Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.EPAFileRequestCollection";
		
		#endregion
		#region Constructors

		/// <summary>
		/// Uses the base default comparer; only the public constructor and ManufactureInstance
		/// supply a custom one.
		/// </summary>
		protected EPAFileRequestCollection() : base() {
			SetKey(EPAFileRequest.EPAFileIdentifierSchemaName);
		}
		
		/// <summary>
		/// Writing the key goes through the EPAFileIdentifier setter, so it is GUID-normalized and
		/// raises the element's change events.
		/// </summary>
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((EPAFileRequest)o).EPAFileIdentifier = (string)value;
		}
		
		protected override object GetKeyProperty(AomObjectBase o) {
			return ((EPAFileRequest)o).EPAFileIdentifier;
		}

		protected override AomObjectBase ManufactureElementInstance() {
			return Bravitor.AM.EPAFileRequest.ManufactureInstance();
		}
		
		public EPAFileRequestCollection(IEqualityComparer<System.String> theComparer) : base(theComparer) {
			SetKey(EPAFileRequest.EPAFileIdentifierSchemaName);
		}
		#endregion

		#region ManufactureInstance methods
		
		public static EPAFileRequestCollection ManufactureInstance() {
			EPAFileRequestCollection theInstance = null;
		
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				Type theType = SubClassAssembly.GetType(SubClassName);
				// Unlike EPAFileRequest, the subclass factory is called with one argument, false.
				theInstance = theType.InvokeMember("ManufactureInstance",
				                        BindingFlags.InvokeMethod,
				                        null /* default binder */, 
				                        null /* no target for static call*/,
				                        new object[] {false} /*  instatiate underlying array */
				                        ) as EPAFileRequestCollection;
				if (theInstance == null) {
					System.Diagnostics.Debug.Fail("The specified subclass [" + SubClassAssembly.GetName().Name + "." + SubClassName +"] failed to materialize an array map of [" + EPAFileRequestCollection.AomStaticSchemaClassName + "].");
				}
			} else {
				theInstance = new EPAFileRequestCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			
			if(theInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class EPAFileRequestCollection");
			}
			
			// Reset runs before ArrayView is assigned, so the attached array is not affected by
			// the reset.
			theInstance.Reset();
			AomArray<EPAFileRequest> theArray = AomArray<EPAFileRequest>.ManufactureInstance(true);
			theInstance.ArrayView = theArray;
			return theInstance;
		}
		#endregion

		#region Schema Accessors

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get { return AomStaticSchemaClassName; }
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		#endregion

		#region Overrides

		protected override string NextKey() {
			// Keys generated by the map come from the GUID naming service.
			return AomMapNamingServiceGuid.Next();
		}		
		#endregion
			
		#region ToString
		
		public override string ToString() {
			return this.Xml;
		}		
		#endregion		
	}
}
