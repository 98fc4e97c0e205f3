/*
 * Holds three URL rule lists (allowed, denied and redirected) and converts them to and from a
 * keyed hierarchy. The public Serialize and Deserialize entry points forward to protected virtual
 * hooks. A subclass can therefore extend what is written by overriding a hook and calling the base
 * version. Equality compares the three lists element by element in order, and ToString hands the
 * object to the schemaless serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary.Utilities;

namespace AcObjectModel
{
    public class BrowserControl : ISerializableHierarchy
    {
        /// <summary>
        /// Each list starts empty rather than null, so a freshly built object writes three empty
        /// collections. Callers can still assign null, and Equals handles that case.
        /// </summary>
        public List<AllowedUrl> AllowedUrls { get; set; } = new List<AllowedUrl>();
        public List<DeniedUrl> DeniedUrls { get; set; } = new List<DeniedUrl>();
        public List<RedirectedUrl> RedirectedUrls { get; set; } = new List<RedirectedUrl>();

        public BrowserControl()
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

        /// <summary>
        /// A subclass overrides this to report its own type tag. EditorTypeName reads it through
        /// virtual dispatch, so the tag follows the runtime type.
        /// </summary>
        protected virtual string DoGetEditorTypeName ()
        {
            return "browser_control";
        }

        public string EditorTypeName
        {
            get
            {
                return DoGetEditorTypeName();
            }
        }
        protected virtual void DoSerialize (IHierarchySerializer serializer)
        {
            // These keys must match the ones read in DoDeserialize. Renaming either side alone
            // breaks the round trip for that list.
            serializer.Write("allowed_url", AllowedUrls);
            serializer.Write("denied_url", DeniedUrls);
            serializer.Write("redirected_url", RedirectedUrls);
        }
		
        protected virtual void DoDeserialize (IHierarchyDeserializer deserializer)
        {
            // Each list is replaced by a new list built from the array read for its key. Cast
            // throws InvalidCastException at the first element of the wrong type, which stops the
            // method before the later lists are assigned.
            AllowedUrls = deserializer.ReadArray("allowed_url", "AcObjectModel").Cast<AllowedUrl>().ToList();
            DeniedUrls = deserializer.ReadArray("denied_url", "AcObjectModel").Cast<DeniedUrl>().ToList();
            RedirectedUrls = deserializer.ReadArray("redirected_url", "AcObjectModel").Cast<RedirectedUrl>().ToList();
		}

        public override bool Equals (object obj)
        {
            BrowserControl other = obj as BrowserControl;
            if (other == null)
            {
                return false;
            }
            // The exact runtime type must match, so a subclass instance never equals a plain
            // BrowserControl even when the lists agree. This keeps a.Equals(b) and b.Equals(a) in
            // agreement.
            if (GetType() != other.GetType())
            {
                return false;
            }
            // This parses as (AllowedUrls == null) != (other.AllowedUrls == null). Two null lists
            // count as equal, one null and one non-null do not, and the content check below runs
            // only when both exist.
            if (AllowedUrls == null != (other.AllowedUrls == null))
            {
                return false;
            }
            // SequenceEqual is order-sensitive, so lists [a, b] and [b, a] are unequal.
            if (AllowedUrls != null && !AllowedUrls.SequenceEqual(other.AllowedUrls))
            {
                return false;
            }
            if (DeniedUrls == null != (other.DeniedUrls == null))
            {
                return false;
            }
            if (DeniedUrls != null && !DeniedUrls.SequenceEqual(other.DeniedUrls))
            {
                return false;
            }
            if (RedirectedUrls == null != (other.RedirectedUrls == null))
            {
                return false;
            }
            if (RedirectedUrls != null && !RedirectedUrls.SequenceEqual(other.RedirectedUrls))
            {
                return false;
            }
            return true;
		}

        /// <summary>
        /// The lists are hashed by their contents in order, so equal objects hash equally.
        /// </summary>
        public override int GetHashCode ()
        {
            return new
            {
				AllowedUrls = AllowedUrls.SequenceHash(),
                DeniedUrls = DeniedUrls.SequenceHash(),
                RedirectedUrls = RedirectedUrls.SequenceHash(),
			}.GetHashCode();
        }

        public override string ToString ()
        {
            return HierarchySerializerWithoutSchema.Serialize(this);
        }
    }
}
