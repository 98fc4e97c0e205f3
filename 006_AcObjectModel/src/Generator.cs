/*
 * Defines serializable entries for files, folders, drives, file hashes and rule item collection
 * references. Each family has an abstract base that holds the shared fields, plus concrete
 * subclasses that add flags. Public Serialize and Deserialize forward to protected virtual
 * DoSerialize and DoDeserialize, and each override calls the base first, so shared keys are
 * written and read before a subclass's own. EditorTypeName works the same way through
 * DoGetEditorTypeName, giving every concrete class its own tag. Equals requires the exact same
 * runtime type and then compares field by field, GetHashCode hashes those same fields in a tuple,
 * and ToString shows what DoSerialize writes.
 */
using System;
using System.CodeDom;
using System.IO;

namespace AcObjectModel
{
    /// <summary>
    /// Shared state for folder-like entries: path, regular-expression flag, sub-folder flag,
    /// attached file metadata and notes. A subclass that adds a field has to extend DoSerialize,
    /// DoDeserialize, Equals and GetHashCode together, so the field is saved, restored and compared
    /// consistently.
    /// </summary>
    public abstract class FolderBase : ParseLibrary.Utilities.ISerializableHierarchy
    {
        /// <summary>
        /// Starts as an empty string rather than null, so two newly built objects match on Notes
        /// and serialize the same value until it is assigned.
        /// </summary>
        public string Notes { get; set; } = "";

        /// <summary>
        /// Every instance gets a fresh Guid when constructed. Equals, GetHashCode and DoSerialize
        /// never look at it, so two objects that compare equal still hold different values here.
        /// </summary>
        internal Guid _guid = Guid.NewGuid();

        // Constructor for serializer.
        internal FolderBase()
        {
        }

        /// <summary>
        /// Sets only Path; both flags stay false and FileMetadata stays null until assigned.
        /// </summary>
        public FolderBase(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Not virtual, so a subclass changes what is written only by overriding DoSerialize.
        /// </summary>
        public void Serialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        /// <summary>
        /// Not virtual; subclasses change what is read only by overriding DoDeserialize.
        /// </summary>
        public void Deserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Each concrete subclass in this namespace overrides this with its own tag, so the base
        /// value is returned only for a subclass that does not.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "folder_base";
        }

        /// <summary>
        /// Computed from the virtual hook on every read, so the tag follows the runtime type: an
        /// AllowedFolder seen through a FolderBase reference still reports allowed_folder.
        /// </summary>
        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        public string Path { get; set; }

        /// <summary>
        /// Only stored, serialized and compared here; this class never interprets Path as a
        /// pattern.
        /// </summary>
        public bool PathUseRegularExpression { get; set; }

        // Folders only.
        public bool ExcludeSubFolders { get; set; }

        /// <summary>
        /// Nested serializable object, written under file_metadata and compared through
        /// FileMetadata's own Equals and GetHashCode.
        /// </summary>
        public FileMetadata FileMetadata { get; set; }

        /// <summary>
        /// Writes the five shared keys. Subclasses call this first and then append their own keys,
        /// so every key name here must match one read in DoDeserialize.
        /// </summary>
        protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            serializer.Write("path", Path);
            serializer.Write("path_use_regular_expression", PathUseRegularExpression);
            serializer.Write("exclude_sub_folders", ExcludeSubFolders);
            serializer.Write("file_metadata", FileMetadata);
            serializer.Write("notes", Notes);
        }

