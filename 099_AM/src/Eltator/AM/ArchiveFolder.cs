/*
 * ArchiveFolder is an AomObject with one string attribute, Path, kept in the inherited
 * m_attributes dictionary under the key "Path". Callers get instances from ManufactureInstance. It
 * builds this class, or, when SubClassAssembly and SubClassName are set, calls the named type's
 * static ManufactureInstance and requires an ArchiveFolder back; then it calls Reset. Reading Path
 * falls back to the static schema default when nothing is stored. Setting it raises OnChanging,
 * stores the value, then raises OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager is present.
 */
using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.ArchiveFolder")]
	public class ArchiveFolder : AomObject
	{

		/// <summary>
		/// Set both statics to redirect ManufactureInstance to a subtype; while either is null, or
		/// the name is empty, the base class is built.
		/// </summary>
		public static System.Reflection.Assembly 	SubClassAssembly;
		public static string 						SubClassName;

		public const string PathSchemaName = "Path";

		protected ArchiveFolder()
		{
		}

public static ArchiveFolder ManufactureInstance()
{
	ArchiveFolder instance = null;

	if (SubClassAssembly == null || SubClassName == null || SubClassName.Length == 0)
	{
		instance = new ArchiveFolder();
	}
	else
	{
		Type subType = SubClassAssembly.GetType(SubClassName);
		// Calls the subtype's static parameterless ManufactureInstance by reflection; a result
		// that is not an ArchiveFolder becomes null and triggers the exception below.
		instance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchiveFolder;
		if (instance == null)
		{
		}
	}

	if (instance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolder");

	// Reset runs on every instance, including ones returned by a subtype factory.
	instance.Reset();
	return instance;
}
		public static string AomStaticSchemaClassName = "AM.ArchiveFolder";
		[global::System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "AM.ArchiveFolder"; } }
		[global::System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return Eltator.AMSchema.Definition; } }
		[AomXmlAttribute]
		public string Path
		{
			get 
			{
				object attrValue;
				// A stored value wins over the schema default; Convert.ToString turns a stored
				// null into an empty string.
				if (m_attributes.TryGetValue(PathSchemaName, out attrValue))
				{
					return Convert.ToString(attrValue);
				}

				AomAttribute schemaAttr;
				// With nothing stored, the default comes from the static schema under the fully
				// qualified key "AM.ArchiveFolder.Path".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out schemaAttr))
				{
					return Convert.ToString(schemaAttr.Default);
				}

				throw new ApplicationException("ERROR: The attribute 'AM.ArchiveFolder.Path' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldVal; 
				bool oldValIsDefault = false;
				// The old value for the event args is the stored value or else the schema default,
				// with oldValIsDefault marking the second case; if neither exists, oldVal stays
				// null.
				if (!m_attributes.TryGetValue(PathSchemaName, out oldVal))
				{
					AomAttribute schemaAttr;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out schemaAttr))
					{
						oldVal = Convert.ToString(schemaAttr.Default);
						oldValIsDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this as AomObjectBase, PathSchemaName, true, value, oldVal, oldValIsDefault);

				// OnChanging fires before the store, so an exception thrown there leaves
				// m_attributes unchanged and starts no transaction.
				OnChanging(this as AomObjectBase,args);
				m_attributes[PathSchemaName] = value; 
				Manager tm = TransactionManager;
				try
				{
					if(tm != null) tm.BeginTransaction();

					args.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this as AomObjectBase,args);
					OnPropertyChanged(PathSchemaName);
					if(tm != null) tm.Commit();
				}
				catch (Exception e)
				{
					// Business-rule violations raised by change handlers lead to Undo, and any
					// other exception leads to Rollback; in both cases the exception is rethrown
					// to the caller.
					if (e is AomBusinessRuleViolationException)
					{
						if (tm != null) tm.Undo();
					}
					else
					{
						if (tm != null) tm.Rollback();
					}
					throw;
				}
			}
		}
		public override string ToString()
		{
			return base.Xml;
		}
	}
}
