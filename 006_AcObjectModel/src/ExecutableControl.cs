/*
 * Defines serializable policy objects: a URL redirection entry, a self-elevation rule, an abstract
 * rule set that bundles executable, privilege and browser sections, and the executable control
 * section with its allowed and denied item lists. Every type follows one pattern: public Serialize
 * and Deserialize forward to protected virtual DoSerialize and DoDeserialize, which write and read
 * each property under a fixed snake_case key, so derived types extend the format by overriding
 * those methods. Equals compares every persisted property and requires the exact same runtime
 * type, GetHashCode combines the same properties, and ToString returns the text
 * HierarchySerializerWithoutSchema produces for the object. The key strings in each DoSerialize
 * and DoDeserialize pair must match for a value to survive a write followed by a read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    /// <summary>
    /// Pairs a URL with the URL it redirects to; UrlUseRegularExpression is a flag persisted beside
    /// them, and Notes is free text.
    /// </summary>
    public class RedirectedUrl : ISerializableHierarchy
    {
        #region Construction and Cloning
        /// <summary>
        /// Leaves Url and RedirectionUrl null and UrlUseRegularExpression false; being internal,
        /// only code in this assembly can create an instance this way.
        /// </summary>
        internal RedirectedUrl() { }

        /// <summary>
        /// Stores both URLs exactly as given, with no checks, so null or empty values are kept;
        /// UrlUseRegularExpression stays false and Notes stays empty.
        /// </summary>
        public RedirectedUrl(string url, string redirectionUrl)
        {
            this.Url = url;
            this.RedirectionUrl = redirectionUrl;
        }
        #endregion Construction and Cloning

        #region ISerializableHierarchy Members

        /// <summary>
        /// Non-virtual entry point; derived classes change what is written by overriding
        /// DoSerialize, so every caller goes through the same method whatever the runtime type.
        /// </summary>
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        /// <summary>
        /// Mirrors Serialize: the work happens in DoDeserialize, which overwrites every property
        /// with the value read from the deserializer.
        /// </summary>
        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Derived types override this to report their own tag; EditorTypeName calls it on every
        /// access, so the result follows the runtime type.
        /// </summary>
        protected virtual String DoGetEditorTypeName()
        {
            return "redirected_url";
        }

        public String EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        #endregion

        #region Public Properties
        public string Url {get; set;}

        public bool UrlUseRegularExpression {get; set;}
        public string RedirectionUrl {get; set;}
        /// <summary>
        /// Starts as an empty string, unlike the two URLs, which start null when the internal
        /// constructor is used.
        /// </summary>
        public string Notes {get; set;} = "";
        #endregion

        #region Protected Serialization methods.
        /// <summary>
        /// Writes four keys; a property added to the class must also be written here and read in
        /// DoDeserialize under the same key, or it is lost on a round trip.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("url", this.Url);
            serializer.Write("url_use_regular_expression", this.UrlUseRegularExpression);
            serializer.Write("redirection_url", this.RedirectionUrl);
            serializer.Write("notes", this.Notes);
        }

        /// <summary>
        /// Reads back the keys DoSerialize writes. Notes is read with ReadString while both URLs
        /// are read with ReadStringWithoutDefault, so the two kinds of field go through different
        /// deserializer calls.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            this.Url = deserializer.ReadStringWithoutDefault("url");
            this.UrlUseRegularExpression = deserializer.ReadBool("url_use_regular_expression");
            this.RedirectionUrl = deserializer.ReadStringWithoutDefault("redirection_url");
            this.Notes = deserializer.ReadString("notes");
        }
        #endregion Protected Serialization methods.

        #region Object overrides
        /// <summary>
        /// Two instances are equal only when they have the same runtime type and the same four
        /// persisted values. Strings are compared with String.Equals, which is ordinal and
        /// case-sensitive, so a Url of "a" and one of "A" make the objects unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            RedirectedUrl other = obj as RedirectedUrl;
            if (other == null)
            {
                return false;
            }

            // Requires an exact type match rather than assignability, so a derived instance never
            // equals a base instance, which keeps Equals symmetric across the hierarchy.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // Returns false when exactly one side is null; when both are null the next line is
            // skipped and the values count as equal.
            if ((this.Url == null) != (other.Url == null)) { return false; }
            if (this.Url != null && !this.Url.Equals(other.Url)) { return false; }

            if (!this.UrlUseRegularExpression.Equals(other.UrlUseRegularExpression)) { return false; }

            if ((this.RedirectionUrl == null) != (other.RedirectionUrl == null)) { return false; }
            if (this.RedirectionUrl != null && !this.RedirectionUrl.Equals(other.RedirectionUrl)) { return false; }

            if ((this.Notes == null) != (other.Notes == null)) { return false; }
            if (this.Notes != null && !this.Notes.Equals(other.Notes)) { return false; }

            return true;
        }

        /// <summary>
        /// Hashes the same four properties Equals compares, so equal objects hash alike; the
        /// anonymous type combines member hashes and gives a null member a hash of zero instead of
        /// throwing.
        /// </summary>
        public override int GetHashCode()
        {
            return new { Url, UrlUseRegularExpression, RedirectionUrl, Notes }.GetHashCode();
        }

        /// <summary>
        /// The result is whatever HierarchySerializerWithoutSchema produces for this object, so its
        /// format is set by that serializer rather than written out here.
        /// </summary>
        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
        #endregion Object overrides
    }

    /// <summary>
    /// Holds one self-elevation rule: a FilterMode value, six boolean options and four lists of
    /// targets covering files, folders, file hashes and rule item collection references.
    /// </summary>
    public class SelfElevation : ISerializableHierarchy
    {
        #region Construction and Cloning
        /// <summary>
        /// Lists start empty and ApplyToChildProcesses and InstallAsTrustedOwner start true; the
        /// other four flags start false and FilterMode starts at its enum's default value.
        /// </summary>
        public SelfElevation()
        {
        }
        #endregion Construction and Cloning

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
            return "self_elevation";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        #endregion

        #region Public Properties
        public SelfElevationAppliesTo FilterMode { get; set; }

        /// <summary>
        /// Each list field starts as an empty list, but its setter accepts any value including
        /// null, which is why Equals tests for null lists. The getter hands out the live list, so a
        /// caller that adds to it changes this object's equality and hash code.
        /// </summary>
        List<File> files = new List<File>();
        public List<File> Files
        {
            get
            {
                return files;
            }

            set
            {
                files = value;
            }
        }

        List<Folder> folders = new List<Folder>();
        public List<Folder> Folders
        {
            get
            {
                return folders;
            }

            set
            {
                folders = value;
            }
        }

        List<FileHash> fileHashes = new List<FileHash>();
        public List<FileHash> FileHashes
        {
            get
            {
                return fileHashes;
            }

            set
            {
                fileHashes = value;
            }
        }

        List<RuleItemCollectionReference> ruleItemCollectionRefs = new List<RuleItemCollectionReference>();
        public List<RuleItemCollectionReference> RuleItemCollectionReferences
        {
            get
            {
                return ruleItemCollectionRefs;
            }

            set
            {
                ruleItemCollectionRefs = value;
            }
        }

        public bool HideRunAsAdministratorWindowsMenu {get; set;}
        public bool MakeAllowed {get; set;}
        public bool AllowEvenIfNotOwnedByTrustedOwner { get; set; }
        /// <summary>
        /// These true defaults are starting values only; DoDeserialize replaces both with whatever
        /// ReadBool returns for their keys.
        /// </summary>
        public bool ApplyToChildProcesses { get; set; } = true;
        public bool ApplyToCommonDialogs { get; set; }
        public bool InstallAsTrustedOwner { get; set; } = true;
        #endregion Public Properties

        #region Protected Serialization methods.
        /// <summary>
        /// Scalars are written first, then the four lists, each under a singular key such as
        /// "file"; DoDeserialize reads the lists back from those same singular keys.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("filter_mode", this.FilterMode);
            serializer.Write("hide_run_as_administrator_windows_menu", this.HideRunAsAdministratorWindowsMenu);
            serializer.Write("make_allowed", this.MakeAllowed);
            serializer.Write("allow_even_if_not_owned_by_trusted_owner", this.AllowEvenIfNotOwnedByTrustedOwner);
            serializer.Write("apply_to_child_processes", this.ApplyToChildProcesses);
            serializer.Write("apply_to_common_dialogs", this.ApplyToCommonDialogs);
            serializer.Write("install_as_trusted_owner", this.InstallAsTrustedOwner);
            serializer.Write("file", this.Files);
            serializer.Write("folder", this.Folders);
            serializer.Write("file_hash", this.FileHashes);
            serializer.Write("rule_item_collection_reference", this.RuleItemCollectionReferences);
        }

        /// <summary>
        /// ReadEnum returns an object that is cast to SelfElevationAppliesTo. Each ReadArray result
        /// goes through Cast, which throws InvalidCastException while ToList enumerates it if an
        /// element is not of the expected type, and ToList builds a new list that replaces the
        /// current one rather than adding to it.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            this.FilterMode = (SelfElevationAppliesTo)deserializer.ReadEnum("filter_mode", typeof(SelfElevationAppliesTo));
            this.HideRunAsAdministratorWindowsMenu = deserializer.ReadBool("hide_run_as_administrator_windows_menu");
            this.MakeAllowed = deserializer.ReadBool("make_allowed");
            this.AllowEvenIfNotOwnedByTrustedOwner = deserializer.ReadBool("allow_even_if_not_owned_by_trusted_owner");
            this.ApplyToChildProcesses = deserializer.ReadBool("apply_to_child_processes");
            this.ApplyToCommonDialogs = deserializer.ReadBool("apply_to_common_dialogs");
            this.InstallAsTrustedOwner = deserializer.ReadBool("install_as_trusted_owner");
            this.Files = deserializer.ReadArray("file", "AcObjectModel").Cast<File>().ToList();
            this.Folders = deserializer.ReadArray("folder", "AcObjectModel").Cast<Folder>().ToList();
            this.FileHashes = deserializer.ReadArray("file_hash", "AcObjectModel").Cast<FileHash>().ToList();
            this.RuleItemCollectionReferences = deserializer.ReadArray("rule_item_collection_reference", "AcObjectModel").Cast<RuleItemCollectionReference>().ToList();
        }
        #endregion Protected Serialization methods.

        #region Object overrides
        /// <summary>
        /// Compares the scalar settings first, then each list; lists must hold equal elements at
        /// the same positions, so the same files in a different order make two rules unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SelfElevation other = obj as SelfElevation;
            if (other == null)
            {
                return false;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // FilterMode is an enum, so Equals compares the underlying values.
            if (!this.FilterMode.Equals(other.FilterMode)) { return false; }
            if (!this.HideRunAsAdministratorWindowsMenu.Equals(other.HideRunAsAdministratorWindowsMenu)) { return false; }
            if (!this.MakeAllowed.Equals(other.MakeAllowed)) { return false; }
            if (!this.AllowEvenIfNotOwnedByTrustedOwner.Equals(other.AllowEvenIfNotOwnedByTrustedOwner)) { return false; }
            if (!this.ApplyToChildProcesses.Equals(other.ApplyToChildProcesses)) { return false; }
            if (!this.ApplyToCommonDialogs.Equals(other.ApplyToCommonDialogs)) { return false; }
            if (!this.InstallAsTrustedOwner.Equals(other.InstallAsTrustedOwner)) { return false; }

            // Example: Files null on both sides counts as equal, but null on one side and an empty
            // list on the other does not, because this line returns false before SequenceEqual is
            // reached.
            if ((this.Files == null) != (other.Files == null)) { return false; }
            if (this.Files != null && (!this.Files.SequenceEqual(other.Files))) { return false; }

            if ((this.Folders == null) != (other.Folders == null)) { return false; }
            if (this.Folders != null && (!this.Folders.SequenceEqual(other.Folders))) { return false; }

            if ((this.FileHashes == null) != (other.FileHashes == null)) { return false; }
            if (this.FileHashes != null && (!this.FileHashes.SequenceEqual(other.FileHashes))) { return false; }

            if ((this.RuleItemCollectionReferences == null) != (other.RuleItemCollectionReferences == null)) { return false; }
            if (this.RuleItemCollectionReferences != null && (!this.RuleItemCollectionReferences.SequenceEqual(other.RuleItemCollectionReferences))) { return false; }
            return true;
        }

        /// <summary>
        /// Lists contribute SequenceHash values instead of the list objects, because
        /// List&lt;T&gt;.GetHashCode is by reference and would give two equal rules different
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return new { FilterMode, HideRunAsAdministratorWindowsMenu, MakeAllowed, AllowEvenIfNotOwnedByTrustedOwner, ApplyToChildProcesses, ApplyToCommonDialogs, InstallAsTrustedOwner, Files = Files.SequenceHash(), Folders = Folders.SequenceHash(), FileHashes = FileHashes.SequenceHash(), RuleItemCollectionReferences = RuleItemCollectionReferences.SequenceHash() }.GetHashCode();
        }

        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
        #endregion Object overrides
    }

    /// <summary>
    /// Abstract container for one rule set: free-text Notes plus one executable control, one
    /// privilege management and one browser control section. Only derived types can be
    /// instantiated, and they inherit the serialization and equality logic here.
    /// </summary>
    public abstract class RuleSet : ISerializableHierarchy
    {
        #region Construction and Cloning
        public RuleSet() { }
        #endregion Construction and Cloning

        #region ISerializableHierarchy Members

        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        /// <summary>
        /// Derived rule sets can override this tag; this base value is returned only when they do
        /// not.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "rule_set";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        #endregion

        #region Protected Serialization methods.
        /// <summary>
        /// Each section is handed to the serializer as a whole object under its own key, after
        /// Notes.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("notes", this.Notes);
            serializer.Write("executable_control", this.ExecutableControl);
            serializer.Write("privilege_management", this.PrivilegeManagement);
            serializer.Write("browser_control", this.BrowserControl);
        }

        /// <summary>
        /// ReadObject returns an object that is cast to each section's type; a value of another
        /// type makes the cast throw InvalidCastException. The results replace the sections created
        /// by the property initializers.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            this.Notes = deserializer.ReadString("notes");
            this.ExecutableControl = (ExecutableControl)deserializer.ReadObject("executable_control", "AcObjectModel");
            this.PrivilegeManagement = (PrivilegeManagement)deserializer.ReadObject("privilege_management", "AcObjectModel");
            this.BrowserControl = (BrowserControl)deserializer.ReadObject("browser_control", "AcObjectModel");
        }
        #endregion Protected Serialization methods.

        #region Object overrides
        /// <summary>
        /// Compares Notes and then each section through that section's own Equals, so for
        /// ExecutableControl two rule sets match only when its SecurityLevel and all its lists also
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            RuleSet other = obj as RuleSet;
            if (other == null)
            {
                return false;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            if ((this.Notes == null) != (other.Notes == null)) { return false; }
            if (this.Notes != null && !this.Notes.Equals(other.Notes)) { return false; }

            if ((this.ExecutableControl == null) != (other.ExecutableControl == null)) { return false; }
            if (this.ExecutableControl != null && !this.ExecutableControl.Equals(other.ExecutableControl)) { return false; }

            if ((this.PrivilegeManagement == null) != (other.PrivilegeManagement == null)) { return false; }
            if (this.PrivilegeManagement != null && !this.PrivilegeManagement.Equals(other.PrivilegeManagement)) { return false; }

            if ((this.BrowserControl == null) != (other.BrowserControl == null)) { return false; }
            if (this.BrowserControl != null && !this.BrowserControl.Equals(other.BrowserControl)) { return false; }
            return true;
        }

        /// <summary>
        /// Each section contributes its own GetHashCode; for ExecutableControl that combines its
        /// list contents, so structurally equal rule sets hash alike. A null section hashes as
        /// zero.
        /// </summary>
        public override int GetHashCode()
        {
            return new { Notes, ExecutableControl, PrivilegeManagement, BrowserControl }.GetHashCode();
        }

        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
        #endregion Object overrides

        #region Public Properties
        /// <summary>
        /// Starts empty rather than null; DoDeserialize replaces it with the value ReadString
        /// returns.
        /// </summary>
        public string Notes {get; set;} = "";

        /// <summary>
        /// Sections start as fresh objects; ExecutableControl is built through its internal
        /// parameterless constructor, so its SecurityLevel starts at the enum's default value and
        /// all ten of its lists start empty.
        /// </summary>
        public ExecutableControl ExecutableControl {get; set;} = new ExecutableControl();
        public PrivilegeManagement PrivilegeManagement {get; set;} = new PrivilegeManagement();
        public BrowserControl BrowserControl {get; set;} = new BrowserControl();
        #endregion Public Properties
    }

    /// <summary>
    /// Holds the executable control section: a SecurityLevel plus five allowed and five denied
    /// lists, covering files, folders, file hashes, drives and rule item collection references.
    /// </summary>
    public class ExecutableControl : ISerializableHierarchy    
    {
        #region Construction and Cloning
        /// <summary>
        /// Internal, so only this assembly, as RuleSet's property initializer does, can build an
        /// instance without choosing a SecurityLevel.
        /// </summary>
        internal ExecutableControl() { }

        /// <summary>
        /// Public callers must choose a SecurityLevel; all ten lists still start empty.
        /// </summary>
        public ExecutableControl(SecurityLevel securityLevel)
        {
            this.SecurityLevel = securityLevel;
        }
        #endregion Construction and Cloning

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
            return "executable_control";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        #endregion

        #region Public Properties

        public SecurityLevel SecurityLevel { get; set; }

        /// <summary>
        /// As in SelfElevation, each list field starts empty, the setter stores any value including
        /// null, and the getter returns the live list, so changes made through it show up in
        /// Equals, GetHashCode and serialization.
        /// </summary>
        List<AllowedFile> allowedFiles = new List<AllowedFile>();
        public List<AllowedFile> AllowedFiles
        {
            get
            {
                return allowedFiles;
            }

            set
            {
                allowedFiles = value;
            }
        }

        List<AllowedFolder> allowedFolders = new List<AllowedFolder>();
        public List<AllowedFolder> AllowedFolders
        {
            get
            {
                return allowedFolders;
            }

            set
            {
                allowedFolders = value;
            }
        }

        List<AllowedFileHash> allowedFileHashes = new List<AllowedFileHash>();
        public List<AllowedFileHash> AllowedFileHashes
        {
            get
            {
                return allowedFileHashes;
            }

            set
            {
                allowedFileHashes = value;
            }
        }

        List<AllowedDrive> allowedDrives = new List<AllowedDrive>();
        public List<AllowedDrive> AllowedDrives
        {
            get
            {
                return allowedDrives;
            }

            set
            {
                allowedDrives = value;
            }
        }

        List<AllowedRuleItemCollectionReference> allowedRuleItemCollectionReferences = new List<AllowedRuleItemCollectionReference>();
        public List<AllowedRuleItemCollectionReference> AllowedRuleItemCollectionReferences
        {
            get
            {
                return allowedRuleItemCollectionReferences;
            }

            set
            {
                allowedRuleItemCollectionReferences = value;
            }
        }

        List<DeniedFile> deniedFiles = new List<DeniedFile>();
        public List<DeniedFile> DeniedFiles
        {
            get
            {
                return deniedFiles;
            }

            set
            {
                deniedFiles = value;
            }
        }

        List<DeniedFolder> deniedFolders = new List<DeniedFolder>();
        public List<DeniedFolder> DeniedFolders
        {
            get
            {
                return deniedFolders;
            }

            set
            {
                deniedFolders = value;
            }
        }

        List<DeniedFileHash> deniedFileHashes = new List<DeniedFileHash>();
        public List<DeniedFileHash> DeniedFileHashes
        {
            get
            {
                return deniedFileHashes;
            }

            set
            {
                deniedFileHashes = value;
            }
        }

        List<DeniedDrive> deniedDrives = new List<DeniedDrive>();
        public List<DeniedDrive> DeniedDrives
        {
            get
            {
                return deniedDrives;
            }

            set
            {
                deniedDrives = value;
            }
        }

        List<DeniedRuleItemCollectionReference> deniedRuleItemCollectionReferences = new List<DeniedRuleItemCollectionReference>();
        public List<DeniedRuleItemCollectionReference> DeniedRuleItemCollectionReferences
        {
            get
            {
                return deniedRuleItemCollectionReferences;
            }

            set
            {
                deniedRuleItemCollectionReferences = value;
            }
        }
        #endregion Public Properties

        #region Protected Serialization methods.
        /// <summary>
        /// Writes SecurityLevel, then the five allowed lists, then the five denied lists; each key
        /// here must match the one DoDeserialize reads.
        /// </summary>
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("security_level", this.SecurityLevel);
            serializer.Write("allowed_file", this.AllowedFiles);
            serializer.Write("allowed_folder", this.AllowedFolders);
            serializer.Write("allowed_file_hash", this.AllowedFileHashes);
            serializer.Write("allowed_drive", this.AllowedDrives);
            serializer.Write("allowed_rule_item_collection_reference", this.AllowedRuleItemCollectionReferences);
            serializer.Write("denied_file", this.DeniedFiles);
            serializer.Write("denied_folder", this.DeniedFolders);
            serializer.Write("denied_file_hash", this.DeniedFileHashes);
            serializer.Write("denied_drive", this.DeniedDrives);
            serializer.Write("denied_rule_item_collection_reference", this.DeniedRuleItemCollectionReferences);
        }

        /// <summary>
        /// ReadEnum's result is cast to SecurityLevel. Every list is rebuilt from ReadArray through
        /// Cast and ToList and replaces the current list; an element of the wrong type makes Cast
        /// throw InvalidCastException when ToList enumerates it.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            this.SecurityLevel = (SecurityLevel)deserializer.ReadEnum("security_level", typeof(SecurityLevel));
            this.AllowedFiles = deserializer.ReadArray("allowed_file", "AcObjectModel").Cast<AllowedFile>().ToList();
            this.AllowedFolders = deserializer.ReadArray("allowed_folder", "AcObjectModel").Cast<AllowedFolder>().ToList();
            this.AllowedFileHashes = deserializer.ReadArray("allowed_file_hash", "AcObjectModel").Cast<AllowedFileHash>().ToList();
            this.AllowedDrives = deserializer.ReadArray("allowed_drive", "AcObjectModel").Cast<AllowedDrive>().ToList();
            this.AllowedRuleItemCollectionReferences = deserializer.ReadArray("allowed_rule_item_collection_reference", "AcObjectModel").Cast<AllowedRuleItemCollectionReference>().ToList();
            this.DeniedFiles = deserializer.ReadArray("denied_file", "AcObjectModel").Cast<DeniedFile>().ToList();
            this.DeniedFolders = deserializer.ReadArray("denied_folder", "AcObjectModel").Cast<DeniedFolder>().ToList();
            this.DeniedFileHashes = deserializer.ReadArray("denied_file_hash", "AcObjectModel").Cast<DeniedFileHash>().ToList();
            this.DeniedDrives = deserializer.ReadArray("denied_drive", "AcObjectModel").Cast<DeniedDrive>().ToList();
            this.DeniedRuleItemCollectionReferences = deserializer.ReadArray("denied_rule_item_collection_reference", "AcObjectModel").Cast<DeniedRuleItemCollectionReference>().ToList();
        }
        #endregion Protected Serialization methods.

        #region Object overrides
        /// <summary>
        /// Equal only for the same runtime type, the same SecurityLevel and all ten lists matching
        /// element by element in order. For example, AllowedFiles of [a, b] and [b, a] compare
        /// unequal even though they hold the same files.
        /// </summary>
        public override bool Equals(object obj)
        {
            ExecutableControl other = obj as ExecutableControl;
            if (other == null)
            {
                return false;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            if (!this.SecurityLevel.Equals(other.SecurityLevel)) { return false; }

            // Each pair of lines applies one rule: unequal if exactly one list is null, and
            // SequenceEqual, which calls each element's Equals, runs only when this side's list is
            // non-null.
            if ((this.AllowedFiles == null) != (other.AllowedFiles == null)) { return false; }
            if (this.AllowedFiles != null && (!this.AllowedFiles.SequenceEqual(other.AllowedFiles))) { return false; }

            if ((this.AllowedFolders == null) != (other.AllowedFolders == null)) { return false; }
            if (this.AllowedFolders != null && (!this.AllowedFolders.SequenceEqual(other.AllowedFolders))) { return false; }

            if ((this.AllowedFileHashes == null) != (other.AllowedFileHashes == null)) { return false; }
            if (this.AllowedFileHashes != null && (!this.AllowedFileHashes.SequenceEqual(other.AllowedFileHashes))) { return false; }

            if ((this.AllowedDrives == null) != (other.AllowedDrives == null)) { return false; }
            if (this.AllowedDrives != null && (!this.AllowedDrives.SequenceEqual(other.AllowedDrives))) { return false; }

            if ((this.AllowedRuleItemCollectionReferences == null) != (other.AllowedRuleItemCollectionReferences == null)) { return false; }
            if (this.AllowedRuleItemCollectionReferences != null && (!this.AllowedRuleItemCollectionReferences.SequenceEqual(other.AllowedRuleItemCollectionReferences))) { return false; }


            if ((this.DeniedFiles == null) != (other.DeniedFiles == null)) { return false; }
            if (this.DeniedFiles != null && (!this.DeniedFiles.SequenceEqual(other.DeniedFiles))) { return false; }

            if ((this.DeniedFolders == null) != (other.DeniedFolders == null)) { return false; }
            if (this.DeniedFolders != null && (!this.DeniedFolders.SequenceEqual(other.DeniedFolders))) { return false; }

            if ((this.DeniedFileHashes == null) != (other.DeniedFileHashes == null)) { return false; }
            if (this.DeniedFileHashes != null && (!this.DeniedFileHashes.SequenceEqual(other.DeniedFileHashes))) { return false; }

            if ((this.DeniedDrives == null) != (other.DeniedDrives == null)) { return false; }
            if (this.DeniedDrives != null && (!this.DeniedDrives.SequenceEqual(other.DeniedDrives))) { return false; }

            if ((this.DeniedRuleItemCollectionReferences == null) != (other.DeniedRuleItemCollectionReferences == null)) { return false; }
            if (this.DeniedRuleItemCollectionReferences != null && (!this.DeniedRuleItemCollectionReferences.SequenceEqual(other.DeniedRuleItemCollectionReferences))) { return false; }
            return true;
        }

        /// <summary>
        /// The anonymous type combines the hash codes of its members. For the list members these
        /// are hash codes combined in order from the lists' elements.
        /// </summary>
        public override int GetHashCode()
        {
            // The members here are the same eleven that Equals compares; a property added to one
            // must be added to the other, or equal objects may hash differently.
            return new { SecurityLevel, AllowedFiles = AllowedFiles.SequenceHash(), AllowedFolders = AllowedFolders.SequenceHash(), AllowedFileHashes = AllowedFileHashes.SequenceHash(), AllowedDrives = AllowedDrives.SequenceHash(), AllowedRuleItemCollectionReferences = AllowedRuleItemCollectionReferences.SequenceHash(), DeniedFiles = DeniedFiles.SequenceHash(), DeniedFolders = DeniedFolders.SequenceHash(), DeniedFileHashes = DeniedFileHashes.SequenceHash(), DeniedDrives = DeniedDrives.SequenceHash(), DeniedRuleItemCollectionReferences = DeniedRuleItemCollectionReferences.SequenceHash() }.GetHashCode();
        }

        /// <summary>
        /// As in the other types, the text comes from HierarchySerializerWithoutSchema, so it
        /// changes whenever that serializer's output for this object changes.
        /// </summary>
        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
        #endregion Object overrides
    }
}
