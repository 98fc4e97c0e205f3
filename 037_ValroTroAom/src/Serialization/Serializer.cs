using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom.Xml;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml.Serialization;

namespace ValroTro.Aom.Serialization
{
	//This class was made for performance reasons
	/// <summary>
	/// Description of XmlSerializer.
	/// </summary>
	public class Serializer
	{
		/// <summary>
		/// These caches are plain static dictionaries filled on first use per type; they hold
		/// reflection results for the lifetime of the process.
		/// </summary>
		static Dictionary<Type,object[]> m_attributesCache = new Dictionary<Type,object[]>();
		static Dictionary<Type,PropertyInfo[]> m_propertyInfosCache = new Dictionary<Type,PropertyInfo[]>();
		static Dictionary<Type,PropertyInfo[]> m_attributePropertyInfosCache = new Dictionary<Type,PropertyInfo[]>();
		static Dictionary<Type,PropertyInfo[]> m_enumPropertyInfosCache = new Dictionary<Type,PropertyInfo[]>();
		static Dictionary<Type,PropertyInfo[]> m_objectPropertyInfosCache = new Dictionary<Type,PropertyInfo[]>();
		public static Assembly m_assembly = Assembly.GetAssembly(typeof(Serializer));
		
		static object[] LookupAomXmlClassAttributes(Type type)
		{
			object[] attributes;
			if ( m_attributesCache.TryGetValue(type, out attributes) )
				return attributes as object[];
			
			// Unlike the older writer, this lookup includes inherited class attributes.
			attributes = type.GetCustomAttributes(typeof(AomXmlClassAttribute),true);
			m_attributesCache[type] = attributes;
			return attributes;
		}
		
		static PropertyInfo[] LookupPropertyInfos(Type type)
		{
			PropertyInfo[] properties;
			if ( m_propertyInfosCache.TryGetValue(type, out properties) )
				return properties as PropertyInfo[];
			
			properties = type.GetProperties();
			m_propertyInfosCache[type] = properties;
			return properties;
		}
		
		/// <summary>
		/// Builds the list of properties carrying AttributeType, in the order reflection returned
		/// them, which sets the order they are written in.
		/// </summary>
		static PropertyInfo[] GetPropertyInfos<AttributeType>(Type type)
		{
			PropertyInfo[] infos = LookupPropertyInfos(type);
			List<PropertyInfo> outList = new List<PropertyInfo>();
			
			foreach (PropertyInfo prop in infos)
			{
				if (prop.GetCustomAttributes(typeof(AttributeType), true).Length > 0 )
					outList.Add(prop);
			}
			return outList.ToArray();
		}
		
		static PropertyInfo[] LookupAttributePropertyInfos(Type type)
		{
			PropertyInfo[] attributes;
			if ( m_attributePropertyInfosCache.TryGetValue(type, out attributes) )
				return attributes as PropertyInfo[];
			
			attributes = GetPropertyInfos<AomXmlAttributeAttribute>(type);
			m_attributePropertyInfosCache[type] = attributes;
			return attributes;
		}
		
		static PropertyInfo[] LookupEnumPropertyInfos(Type type)
		{
			PropertyInfo[] attributes;
			if ( m_enumPropertyInfosCache.TryGetValue(type, out attributes) )
				return attributes as PropertyInfo[];
			
			attributes = GetPropertyInfos<AomXmlEnumAttribute>(type);
			m_enumPropertyInfosCache[type] = attributes;
			return attributes;
		}
		
		static PropertyInfo[] LookupObjectPropertyInfos(Type type)
		{
			PropertyInfo[] attributes;
			if ( m_objectPropertyInfosCache.TryGetValue(type, out attributes) )
				return attributes as PropertyInfo[];
			
			attributes = GetPropertyInfos<AomXmlObjectAttribute>(type);
			m_objectPropertyInfosCache[type] = attributes;
			return attributes;
		}
		
		#region Write methods
		
