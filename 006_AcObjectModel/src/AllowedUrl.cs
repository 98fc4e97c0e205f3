/*
 * Defines two URL entry types, AllowedUrl and DeniedUrl, that hold the same three fields: a URL, a
 * flag saying whether the URL is matched as a regular expression, and free-text notes. Each type's
 * public Serialize and Deserialize forward to virtual DoSerialize and DoDeserialize. Those write
 * and read the fields under fixed keys, so the key strings in each pair of methods must stay
 * identical. Equality compares every field after an exact runtime-type match, and ToString returns
 * the object's full serialized form.
 */
using System;

using ParseLibrary.Utilities;

namespace AcObjectModel
{
	/// <summary>
	/// Entry for a URL that is allowed. It has the same shape as DeniedUrl and differs only in its
	/// editor type name.
	/// </summary>
	[Serializable()]
	public class AllowedUrl : ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		#endregion Data
		#region Properties
		public string Url
		{ get; set; }
		public bool UrlUseRegularExpression
		{ get; set; }
		/// <summary>
		/// Notes starts as an empty string, while Url starts as null unless the one-argument
		/// constructor sets it.
		/// </summary>
		public string Notes
		{ get; set; } = "";
		#endregion Properties
		#region Construction
		/// <summary>
		/// The parameterless constructor is internal, so code outside this assembly must supply a
		/// URL. Url stays null after this constructor.
		/// </summary>
		internal AllowedUrl()
		{
		}

		public AllowedUrl(string url)
		{
			Url = url;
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
			return "allowed_url";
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
			serializer.Write("url", Url);
			serializer.Write("url_use_regular_expression", UrlUseRegularExpression);
			serializer.Write("notes", Notes);
		}

		protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			// The URL is read with ReadStringWithoutDefault, while the notes use ReadString. The
			// two fields therefore go through different reader calls.
			Url = deserializer.ReadStringWithoutDefault("url");
			UrlUseRegularExpression = deserializer.ReadBool("url_use_regular_expression");
			Notes = deserializer.ReadString("notes");
		}

		public override bool Equals(object obj)
		{
			AllowedUrl o = obj as AllowedUrl;
			if (o == null)
			{
				return false;
			}

			// The exact type check means a subclass instance never equals a base instance, even
			// when all fields match.
			if (GetType() != o.GetType())
			{
				return false;
			}

			// Null-aware comparison: two null URLs are equal, and one null URL is unequal.
			// Otherwise string.Equals compares ordinally and case-sensitively, so "A.com" and
			// "a.com" differ.
			if ((Url == null) != (o.Url == null))
			{
				return false;
			}
			else if ((Url != null) && (!Url.Equals(o.Url)))
			{
				return false;
			}

			if (!UrlUseRegularExpression.Equals(o.UrlUseRegularExpression))
			{
				return false;
			}

			if ((Notes == null) != (o.Notes == null))
			{
				return false;
			}
			else if ((Notes != null) && (!Notes.Equals(o.Notes)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			// Anonymous-type hashing accepts null members. This keeps it consistent with Equals,
			// which treats two null strings as equal.
			return new { Url, UrlUseRegularExpression, Notes }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}

	/// <summary>
	/// Entry for a URL that is denied. Its fields, keys and comparison rules mirror AllowedUrl.
	/// </summary>
	[Serializable()]
	public class DeniedUrl : ParseLibrary.Utilities.ISerializableHierarchy
	{
		#region Data
		#endregion Data
		#region Properties
		public string Url
		{ get; set; }
		public bool UrlUseRegularExpression
		{ get; set; }
		public string Notes
		{ get; set; } = "";
		#endregion Properties
		#region Construction
		/// <summary>
		/// Internal so that outside code must supply a URL. Url stays null here.
		/// </summary>
		internal DeniedUrl()
		{
		}

		public DeniedUrl(string url)
		{
			Url = url;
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
			return "denied_url";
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
			serializer.Write("url", Url);
			serializer.Write("url_use_regular_expression", UrlUseRegularExpression);
			serializer.Write("notes", Notes);
		}

		protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
		{
			// Reads the same keys that DoSerialize writes. Renaming one without the other leaves
			// the field unread.
			Url = deserializer.ReadStringWithoutDefault("url");
			UrlUseRegularExpression = deserializer.ReadBool("url_use_regular_expression");
			Notes = deserializer.ReadString("notes");
		}

		public override bool Equals(object obj)
		{
			DeniedUrl o = obj as DeniedUrl;
			if (o == null)
			{
				return false;
			}

			if (GetType() != o.GetType())
			{
				return false;
			}

			if ((Url == null) != (o.Url == null))
			{
				return false;
			}
			else if ((Url != null) && (!Url.Equals(o.Url)))
			{
				return false;
			}

			if (!UrlUseRegularExpression.Equals(o.UrlUseRegularExpression))
			{
				return false;
			}

			if ((Notes == null) != (o.Notes == null))
			{
				return false;
			}
			else if ((Notes != null) && (!Notes.Equals(o.Notes)))
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return new { Url, UrlUseRegularExpression, Notes }.GetHashCode();
		}

		public override string ToString()
		{
			return HierarchySerializerWithoutSchema.Serialize(this);
		}
		#endregion Methods
	}
}
