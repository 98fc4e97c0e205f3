/*
 * ArchiveFolderCollection is a typed AomArray of ArchiveFolder, backed by a List. Its two
 * factories follow the same pattern as ArchiveFolder.ManufactureInstance: they build this class or
 * delegate to a configured subtype's static ManufactureInstance, then call Reset. The
 * parameterless factory makes a non-view array, and the other passes isViewArray through,
 * including to the subtype. ManufactureElementInstance makes the base class create elements
 * through ArchiveFolder's own factory.
 */
using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
	[Serializable]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.ArchiveFolderCollection")]
	public class ArchiveFolderCollection : AomArray<ArchiveFolder>
	{

		public static System.Reflection.Assembly 	SubClassAssembly;
		public static string 						SubClassName;

		/// <summary>
		/// isViewArray goes to the base constructor, and each new collection starts with its own
		/// empty list.
		/// </summary>
		protected ArchiveFolderCollection(bool isViewArray): base(isViewArray)
		{
			m_collection = new List<ArchiveFolder>();
		}



		public static ArchiveFolderCollection ManufactureInstance()
		{
			ArchiveFolderCollection instance = null;

			if (SubClassAssembly == null || SubClassName == null || SubClassName.Length == 0)
			{
				instance = new ArchiveFolderCollection(false);
				if (instance != null)
				{
					// indexProperty is empty, so the index-registration block is skipped and no
					// index is added.
					string indexProperty = "";
					if (indexProperty.Length > 0)
					{
						AomCommonBase schemaIndex = null;
						AMSchema.Definition.IsIndexInInheritanceHierarchy("Eltator.AM.ArchiveFolder","", out schemaIndex);
						PropertyInfo info = typeof(ArchiveFolder).GetProperty("");
						instance.Indexes[""] = new AomIndex("", info.PropertyType, (IAomArray)instance, schemaIndex);
						instance.m_indexProperty = indexProperty;
					}
				}
			}
			else
			{
				Type subType = SubClassAssembly.GetType(SubClassName);
				// The subtype factory is invoked with no arguments here, so the subtype must
				// expose a static parameterless ManufactureInstance.
				instance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ArchiveFolderCollection;
				if (instance == null)
				{
				}
			}

			if (instance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection");

			instance.Reset();
			return instance;
		}
		public static ArchiveFolderCollection ManufactureInstance(bool isViewArray)
		{
			ArchiveFolderCollection instance = null;

			if (SubClassAssembly == null || SubClassName == null || SubClassName.Length == 0)
			{
				instance = new ArchiveFolderCollection(isViewArray);
			}
			else
			{
				Type subType = SubClassAssembly.GetType(SubClassName);
				// Here the subtype must expose a static ManufactureInstance taking a single bool,
				// which receives isViewArray.
				instance = subType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] { isViewArray }) as ArchiveFolderCollection;
				if (instance == null)
				{
				}
			}

			if (instance == null) throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolderCollection");

			instance.Reset();
			return instance;
		}
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Because elements come from ArchiveFolder.ManufactureInstance, each one is Reset and
			// follows ArchiveFolder's SubClassAssembly and SubClassName settings.
			return ArchiveFolder.ManufactureInstance();
		}
		public static string AomStaticSchemaClassName = "AM.ArchiveFolderCollection";
		[global::System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "AM.ArchiveFolderCollection"; } }
		[global::System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return Eltator.AMSchema.Definition; } }
		/// <summary>
		/// Hides the base indexer to return ArchiveFolder directly. It works on m_collection, so an
		/// index outside 0..Count-1 throws from List, and the setter raises no change events in
		/// this code.
		/// </summary>
		public new ArchiveFolder this[int index]
		{
			get { return m_collection[index];  }
			set { m_collection[index] = value; }
		}
		public override string ToString()
		{
			// ToString returns the inherited Xml serialization, as ArchiveFolder does.
			return base.Xml;
		}
	}
}
