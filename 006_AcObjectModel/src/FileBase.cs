/*
 * Abstract base for file entries described by a path, command-line arguments, an optional
 * FileMetadata and free-text notes, with a boolean flag stored beside the path and another beside
 * the arguments. Subclasses supply their own editor type name and may extend DoSerialize and
 * DoDeserialize; the base writes and reads six keys in matching order. Equality is by value across
 * those six properties and requires identical runtime types. Two different subclasses holding the
 * same values are therefore never equal.
 */
using System;
using ParseLibrary;
using ParseLibrary.Utilities;
using Common.Auditing;
namespace AcObjectModel {
    public abstract class FileBase : ISerializableHierarchy {
        /// <summary>
        /// Each instance gets a new Guid at construction. It takes no part in Equals, GetHashCode
        /// or the serialized keys, so two equal objects carry different values here.
        /// </summary>
        internal Guid _guid = Guid.NewGuid();
        internal FileBase() {
        }
        /// <summary>
        /// Sets only Path; both flags stay false and FileMetadata stays null.
        /// </summary>
        public FileBase(String path) {
            Path = path;
        }
        public void Serialize(IHierarchySerializer serializer) {
            DoSerialize(serializer);
        }
        public void Deserialize(IHierarchyDeserializer deserializer) {
            DoDeserialize(deserializer);
        }
        protected virtual string DoGetEditorTypeName() {
            return @"file_base";
        }
        public string EditorTypeName {
            get {
                return DoGetEditorTypeName();
            }
        }
        public string Path {
            get;
            set;
        }
        public bool PathUseRegularExpression {
            get;
            set;
        }
        /// <summary>
        /// Starts as an empty string, as does Notes, while Path and FileMetadata start null; Equals
        /// treats "" and null as different.
        /// </summary>
        public string CommandLineArguments {
            get;
            set;
        } = "";
        public bool CommandLineArgumentsUseRegularExpression {
            get;
            set;
        }
        public FileMetadata FileMetadata {
            get;
            set;
        }
        public string Notes {
            get;
            set;
        } = "";
        protected virtual void DoSerialize(IHierarchySerializer serializer) {
            serializer.Write("path", Path);
            serializer.Write("path_use_regular_expression", PathUseRegularExpression);
            serializer.Write("command_line_arguments", CommandLineArguments);
            serializer.Write("command_line_arguments_use_regular_expression", CommandLineArgumentsUseRegularExpression);
            serializer.Write("file_metadata", FileMetadata);
            serializer.Write("notes", Notes);
        }
        /// <summary>
        /// FileMetadata is read as a generic object and cast, so a stored object of another type
        /// makes the cast throw InvalidCastException. The keys here must stay identical to those in
        /// DoSerialize.
        /// </summary>
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer) {
            Path = deserializer.ReadStringWithoutDefault("path");
            PathUseRegularExpression = deserializer.ReadBool("path_use_regular_expression");
            CommandLineArguments = deserializer.ReadString("command_line_arguments");
            CommandLineArgumentsUseRegularExpression = deserializer.ReadBool("command_line_arguments_use_regular_expression");
            FileMetadata = (FileMetadata)deserializer.ReadObjectWithoutDefault("file_metadata", $"AcObjectModel");
            Notes = deserializer.ReadString("notes");
        }
        /// <summary>
        /// Compares the strings ordinally, with null matching only null. The two flags are compared
        /// directly, and FileMetadata through its own value-based Equals.
        /// </summary>
        public override bool Equals(object obj) {
            FileBase compareWith = obj as FileBase;
            if (ReferenceEquals(compareWith, null)) {
                return false;
            }
            if (!GetType().Equals(compareWith.GetType())) {
                // They're not the same object type so they can't be equal.
                return false;
            }
            // Test for equality even if one or both properties are null.
            if ((Path == null) != (compareWith.Path == null)) {
                return false;
            }
            if ((Path != null) && !Path.Equals(compareWith.Path)) {
                return false;
            }
            if (!PathUseRegularExpression.Equals(compareWith.PathUseRegularExpression)) {
                return false;
            }
            if ((CommandLineArguments == null) != (compareWith.CommandLineArguments == null)) {
                return false;
            }
            if ((CommandLineArguments != null) && !CommandLineArguments.Equals(compareWith.CommandLineArguments)) {
                return false;
            }
            if (!CommandLineArgumentsUseRegularExpression.Equals(compareWith.CommandLineArgumentsUseRegularExpression)) {
                return false;
            }
            if ((FileMetadata == null) != (compareWith.FileMetadata == null)) {
                return false;
            }
            if ((FileMetadata != null) && !FileMetadata.Equals(compareWith.FileMetadata)) {
                return false;
            }
            if ((Notes == null) != (compareWith.Notes == null)) {
                return false;
            }
            if ((Notes != null) && !Notes.Equals(compareWith.Notes)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// FileMetadata contributes through its overridden GetHashCode, so two entries with equal
        /// metadata objects hash alike.
        /// </summary>
        public override int GetHashCode() {
            return new {
                Path,
                PathUseRegularExpression,
                CommandLineArguments,
                CommandLineArgumentsUseRegularExpression,
                FileMetadata,
                Notes
            }.GetHashCode();
        }
        public override String ToString() {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