		/// <summary>
		/// Writes an AomObjectBase payload down the wire (packet)
		/// </summary>
		/// <param name="xmlWriter"> The XmlTextWriter that will rteceive the xml</param>
		/// <param name="theObject"> The AomObjectBase instance</param>
		/// <param name="theObjectId"> An id that will qualify the unique object instance</param>
		/// <param name="writeNullValues"> A flag that is used when constructing the message in further processing </param>
		public static void Write (System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, string theObjectId, bool writeNullValues, bool autoCloseWriter)
		{
			if (xmlWriter == null)
				throw new ArgumentNullException("xmlWriter");

			if ( theObject == null)
				throw new ArgumentNullException("theObject");
			
			if ( theObjectId == null )
				throw new ArgumentNullException("theObjectId");
			
			//find the AOM class attributes of the AomObjectBase class being written
			object[] objClassAttr = LookupAomXmlClassAttributes(theObject.GetType());
			
			if (objClassAttr.Length == 0)
				return;
			
			xmlWriter.Formatting = Formatting.Indented;
			AomXmlClassAttribute classAttr = objClassAttr[0]  as AomXmlClassAttribute;
			
			// An empty id makes the element take the class name, e.g. FullyQualifiedName
			// "A.B.Widget" gives element "Widget". A null id has already been rejected above.
			if ( theObjectId == null || theObjectId.Length == 0)
			{
				theObjectId = classAttr.Name;
			}
			// Here the element name is the id and the real type goes in "ClassName" as
			// "name.version"; the reader relies on this shape to split the trailing version back
			// off.
			xmlWriter.WriteStartElement(theObjectId);
			xmlWriter.WriteAttributeString("ClassName", classAttr.FullyQualifiedName + "." + theObject.AomSchemaDefinition.GetStaticSchema().VersionAsString);
		
			WriteAttributes(xmlWriter, theObject, writeNullValues);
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
			if (xmlWriter == null)
				throw new ArgumentNullException("xmlWriter");

			if ( theObject == null)
				throw new ArgumentNullException("theObject");
			
			foreach (PropertyInfo prop in LookupAttributePropertyInfos(theObject.GetType()))
			{	
				if (writeNullValues || !theObject.IsAttributeNull(prop.Name))
				{
					// write the attribute
					object propValue = prop.GetValue(theObject,null);
					// DateTime values are written only when the schema marks the attribute as
					// "time" or "datetime"; any other DateTime property is silently skipped.
					if ( propValue is DateTime )
					{
						Schema.Structures.AomAttribute aomAttribute;
						if ( theObject.AomSchemaDefinition.IsAttributeInInheritanceHierarchy(theObject.AomSchemaClassName, prop.Name, out aomAttribute) )
						{
							if ( aomAttribute.Type == "time" )
								xmlWriter.WriteAttributeString(prop.Name, AomDateTime.WriteTime((DateTime)propValue));
							else if ( aomAttribute.Type == "datetime" )
								xmlWriter.WriteAttributeString(prop.Name, AomDateTime.WriteDateTime((DateTime)propValue));
						}
					}
					else if (propValue is string)
						xmlWriter.WriteAttributeString(prop.Name, Helpers.EscapeToLegalXml ((string)propValue));		
					else
						xmlWriter.WriteAttributeString (prop.Name, Convert.ToString(propValue));
				}	
			}
		}
		
		/// <summary>
		/// Writes all the enums wrapped in AomXmlEnumAttribute
		/// </summary>
		public static void WriteEnums(System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, bool writeNullValues)
		{
			if (xmlWriter == null)
				throw new ArgumentNullException("xmlWriter");

			if ( theObject == null)
				throw new ArgumentNullException("theObject");
			
			foreach (PropertyInfo prop in LookupEnumPropertyInfos(theObject.GetType()))
			{
				if (writeNullValues || !theObject.IsEnumNull(prop.Name))
				{	
					// write the enum
					object propValue = prop.GetValue(theObject,null);
						
					// Enums are written by their name, unlike the older writer, which could also
					// write the numeric value.
					xmlWriter.WriteAttributeString(prop.Name, Convert.ToString(propValue));
				}
			}
		}	
		
