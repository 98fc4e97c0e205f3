/*
 * Maps blocked-URL entries by their Url. Each element is built through
 * UrlFilterBlockedUrl.ManufactureInstance, and the key is read and written through the element's
 * Url property. ManufactureInstance sets a case-insensitive invariant-culture comparer, resets the
 * map and attaches a fresh AomArray as its array view. NextKey makes placeholder keys from
 * NamingServicePattern and a counter that ResetNamingServiceCounter sets back to 1.
 */
using System;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
  [Serializable()]
  [AomXmlClass(FullyQualifiedName="AM.UrlFilterBlockedUrlCollection")]
  public class UrlFilterBlockedUrlCollection : AomMap<string, UrlFilterBlockedUrl>
  {
    protected UrlFilterBlockedUrlCollection() : base()
    {
          SetKey("Url");
    }
		protected override void SetKeyProperty(AomObjectBase o,object value)
		{
		  ((UrlFilterBlockedUrl) o).Url = (string) value;
		  return;
		}
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((UrlFilterBlockedUrl) o).Url;
		}
		protected override AomObjectBase ManufactureElementInstance()
		{
			return UrlFilterBlockedUrl.ManufactureInstance();
		}
    public UrlFilterBlockedUrlCollection(IEqualityComparer<string> theComparer) : base(theComparer)
    {
          SetKey("Url");
    }
    public static UrlFilterBlockedUrlCollection ManufactureInstance()
    {
      UrlFilterBlockedUrlCollection Object = null;
      AomArray<UrlFilterBlockedUrl> a;
      if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
      {
        Type SubClassType = SubClassAssembly.GetType(SubClassName);
        // Unlike the element factories, the subclass factory here is invoked with one argument,
        // false.
        Object = SubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod,
          null, null, new object[] { false }) as UrlFilterBlockedUrlCollection;
      }
      else
      {
         // Keys compare case-insensitively, so "abc" and "ABC" count as one entry.
         Object = new UrlFilterBlockedUrlCollection(StringComparer.InvariantCultureIgnoreCase);
      }
      if (Object == null)
      {
    	throw new AomApplicationException("ERROR: Failed to create an instance of class "+"UrlFilterBlockedUrlCollection");
      }
		Object.Reset();
		a = AomArray<UrlFilterBlockedUrl>.ManufactureInstance(true);
		Object.ArrayView = a;
		return Object;
    }
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get
			{
				return "AM.UrlFilterBlockedUrlCollection";
			}
		}
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;
    public static string AomStaticSchemaClassName = "AM.UrlFilterBlockedUrlCollection";
    protected ulong  NamingServiceCounter;
    public static string NamingServicePattern = "New Item (*)";
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		protected override string NextKey()
		{
			// For example, a counter of 1 gives "New Item (1)" and leaves the counter at 2; if
			// that key is taken, AomMapNamingServiceString.Next derives another candidate, and the
			// counter goes up once for each retry.
			string Key = NamingServicePattern;
			Key = Key.Replace("*", NamingServiceCounter.ToString());
			while (m_collection.ContainsKey(Key))
			{
				Key = AomMapNamingServiceString.Next(Key, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return Key;
		}
      public override string ToString()
      {
        return Xml;
      }
  }
}
