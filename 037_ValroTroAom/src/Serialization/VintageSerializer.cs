/*
 * Writes an AomObjectBase tree as XML by reflection, without caching. Each marked class becomes an
 * element named after the last segment of its class attribute. Its marked properties become XML
 * attributes, enum attributes or nested elements, and enumerable objects add one child element per
 * item. Sub-objects and items are written by recursive calls to Write with autoCloseWriter false,
 * so only the outermost call can close the writer. The marker attribute types are looked up by
 * full name in the assembly loaded as "ValroTro.Aom".
 */
using System;
using System.Reflection;
using System.Collections;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace ValroTro.Aom.Serialization
{		
	/// <summary>
	/// Description of XmlSerializer.
	/// </summary>
	public class VintageSerializer
	{
		public static Assembly m_assembly = Assembly.Load("ValroTro.Aom");
		
		public static void Write (System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, string theObjectId, bool writeNullValues, bool autoCloseWriter)
		{
			//find the AOM class attributes of the AomObjectBase class being written
			Type theType = m_assembly.GetType("ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute");
			// inherit is false, so a class that lacks its own AomXmlClassAttribute is not written,
			// even if a base class has one.
			object[] objClassAttr = theObject.GetType().GetCustomAttributes(theType,false);	
			
			if (objClassAttr.Length == 0)
				return;
			// This is set again on every nested call, because Write recurses for sub-objects.
			xmlWriter.Formatting = Formatting.Indented;
			AomXmlClassAttribute classAttr = objClassAttr[0]  as AomXmlClassAttribute;
			//write the element with xml class name
			string xmlclassName = classAttr.FullyQualifiedName.Substring(classAttr.FullyQualifiedName.LastIndexOf(".") + 1);
			xmlWriter.WriteStartElement(xmlclassName);
			
			WriteAttributes(xmlWriter, theObject, writeNullValues);
			// A null or empty id omits _NAME, as happens for list children.
			if (theObjectId != null && theObjectId.Length > 0)
			{
				xmlWriter.WriteStartAttribute("_NAME");
				xmlWriter.WriteString(theObjectId);
				xmlWriter.WriteEndAttribute();
			}
			// All attribute writers run before WriteObjects, because once a child element starts,
			// the writer can no longer add attributes to this element.
			WriteEnums(xmlWriter, theObject, writeNullValues);
			WriteObjects(xmlWriter, theObject, writeNullValues);
			WriteElements(xmlWriter, theObject, writeNullValues);		
			
			xmlWriter.WriteEndElement();
			
			if (autoCloseWriter)
				xmlWriter.Close();
		}
		
		/// <summary>
		/// Writes all the Attributes wrapped in AomXmlAttributeAttribute
		/// </summary>
		public static void WriteAttributes(System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, bool writeNullValues)
		{
			Type theType = m_assembly.GetType("ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute");
			
			Type type = theObject.GetType();
			PropertyInfo []props = type.GetProperties();	
			foreach (PropertyInfo prop in props)
			{
				// inherit is false, so only an attribute declared on the property as found here
				// counts.
				object[] attr = prop.GetCustomAttributes(theType, false);
				if (attr.Length != 0)
				{	
					if (writeNullValues || !theObject.IsAttributeNull(prop.Name))
		   			{
			   			// write the attribute
						xmlWriter.WriteStartAttribute(prop.Name);
						// Late-bound getter call. Convert.ToString formats with the current
						// culture and turns null into an empty string.
						object propValue = type.InvokeMember(prop.Name, BindingFlags.GetProperty, null, theObject,null);
						xmlWriter.WriteString(Convert.ToString(propValue));
						xmlWriter.WriteEndAttribute();
					}	
				}	
			}
		}
		
		/// <summary>
		/// Writes all the enums wrapped in AomXmlEnumAttribute
		/// </summary>
		public static void WriteEnums(System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, bool writeNullValues)
		{
			Type theType = m_assembly.GetType("ValroTro.Aom.Serialization.Attributes.AomXmlEnumAttribute");
			
			Type type = theObject.GetType();
			PropertyInfo []props = type.GetProperties();
			foreach (PropertyInfo prop in props)
			{
				object[] attr = prop.GetCustomAttributes(theType, false);
				if (attr.Length != 0)
				{	
					if (writeNullValues || !theObject.IsEnumNull(prop.Name))
					{	
						// write the enum
						object propValue = type.InvokeMember(prop.Name, BindingFlags.GetProperty, null, theObject ,null);
						
						//write the attributes
						if (attr.Length != 0)
						{
							AomXmlEnumAttribute enumAttr = attr[0] as AomXmlEnumAttribute;
							if (enumAttr != null)
							{
								string enumValue;
								// "String" writes the member name, for example Red. Any other Type
								// value, including null, writes the underlying number, for example
								// 2.
								if (enumAttr.Type == "String") {
									enumValue = propValue.ToString();
								} else {
									enumValue = Enum.Format(propValue.GetType(), propValue, "D");
								}

								xmlWriter.WriteStartAttribute(prop.Name);
								xmlWriter.WriteString (enumValue);
								xmlWriter.WriteEndAttribute();
							}
						}
					}
				}
			}
		}	
		
		/// <summary>
		/// Writes all the aom object wrapped in AomXmlObjectAttribute
		/// </summary>
		public static void WriteObjects(System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, bool writeNullValues)
		{
			Type theType = m_assembly.GetType("ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute");
			
			Type type = theObject.GetType();
			PropertyInfo []props = type.GetProperties();
			foreach (PropertyInfo prop in props)
			{
				object[] obj = prop.GetCustomAttributes(theType, false);
				
				if (obj.Length != 0)
				{	
					if (writeNullValues || !theObject.IsObjectNull(prop.Name))
					{
						// Each sub-object property that is written is logged to the trace
						// listeners.
						Trace.WriteLine("Property Name: " + prop.Name);
						// write the aom element
						AomObjectBase classObj = type.InvokeMember(prop.Name, BindingFlags.GetProperty, null, theObject, null) as AomObjectBase;
						// A null sub-object, which can be reached when writeNullValues is true,
						// writes nothing. The property name becomes the child's _NAME.
						if (classObj != null)
							Write(xmlWriter, classObj, prop.Name, writeNullValues, false);
					}	
				}
			}
		}
		
		/// <summary>
		/// Writes all the elements that are part of list/array
		/// </summary>
		public static void WriteElements(System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, bool writeNullValues)
		{
			// Only objects that are themselves enumerable have list children; all others stop
			// here.
			IEnumerable enumerableElements = theObject as IEnumerable;
			if (enumerableElements == null)
				return;
			
			IEnumerator elements = enumerableElements.GetEnumerator();
			while (elements.MoveNext())
			{
                // write the element
                AomObjectBase childObject = elements.Current as AomObjectBase;
				// Every item must be an AomObjectBase. Items get an empty id, so they carry no
				// _NAME attribute.
				Write(xmlWriter, childObject, "", writeNullValues, false);
			}
		}		
		
	}
}
