/*
 * Generic tree node that Serializer.Read fills from XML. NodeType holds the element or class name,
 * Attributes holds the XML attributes, and ElementList holds the children in document order. The
 * other collections start empty, and VersionAsString stays "0000" unless a versioned ClassName
 * supplies one.
 */
using System;
using System.Collections.Generic;

namespace ValroTro.Aom.Serialization
{
    public class SimpleElement
    {
        public string NodeType;
        public Dictionary<string, object> Attributes;
        public Dictionary<string, string> Enums;
        public List<SimpleElement> ElementList;
        public Dictionary<string, SimpleElement> ElementMap;
        public List<SimpleElement> ElementArrayList;
        public Dictionary<string, SimpleElement> KeyedCollectionElementMap;
        public string VersionAsString;

        public SimpleElement() 
        {
			Attributes = new Dictionary<string, object>();
			Enums = new Dictionary<string, string>();
			ElementList = new List<SimpleElement>();
			ElementMap = new Dictionary<string, SimpleElement>();
			ElementArrayList = new List<SimpleElement>();
			KeyedCollectionElementMap = new Dictionary<string, SimpleElement>();
            VersionAsString = "0000";
        }

        public bool HasChildElements 
        { 
        	get 
        	{
         		// True if any of the four child collections holds at least one entry.
         		if ( 0 < ElementList.Count || 0 < ElementMap.Count || 0 < ElementArrayList.Count || 0 < KeyedCollectionElementMap.Count )
        			return true;
        		
        		return false;
        	}
        }
    }
}