        /// <summary>
        /// Mirror of DoSerialize: a key written there but not read here is lost on a round trip,
        /// and the reverse is also true.
        /// </summary>
        protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            // The identifying Path uses the WithoutDefault reader, while Notes at the end uses
            // plain ReadString.
            Path = deserializer.ReadStringWithoutDefault("path");
            PathUseRegularExpression = deserializer.ReadBool("path_use_regular_expression");
            ExcludeSubFolders = deserializer.ReadBool("exclude_sub_folders");
            // The result is cast directly: a null result stays null, but an object of another type
            // throws InvalidCastException.
            FileMetadata = (FileMetadata)deserializer.ReadObjectWithoutDefault("file_metadata", "AcObjectModel");
            Notes = deserializer.ReadString("notes");
        }

        /// <summary>
        /// True only for another object of exactly the same runtime type whose compared fields all
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast turns a null or unrelated argument into null, which is rejected
            // immediately.
            FolderBase other = obj as FolderBase;
            if (other == null)
            {
                return false;
            }

            // The exact-type test keeps equality symmetric across subclasses: a Folder and an
            // AllowedFolder with the same Path are unequal even though both are FolderBase.
            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            // The pair is unequal when exactly one side is null; when both are null the value
            // check below is skipped, so two null Paths count as equal.
            if ((Path == null) != (other.Path == null))
            {
                return false;
            }

            // string.Equals is ordinal and case-sensitive, so C:\Tools and c:\tools make unequal
            // objects.
            if ((Path != null) && (! Path.Equals(other.Path)))
            {
                return false;
            }

            if (! PathUseRegularExpression.Equals(other.PathUseRegularExpression))
            {
                return false;
            }

            if (! ExcludeSubFolders.Equals(other.ExcludeSubFolders))
            {
                return false;
            }

            // Same null-then-value pattern as Path, ending in FileMetadata.Equals when both sides
            // are set.
            if ((FileMetadata == null) != (other.FileMetadata == null))
            {
                return false;
            }

            if ((FileMetadata != null) && (! FileMetadata.Equals(other.FileMetadata)))
            {
                return false;
            }

            // Notes counts toward equality, so two folders with the same path but different notes
            // are unequal.
            if ((Notes == null) != (other.Notes == null))
            {
                return false;
            }

            if ((Notes != null) && (! Notes.Equals(other.Notes)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes exactly the fields Equals compares. Keep both lists in step: a field hashed but
        /// not compared would give equal objects different hashes and break dictionary and set
        /// lookups.
        /// </summary>
        public override int GetHashCode()
        {
            return (Path, PathUseRegularExpression, ExcludeSubFolders, FileMetadata, Notes).GetHashCode();
        }

        /// <summary>
        /// Serializes without a schema through the virtual DoSerialize, so subclass keys show up in
        /// the text too.
        /// </summary>
        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    /// <summary>
    /// Shared state for drive entries: a drive letter string and notes, with the same
    /// serialization, tagging and equality scheme as FolderBase.
    /// </summary>
    public abstract class DriveBase : ParseLibrary.Utilities.ISerializableHierarchy
    {
        /// <summary>
        /// Empty by default, so only DriveLetter starts out null on the internal constructor.
        /// </summary>
        public string Notes { get; set; } = "";

        // Constructor for serializer.
        internal DriveBase()
        {
        }

        /// <summary>
        /// The letter is stored exactly as given, with no format or length check, so any string,
        /// including null, is accepted.
        /// </summary>
        public DriveBase(string driveLetter)
        {
            DriveLetter = driveLetter;
        }

        /// <summary>
        /// Fixed entry point; subclasses hook in through DoSerialize.
        /// </summary>
        public void Serialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Fallback tag, replaced by Drive and AllowedDrive.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "drive_base";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        /// <summary>
        /// Compared ordinally in Equals, so "D" and "d" make unequal objects.
        /// </summary>
        public string DriveLetter { get; set; }

        /// <summary>
        /// These two keys are the whole record for Drive and AllowedDrive, which write nothing of
        /// their own.
        /// </summary>
        protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            serializer.Write("drive_letter", DriveLetter);
            serializer.Write("notes", Notes);
        }

        /// <summary>
        /// Reads the same two keys DoSerialize writes, drive_letter with the WithoutDefault reader.
        /// </summary>
        protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            DriveLetter = deserializer.ReadStringWithoutDefault("drive_letter");
            Notes = deserializer.ReadString("notes");
        }

        /// <summary>
        /// Exact-type, null-aware comparison of DriveLetter and Notes only.
        /// </summary>
        public override bool Equals(object obj)
        {
            DriveBase other = obj as DriveBase;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            // Exactly one side null means unequal; both null passes on to Notes.
            if ((DriveLetter == null) != (other.DriveLetter == null))
            {
                return false;
            }

            if ((DriveLetter != null) && (! DriveLetter.Equals(other.DriveLetter)))
            {
                return false;
            }

            if ((Notes == null) != (other.Notes == null))
            {
                return false;
            }

            if ((Notes != null) && (! Notes.Equals(other.Notes)))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Two-field tuple: Drive("D") and another Drive("D") with default Notes compare equal
            // and so share this hash.
            return (DriveLetter, Notes).GetHashCode();
        }

        public override string ToString()
        {
            // Schema-less rendering of what DoSerialize writes.
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    /// <summary>
    /// Shared state for hash entries: original path, command-line arguments, hash text and notes,
    /// handled through the same serialize, tag and compare pattern as the other bases.
    /// </summary>
    public abstract class FileHashBase : ParseLibrary.Utilities.ISerializableHierarchy
    {
        /// <summary>
        /// Defaults to an empty string, as Notes does, so on a new object only OriginalPath and
        /// Hash start out null.
        /// </summary>
        public string CommandLineArguments { get; set; } = "";

        public string Notes { get; set; } = "";

        /// <summary>
        /// Public parameterless constructor, unlike the other bases, whose parameterless
        /// constructors are internal. Subclasses fill fields through property setters.
        /// </summary>
        public FileHashBase()
        {
        }

        public void Serialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Fallback tag; FileHash, AllowedFileHash and DeniedFileHash each supply their own.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "file_hash_base";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        /// <summary>
        /// The path the hash was taken from. It is kept as text and never touched on disk here.
        /// </summary>
        public string OriginalPath { get; set; }

        /// <summary>
        /// Held as a plain string; nothing in these classes computes, normalizes or checks it.
        /// </summary>
        public string Hash { get; set; }

        /// <summary>
        /// Key order is original_path, command_line_arguments, hash, notes, and DoDeserialize reads
        /// the same keys.
        /// </summary>
        protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            serializer.Write("original_path", OriginalPath);
            serializer.Write("command_line_arguments", CommandLineArguments);
            serializer.Write("hash", Hash);
            serializer.Write("notes",  Notes);
        }

        /// <summary>
        /// The two fields that default to empty strings use ReadString; OriginalPath and Hash use
        /// the WithoutDefault reader.
        /// </summary>
        protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            OriginalPath = deserializer.ReadStringWithoutDefault("original_path");
            CommandLineArguments = deserializer.ReadString("command_line_arguments");
            Hash = deserializer.ReadStringWithoutDefault("hash");
            Notes = deserializer.ReadString("notes");
        }

        /// <summary>
        /// Compares all four fields in the same exact-type, null-aware way.
        /// </summary>
        public override bool Equals(object obj)
        {
            FileHashBase other = obj as FileHashBase;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if ((OriginalPath == null) != (other.OriginalPath == null))
            {
                return false;
            }

            if ((OriginalPath != null) && (! OriginalPath.Equals(other.OriginalPath)))
            {
                return false;
            }

            if ((CommandLineArguments == null) != (other.CommandLineArguments == null))
            {
                return false;
            }

            // Ordinal comparison: arguments that differ only in case or spacing make unequal
            // entries.
            if ((CommandLineArguments != null) && (! CommandLineArguments.Equals(other.CommandLineArguments)))
            {
                return false;
            }

            if ((Hash == null) != (other.Hash == null))
            {
                return false;
            }

            // Hash strings are compared ordinally, so the same digest written in upper and lower
            // case counts as different.
            if ((Hash != null) && (! Hash.Equals(other.Hash)))
            {
                return false;
            }

            if ((Notes == null) != (other.Notes == null))
            {
                return false;
            }

            if ((Notes != null) && (! Notes.Equals(other.Notes)))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Four-field tuple matching the fields Equals checks.
            return (OriginalPath, CommandLineArguments, Hash, Notes).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    /// <summary>
    /// Shared state for a reference to a rule item collection, made of a Name and Notes, with the
    /// same serialization and equality pattern as the other bases.
    /// </summary>
    public abstract class RuleItemCollectionReferenceBase : ParseLibrary.Utilities.ISerializableHierarchy
    {
        public string Notes { get; set; } = "";

        // Constructor for serializer.
        internal RuleItemCollectionReferenceBase()
        {
        }

        /// <summary>
        /// Stores the name as given.
        /// </summary>
        public RuleItemCollectionReferenceBase(string name)
        {
            Name = name;
        }

        public void Serialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Fallback tag, overridden by both concrete reference classes.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "rule_item_collection_reference_base";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }

        /// <summary>
        /// The reference is held by name only; nothing here checks that a collection with that name
        /// exists.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Writes name then notes; subclasses append their flags after these.
        /// </summary>
        protected virtual void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            serializer.Write("name", Name);
            serializer.Write("notes", Notes);
        }

        /// <summary>
        /// Reads name with the WithoutDefault reader, notes with ReadString.
        /// </summary>
        protected virtual void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            Name = deserializer.ReadStringWithoutDefault("name");
            Notes = deserializer.ReadString("notes");
        }

        /// <summary>
        /// Two references are equal when type, Name and Notes all match; Name is compared
        /// ordinally.
        /// </summary>
        public override bool Equals(object obj)
        {
            RuleItemCollectionReferenceBase other = obj as RuleItemCollectionReferenceBase;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if ((Name == null) != (other.Name == null))
            {
                return false;
            }

            if ((Name != null) && (! Name.Equals(other.Name)))
            {
                return false;
            }

            if ((Notes == null) != (other.Notes == null))
            {
                return false;
            }

            if ((Notes != null) && (! Notes.Equals(other.Notes)))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Tuple of the two compared fields.
            return (Name, Notes).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in Global File Metadata.
    //

    public class File : FileBase
    {
        // Constructor for serializer.
        internal File()
        {
        }

        /// <summary>
        /// Sets Path and leaves the other inherited fields at their defaults. Within AcObjectModel
        /// the name File resolves to this class rather than System.IO.File, because namespace
        /// members are looked up before using directives.
        /// </summary>
        public File(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Tag returned by EditorTypeName for every File instance.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "file";
        }

        /// <summary>
        /// Adds no keys, so a File writes exactly what its base writes.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
        }

        /// <summary>
        /// Adds no keys of its own, matching DoSerialize.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Repeats the type gate the base also applies, then hands the field comparison to the
        /// base.
        /// </summary>
        public override bool Equals(object obj)
        {
            File other = obj as File;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            // Passes the original obj; other and obj are the same reference here.
            if (! base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // int.GetHashCode returns the value itself, so this equals the base hash, which is
            // consistent because File compares no extra fields.
            return (base.GetHashCode()).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in Global File Metadata.
    //

    public class Folder : FolderBase
    {
        // Constructor for serializer.
        internal Folder()
        {
        }

        /// <summary>
        /// Sets Path; the internal base constructor runs first, so both flags stay false.
        /// </summary>
        public Folder(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Distinguishes Folder from AllowedFolder and DeniedFolder in EditorTypeName.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "folder";
        }

        /// <summary>
        /// Writes only the shared FolderBase keys.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
        }

        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Same-type gate, then the full FolderBase comparison of path, flags, metadata and notes.
        /// </summary>
        public override bool Equals(object obj)
        {
            Folder other = obj as Folder;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Equal to the FolderBase hash, since Folder adds nothing to compare.
            return (base.GetHashCode()).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in Global Trusted/Denied File Hashes.
    //

    public class FileHash : FileHashBase
    {
        /// <summary>
        /// Parameterless only; OriginalPath and Hash are set through properties afterwards.
        /// </summary>
        public FileHash()
        {
        }

        /// <summary>
        /// Tag for plain hash entries, distinct from allowed_file_hash and denied_file_hash.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "file_hash";
        }

        /// <summary>
        /// Writes the four FileHashBase keys and nothing more.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
        }

        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Base equality covers all four inherited fields once the exact type matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            FileHash other = obj as FileHash;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Same value as the base hash, since no own field exists.
            return (base.GetHashCode()).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in Global File Metadata.
    //

    public class Drive : DriveBase
    {
        // Constructor for serializer.
        internal Drive()
        {
        }

        /// <summary>
        /// Stores the letter without validation.
        /// </summary>
        public Drive(string driveLetter)
        {
            DriveLetter = driveLetter;
        }

        /// <summary>
        /// Tag for plain drive entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "drive";
        }

        /// <summary>
        /// Only drive_letter and notes are written.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
        }

        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Type gate, then DriveLetter and Notes through the base.
        /// </summary>
        public override bool Equals(object obj)
        {
            Drive other = obj as Drive;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Equals the DriveBase hash.
            return (base.GetHashCode()).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in Global File Metadata.
    //

    public class RuleItemCollectionReference : RuleItemCollectionReferenceBase
    {
        // Constructor for serializer.
        internal RuleItemCollectionReference()
        {
        }

        /// <summary>
        /// Sets the referenced collection name.
        /// </summary>
        public RuleItemCollectionReference(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Tag for plain references, unlike the allowed variant below.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "rule_item_collection_reference";
        }

        /// <summary>
        /// Writes only name and notes.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
        }

        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Equal when the exact type matches and the base finds Name and Notes equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            RuleItemCollectionReference other = obj as RuleItemCollectionReference;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Same value as the base hash.
            return (base.GetHashCode()).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL AL.
    //

    public class AllowedFile : FileBase
    {
        // Constructor for serializer.
        internal AllowedFile()
        {
        }

        /// <summary>
        /// Sets Path; AllowedTimes stays null, the two flags false and ApplicationLimit zero until
        /// assigned.
        /// </summary>
        public AllowedFile(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Also sets the inherited CommandLineArguments, so one path can be listed several times
        /// with different arguments and each entry stays distinct under Equals.
        /// </summary>
        public AllowedFile(string path, string commandLineArguments)
        {
            Path = path;
            CommandLineArguments = commandLineArguments;
        }

        /// <summary>
        /// Tag reported for allowed file entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "allowed_file";
        }

        /// <summary>
        /// Nested serializable object; null unless assigned, and compared through its own Equals.
        /// </summary>
        public AllowedTimes AllowedTimes { get; set; }

        public bool AllowEvenIfNotOwnedByTrustedOwner { get; set; }

        /// <summary>
        /// Plain int, serialized and compared as is, with no range check, so zero and negative
        /// values pass through unchanged.
        /// </summary>
        public int ApplicationLimit { get; set; }

        public bool IgnoreEventFiltering { get; set; }

        /// <summary>
        /// Base keys first, then four of this class's own. A new field needs a Write here, a Read
        /// in DoDeserialize, a check in Equals and an entry in GetHashCode.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("allowed_times", AllowedTimes);
            serializer.Write("allow_even_if_not_owned_by_trusted_owner", AllowEvenIfNotOwnedByTrustedOwner);
            serializer.Write("application_limit", ApplicationLimit);
            serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
        }

        /// <summary>
        /// Reads in the same order DoSerialize writes, base keys before own keys.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            // Direct cast: null stays null, and an object of another type throws.
            AllowedTimes = (AllowedTimes)deserializer.ReadObjectWithoutDefault("allowed_times", "AcObjectModel");
            AllowEvenIfNotOwnedByTrustedOwner = deserializer.ReadBool("allow_even_if_not_owned_by_trusted_owner");
            // Read as an int to match the int written under application_limit.
            ApplicationLimit = deserializer.ReadInt("application_limit");
            IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
        }

        /// <summary>
        /// Inherited fields are checked through the base before the four own fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            AllowedFile other = obj as AllowedFile;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            // Exactly one null AllowedTimes means unequal; both null passes.
            if ((AllowedTimes == null) != (other.AllowedTimes == null))
            {
                return false;
            }

            if ((AllowedTimes != null) && (! AllowedTimes.Equals(other.AllowedTimes)))
            {
                return false;
            }

            if (! AllowEvenIfNotOwnedByTrustedOwner.Equals(other.AllowEvenIfNotOwnedByTrustedOwner))
            {
                return false;
            }

            // An entry limited to 3 differs from one limited to 0 even when every other field
            // matches.
            if (! ApplicationLimit.Equals(other.ApplicationLimit))
            {
                return false;
            }

            if (! IgnoreEventFiltering.Equals(other.IgnoreEventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The base hash goes in as the first tuple element, so inherited and own fields both
            // affect the result.
            return (base.GetHashCode(), AllowedTimes, AllowEvenIfNotOwnedByTrustedOwner, ApplicationLimit, IgnoreEventFiltering).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL AL.
    //

    public class AllowedFolder : FolderBase
    {
        // Constructor for serializer.
        internal AllowedFolder()
        {
        }

        /// <summary>
        /// Sets Path; AllowedTimes stays null and both own flags false until assigned.
        /// </summary>
        public AllowedFolder(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Tag reported for allowed folder entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "allowed_folder";
        }

        /// <summary>
        /// Nested object that is serialized and compared through its own Equals, null until set.
        /// </summary>
        public AllowedTimes AllowedTimes { get; set; }

        public bool AllowEvenIfNotOwnedByTrustedOwner { get; set; }

        public bool IgnoreEventFiltering { get; set; }

        /// <summary>
        /// Same keys as AllowedFile except application_limit, which folders do not carry.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("allowed_times", AllowedTimes);
            serializer.Write("allow_even_if_not_owned_by_trusted_owner", AllowEvenIfNotOwnedByTrustedOwner);
            serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
        }

        /// <summary>
        /// Reads the base keys, then the three written by DoSerialize.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            // Direct cast: null passes, another type throws InvalidCastException.
            AllowedTimes = (AllowedTimes)deserializer.ReadObjectWithoutDefault("allowed_times", "AcObjectModel");
            AllowEvenIfNotOwnedByTrustedOwner = deserializer.ReadBool("allow_even_if_not_owned_by_trusted_owner");
            IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
        }

        /// <summary>
        /// The base comparison includes ExcludeSubFolders and PathUseRegularExpression; this method
        /// adds the three own fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            AllowedFolder other = obj as AllowedFolder;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            if ((AllowedTimes == null) != (other.AllowedTimes == null))
            {
                return false;
            }

            if ((AllowedTimes != null) && (! AllowedTimes.Equals(other.AllowedTimes)))
            {
                return false;
            }

            if (! AllowEvenIfNotOwnedByTrustedOwner.Equals(other.AllowEvenIfNotOwnedByTrustedOwner))
            {
                return false;
            }

            if (! IgnoreEventFiltering.Equals(other.IgnoreEventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Base hash plus the three own fields, matching Equals.
            return (base.GetHashCode(), AllowedTimes, AllowEvenIfNotOwnedByTrustedOwner, IgnoreEventFiltering).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL AL.
    //

    public class AllowedFileHash : FileHashBase
    {
        /// <summary>
        /// Fields stay at defaults: OriginalPath and Hash null, arguments and notes empty.
        /// </summary>
        public AllowedFileHash()
        {
        }

        /// <summary>
        /// Sets only OriginalPath, leaving Hash null.
        /// </summary>
        public AllowedFileHash(string originalPath)
        {
            OriginalPath = originalPath;
        }

        /// <summary>
        /// Adds the hash text; CommandLineArguments stays empty.
        /// </summary>
        public AllowedFileHash(string originalPath, string hash)
        {
            OriginalPath = originalPath;
            Hash = hash;
        }

        /// <summary>
        /// Sets all three identifying fields; arguments are compared in Equals, so the same hash
        /// with other arguments is a separate entry.
        /// </summary>
        public AllowedFileHash(string originalPath, string hash, string commandLineArguments)
        {
            OriginalPath = originalPath;
            Hash = hash;
            CommandLineArguments = commandLineArguments;
        }

        /// <summary>
        /// Tag reported for allowed hash entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "allowed_file_hash";
        }

        /// <summary>
        /// Nested object, null until assigned, compared through its own Equals.
        /// </summary>
        public AllowedTimes AllowedTimes { get; set; }

        public bool IgnoreEventFiltering { get; set; }

        /// <summary>
        /// Only two own keys; unlike AllowedFile and AllowedFolder there is no
        /// allow_even_if_not_owned_by_trusted_owner key.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("allowed_times", AllowedTimes);
            serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
        }

        /// <summary>
        /// Reads the four base keys, then allowed_times and ignore_event_filtering.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            // Direct cast, with the same null and wrong-type behaviour as in AllowedFile.
            AllowedTimes = (AllowedTimes)deserializer.ReadObjectWithoutDefault("allowed_times", "AcObjectModel");
            IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
        }

        /// <summary>
        /// Base equality covers path, arguments, hash and notes before the two own fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            AllowedFileHash other = obj as AllowedFileHash;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            if ((AllowedTimes == null) != (other.AllowedTimes == null))
            {
                return false;
            }

            if ((AllowedTimes != null) && (! AllowedTimes.Equals(other.AllowedTimes)))
            {
                return false;
            }

            if (! IgnoreEventFiltering.Equals(other.IgnoreEventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Base hash plus the two own fields.
            return (base.GetHashCode(), AllowedTimes, IgnoreEventFiltering).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL AL.
    //

    public class AllowedDrive : DriveBase
    {
        // Constructor for serializer.
        internal AllowedDrive()
        {
        }

        /// <summary>
        /// Stores the letter without validation.
        /// </summary>
        public AllowedDrive(string driveLetter)
        {
            DriveLetter = driveLetter;
        }

        /// <summary>
        /// Tag reported for allowed drive entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "allowed_drive";
        }

        /// <summary>
        /// No own keys, so the record holds only drive_letter and notes.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);
        }

        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
        }

        /// <summary>
        /// Type gate, then DriveLetter and Notes through the base.
        /// </summary>
        public override bool Equals(object obj)
        {
            AllowedDrive other = obj as AllowedDrive;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Same value as the DriveBase hash.
            return (base.GetHashCode()).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL AL.
    //

    public class AllowedRuleItemCollectionReference : RuleItemCollectionReferenceBase
    {
        // Constructor for serializer.
        internal AllowedRuleItemCollectionReference()
        {
        }

        /// <summary>
        /// Sets the name; both own flags start false.
        /// </summary>
        public AllowedRuleItemCollectionReference(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Tag reported for allowed reference entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "allowed_rule_item_collection_reference";
        }

        /// <summary>
        /// Stored, serialized and compared here; nothing in this class acts on it.
        /// </summary>
        public bool AllowEvenIfNotOwnedByTrustedOwner { get; set; }

        public bool IgnoreEventFiltering { get; set; }

        /// <summary>
        /// Writes name and notes through the base, then two flags; there is no allowed_times key
        /// for references.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("allow_even_if_not_owned_by_trusted_owner", AllowEvenIfNotOwnedByTrustedOwner);
            serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
        }

        /// <summary>
        /// Reads the base keys, then the two flags with ReadBool.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            AllowEvenIfNotOwnedByTrustedOwner = deserializer.ReadBool("allow_even_if_not_owned_by_trusted_owner");
            IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
        }

        /// <summary>
        /// Name and Notes through the base, then both flags.
        /// </summary>
        public override bool Equals(object obj)
        {
            AllowedRuleItemCollectionReference other = obj as AllowedRuleItemCollectionReference;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            if (! AllowEvenIfNotOwnedByTrustedOwner.Equals(other.AllowEvenIfNotOwnedByTrustedOwner))
            {
                return false;
            }

            if (! IgnoreEventFiltering.Equals(other.IgnoreEventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Base hash plus the two flags.
            return (base.GetHashCode(), AllowEvenIfNotOwnedByTrustedOwner, IgnoreEventFiltering).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL DL.
    //

    public class DeniedFile : FileBase
    {
        // Constructor for serializer.
        internal DeniedFile()
        {
        }

        /// <summary>
        /// Sets Path; both deny flags start false.
        /// </summary>
        public DeniedFile(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Tag reported for denied file entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "denied_file";
        }

        /// <summary>
        /// Plain flag that is serialized and compared but not interpreted in these classes.
        /// </summary>
        public bool SilentDeny { get; set; }

        public bool IgnoreEventFiltering { get; set; }

        /// <summary>
        /// Base keys, then silent_deny and ignore_event_filtering.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("silent_deny", SilentDeny);
            serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
        }

        /// <summary>
        /// Reads what DoSerialize writes, base keys first.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            SilentDeny = deserializer.ReadBool("silent_deny");
            IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
        }

        /// <summary>
        /// Base equality first, then both flags; a silent and a non-silent denial of one path are
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            DeniedFile other = obj as DeniedFile;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            if (! SilentDeny.Equals(other.SilentDeny))
            {
                return false;
            }

            if (! IgnoreEventFiltering.Equals(other.IgnoreEventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Base hash plus the two flags, matching Equals.
            return (base.GetHashCode(), SilentDeny, IgnoreEventFiltering).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL DL.
    //

    public class DeniedFolder : FolderBase
    {
        // Constructor for serializer.
        internal DeniedFolder()
        {
        }

        /// <summary>
        /// Sets Path; the regex and sub-folder flags and both deny flags start false.
        /// </summary>
        public DeniedFolder(string path)
        {
            Path = path;
        }

        /// <summary>
        /// Tag reported for denied folder entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "denied_folder";
        }

        /// <summary>
        /// Plain flag that is serialized and compared but not interpreted here.
        /// </summary>
        public bool SilentDeny { get; set; }

        public bool IgnoreEventFiltering { get; set; }

        /// <summary>
        /// Writes the shared folder keys, then the two deny flags.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("silent_deny", SilentDeny);
            serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
        }

        /// <summary>
        /// Reads the shared folder keys, then the two flags.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);

            SilentDeny = deserializer.ReadBool("silent_deny");
            IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
        }

        /// <summary>
        /// The base checks path, flags, metadata and notes; this method adds the two deny flags.
        /// </summary>
        public override bool Equals(object obj)
        {
            DeniedFolder other = obj as DeniedFolder;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            if (! SilentDeny.Equals(other.SilentDeny))
            {
                return false;
            }

            if (! IgnoreEventFiltering.Equals(other.IgnoreEventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Base hash plus the two flags.
            return (base.GetHashCode(), SilentDeny, IgnoreEventFiltering).GetHashCode();
        }

        public override string ToString()
        {
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }

    //
    // For use in NLL DL.
    //

    public class DeniedFileHash : FileHashBase
    {
        /// <summary>
        /// Parameterless only; OriginalPath and Hash must be set through properties.
        /// </summary>
        public DeniedFileHash()
        {
        }

        /// <summary>
        /// Tag reported for denied hash entries.
        /// </summary>
        protected override string DoGetEditorTypeName()
        {
            return "denied_file_hash";
        }

        /// <summary>
        /// Plain flag, serialized and compared with the other fields.
        /// </summary>
        public bool SilentDeny { get; set; }

        public bool IgnoreEventFiltering { get; set; }

        /// <summary>
        /// The four hash keys, then the two deny flags.
        /// </summary>
        protected override void DoSerialize(ParseLibrary.Utilities.IHierarchySerializer serializer)
        {
            base.DoSerialize(serializer);

            serializer.Write("silent_deny", SilentDeny);
            serializer.Write("ignore_event_filtering", IgnoreEventFiltering);
        }

        /// <summary>
        /// Reads the base keys, then both flags, mirroring DoSerialize.
        /// </summary>
        protected override void DoDeserialize(ParseLibrary.Utilities.IHierarchyDeserializer deserializer)
        {
            base.DoDeserialize(deserializer);
            SilentDeny = deserializer.ReadBool("silent_deny");
            IgnoreEventFiltering = deserializer.ReadBool("ignore_event_filtering");
        }

        /// <summary>
        /// Base equality over the four hash fields, then both flags.
        /// </summary>
        public override bool Equals(object obj)
        {
            DeniedFileHash other = obj as DeniedFileHash;
            if (other == null)
            {
                return false;
            }

            if (! GetType().Equals(other.GetType()))
            {
                return false;
            }

            if (! base.Equals(obj))
            {
                return false;
            }

            if (! SilentDeny.Equals(other.SilentDeny))
            {
                return false;
            }

            if (! IgnoreEventFiltering.Equals(other.IgnoreEventFiltering))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Base hash plus the two flags, matching Equals.
            return (base.GetHashCode(), SilentDeny, IgnoreEventFiltering).GetHashCode();
        }

        public override string ToString()
        {
            // Schema-less text of this entry, including its deny flags.
            return ParseLibrary.Utilities.HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
