/*
 * Resolves a path string against an object graph and returns either the value it ends on or the
 * AOM object it ends on. Both methods split the path into segments, walk member segments by
 * reflection and walk an ITEM segment with the one after it, which is a map key or an array index.
 * GetValueAtPath also keeps the object owning the last segment, so it can look up that segment's
 * schema attribute and format dates and times.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ValroTro.Aom.Xml.Serialization;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using System.Windows.Forms;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;

namespace ValroTro.Aom
{
	/// <summary>The AomWalker provides easy access to AOM objects through passing paths as 
	/// strings. Equivillant of AOMWalker.</summary>
	public class AomWalker
	{		
		/// <summary>Get value of AomObject at path.</summary>
		public static string GetValueAtPath(string path, object objectSource)
		{
			// With false, the first segment is read as a member of objectSource, not as a name for
			// objectSource itself.
			return GetValueAtPath(path, objectSource, false);
		}

		/// <summary>Get value of AomObject at path.</summary>
		public static string GetValueAtPath(string path, object objectSource, bool bPathContainsObjectSource)
		{
			List<string> lst = new List<string>();
			AomPathParser.SplitPath(path, out lst);

			if (lst.Count > 0)
			{
				if (bPathContainsObjectSource)
				{
					// The first segment names the source object, so it is dropped before walking.
					lst.RemoveAt(0);
				}
			}
			
			object obj = objectSource;
			object objParent = null;
			int i = 0;

			while (i < lst.Count)
			{
				// Set before each step, so after the loop it holds the object that owns the final
				// segment.
				objParent = obj;
				// ITEM matches in any case and consumes two segments: itself and the key or index
				// after it, which must be present.
				if (lst[i].ToUpper().CompareTo("ITEM") == 0)
				{
					// A quoted segment is a map key, for example ITEM, "a" looks up key a. An
					// unquoted one is parsed as an integer array index.
					if (lst[i+1].Contains("\""))
					{
						IAomMap theMap = (obj as IAomMap);
						string key = lst[i+1];
						key = key.Replace("\"","");
						// Quotes are stripped first, then XML-compatible encoding in the key is
						// undone.
						key = Xml.Helpers.UnencodeXMLCompatibleString(key);
						obj = theMap.Item(key);
						i = i + 2;
					}
					else
					{
						IAomArray theArray = (obj as IAomArray);
						int index = System.Convert.ToInt32(lst[i+1]);
						obj = theArray.GetAt(index);
						i = i + 2;
					}
				}
				else
				{
					// Any other segment reads the field or property of that name on the current
					// object by reflection.
					obj = obj.GetType().InvokeMember(lst[i], BindingFlags.GetField | BindingFlags.GetProperty, null, obj, null);
					i++;
				}
			}

			// An AOM object is returned as its XML, before any schema lookup or null check.
			if (obj is AomObjectBase)
			{
				return (obj as AomObjectBase).Xml;
			}

			if (obj == null)
			{
				return string.Empty;
			}

			// Schema formatting needs the owning AOM object. Without one, the value's own ToString
			// is used.
			AomObjectBase baseObject = objParent as AomObjectBase;
			if (baseObject == null)
			{
				return obj.ToString();
			}

			AomAttribute attribute = null;
			// The last segment is looked up by name among all attributes of the owner's schema
			// class. Names that are not attributes fall back to ToString.
			if (baseObject.AomSchemaDefinition.GetStaticSchema().Classes[baseObject.AomSchemaClassName].AllAttributes.ContainsKey(lst[lst.Count - 1]) == false)
			{
				return obj.ToString();
			}

			attribute = baseObject.AomSchemaDefinition.GetStaticSchema().Classes[baseObject.AomSchemaClassName].AllAttributes[lst[lst.Count - 1]];
			// Time and datetime attributes are written in the AomDateTime layout, so
			// AomDateTime.ReadTime and ReadDateTime can parse them back.
			if (attribute.Type.CompareTo("time") == 0)
			{
				return AomDateTime.WriteTime((DateTime)obj);
			}
			else if (attribute.Type.CompareTo("datetime") == 0)
			{
				return AomDateTime.WriteDateTime((DateTime)obj);
			}

			return obj.ToString();
		}

		/// <summary>Get AOM object at path.</summary>
		public static AomObjectBase GetObjectAtPath(string path, object objectSource, bool bPathContainsObjectSource)
		{
			List<string> lst = new List<string>();
			AomPathParser.SplitPath(path, out lst);

			if (lst.Count > 0)
			{
				if (bPathContainsObjectSource)
				{
					lst.RemoveAt(0);
				}
			}
			
			object obj = objectSource;
			int i = 0;

			while (i < lst.Count)
			{
				if (lst[i].ToUpper().CompareTo("ITEM") == 0)
				{
					if (lst[i+1].Contains("\""))
					{
						IAomMap theMap = (obj as IAomMap);
						string key = lst[i+1];
						key = key.Replace("\"","");
						key = Xml.Helpers.UnencodeXMLCompatibleString(key);
						obj = theMap.Item(key);
						i = i + 2;
					}
					else
					{
						IAomArray theArray = (obj as IAomArray);
						int index = System.Convert.ToInt32(lst[i+1]);
						obj = theArray.GetAt(index);
						i = i + 2;
					}
				}
				else
				{
					obj = obj.GetType().InvokeMember(lst[i], BindingFlags.GetField | BindingFlags.GetProperty, null, obj, null);
					i++;
				}
			}

			// Returns null when the path ends on something that is not an AOM object.
			return obj as AomObjectBase;
		}
	}
}
