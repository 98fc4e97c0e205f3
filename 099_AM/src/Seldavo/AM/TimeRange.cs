/*
 * Schema-backed object holding an hour range as two integer attributes, StartHour and EndHour,
 * each limited to 0 through 23. Values are read from the inherited m_attributes map, fall back to
 * the static schema default, and are converted with Convert.ToInt32. Setters validate the range
 * first. They then follow the framework's change pattern: a changing notification, the store, then
 * changed notifications wrapped in a transaction with undo or rollback on failure. The two hours
 * are validated independently, so nothing here requires StartHour to be below EndHour.
 */
using System;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Seldavo.AM
{
	[AomXmlClass(FullyQualifiedName = "AM.TimeRange")]
	[Serializable]
	public class TimeRange : AomObject
	{

		/// <summary>
		/// When set with a non-empty SubClassName, ManufactureInstance obtains the instance from
		/// that type's static ManufactureInstance, called with no arguments.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.TimeRange";

		#region Properties and Indexers
		public const string StartHourSchemaName="StartHour";
		public const string EndHourSchemaName="EndHour";

		#endregion
		protected TimeRange() : base() {
			
		}
		public static TimeRange ManufactureInstance() {

			TimeRange c = null;

			if ( null != SubClassAssembly && null != SubClassName && SubClassName.Length > 0 ) {
				// Instance an instance of a user defined object
				c = SubClassAssembly.GetType( SubClassName ).InvokeMember( "ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, null ) as TimeRange;

			} else {
				c = new TimeRange();
			}

			if ( null == c ) {
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TimeRange" );
			}

			// Every returned instance, default or subclass, is Reset before use.
			c.Reset();

			return c;
		}

		#region Aom Framework Utility Code

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName{ get { return "AM.TimeRange"; } }

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override Definition AomSchemaDefinition{ get { return AMSchema.Definition; } }

		#endregion


		#region Attributes
		[AomXmlAttribute]

		public int StartHour{ 
			// Example: with nothing stored and a schema default of 8, this returns 8; after
			// StartHour = 9 it returns 9 from m_attributes.
			get { 
				object v;
				if ( m_attributes.TryGetValue( StartHourSchemaName, out v )) {
					return Convert.ToInt32(v);
				}
				AomAttribute a1;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.StartHour", out a1 )) {
					return Convert.ToInt32(a1.Default);
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.TimeRange.StartHour' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set {
				// Bounds are inclusive: 0 and 23 pass, while -1 or 24 throw
				// AomMinMaxValueOutOfRangeException before any notification fires or the stored
				// value changes.
				if ( value < 0 || value > 23) {
					AomMinMaxValueOutOfRangeException ex = new AomMinMaxValueOutOfRangeException(this, StartHourSchemaName, value);
					throw ex;
				}

				object oldV;
				bool fallback = false;
				// When no value is stored, the schema default stands in as the old value and
				// fallback is set, so handlers can tell the attribute was never assigned.
				if ( ! m_attributes.TryGetValue( StartHourSchemaName, out oldV )) {
					AomAttribute at;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.StartHour", out at )) {
						oldV = Convert.ToInt32(at.Default);
						fallback = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, StartHourSchemaName, true, value, oldV, fallback );
				OnChanging(this, args);
				// The value is stored before the transaction begins. A handler exception in the
				// block below triggers Undo for business rule violations and Rollback otherwise,
				// then is rethrown.
				m_attributes[ StartHourSchemaName ] = value;

				Manager tm = TransactionManager;
				try 
				{
					if (tm != null) {
						tm.BeginTransaction();
					} //	End if statement

					args.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, args);
					OnPropertyChanged(StartHourSchemaName);

					if (tm != null) {
						tm.Commit();
					} //	End if statement
				}
				catch (Exception ex) { 
					if (ex is AomBusinessRuleViolationException) {
						if (tm != null) {
							tm.Undo();
						} //	End if statement
					}
					else {
						if (tm != null) {
							tm.Rollback();
						} //	End if statement
					} //	End if statement

					throw ex;
				}

			}
		}

		[AomXmlAttribute]

		public int EndHour{ 
			// Same lookup order as StartHour, using the 'AM.TimeRange.EndHour' schema entry.
			get { 
				object v;
				if ( m_attributes.TryGetValue( EndHourSchemaName, out v )) {
					return Convert.ToInt32(v);
				}
				AomAttribute a1;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.EndHour", out a1 )) {
					return Convert.ToInt32(a1.Default);
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.TimeRange.EndHour' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set {
				// Same inclusive 0 to 23 check as StartHour; it does not compare against
				// StartHour, so a range such as 22 to 2 is accepted.
				if ( value < 0 || value > 23) {
					AomMinMaxValueOutOfRangeException ex = new AomMinMaxValueOutOfRangeException(this, EndHourSchemaName, value);
					throw ex;
				}

				object oldV;
				bool fallback = false;
				if ( ! m_attributes.TryGetValue( EndHourSchemaName, out oldV )) {
					AomAttribute at;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TimeRange.EndHour", out at )) {
						oldV = Convert.ToInt32(at.Default);
						fallback = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, EndHourSchemaName, true, value, oldV, fallback );
				OnChanging(this, args);
				m_attributes[ EndHourSchemaName ] = value;

				Manager tm = TransactionManager;
				try 
				{
					if (tm != null) {
						tm.BeginTransaction();
					} //	End if statement

					args.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, args);
					OnPropertyChanged(EndHourSchemaName);

					if (tm != null) {
						tm.Commit();
					} //	End if statement
				}
				catch (Exception ex) { 
					if (ex is AomBusinessRuleViolationException) {
						if (tm != null) {
							tm.Undo();
						} //	End if statement
					}
					else {
						if (tm != null) {
							tm.Rollback();
						} //	End if statement
					} //	End if statement

					throw ex;
				}

			}
		}
		#endregion


		#region ToString

		/// <summary>
		/// Returns the Xml form rather than a summary of the hours.
		/// </summary>
		public override string ToString() {
			return Xml;
		}

		#endregion


	} // End of Class TimeRange


} // End of Namespace