		/// <summary>
		/// Writes all the aom object wrapped in AomXmlObjectAttribute
		/// </summary>
		public static void WriteObjects(System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, bool writeNullValues)
		{
			if (xmlWriter == null)
				throw new ArgumentNullException("xmlWriter");

			if ( theObject == null)
				throw new ArgumentNullException("theObject");
		
			foreach (PropertyInfo prop in LookupObjectPropertyInfos(theObject.GetType()))
			{
				if (writeNullValues || !theObject.IsObjectNull(prop.Name))
				{
					// write the aom element
					AomObjectBase classObj = prop.GetValue(theObject,null) as AomObjectBase;
					// A null sub-object, reached when writeNullValues is true, is not written.
					if (classObj != null)
						Write(xmlWriter, classObj, prop.Name, writeNullValues, false);
				}	
			}
		}
		
		/// <summary>
		/// Writes all the elements that are part of list/array
		/// </summary>
		public static void WriteElements(System.Xml.XmlTextWriter xmlWriter, AomObjectBase theObject, bool writeNullValues)
		{
			if (xmlWriter == null)
				throw new ArgumentNullException("xmlWriter");

			if ( theObject == null)
				throw new ArgumentNullException("theObject");
					
			IEnumerable enumerableElements = theObject as IEnumerable;
			if (enumerableElements == null)
				return;
			
			IEnumerator elements = enumerableElements.GetEnumerator();
			while (elements.MoveNext())
			{
				// Non-AomObjectBase list members become null here and make Write throw.
				Write(xmlWriter, elements.Current as AomObjectBase, "", writeNullValues, false);
			}
		}		
		#endregion
		
		#region Read methods
		/// <summary>
		/// Parses a standard path and returns and SimpleElement tree. Uncached. Does no validation
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <returns>A SimpleElement clas instance that represents a tree. Never NULL</returns>
		public static SimpleElement Read (System.Xml.XmlTextReader xmlReader)
		{
			return Read(xmlReader, new Directives());
		}
		
		/// <summary>
		/// Parses a standard path and returns and SimpleElement tree. Uncached. Does no validation 
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <param name="directives">A directives object </param>
		/// <returns>A SimpleElement clas instance that represents a tree. Never NULL</returns>
		public static SimpleElement Read (System.Xml.XmlTextReader xmlReader, Directives directives)
		{
			if ( xmlReader == null )
				throw new ArgumentNullException("xmlReader");
			
			SimpleElement element = new SimpleElement();
			Read(xmlReader, element, null, null, directives ?? new Directives());
			return element;
		}
		
		/// <summary>
		/// Parses a standard packet into a SimpleElement "grammar" tree. Uncached. Does no grammar validation
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <param name="theElement">the SimpleElement that is the root of the tree; cannot be NULL</param>
		public static void Read (System.Xml.XmlTextReader xmlReader, SimpleElement theElement)
		{
			Read(xmlReader, theElement, new Directives());
		}

		/// <summary>
		/// Parses a standard packet into a SimpleElement "grammar" tree. Uncached. Does no grammar validation
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <param name="theElement">the SimpleElement that is the root of the tree; cannot be NULL</param>
		/// <param name="directives">A directives object </param>
		public static void Read (System.Xml.XmlTextReader xmlReader, SimpleElement theElement, Directives directives)
		{
			// The schema arguments are passed as null here, so no root type or version check is
			// made.
			Read(xmlReader, theElement, null, null, directives ?? new Directives());
		}

		/// <summary>
		/// Parses a standard path and returns and SimpleElement tree. Uncached. performs real time validation according to rules as it parses
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <param name="theSchema"> The file level schema object that will provid grammar and validation rules</param>
		/// <param name="rootSchemaClassType"> The AOM schema class name that will form the root of the tree (i.e. the first element in the path's "root") </param>
		/// <returns>A SimpleElement clas instance that represents a tree. Never NULL</returns>
		public static SimpleElement Read (System.Xml.XmlTextReader xmlReader, Schema.Definition theSchema, string rootSchemaClassType)
		{
			return Read(xmlReader, theSchema, rootSchemaClassType, new Directives());
		}

