/*
 * Stores one file name with nine flags choosing which events are raised for it, and round-trips
 * them through the hierarchy serializer under keys with a raise_ prefix. Code outside this
 * assembly must supply the name through the public constructor, because the parameterless one is
 * internal. Serialize and Deserialize forward to protected virtual methods that write and read
 * file_name and then each flag in a fixed order. Equals and GetHashCode cover the same ten values,
 * so objects that compare equal also hash equally.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class EventFilteringFile : ISerializableHierarchy
    {
        public bool RaiseDeniedExecution { get; set; }
        
        public bool RaiseAllowedExecution { get; set; }

        /// <summary>
        /// Only the overwrite and rename owner-change flags start true; the other seven start
        /// false. The matching EventSelection properties for denied execution and self
        /// authorization start true, so the two types do not share every default.
        /// </summary>
        public bool RaiseOverwriteChangedOwner { get; set; } = true;

        public bool RaiseRenameChangedOwner { get; set; } = true;

        public bool RaiseApplicationLimitDenial { get; set; }

        public bool RaiseTimeLimitDenial { get; set; }

        public bool RaiseSelfAuthorization { get; set; }

        public bool RaiseSelfAuthorizedAllow { get; set; }

        public bool RaiseApplicationStarted { get; set; }

        
        /// <summary>
        /// Leaves FileName null; Equals and GetHashCode both accept a null name.
        /// </summary>
        internal EventFilteringFile()
        {
        }
        
        /// <summary>
        /// The name is stored as given, with no check for null or empty text.
        /// </summary>
        public EventFilteringFile(string fileName)
        {
            this.FileName = fileName;
        }
        
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }
        
        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }
        
        /// <summary>
        /// A subclass can override this to report a different name through EditorTypeName.
        /// </summary>
        protected virtual string DoGetEditorTypeName()
        {
            return "event_filtering_file";
        }
        
        public string EditorTypeName
        {
            get { return DoGetEditorTypeName(); }
        }
        
        public string FileName { get; set; }
        
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            // The name is written first, before the flags, and every key must match the one
            // DoDeserialize reads back.
            serializer.Write("file_name", FileName);
            serializer.Write("raise_denied_execution", RaiseDeniedExecution);
            serializer.Write("raise_allowed_execution", RaiseAllowedExecution);
            serializer.Write("raise_overwrite_changed_owner", RaiseOverwriteChangedOwner);
            serializer.Write("raise_rename_changed_owner", RaiseRenameChangedOwner);
            serializer.Write("raise_application_limit_denial", RaiseApplicationLimitDenial);
            serializer.Write("raise_time_limit_denial", RaiseTimeLimitDenial);
            serializer.Write("raise_self_authorization", RaiseSelfAuthorization);
            serializer.Write("raise_self_authorized_allow", RaiseSelfAuthorizedAllow);
            serializer.Write("raise_application_started", RaiseApplicationStarted);
        }
        
        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // Every property is assigned in this method, so the initial values above are replaced
            // by whatever the deserializer returns.
            FileName = deserializer.ReadStringWithoutDefault("file_name");
            RaiseDeniedExecution = deserializer.ReadBool("raise_denied_execution");
            RaiseAllowedExecution = deserializer.ReadBool("raise_allowed_execution");
            RaiseOverwriteChangedOwner = deserializer.ReadBool("raise_overwrite_changed_owner");
            RaiseRenameChangedOwner = deserializer.ReadBool("raise_rename_changed_owner");
            RaiseApplicationLimitDenial = deserializer.ReadBool("raise_application_limit_denial");
            RaiseTimeLimitDenial = deserializer.ReadBool("raise_time_limit_denial");
            RaiseSelfAuthorization = deserializer.ReadBool("raise_self_authorization");
            RaiseSelfAuthorizedAllow = deserializer.ReadBool("raise_self_authorized_allow");
            RaiseApplicationStarted = deserializer.ReadBool("raise_application_started");
        }
        
        public override bool Equals(Object obj)
        {
            EventFilteringFile other = obj as EventFilteringFile;
            if (other == null)
            {
                return false;
            }
            
            // The exact type must match, so a subclass instance never equals a plain
            // EventFilteringFile.
            if (GetType() != other.GetType())
            {
                return false;
            }
            
            // Two null names count as equal; otherwise string.Equals compares ordinally and
            // case-sensitively, so "App.exe" and "app.exe" make two unequal objects.
            if ((FileName == null) != (other.FileName == null))
            {
                return false;
            }
            
            if (FileName != null && !FileName.Equals(other.FileName))
            {
                return false;
            }
            
            if (!RaiseDeniedExecution.Equals(other.RaiseDeniedExecution))
            {
                return false;
            }
            
            if (!RaiseAllowedExecution.Equals(other.RaiseAllowedExecution))
            {
                return false;
            }
            
            if (!RaiseOverwriteChangedOwner.Equals(other.RaiseOverwriteChangedOwner))
            {
                return false;
            }
            
            if (!RaiseRenameChangedOwner.Equals(other.RaiseRenameChangedOwner))
            {
                return false;
            }
            
            if (!RaiseApplicationLimitDenial.Equals(other.RaiseApplicationLimitDenial))
            {
                return false;
            }
            
            if (!RaiseTimeLimitDenial.Equals(other.RaiseTimeLimitDenial))
            {
                return false;
            }
            
            if (!RaiseSelfAuthorization.Equals(other.RaiseSelfAuthorization))
            {
                return false;
            }
            
            if (!RaiseSelfAuthorizedAllow.Equals(other.RaiseSelfAuthorizedAllow))
            {
                return false;
            }
            
            if (!RaiseApplicationStarted.Equals(other.RaiseApplicationStarted))
            {
                return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            // The anonymous type combines all ten values, a null FileName included, matching the
            // fields Equals checks.
            return new {
                FileName,
                RaiseDeniedExecution,
                RaiseAllowedExecution,
                RaiseOverwriteChangedOwner,
                RaiseRenameChangedOwner,
                RaiseApplicationLimitDenial,
                RaiseTimeLimitDenial,
                RaiseSelfAuthorization,
                RaiseSelfAuthorizedAllow,
                RaiseApplicationStarted }.GetHashCode();
        }
        
        /// <summary>
        /// The text comes from HierarchySerializerWithoutSchema rather than from a field list in
        /// this class.
        /// </summary>
        public override String ToString()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
