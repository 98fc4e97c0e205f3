/*
 * Typed list of TimeRange objects built on AomArray. Its factories create either a regular array
 * or a view array, and an element factory override returns a new TimeRange. The argument-free
 * factory is the isViewArray = false case of the overloaded one, and both can hand off to a
 * configured subclass by reflection.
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
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Seldavo.AM
{
	[AomXmlClass(FullyQualifiedName = "AM.TimeRangeCollection")]
	[Serializable]
	public class TimeRangeCollection : AomArray <TimeRange>
	{

		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.TimeRangeCollection";


		protected TimeRangeCollection(bool isViewArray) : base(isViewArray) {
			// The constructor supplies a fresh List<TimeRange> as m_collection, so each instance
			// starts with its own empty list.
			m_collection = new List<TimeRange>();	
		}
		public static TimeRangeCollection ManufactureInstance() {

			TimeRangeCollection c = null;

			// The subclass's ManufactureInstance is called with one bool argument, false here, so
			// a subclass must provide that overload.
			if ( null != SubClassAssembly && null != SubClassName && SubClassName.Length > 0 ) {
				// Instance an instance of a user defined object
				c = SubClassAssembly.GetType( SubClassName ).InvokeMember( "ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, new object[] { false } ) as TimeRangeCollection;

			} else {
				c = new TimeRangeCollection(false);
			}

			if ( null == c ) {
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRangeCollection" );
			}

			// Reset runs on every instance before it is returned.
			c.Reset();

			return c;
		}

		public static TimeRangeCollection ManufactureInstance(bool isViewArray) {

			TimeRangeCollection c = null;

			if ( null != SubClassAssembly && null != SubClassName && SubClassName.Length > 0 ) {
				// Instance an instance of a user defined object
				c = SubClassAssembly.GetType( SubClassName ).InvokeMember( "ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, new object[] { isViewArray } ) as TimeRangeCollection;

			} else {
				c = new TimeRangeCollection(isViewArray);
			}

			if ( null == c ) {
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRangeCollection" );
			}

			c.Reset();

			return c;
		}

		protected override AomObjectBase ManufactureElementInstance() {
			return TimeRange.ManufactureInstance();

		}


		#region Aom Framework Utility Code

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName{ get { return "AM.TimeRangeCollection"; } }

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override Definition AomSchemaDefinition{ get { return AMSchema.Definition; } }

		#endregion

		#region Typed Collection
		/// <summary>
		/// The indexer reads and writes m_collection directly, without the change notifications or
		/// transaction handling the attribute setters use. An out-of-range index throws from the
		/// List.
		/// </summary>
		public TimeRange this[int index] {
			get {
				return m_collection[ index ];
			}
			set {
				m_collection[ index ] = value;
			}
		}
		#endregion




		#region ToString

		public override string ToString() {
			return Xml;
		}

		#endregion


	} // End of Class TimeRangeCollection


} // End of Namespace
