/*
 * Keyed collection of SystemControl elements indexed by each element's Path. A factory either
 * builds a case-insensitive default instance or hands creation to a configured subclass, then
 * resets it and attaches an array view. A naming service generates unused keys from a pattern.
 * NextKey draws on NamingServiceCounter, which ResetNamingServiceCounter sets back to 1.
 */
using System;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Seldavo.AM
{
	[AomXmlClass(FullyQualifiedName = "AM.SystemControlDictionary")]
	[Serializable]
	public class SystemControlDictionary : AomMap <string, SystemControl>
	{

		/// <summary>
		/// When both this assembly and a non-empty SubClassName are set, ManufactureInstance
		/// delegates creation to that type's static ManufactureInstance instead of constructing
		/// this class.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.SystemControlDictionary";

		protected ulong NamingServiceCounter;

		#region Properties and Indexers
		public static string NamingServicePattern = "New Item (*)";

		#endregion
		protected SystemControlDictionary() : base() {
			SetKey("Path");
			
		}
		protected override void SetKeyProperty(AomObjectBase o, object value) {
			((SystemControl)o).Path = (string) value;
		}

        protected override object GetKeyProperty(AomObjectBase o) {
			return ((SystemControl)o).Path;
		}

		protected override AomObjectBase ManufactureElementInstance() {
			return SystemControl.ManufactureInstance();

		}

        public SystemControlDictionary(IEqualityComparer<string> theComparer)
            : base(theComparer) {
			SetKey("Path");
			
		}
		public static SystemControlDictionary ManufactureInstance() {

			SystemControlDictionary c = null;

			if ( null != SubClassAssembly && null != SubClassName && SubClassName.Length > 0 ) {
				// Instance an instance of a user defined object
				c = SubClassAssembly.GetType( SubClassName ).InvokeMember( "ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, new object[] { false } ) as SystemControlDictionary;

			} else {
                // The comparer handed to the base map ignores case under the invariant culture.
                c = new SystemControlDictionary(StringComparer.InvariantCultureIgnoreCase);
			}

			if ( null == c ) {
				throw new AomApplicationException( "ERROR: Failed to create an instance of class SystemControlDictionary" );
			}

			c.Reset();

			// The element view is built as a view array (argument true) and is attached after
			// Reset.
			AomArray<SystemControl> v = AomArray<SystemControl>.ManufactureInstance(true);
			c.ArrayView = v;
			return c;
		}

		#region Aom Framework Utility Code

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName{ get { return "AM.SystemControlDictionary"; } }

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override Definition AomSchemaDefinition{ get { return AMSchema.Definition; } }

		#endregion

		#region Object Construction

		protected override void ResetNamingServiceCounter() {
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Example: with the counter at 1 and no key "New Item (1)" present, this returns that key
		/// and leaves the counter at 2. Each collision moves to AomMapNamingServiceString.Next of
		/// the candidate and bumps the counter once more.
		/// </summary>
		protected override string NextKey() {
			string s = NamingServicePattern;
			s = s.Replace("*", NamingServiceCounter.ToString() );
			while ( m_collection.ContainsKey( s )){
				s = AomMapNamingServiceString.Next(s, NamingServicePattern);
				NamingServiceCounter++;
			};
			NamingServiceCounter++;
			return s;
		}

		#endregion





		#region ToString

		public override string ToString() {
			return Xml;
		}

		#endregion


	} // End of Class SystemControlDictionary


} // End of Namespace
