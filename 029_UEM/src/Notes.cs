using System;


using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace UEM
{
	/// <summary>
	/// UEM::Notes
	///
	/// 
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "UEM.Notes")]
	public class Notes : ValroTro.Aom.Generic.AomObject
	{
        #region Instance Factory Interfaces

        /// <summary>
        /// When set together with SubClassName, ManufactureInstance builds the subclass named here
        /// instead of Notes, so callers can substitute a derived type without changing call sites.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly = null;
        public static string SubClassName = null;

        /// <summary>
        /// CONSTRUCTORS (generated, interface, mandatory, Notes): This constructor should NOT be used to create instances of Notes objects directly but instead via the Notes.ManufactureInstance() static method.
        /// </summary>	
        protected Notes()
        {
		}

		/// <summary>
		/// ManufactureInstance is part of a set of static factory methods that allow new instances of objects of type UEM.Notes to be created.
		/// This method can be used if sub-classing is not used, or if the optional corresponding constructor is not available.
		/// </summary>
		public static Notes ManufactureInstance()
        {
			Notes obj = null;

			// Both the assembly and a non-empty type name are required; if either is missing the
			// plain Notes type is built.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type assemblyType = SubClassAssembly.GetType(SubClassName);
				
                // The named type must expose a static ManufactureInstance with no arguments; a
                // type that returns something not assignable to Notes yields null and ends in the
                // exception below.
                obj = assemblyType.InvokeMember("ManufactureInstance",
                                                System.Reflection.BindingFlags.InvokeMethod,
                                                null,
                                                null,
                                                null) as Notes;
			
                // A null result is not handled here; the check after the branch turns it into an
                // AomApplicationException.
                if (obj == null){}
			}
			else
			{
				obj = new Notes();
			}

			if (obj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Notes");
			}

			// Reset runs on every instance, whether built here or by a subclass factory, so
			// callers always receive an object in its reset state.
			obj.Reset();

			return obj;
		}
		#endregion Instance Factory Interfaces

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "UEM.Notes"; } }
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return UEMObjects.Schema.UEMObjectsSchema.Definition; }
		}

		/// <summary>
		/// UEM::Notes::Text.
		/// Description : No description
		/// File name   : Source\Api\Notes.xml
		/// </summary>
		[AomXmlAttribute]
		public string Text
		{
			get
			{
                object val;
				// A value stored in the attribute map wins; otherwise the schema default for
				// UEM.Notes.Text is returned without being stored.
				if (m_attributes.TryGetValue(TextSchemaName, out val))
				{

					return Convert.ToString(val);
				}
				AomAttribute desc;
				if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Notes.Text", out desc))
				{
					return Convert.ToString(desc.Default);
				}
				// Reaching this means the schema and this class disagree about the attribute name,
				// so it fails loudly rather than returning a guessed value.
				throw new ApplicationException("ERROR: The attribute 'UEM.Notes.Text' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
                object oldValue;
                bool wasNull = false;
				// When nothing was stored yet, the schema default stands in as the old value and
				// wasNull records that the attribute had never been set.
				if (!m_attributes.TryGetValue(TextSchemaName, out oldValue))
				{
					AomAttribute desc;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Notes.Text", out desc))
					{
						oldValue = Convert.ToString(desc.Default);
						wasNull = true;
					}
				}
                var args = new PropertyArgs(this, TextSchemaName, true, value, oldValue, wasNull);
                // OnChanging runs before the map is written, so a handler that throws here leaves
                // the stored value unchanged and no transaction open.
                OnChanging(this, args);
				// The value is stored before the transaction begins, so handlers of OnChanged
				// already see the new value.
				m_attributes[TextSchemaName] = value;
                ValroTro.Aom.Transactions.Manager tm = TransactionManager;
                try
                {
                    if (tm != null)
                    {
                        tm.BeginTransaction();
                    }
                    args.Type = ValroTro.Aom.Events.Action.PropertySet;
                    OnChanged(this, args);
                    OnPropertyChanged(TextSchemaName);
                    if (tm != null)
                    {
                        tm.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Rollback everything if exception is not AomBusinessRuleViolationException else
                    // just undo current transaction.
                    if (ex is AomBusinessRuleViolationException)
                    {
                        if (tm != null)
                        {
                            tm.Undo();
                        }
                    }
                    else
                    {
                        if (tm != null)
                        {
                            tm.Rollback();
                        }
                    }
                    // This rethrow resets the exception's stack trace to this line.
                    throw ex;
                }
			}
		}

		/// <summary>
		/// ToString builds and returns a string represening the object instance in XML form
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		}

		public const string TextSchemaName = "Text";

		public static string AomStaticSchemaClassName = "UEM.Notes";
	}
}