		/// <summary>
		/// Parses a standard path and returns and SimpleElement tree. Uncached. performs real time validation according to rules as it parses
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <param name="theSchema"> The file level schema object that will provid grammar and validation rules</param>
		/// <param name="rootSchemaClassType"> The AOM schema class name that will form the root of the tree (i.e. the first element in the path's "root") </param>
		/// <param name="directives">A directives object </param>
		/// <returns>A SimpleElement clas instance that represents a tree. Never NULL</returns>
		public static SimpleElement Read (System.Xml.XmlTextReader xmlReader, Schema.Definition theSchema, string rootSchemaClassType, Directives directives)
		{
			if ( xmlReader == null )
				throw new ArgumentNullException("xmlReader");
			
			SimpleElement element = new SimpleElement();
			Read(xmlReader, element, theSchema, rootSchemaClassType, directives);
			return element;
		}
	
		/// <summary>
		/// Parses a standard packet into a SimpleElement "grammar" tree. Uncached. performs real time validation according to rules as it parses
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <param name="theElement">the SimpleElement that is the root of the tree; cannot be NULL</param>
		/// <param name="theSchema"> The file level schema object that will provid grammar and validation rules</param>
		/// <param name="rootSchemaClassType"> The AOM schema class name that will form the root of the tree (i.e. the first element in the path's "root") </param>
		public static void Read (System.Xml.XmlTextReader xmlReader, SimpleElement theElement, Schema.Definition theSchema, string rootSchemaClassType)
		{
			Read(xmlReader, theElement, theSchema, rootSchemaClassType, new Directives());
		}
		
