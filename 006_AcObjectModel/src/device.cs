/*
 * Abstract base for device entries that hold free-text notes and an optional device type, tagged
 * "device" unless a subclass overrides the tag. Subclasses extend the protected hooks. Equality
 * requires identical runtime types, equal notes and equal device types.
 */
using System;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public abstract class Device : ISerializableHierarchy
    {
        /// <summary>
        /// Starts as the empty string, not null.
        /// </summary>
        public string Notes { get; set; } = "";

        public Device()
        {
        }

        public void Serialize (IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }

        public void Deserialize (IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        protected virtual string DoGetEditorTypeName ()
        {
            return "device";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        /// <summary>
        /// Nullable, so an unset type is distinct from every enum value.
        /// </summary>
        public DeviceType? DeviceType { get; set; }

        protected virtual void DoSerialize (IHierarchySerializer serializer)
        {
            serializer.Write("notes", Notes);
            serializer.Write("device_type", this.DeviceType);
        }
		
        protected virtual void DoDeserialize (IHierarchyDeserializer deserializer)
        {
            Notes = deserializer.ReadString("notes");
            // The cast to DeviceType? turns a null result into an unset value and unboxes any
            // other result.
            this.DeviceType = (DeviceType?)deserializer.ReadEnumWithoutDefault("device_type", typeof(DeviceType));
		}

        public override bool Equals (object obj)
        {
            Device other = obj as Device;
            if (other == null)
            {
                return false;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            if (Notes == null != (other.Notes == null))
            {
                return false;
            }
            if (Notes != null && !Notes.Equals(other.Notes))
            {
                return false;
            }
            // Nullable Equals treats two unset values as equal, and an unset value never equals a
            // set one.
            if (!this.DeviceType.Equals(other.DeviceType))
            {
                return false;
            }
            return true;
		}

        public override int GetHashCode ()
        {
            return new
            {
				Notes,
                this.DeviceType,
			}.GetHashCode();
        }

        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
