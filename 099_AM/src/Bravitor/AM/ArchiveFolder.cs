/*
 * Models an archive folder as an object whose only property, Path, lives in the inherited
 * m_attributes dictionary. Reads return the stored value, or else the Path default from the static
 * AMSchema definition. Writes fire a changing event before storing the value, then fire changed
 * and property-changed events inside a transaction when a transaction manager is present.
 * Instances come from ManufactureInstance, which can hand creation to a configured subclass's own
 * static ManufactureInstance through reflection. Every instance is Reset before it is returned.
 */
using System;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security;
using System.Reflection;
using System.Xml.Serialization;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
	
namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.ArchiveFolder")]
	public class ArchiveFolder : AomObject
	{

	//---------------------------------------------------------------------
	// AomStaticSchemaClassName -  
	//---------------------------------------------------------------------
		public static string AomStaticSchemaClassName = "AM.ArchiveFolder";
	//---------------------------------------------------------------------
	// Subclass extension support
	//---------------------------------------------------------------------	
		public static Assembly SubClassAssembly;
		public static string SubClassName;
	
	//---------------------------------------------------------------------
	// Custom manufacturing support
	//---------------------------------------------------------------------
		public static ArchiveFolder ManufactureInstance()
		{
			ArchiveFolder instance = null;
			// Subclass creation needs both SubClassAssembly and a non-empty SubClassName. If
			// either is missing, a plain ArchiveFolder is built.
			if(SubClassAssembly != null &&
				SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The subclass's static ManufactureInstance is called with no arguments. The "as"
				// cast leaves instance null when it returns something that is not an
				// ArchiveFolder.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchiveFolder;
				if(instance == null)
				{
				}
			}
			else
			{
				instance = new ArchiveFolder();
			}
			
			// Both creation paths end here, so a subclass result that failed the cast raises this
			// exception instead of being returned as null.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolder");
			}

			// Reset runs on every instance, whichever path created it.
			instance.Reset();
			return instance;
		}
	// ---------------------------------------------------------
	// Protected constructors
	// ---------------------------------------------------------
		
		/// <summary>
		/// Default constructor of the published class
		///</summary>
		protected ArchiveFolder() : base()
		{
		}

	// ---------------------------------------------------------
	// Operations
	// ---------------------------------------------------------
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.ArchiveFolder";
			}
		}
	
	// ---------------------------------------------------------
	// Operations
	// ---------------------------------------------------------

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
	
		#region  Property Path
		/// <summary>
		/// This short key is used for m_attributes and for change notifications. Schema lookups
		/// instead use the qualified key "AM.ArchiveFolder.Path".
		/// </summary>
		public const string PathSchemaName = "Path";
		[AomXmlAttribute()]
		public string Path
		{
			get
			{
				object o;
				// A stored value wins even if it is null; Convert.ToString turns a stored null
				// into an empty string.
				if(m_attributes.TryGetValue(PathSchemaName, out o))
				{
					return Convert.ToString(o);
				}
				else
				{
					AomAttribute attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						//This line represents a code generation validation. It should not be possible to compile and run code that hits this line without manually changing the code.
						throw new ApplicationException("ERROR: The attribute 'AM.ArchiveFolder.Path' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				// The old value for the event args is the stored value. If none is stored, it is
				// the schema default, with oldValueIsDefault set to true. If neither exists,
				// oldValue stays null and the flag stays false.
				if(!m_attributes.TryGetValue(PathSchemaName, out oldValue))
				{	
					AomAttribute attribute;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out attribute))
					{
						oldValue = Convert.ToString(attribute.Default);
						oldValueIsDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this,PathSchemaName,
					true,
					value, 
					oldValue,
					oldValueIsDefault);
				// Handlers see the change before the new value is written. The write happens
				// before any transaction begins.
				OnChanging(this, args);
				m_attributes[PathSchemaName] = value;
				Manager transactionManager = TransactionManager;

				try
				{
					if(transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					// The same args object is reused, now marked Modified, for the post-change
					// notification.
					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(PathSchemaName);

					if(transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch(Exception e)
				{
					// A business-rule violation leads to Undo; any other exception leads to
					// Rollback. Without a transaction manager, neither runs and the new value
					// stays in m_attributes. In every case the exception is rethrown.
					if(e is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if(transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion

	/// <summary>
		/// Returns the xml representation of the AomObject.
		///</summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			return this.Xml;
		}

	}
}
