/*
 * Defines the privilege management object model. A settings root holds self-elevation options, and
 * those options contain an ordered list of file-extension-to-application associations. Four rule
 * item kinds (file, file hash, folder and rule collection reference) each extend a base type with
 * an ApplicationPrivilege. Every class forwards Serialize and Deserialize to virtual DoSerialize
 * and DoDeserialize, which write and read fields under fixed keys. The derived kinds let the base
 * handle its fields first and then append "application_privilege". Nested objects and lists come
 * back through ReadObject and ReadArray, called with "AcObjectModel", and are cast to their
 * expected types. Equals and GetHashCode compare by content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using ParseLibrary.Utilities;

namespace AcObjectModel
{
	/// <summary>
	/// Root of the privilege settings. It holds one SelfElevationSettings, which starts as a fresh
	/// instance so a newly built object already has a nested object to write.
	/// </summary>
	[Serializable()]
	public class PrivilegeManagementSettings : ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		#endregion Data
		#region Properties
		public SelfElevationSettings SelfElevationSettings
		{ get; set; } = new SelfElevationSettings();
		#endregion Properties
		#region Construction
		public PrivilegeManagementSettings()
		{
		}
		#endregion Construction
		#region Methods
		#region ISerializableHierarchy Members

		public void Serialize(IHierarchySerializer serializer)
		{
			DoSerialize(serializer);
		}

		public void Deserialize(IHierarchyDeserializer deserializer)
		{
			DoDeserialize(deserializer);
		}

		protected virtual string DoGetEditorTypeName()
		{
			return "privilege_management_settings";
		}
		public string EditorTypeName
		{
			get
			{
				return DoGetEditorTypeName();
			}
		}
		#endregion

		protected virtual void DoSerialize(IHierarchySerializer serializer)
		{
			serializer.Write("self_elevation_settings", this.SelfElevationSettings);
		}

		protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			// ReadObject returns object, and the cast throws InvalidCastException if the stored
			// element is another type. The result replaces the default instance set at
			// construction.
			SelfElevationSettings = (SelfElevationSettings)deserializer.ReadObject("self_elevation_settings", "AcObjectModel");
		}

		public override bool Equals(object obj)
		{
			PrivilegeManagementSettings o = obj as PrivilegeManagementSettings;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			// Two null nested settings count as equal, and one null counts as unequal. Otherwise
			// comparison goes to SelfElevationSettings.Equals, which checks the flag and the list
			// in order.
			if ((SelfElevationSettings == null) != (o.SelfElevationSettings == null))
			{
				return false;
			}
			else if ((SelfElevationSettings != null) && (!SelfElevationSettings.Equals(o.SelfElevationSettings)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			// The hash depends on the nested object's GetHashCode, which hashes its list by
			// contents.
			return new { SelfElevationSettings }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}

	/// <summary>
	/// Self-elevation options: a flag for prompting the user for a reason, plus an ordered list of
	/// file associations.
	/// </summary>
	[Serializable()]
	public class SelfElevationSettings : ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		#endregion Data
		#region Properties
		public bool PromptUserForReason
		{ get; set; }
		/// <summary>
		/// List order is significant. Equals and GetHashCode both compare the list element by
		/// element by position.
		/// </summary>
		public List<SelfElevationFileAssociation> FileAssociations
		{ get; set; } = new List<SelfElevationFileAssociation>();
		#endregion Properties
		#region Construction
		public SelfElevationSettings()
		{
		}
		#endregion Construction
		#region Methods
		#region ISerializableHierarchy Members

		public void Serialize(IHierarchySerializer serializer)
		{
			DoSerialize(serializer);
		}

		public void Deserialize(IHierarchyDeserializer deserializer)
		{
			DoDeserialize(deserializer);
		}

		protected virtual string DoGetEditorTypeName()
		{
			return "self_elevation_settings";
		}
		public string EditorTypeName
		{
			get
			{
				return DoGetEditorTypeName();
			}
		}
		#endregion

		protected virtual void DoSerialize(IHierarchySerializer serializer)
		{
			serializer.Write("prompt_user_for_reason", PromptUserForReason);
			// The list is written under the singular key "file_association". DoDeserialize reads
			// the same key, so the two must change together.
			serializer.Write("file_association", FileAssociations);
		}

		protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			PromptUserForReason = deserializer.ReadBool("prompt_user_for_reason");
			// Cast checks each element lazily as ToList runs and throws InvalidCastException on
			// any non-association element. ToList builds a new list that replaces the default one.
			FileAssociations = deserializer.ReadArray("file_association", "AcObjectModel").Cast<SelfElevationFileAssociation>().ToList();
		}

		public override bool Equals(object obj)
		{
			SelfElevationSettings o = obj as SelfElevationSettings;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			if (!PromptUserForReason.Equals(o.PromptUserForReason))
			{
				return false;
			}

			// SequenceEqual is positional and uses SelfElevationFileAssociation.Equals. For
			// example, [(".bat", x), (".ps1", y)] against [(".ps1", y), (".bat", x)] returns
			// false.
			if ((FileAssociations == null) != (o.FileAssociations == null))
			{
				return false;
			}
			else if ((FileAssociations != null) &&
				!FileAssociations.SequenceEqual(o.FileAssociations))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			// The list is hashed by its contents in order, matching SequenceEqual in Equals.
			return new { PromptUserForReason, FileAssociations = FileAssociations.SequenceHash() }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}

	/// <summary>
	/// Pairs a file extension with an associated application. Either string may be null, and both
	/// Equals and GetHashCode accept that.
	/// </summary>
	[Serializable()]
	public class SelfElevationFileAssociation : ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		#endregion Data
		#region Properties
		public string FileExtension
		{ get; set; }
		public string AssociatedApplication
		{ get; set; }
		#endregion Properties
		#region Construction
		/// <summary>
		/// Internal, so code outside this assembly must at least give an extension. Both strings
		/// stay null here.
		/// </summary>
		internal SelfElevationFileAssociation()
		{
		}

		/// <summary>
		/// Leaves AssociatedApplication null. Two such objects with the same extension compare
		/// equal.
		/// </summary>
		public SelfElevationFileAssociation(string fileExtension)
		{
			FileExtension = fileExtension;
		}

		public SelfElevationFileAssociation(string fileExtension, string associatedApplication)
		{
			FileExtension = fileExtension;
			AssociatedApplication = associatedApplication;
		}
		#endregion Construction
		#region Methods
		#region ISerializableHierarchy Members

		public void Serialize(IHierarchySerializer serializer)
		{
			DoSerialize(serializer);
		}

		public void Deserialize(IHierarchyDeserializer deserializer)
		{
			DoDeserialize(deserializer);
		}

		protected virtual string DoGetEditorTypeName()
		{
			return "self_elevation_file_association";
		}
		public string EditorTypeName
		{
			get
			{
				return DoGetEditorTypeName();
			}
		}
		#endregion

		protected virtual void DoSerialize(IHierarchySerializer serializer)
		{
			serializer.Write("file_extension", FileExtension);
			serializer.Write("associated_application", AssociatedApplication);
		}

		protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			FileExtension = deserializer.ReadStringWithoutDefault("file_extension");
			// Both fields use ReadStringWithoutDefault, the same reader AllowedUrl uses for its
			// URL.
			AssociatedApplication = deserializer.ReadStringWithoutDefault("associated_application");
		}

		public override bool Equals(object obj)
		{
			SelfElevationFileAssociation o = obj as SelfElevationFileAssociation;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			// Ordinal, case-sensitive comparison, so ".EXE" and ".exe" are different associations.
			if ((FileExtension == null) != (o.FileExtension == null))
			{
				return false;
			}
			else if ((FileExtension != null) && (!FileExtension.Equals(o.FileExtension)))
			{
				return false;
			}

			if ((AssociatedApplication == null) != (o.AssociatedApplication == null))
			{
				return false;
			}
			else if ((AssociatedApplication != null) && (!AssociatedApplication.Equals(o.AssociatedApplication)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return new { FileExtension, AssociatedApplication }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}

	/// <summary>
	/// File rule item that adds an ApplicationPrivilege to the FileBase fields. The privilege
	/// starts as a fresh instance.
	/// </summary>
	[Serializable()]
	public class PrivilegedFile : FileBase
	{
		#region Data
		#endregion Data
		#region Properties
		public ApplicationPrivilege ApplicationPrivilege
		{ get; set; } = new ApplicationPrivilege();
		#endregion Properties
		#region Construction
		/// <summary>
		/// Internal. Outside code uses the path constructor instead.
		/// </summary>
		internal PrivilegedFile()
		{
		}

		public PrivilegedFile(string path)
		{
			Path = path;
		}
		#endregion Construction
		#region Methods
		protected override string DoGetEditorTypeName()
		{
			return "privileged_file";
		}

		protected override void DoSerialize(IHierarchySerializer serializer)
		{
			// The base fields are written first, then the privilege. DoDeserialize reads in the
			// same order, which keeps this subclass in line with the base contract.
			base.DoSerialize(serializer);
			serializer.Write("application_privilege", this.ApplicationPrivilege);
		}

		protected override void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			base.DoDeserialize(deserializer);
			ApplicationPrivilege = (ApplicationPrivilege)deserializer.ReadObject("application_privilege", "AcObjectModel");
		}

		public override bool Equals(object obj)
		{
			PrivilegedFile o = obj as PrivilegedFile;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			// The base comparison runs after the exact type check. A subclass of PrivilegedFile
			// therefore never equals a PrivilegedFile, even if FileBase fields match.
			if (!base.Equals(obj))
			{
				return false;
			}

			if ((ApplicationPrivilege == null) != (o.ApplicationPrivilege == null))
			{
				return false;
			}
			else if ((ApplicationPrivilege != null) && (!ApplicationPrivilege.Equals(o.ApplicationPrivilege)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			// Mixes the base class hash with the privilege's hash. Objects equal under Equals give
			// equal hashes, as long as the base and ApplicationPrivilege hashes agree with their
			// own Equals.
			return new { BaseHashCode = base.GetHashCode(), ApplicationPrivilege }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}

	/// <summary>
	/// File-hash rule item that adds an ApplicationPrivilege to the FileHashBase fields.
	/// </summary>
	[Serializable()]
	public class PrivilegedFileHash : FileHashBase
	{
		#region Data
		#endregion Data
		#region Properties
		public ApplicationPrivilege ApplicationPrivilege
		{ get; set; } = new ApplicationPrivilege();
		#endregion Properties
		#region Construction
		/// <summary>
		/// Unlike the sibling rule item classes, this parameterless constructor is public.
		/// </summary>
		public PrivilegedFileHash()
		{
		}

		public PrivilegedFileHash(string originalPath)
		{
			// Only the OriginalPath field inherited from FileHashBase is set. Any other base
			// fields keep their base defaults.
			OriginalPath = originalPath;
		}
		#endregion Construction
		#region Methods
		protected override string DoGetEditorTypeName()
		{
			return "privileged_file_hash";
		}

		protected override void DoSerialize(IHierarchySerializer serializer)
		{
			base.DoSerialize(serializer);
			serializer.Write("application_privilege", this.ApplicationPrivilege);
		}

		protected override void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			base.DoDeserialize(deserializer);
			// Replaces the default privilege with the deserialized one. The cast fails with
			// InvalidCastException if the element is another type.
			ApplicationPrivilege = (ApplicationPrivilege)deserializer.ReadObject("application_privilege", "AcObjectModel");
		}

		public override bool Equals(object obj)
		{
			PrivilegedFileHash o = obj as PrivilegedFileHash;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			if (!base.Equals(obj))
			{
				return false;
			}

			if ((ApplicationPrivilege == null) != (o.ApplicationPrivilege == null))
			{
				return false;
			}
			else if ((ApplicationPrivilege != null) && (!ApplicationPrivilege.Equals(o.ApplicationPrivilege)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return new { BaseHashCode = base.GetHashCode(), ApplicationPrivilege }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}

	/// <summary>
	/// Folder rule item that adds an ApplicationPrivilege to the FolderBase fields.
	/// </summary>
	[Serializable()]
	public class PrivilegedFolder : FolderBase
	{
		#region Data
		#endregion Data
		#region Properties
		public ApplicationPrivilege ApplicationPrivilege
		{ get; set; } = new ApplicationPrivilege();
		#endregion Properties
		#region Construction
		internal PrivilegedFolder()
		{
		}

		public PrivilegedFolder(string path)
		{
			Path = path;
		}
		#endregion Construction
		#region Methods
		protected override string DoGetEditorTypeName()
		{
			return "privileged_folder";
		}

		protected override void DoSerialize(IHierarchySerializer serializer)
		{
			base.DoSerialize(serializer);
			// Appended after the base fields under the same key used by the other privileged
			// kinds.
			serializer.Write("application_privilege", this.ApplicationPrivilege);
		}

		protected override void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			base.DoDeserialize(deserializer);
			ApplicationPrivilege = (ApplicationPrivilege)deserializer.ReadObject("application_privilege", "AcObjectModel");
		}

		public override bool Equals(object obj)
		{
			PrivilegedFolder o = obj as PrivilegedFolder;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			if (!base.Equals(obj))
			{
				return false;
			}

			// Null-aware check. Both null are equal, and otherwise ApplicationPrivilege.Equals
			// decides.
			if ((ApplicationPrivilege == null) != (o.ApplicationPrivilege == null))
			{
				return false;
			}
			else if ((ApplicationPrivilege != null) && (!ApplicationPrivilege.Equals(o.ApplicationPrivilege)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return new { BaseHashCode = base.GetHashCode(), ApplicationPrivilege }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}

	/// <summary>
	/// Rule item that refers to a rule item collection by Name and adds an ApplicationPrivilege.
	/// </summary>
	[Serializable()]
	public class PrivilegedRuleItemCollectionReference : RuleItemCollectionReferenceBase
	{
		#region Data
		#endregion Data
		#region Properties
		public ApplicationPrivilege ApplicationPrivilege
		{ get; set; } = new ApplicationPrivilege();
		#endregion Properties
		#region Construction
		internal PrivilegedRuleItemCollectionReference()
		{
		}

		public PrivilegedRuleItemCollectionReference(string name)
		{
			Name = name;
		}
		#endregion Construction
		#region Methods
		protected override string DoGetEditorTypeName()
		{
			return "privileged_rule_item_collection_reference";
		}

		protected override void DoSerialize(IHierarchySerializer serializer)
		{
			base.DoSerialize(serializer);
			// Written after the base reference fields, matching the order DoDeserialize reads them
			// in.
			serializer.Write("application_privilege", this.ApplicationPrivilege);
		}

		protected override void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			base.DoDeserialize(deserializer);
			ApplicationPrivilege = (ApplicationPrivilege)deserializer.ReadObject("application_privilege", "AcObjectModel");
		}

		public override bool Equals(object obj)
		{
			PrivilegedRuleItemCollectionReference o = obj as PrivilegedRuleItemCollectionReference;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			// Receives the original obj, and the base compares its own fields, such as the name.
			if (!base.Equals(obj))
			{
				return false;
			}

			if ((ApplicationPrivilege == null) != (o.ApplicationPrivilege == null))
			{
				return false;
			}
			else if ((ApplicationPrivilege != null) && (!ApplicationPrivilege.Equals(o.ApplicationPrivilege)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			// Hash combines the base hash with the privilege's hash, matching the two-part check
			// in Equals.
			return new { BaseHashCode = base.GetHashCode(), ApplicationPrivilege }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}
}