		/// <summary>
		/// Parses a standard packet into a SimpleElement "grammar" tree. Uncached. performs real time validation according to rules as it parses
		/// </summary>
		/// <param name="xmlReader">The XmlTextReader object set up to read a standard packet; cannot be NULL</param>
		/// <param name="theElement">the SimpleElement that is the root of the tree; cannot be NULL</param>
		/// <param name="theSchema"> The file level schema object that will provid grammar and validation rules</param>
		/// <param name="rootSchemaClassType"> The AOM schema class name that will form the root of the tree (i.e. the first element in the path's "root") </param>
		/// <param name="directives">A directives object </param>
		public static void Read (System.Xml.XmlTextReader xmlReader, SimpleElement theElement, Schema.Definition theSchema, string rootSchemaClassType, Directives directives)
		{
			if ( xmlReader == null )
				throw new ArgumentNullException("xmlReader");
			
			if ( theElement == null )
				throw new ArgumentNullException("theElement");

			if ( directives == null )
				throw new ArgumentNullException("directives");
			
			// Schema and root class type must be given together or both left null; null for both
			// skips root validation.
			if ( theSchema == null && rootSchemaClassType != null )
				throw new ArgumentNullException("theSchema");
			
			if ( theSchema != null && rootSchemaClassType == null )
				throw new ArgumentNullException("rootSchemaClassType");
			
			// Maintain the parent hierarchy of SimpleElement 
			Stack<SimpleElement> parents = new Stack<SimpleElement>();
			SimpleElement currentElement = theElement;
			
			// ContainerPath class being read
			if (directives != null)
			{
				// Progress goes PreRead, then Read at each LineDelta interval, then PostRead. The
				// counters are reset after the PreRead event, so its handlers still see the
				// previous values.
				directives.StageType = StageType.PreRead;
				directives.OnProgress(null, new ProgressArgs(null, directives));
			
				directives.ReadElementCount = 0;
				directives.Maximum = 0;
			}
			
			directives.StageType = StageType.Read;
			long lastLineNumber = 0;
			
			while (xmlReader.Read())
			{
				bool isEmptyElement = false;
				if (xmlReader.NodeType == XmlNodeType.Element ) 
				{
					if (directives != null)
						directives.ReadElementCount += 1;
					
					isEmptyElement = xmlReader.IsEmptyElement;
					
					string elementName = xmlReader.Name;
					// Only create new SimpleElements for elements below the root
					if (parents.Count > 0) 
					{
						SimpleElement newElement = new SimpleElement();
						parents.Peek().ElementList.Add(newElement);
						currentElement = newElement;
					}
					
					currentElement.NodeType = elementName;
					if (xmlReader.HasAttributes) 
					{
						while (xmlReader.MoveToNextAttribute())
							currentElement.Attributes[xmlReader.Name] = xmlReader.Value;
					}
					// A "ClassName" attribute means the element name is an id. The id moves to the
					// "id" attribute and the node type becomes the class name, with the version
					// split off, defaulting to "0000".
					if (currentElement.Attributes.ContainsKey("ClassName")) 
					{
						string idName = elementName;
						elementName = currentElement.Attributes["ClassName"].ToString();
						
						string className;
						string version;
						SplitClassNameAndVersion(elementName, "0000", out className, out version);
						
						elementName = className;
						currentElement.NodeType = className;
						currentElement.VersionAsString = version;
						currentElement.Attributes["id"] = idName;
						currentElement.Attributes.Remove("ClassName");
					}
					// Only the root element is checked against the expected class.
					if (parents.Count == 0 && rootSchemaClassType != null) 
					{
						//The element 0 of the parents stack will always have the schema class
						Schema.ClassInheritanceAncestory elementAncestory = Schema.ClassInheritanceAncestory.Undefined;
						try
						{
							string foundAncestorClass;
							bool isCollection;
							theSchema.DetermineAncestry(rootSchemaClassType, elementName, out elementAncestory, out foundAncestorClass, out isCollection);
						}
						catch (Exception){
							throw new NonRelatedClassTypeException(elementName, rootSchemaClassType, theSchema);
						}
						if (elementAncestory == Aom.Schema.ClassInheritanceAncestory.Undefined || elementAncestory == Aom.Schema.ClassInheritanceAncestory.None)
							throw new NonRelatedClassTypeException(elementName, rootSchemaClassType, theSchema);
						// Versions are compared as strings, so they only order correctly when they
						// have the same number of digits, e.g. "0003" against "0010".
						if (String.Compare(currentElement.VersionAsString, theSchema.GetStaticSchema().VersionAsString) > 0)
							throw new VersionTooHighException(currentElement.NodeType, currentElement.VersionAsString, theSchema);
					}
					
					// Empty elements are pushed too, so the pop below can treat them like an
					// element followed by its end tag.
					parents.Push(currentElement);
				}
				
				if (isEmptyElement || xmlReader.NodeType == XmlNodeType.EndElement) 
				{
					currentElement = parents.Pop();
				}
				
				if (directives != null)
				{
					if ( directives.LineDelta > 0 )
					{
						// A LineDelta of 0 turns off the in-read progress events.
						if (xmlReader.LineNumber - lastLineNumber >= directives.LineDelta)
						{
							directives.Current = xmlReader.LineNumber;
							directives.OnProgress(null, new ProgressArgs(null, directives));
							lastLineNumber = xmlReader.LineNumber;
						}
					}
				}
	    	}
			
			if (directives != null)
			{
				directives.Current = xmlReader.LineNumber;
				directives.StageType = StageType.PostRead;
				directives.OnProgress(null, new ProgressArgs(null, directives));
			
				// Maximum is set after the PostRead event, so that event's handlers still see the
				// earlier value.
				directives.Maximum = directives.ReadElementCount;
			}
		}		

		/// <summary>
		/// Splits off the last dot-separated part as the version only if it starts with a digit.
		/// "A.B.0003" gives "A.B" and "0003"; "A.B" is all class name. With no dot, or with a
		/// trailing dot, className is left empty and version keeps the default.
		/// </summary>
		public static void SplitClassNameAndVersion(string classNameAndVersion, string defaultVersion, out string className, out string version ) 
		{
			if ( classNameAndVersion == null )
				throw new ArgumentNullException("classNameAndVersion");
			
			className = "";
			version = defaultVersion;
		
			string []parts = classNameAndVersion.Split('.');
			
			if ( parts.Length == 1 )
			{
				return;
			}
			
			if ( parts[parts.Length-1].ToString().Length == 0 )
			{
				return;
			}
			if ( Char.IsDigit(parts[parts.Length-1].ToString()[0]) )
			{
				className = String.Join(".", parts, 0, parts.Length - 1);
				version = parts[parts.Length-1];
			}
			else
			{
				//there is no version partthis is all className
				className = classNameAndVersion;
			}
		}

		#endregion Read parser
    }
}
