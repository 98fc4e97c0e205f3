namespace ValroTro.Aom.Schema.Validation
{
	using System;
	using System.Text.RegularExpressions;
	using System.Collections.Generic;
	
	using ValroTro.Aom.Xml;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Xml.Serialization;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Schema.Validation.Errors;
	
	/// <summary></summary>
	public class Validator
	{
		public ValidatorContext Context;

		public Validator()
		{
			Context = new ValidatorContext();
		}

		public bool Validate( SimpleElement element,
							  Definition schema,
							  ErrorHandler handler,
							  string rootElementType,
							  string rootId )
		{
			return Validate( element, schema, handler, rootElementType, rootId, new Xml.Serialization.Directives() );
		}

		public bool Validate( SimpleElement element,
							  Definition schema,
							  ErrorHandler handler,
							  string rootElementType,
							  string rootId,
							  Directives directives )
		{
			return Validate( element, schema, handler, rootElementType, rootId, directives, true );
		}

		/// <summary>
		/// Resets the shared context and runs one validation pass, raising a progress event before
		/// and after. When clearContext is false, ContextResult keeps entries from earlier runs, so
		/// results from several trees can be gathered together. The rootId may be null; it only
		/// becomes the first segment of the path.
		/// </summary>
		public bool Validate( SimpleElement element,
							  Definition schema,
							  ErrorHandler handler,
							  string rootElementType,
							  string rootId,
							  Directives directives,
							  bool clearContext )
		{
			if( element == null ) { throw new ArgumentNullException( "element" ); }
			if( schema == null ) { throw new ArgumentNullException( "schema" ); }
			if( handler == null ) { throw new ArgumentNullException( "handler" ); }
			if( rootElementType == null ) { throw new ArgumentNullException( "rootElementType" ); }
			if( directives == null ) { throw new ArgumentNullException( "directives" ); }

			if( clearContext ) { Context.ContextResult.Clear(); }
			Context.Instance = element;
			Context.Schema = schema;
			Context.Path = "";
			Context.Element = element;
			Context.Handler = handler;
			Context.Directives = directives;
			Context.Counter = 0;

			// Current counts elements validated in this pass and restarts at zero here. The pre
			// and post events are raised even when validation fails part way, because they sit
			// outside the result check.
			directives.Current = 0;
			directives.StageType = StageType.PreValidate;
			directives.OnProgress( null, new ProgressArgs( null, directives ) );

			directives.StageType = StageType.Validate;
			System.Diagnostics.Trace.WriteLine( "Validate: Start" );
			bool result = ValidateElement( Context, rootElementType, rootId );
			System.Diagnostics.Trace.WriteLine( "Validate: End" );

			directives.StageType = StageType.PostValidate;
			directives.OnProgress( null, new ProgressArgs( null, directives ) );
			return result;
		}

		/// <summary>
		/// ValidateElement
		///		validates the element based on the context.Path 
		///		to the element and the AomSchemaClassType
		/// </summary>
		public bool ValidateElement(ValidatorContext context,
									string AomSchemaClassType,
									string elementId)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( AomSchemaClassType == null ) { throw new ArgumentNullException("AomSchemaClassType"); }

			// update path
			if(context.Path == "")
			{
				context.Path += elementId;
			}
			else
			{
				context.Path += "." + elementId;
			}

			// find inheritance ancestory
			ClassInheritanceAncestory ancestory = ClassInheritanceAncestory.Undefined;
			context.AomSchemaClassType = AomSchemaClassType;
			context.XmlElementType = context.Element.NodeType;

			string ancestoryAomClass;
			bool isAbstract;
			context.Schema.DetermineAncestry(AomSchemaClassType, context.Element.NodeType,
											 out ancestory, out ancestoryAomClass, out isAbstract);

			// if we have no inheritance ancestory the element is invalid
			if(ancestory == ClassInheritanceAncestory.None)
			{
				return false;
			}

			// For Distant ancestry the class comes from the ancestor that links the two types; in
			// every other case it comes from the element's own XML type. Ancestry values not
			// listed leave context.Class as it was.
			switch (ancestory)
			{
				case ClassInheritanceAncestory.Self:
					context.Class = context.Schema.GetStaticSchema().Classes[context.XmlElementType];
					break;
				case ClassInheritanceAncestory.Descendent:
					context.Class = context.Schema.GetStaticSchema().Classes[context.XmlElementType];
					break;
				case ClassInheritanceAncestory.Ancestor:
					context.Class = context.Schema.GetStaticSchema().Classes[context.XmlElementType];
					break;
				case ClassInheritanceAncestory.Distant:
					context.Class = context.Schema.GetStaticSchema().Classes[ancestoryAomClass];
					break;
			}

			// check that version compares
			if(context.Element.VersionAsString.CompareTo(context.Schema.GetStaticSchema().VersionAsString) != 0)
			{
				// fire OnVersionMismatch
				if(context.Handler.OnNestedElementVersionMismatch(context, context.Class, context.Element.VersionAsString))
				{
					// if we have fixed it ignore the error, the xml is wrong not the aom.
					context.Element.VersionAsString = context.Schema.GetStaticSchema().VersionAsString;	
				}
				else
				{
					return false;
				}
			}

			// partition attributes into attributes & enums
			ProcessAttributesIntoAttributesAndEnums(context, context.Class, context.Element);

			// process element array into element map and element collection list
			if(!ProcessElements(context, context.Class, context.Element))
			{
				return false;
			}

			// if we are dealing with an inherited change the element type and class definition appropriatly
			switch (ancestory)
			{
				case ClassInheritanceAncestory.Descendent:
					context.Element.NodeType = AomSchemaClassType;
					context.XmlElementType = AomSchemaClassType;
					break;
				case ClassInheritanceAncestory.Distant:
					context.Element.NodeType = AomSchemaClassType;
					context.XmlElementType = AomSchemaClassType;
					break;
				case ClassInheritanceAncestory.Self: // do nothing
					break;
			}

			// validate attributes 
			if(!ValidateAttributes(context, context.Class, context.Element))
			{
				return false;
			}

			// validate enums
			if(!ValidateEnums(context, context.Class, context.Element))
			{
				return false;
			}


            // Progress fires once every ValidationDelta elements. For example, with a delta of 50
            // it fires after the 50th, 100th and so on. A delta of zero or less turns off
            // intermediate events.
            context.Counter += 1;
            context.Directives.Current += 1;

			if(context.Directives.ValidationDelta > 0 && context.Counter >= context.Directives.ValidationDelta)
			{
				context.Directives.OnProgress(null, new ProgressArgs(null, context.Directives));
				context.Counter = 0;
			}

			// validate child elements
			if(!ValidateElements(context, context.Class, context.Element, context.Element.ElementList))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Recursively validates the children that ProcessElements kept. Children that have an id
		/// are validated as objects whatever the class. Children without an id are only validated
		/// when the class is a collection, and are otherwise skipped silently. Duplicates are
		/// removed from elementList in place.
		/// </summary>
		public bool ValidateElements(ValidatorContext context,
									 AomClass classDefinition,
									 SimpleElement element,
									 List<SimpleElement> elementList)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( classDefinition == null ) { throw new ArgumentNullException( "classDefinition" ); }
			if( element == null ) { throw new ArgumentNullException( "element" ); }
			if( elementList == null ) { throw new ArgumentNullException( "elementList" ); }

			// count gives the positional path Item(n) and only advances for items that are kept,
			// so indexes stay dense after a duplicate is removed.
			int count = 0;
			AomClass elementClass;
			if(!context.Schema.GetStaticSchema().Classes.TryGetValue(element.NodeType, out elementClass))
			{
				return false;
			}

			// foreach element we must validate them
			for(int index = 0; index < elementList.Count; index++)
			{
				SimpleElement elementToValidate = elementList[index];

				AomClass elementToValidateClass;
				if(!context.Schema.GetStaticSchema().Classes.TryGetValue(elementToValidate.NodeType, out elementToValidateClass))
				{
					return false;
				}

				// for all objects we simply recurse into them
				object id = String.Empty;
				if(elementToValidate.Attributes.TryGetValue("id", out id))
				{
					AomObject objectDefinition;
					if(context.Schema.IsObjectInInheritanceHierarchy(elementClass.FullyQualifiedName, id.ToString(), out objectDefinition))
					{
						string saveContextPath = context.Path;
						context.Element = elementToValidate;
						if(!this.ValidateElement(context, objectDefinition.FullyQualifiedTypeName, id.ToString()))
						{
							return false;
						}
						context.Path = saveContextPath;
					}
					else
					{
						return false;
					}
				}
				else
				{
					context.Element = elementToValidate;
					if(classDefinition.IsCollection)
					{
						// if collection and keyed then add the element type to the keychain
						if(classDefinition.IsKeyedCollection)
						{
							AomClass classOfElement;
							if( !context.Schema.GetStaticSchema().Classes.TryGetValue( classDefinition.ElemType, out classOfElement ) )
							{
								return false;
							}

							ProcessAttributesIntoAttributesAndEnums(context, elementToValidateClass, elementToValidate);

							// if key not specified but has default then add it
							object keyObject;
							SimpleElement conflictingItem;
							string newPath;

							// A missing key is filled from the schema default. A default of "*" on
							// a guid key is replaced by the value GUID.CreateGUIDStringFromString
							// produces for "*". That default is written into Attributes before
							// being encoded, so the stored attribute and the map key can differ
							// when encoding changes the text.
							if(!elementToValidate.Attributes.TryGetValue(classDefinition.Key, out keyObject))
							{
								AomAttribute attribute;
								if(!context.Schema.IsAttributeInInheritanceHierarchy(classOfElement.FullyQualifiedName,
																	       classDefinition.Key, 
																		   out attribute))
								{
									return false;
								}
								elementToValidate.Attributes[classDefinition.Key] = attribute.Default;

								// set up a random GUID for the key if * is specified as a default
								if( attribute.Type == "guid" && attribute.Default == "*" )
								{
									string guid = "";
									GUID.CreateGUIDStringFromString( "*", out guid );
									elementToValidate.Attributes[classDefinition.Key] = guid;
									keyObject = Xml.Helpers.EncodeXMLCompatibleString(guid);
								}
								else
								{
									keyObject = Xml.Helpers.EncodeXMLCompatibleString(attribute.Default);
								}
								// Keyed items get a path built from the encoded key, for example
								// key abc gives Item("abc"), rather than a numeric position.
								newPath = "Item(\"" + keyObject + "\")"; 
							}
							else
							{
								AomAttribute attribute;
								if(!context.Schema.IsAttributeInInheritanceHierarchy(classOfElement.FullyQualifiedName,
																	       classDefinition.Key, 
																		   out attribute))
								{
									return false;
								}

								// Convert a GUID key with value "*" to the static value generated by
								// the schema for this purpose.
								if  (attribute.Type == "guid" && keyObject.ToString() == "*")
								{
									string guid = "";
									GUID.CreateGUIDStringFromString( "*", out guid );
									elementToValidate.Attributes[classDefinition.Key] = guid;
									keyObject = Xml.Helpers.EncodeXMLCompatibleString(guid);
								}
								else
								{
									keyObject = Xml.Helpers.EncodeXMLCompatibleString(keyObject.ToString());
								}

								newPath = "Item(\"" + keyObject + "\")"; 
							}

							// if already exists ...
							if(element.KeyedCollectionElementMap.TryGetValue(keyObject.ToString(), out conflictingItem))
							{
								// ... fire an OnClashingKeyedItem event
								if(context.Handler != null)
								{
									if(!context.Handler.OnClashingKeyedItem(context, classDefinition, classOfElement, keyObject.ToString()))
									{
										return false;
									}
								}
					
								// remove the item from the collection
								elementList.RemoveAt(index);
								index--;
							}
							else
							{
								string saveContextPath = context.Path;
								if(!this.ValidateElement(context, classDefinition.ElemType, newPath))
								{
									return false;
								}
								context.Path = saveContextPath;
								// The key is only recorded after the item validates successfully,
								// so a failed item never blocks a later one with the same key.
								element.KeyedCollectionElementMap[keyObject.ToString()] = elementToValidate;
							}
						}
						// if collection & not key is indexed we must check to see if the item already
						// exists in there
						else if(classDefinition.Properties.ContainsKey("uniqueindexproperty"))
						{
							AomClass elementTypesClass;
							if(!context.Schema.GetStaticSchema().Classes.TryGetValue(classDefinition.ElemType, out elementTypesClass))
							{
								return false;
							}
							ProcessAttributesIntoAttributesAndEnums(context, elementToValidateClass, elementToValidate);

							// simply validate against an index number
							object indexAttribute;
							SimpleElement conflictingItem;
							string newPath;

							if(!elementToValidate.Attributes.TryGetValue(classDefinition.Properties["uniqueindexproperty"], 
									out indexAttribute))
							{
								AomAttribute schemaAttribute;
								if(!context.Schema.IsAttributeInInheritanceHierarchy(elementTypesClass.FullyQualifiedName,
                                                                        classDefinition.Properties["uniqueindexproperty"], 
                                                                        out schemaAttribute))
								{
									return false;
								}

								string valueToUse = schemaAttribute.Default;

								// set up a random GUID for the key if * is specified as a default
								if( schemaAttribute.Type == "guid" && schemaAttribute.Default == "*" )
								{
									string guid = "";
									GUID.CreateGUIDStringFromString( "*", out guid );
									valueToUse = guid;
								}

								elementToValidate.Attributes[classDefinition.Properties["uniqueindexproperty"]] = valueToUse;
								indexAttribute = valueToUse;
							}
							else
							{
								AomAttribute schemaAttribute;
								if(!context.Schema.IsAttributeInInheritanceHierarchy(elementTypesClass.FullyQualifiedName,
                                                                        classDefinition.Properties["uniqueindexproperty"], 
                                                                        out schemaAttribute))
								{
									return false;
								}

								// Convert a GUID index with value "*" to the static value generated by
								// the schema for this purpose.
								if  (schemaAttribute.Type == "guid"   )
								{
									if ( indexAttribute.ToString() == "*")
									{
										string guid = "";
										GUID.CreateGUIDStringFromString( "*", out guid );
										elementToValidate.Attributes[classDefinition.Properties["uniqueindexproperty"]] = guid;
										indexAttribute = guid;
									}
								}
							}

							// if already exists ...
							if(element.KeyedCollectionElementMap.TryGetValue(indexAttribute.ToString(), 
									out conflictingItem))
							{
								// ... fire an OnClashingIndexItem event
								if(context.Handler != null)
								{
									if(!context.Handler.OnClashingIndexItem(context, classDefinition, 
										elementTypesClass, indexAttribute.ToString()))
									{
										return false;
									}
								}
					
								// remove the item from the collection ...
								element.ElementArrayList.Remove(elementToValidate);
								elementList.RemoveAt(index);
								index--;
							}
							else
							{
								// Unlike the keyed branch, this path is restored before the
								// validity check, so the context path is already reset when a
								// failure is returned.
								newPath = "Item(" + System.Convert.ToString(count) + ")"; 
								string saveContextPath = context.Path;
								bool isValid = this.ValidateElement(context, classDefinition.ElemType, newPath);
								context.Path = saveContextPath;
								if(!isValid)
								{
									return false;
								}

								count++;
								element.KeyedCollectionElementMap[indexAttribute.ToString()] = elementToValidate;
							}
						}
						else
						{
							// just add element
							string newPath = "Item(" + System.Convert.ToString(count) + ")";
							string saveContextPath = context.Path;
							bool isValid = this.ValidateElement(context, classDefinition.ElemType, newPath);
							context.Path = saveContextPath;
							if(!isValid)
							{
								return false;
							}

							count++;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// ProcessAttributesIntoAttributesAndEnums
		///		if an enum is in the list of attributes we need to partition it 
		///		into the appropriate hashtable.  There is no type checking done here
		/// </summary>
		public void ProcessAttributesIntoAttributesAndEnums(ValidatorContext context,
															AomClass classDefinition,
															SimpleElement element)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( classDefinition == null ) { throw new ArgumentNullException( "classDefinition" ); }
			if( element == null ) { throw new ArgumentNullException( "element" ); }

			// we are going to partition any enums that exist in the list of attributes
			Dictionary<string, object>.Enumerator attributeEnumerator = element.Attributes.GetEnumerator();

			while(attributeEnumerator.MoveNext())
			{
				// if value is empty node <node></node> this will be its
				// representation in memory
				if(attributeEnumerator.Current.Value == null) { continue; }

				if(attributeEnumerator.Current.Key == "id") { continue; }

				// if not attribute and is an enum shunt to the enum hashtable 
				if(!context.Schema.IsAttributeInInheritanceHierarchy(classDefinition.FullyQualifiedName, 
																	 attributeEnumerator.Current.Key))
				{
					if(context.Schema.IsEnumInInheritanceHierarchy(classDefinition.FullyQualifiedName, 
																   attributeEnumerator.Current.Key))
					{
						element.Enums[attributeEnumerator.Current.Key] =
							attributeEnumerator.Current.Value.ToString();	
						element.Attributes.Remove(attributeEnumerator.Current.Key);

						// invalidate enumerator
						attributeEnumerator = element.Attributes.GetEnumerator();
						continue;
					}
					else
					{
						element.Attributes.Remove(attributeEnumerator.Current.Key);

						// invalidate enumerator
						attributeEnumerator = element.Attributes.GetEnumerator();
						continue;
					}
				}
			}
		}

		/// <summary>
		/// Sorts the children before validation. Inside a collection the ids are stripped, so items
		/// are treated positionally. Objects with an id go into ElementMap and clashing ids go to
		/// the handler. Collection items of a compatible type go into ElementArrayList. Everything
		/// else is dropped without reporting. This method also sets context.Class.
		/// </summary>
		public bool ProcessElements(ValidatorContext context,
									AomClass classDefinition,
									SimpleElement element)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( classDefinition == null ) { throw new ArgumentNullException( "classDefinition" ); }
			if( element == null ) { throw new ArgumentNullException( "element" ); }

			context.Class = classDefinition;
			for(int index = 0; index < element.ElementList.Count; index++)
			{
				SimpleElement elementToProcess = element.ElementList[index];

				// if there is an id element then shunt it into the oidkeyedarray
				object objectValue;
				elementToProcess.Attributes.TryGetValue("id", out objectValue);
				
				if(objectValue != null && classDefinition.IsCollection)
				{
					elementToProcess.Attributes.Remove("id");
					objectValue = null;
				}

				// if it is an object shunt it into the OID hashtable
				if(objectValue != null)
				{
					AomObject objectDefinition;

					// loose validation only require finding first element with matching id.
					// in this case we validate whatever type has the specified id because
					// someone else will handle the reference to it.
					// WARNING!!! this has significant flaws because someone can stop entries
					// with the required oid flag set from working merely by not referencing
					// it via a required reference.  This could be important if you
					// merge tables containing the same oids.  This invariably is not the case
					// with the repository, because you do not tend to merge oids.
					if(!context.Schema.IsObjectInInheritanceHierarchy(classDefinition.FullyQualifiedName,
						objectValue.ToString(), out objectDefinition))
					{
						// An id unknown to the schema for this class is dropped silently; no
						// handler is called.
						element.ElementList.RemoveAt(index);
						index--;
						continue;
					}
				
					SimpleElement conflictingElement;
					element.ElementMap.TryGetValue(objectValue.ToString(), out conflictingElement);

					// if the oid clashes throw an error ...
					if(conflictingElement == null)
					{
						// A null objectDefinition leaves the element in ElementList without
						// mapping it. ValidateElements will then fail on that id.
						if(objectDefinition != null)
						{
							ClassInheritanceAncestory ancestory;
							bool isAbstract;
							string ancestoryClassType;
							context.Schema.DetermineAncestry(objectDefinition.FullyQualifiedTypeName,
								                             elementToProcess.NodeType,
															 out ancestory, 
															 out ancestoryClassType, 
															 out isAbstract);

							if(ancestory == ClassInheritanceAncestory.None)
							{
								if(context.Handler != null)
								{
									if( !context.Handler.OnInvalidObjectType( context, 
														                      objectDefinition,
														                      elementToProcess.NodeType, 
														                      objectValue.ToString() ) )
									{
										return false;
									}
								}
								element.ElementList.RemoveAt(index);
								index--;
							}
							else
							{
								// if not ... add it to the oid map
								element.ElementMap[objectValue.ToString()] = elementToProcess;
							}
						}
					}
					else
					{
						if(context.Handler != null)
						{
							if( !context.Handler.OnClashingObjectId( context, objectValue.ToString() ) )
							{
								return false;
							}
						}

						element.ElementList.RemoveAt(index);
						index--;
					}

				}
				else
				{
					// if it is a collection ...
					if(classDefinition.IsCollection)
					{
						ClassInheritanceAncestory ancestory; 
						bool isAbstract;
						string ancestoryClassType;

						// The argument order is reversed compared with the object check: the
						// element type is passed as the schema type and ElemType as the XML type.
						context.Schema.DetermineAncestry(elementToProcess.NodeType,
														 classDefinition.ElemType,
														 out ancestory, 
														 out ancestoryClassType, 
														 out isAbstract);

						// if that collection is being given an element of the wrong type ...
						if(ancestory == ClassInheritanceAncestory.None)
						{
							// ... remove the node ...
							element.ElementList.RemoveAt(index);
							index--;
						}
						else
						{
							// ... its okay, send it to the handler.
							element.ElementArrayList.Add(elementToProcess);
						}
					}
					else
					{
						// if its not a collection just remove the node
						element.ElementList.RemoveAt(index);
						index--;
					}
				}
			}

			return true;
		}
		/// <summary>
		/// ValidateAttributes
		///		validates all attributes that have been defined in the xml against
		///		the Aom definition.  This method checks for constraint violations
		///		and unescapes string values from legal XML.
		/// </summary>
		public bool ValidateAttributes(ValidatorContext context,
									   AomClass classDefinition,
									   SimpleElement element)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( classDefinition == null ) { throw new ArgumentNullException( "classDefinition" ); }
			if( element == null ) { throw new ArgumentNullException( "element" ); }

			Dictionary<string, object> tempDictionary = new Dictionary<string,object>();
			Dictionary<string, object>.Enumerator valueAttrib = element.Attributes.GetEnumerator();

			while(valueAttrib.MoveNext())
			{
				if(valueAttrib.Current.Key == "id") { continue; }
				object valueAttribValue;
				if(!ValidateAttribute(context, classDefinition, element,
										valueAttrib.Current.Key, out valueAttribValue))
				{
					return false;
				}
				tempDictionary[valueAttrib.Current.Key] = valueAttribValue;
			}

			// move changed dictionary in
			element.Attributes = tempDictionary;

			return true;

		}
		
		/// <summary>
		/// Throws instead of returning false when the name is missing from the element or the
		/// schema, so the caller must first run ProcessAttributesIntoAttributesAndEnums. On success
		/// valueToUse holds the coerced or handler-corrected value. When coercion fails and there
		/// is no handler, the original value passes through to the range checks below.
		/// </summary>
		public bool ValidateAttribute(ValidatorContext context,
									  AomClass classDefinition,
									  SimpleElement element,
									  string attributeName,
									  out object valueToUse)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( classDefinition == null ) { throw new ArgumentNullException( "classDefinition" ); }
			if( element == null ) { throw new ArgumentNullException( "element" ); }
			if( attributeName == null ) { throw new ArgumentNullException( "attributeName" ); }

			object valueAttribValue;
			if(!element.Attributes.TryGetValue(attributeName, out valueAttribValue))
			{
				throw new AomApplicationException("You called ValidateAttribute with "
					+ "an attribute name not in the element. ");
			}

			AomAttribute attribDefinition;
			if(!context.Schema.IsAttributeInInheritanceHierarchy(classDefinition.FullyQualifiedName,
				attributeName, out attribDefinition))
			{
				throw new AomApplicationException("ERROR: The attributeName ("
					+ attributeName + ") does not exist in the schema. ");
			}
				
			// This is the fallback result, used only if no later assignment happens; every success
			// path overwrites it at the end.
			valueToUse = element.Attributes[attributeName];

			// if datatype is not a string then check that the type can be coerced
			// which will tell us if its the right type
			if(attribDefinition.Type != "string")
			{
				AttributeViolation error = AttributeViolation.None;
				try
				{
					// see if we can make the attribute value fit the attribute type
					valueAttribValue = CoerceValueToAttributeType(attribDefinition.Type, 
							valueAttribValue);

				}
				catch(OverflowException)
				{
					error = AttributeViolation.Overflow;
				}
				catch(Exception)
				{
					error = AttributeViolation.TypeMismatch;
				}

				// check if we threw an exception attempting to create a truncated attribute
				if(error != AttributeViolation.None)	
				{
					if(context.Handler != null)
					{
						string newValue;
						if(!context.Handler.OnInvalidAttribute( context, attribDefinition,
							valueAttribValue.ToString(), error, out newValue ) )
						{
							return false;
						}
						else
						{
							// handler must have returned; no error, true, so
							// we fixed it up so assign newValue to the element
							// attribute and coerce it.
							valueAttribValue = CoerceValueToAttributeType(attribDefinition.Type, newValue);
							// string need special treatment
							if(!(valueAttribValue is DateTime))
							{
								valueAttribValue = valueAttribValue.ToString();
							}

						}
					}
				}
			}

			// if it is a string attribute we have to unescape it
			if(valueAttribValue is string)
			{
				valueAttribValue = (Xml.Helpers.UnescapeFromLegalXml((string) valueAttribValue));
			}

			//
			// Checks on values goes here.
			//

			bool checkFailed = false;

			// minvalue and maxvalue are optional schema properties, parsed on every call. A bound
			// that cannot be parsed throws instead of failing the check. Note that after a handler
			// fix, valueAttribValue is a string, which Convert parses.
			if (attribDefinition.Type == "integer8" || attribDefinition.Type == "integer16" ||
				attribDefinition.Type == "integer32" ||	attribDefinition.Type == "integer64")
			{
				long valueToShow = Convert.ToInt64(valueAttribValue);
				string minAsString = null;
				string maxAsString = null;
				attribDefinition.Properties.TryGetValue("minvalue", out minAsString);
				attribDefinition.Properties.TryGetValue("maxvalue", out maxAsString);
				if (minAsString != null)
				{
					long minValueToUse = 0;
					minValueToUse = Convert.ToInt64(minAsString);
					if (valueToShow < minValueToUse)
						checkFailed = true;
				}
				if (maxAsString != null)
				{
					long maxValueToUse = 0;
					maxValueToUse = Convert.ToInt64(maxAsString);
					if (valueToShow > maxValueToUse)
						checkFailed = true;
				}
			}
			else if (attribDefinition.Type == "uinteger8" || attribDefinition.Type == "uinteger16" ||
				attribDefinition.Type == "uinteger32" ||	attribDefinition.Type == "uinteger64")
			{
				ulong valueToShow = Convert.ToUInt64(valueAttribValue);
				string minAsString = null;
				string maxAsString = null;
				attribDefinition.Properties.TryGetValue("minvalue", out minAsString);
				attribDefinition.Properties.TryGetValue("maxvalue", out maxAsString);
				if (minAsString != null)
				{
					ulong minValueToUse = 0;
					minValueToUse = Convert.ToUInt64(minAsString);
					if (valueToShow < minValueToUse)
						checkFailed = true;
				}
				if (maxAsString != null)
				{
					ulong maxValueToUse = 0;
					maxValueToUse = Convert.ToUInt64(maxAsString);
					if (valueToShow > maxValueToUse)
						checkFailed = true;
				}

			}
			else if (attribDefinition.Type == "real32" || attribDefinition.Type == "real64")
			{
				double valueToShow = Convert.ToDouble(valueAttribValue);
				string minAsString = null;
				string maxAsString = null;
				attribDefinition.Properties.TryGetValue("minvalue", out minAsString);
				attribDefinition.Properties.TryGetValue("maxvalue", out maxAsString);
				if (minAsString != null)
				{
					double minValueToUse = 0;
					minValueToUse = Convert.ToDouble(minAsString);
					if (valueToShow < minValueToUse)
						checkFailed = true;
				}
				if (maxAsString != null)
				{
					double maxValueToUse = 0;
					maxValueToUse = Convert.ToDouble(maxAsString);
					if (valueToShow > maxValueToUse)
						checkFailed = true;
				}
			}
			else if (attribDefinition.Type == "string")
			{
				string regExpPattern = null;
				attribDefinition.Properties.TryGetValue("regexp", out regExpPattern);
				if (regExpPattern != null)
				{
					Regex reg = new Regex(regExpPattern);
					if (!reg.IsMatch(valueAttribValue.ToString()))
						checkFailed = true;
				}
			}
			else if (attribDefinition.Type == "guid")
			{
				// Ensure GUID is CURLY, WHY?  well its to capture a defect when
				// the GetGUIDFromString is called later within another method
				// it throws an exception and crashes the routine - this can happen
				// via the importing of a level data file via command line
				// with a bad GUID string!

				try
				{
					string guid;

					// Attempt to create a guid string
					GUID.CreateGUIDStringFromString( valueAttribValue.ToString(), out guid );
					valueAttribValue = guid;
				}
				catch(Exception)
				{
					checkFailed = true;
				}
			}

			// The handler's replacement is stored as-is, without being coerced or checked again,
			// so it may not satisfy the constraint.
			if(checkFailed == true)
			{
				AttributeViolation error = AttributeViolation.ConstraintViolation;

				if (context.Handler != null)
				{
					string newValue;
					if(!context.Handler.OnInvalidAttribute( context, attribDefinition,
						valueAttribValue.ToString(), error, out newValue ) )
					{
						return false;
					}
					else
					{
						// handler must have returned; no error, true, so
						// we fixed it up!
						valueAttribValue = newValue;
					}
				}
			}
			valueToUse = valueAttribValue;
				
			return true;
		}

		/// <summary></summary>
		public object CoerceValueToAttributeType(string attributeType,
							 object value)
		{
			object result = value.ToString();

			// convert the string value into the right object type
			if(attributeType == "integer8")
			{
				result = System.Convert.ToSByte(result);
			}
			else if(attributeType == "uinteger8")
			{
				result = System.Convert.ToByte(result);
			}
			else if(attributeType == "integer16")
			{
				result = System.Convert.ToInt16(result);
			}
			else if(attributeType == "uinteger16")
			{
				result = System.Convert.ToUInt16(result);
			}
			else if(attributeType == "integer32")
			{
				result = System.Convert.ToInt32(result);
			}
			else if(attributeType == "uinteger32")
			{
				result = System.Convert.ToUInt32(result);
			}
			else if(attributeType == "integer64")
			{
				result = System.Convert.ToInt64(result);
			}
			else if(attributeType == "uinteger64")
			{
				result = System.Convert.ToUInt64(result);
			}
			else if(attributeType == "boolean")
			{
				// accept TRUE/FALSE written in upper case
				string boolString = result.ToString().ToUpper();
				if(boolString == "TRUE")
				{
					boolString = bool.TrueString;
				}
				else if(boolString == "FALSE")
				{
					boolString = bool.FalseString;
				}

				result = System.Convert.ToBoolean(boolString);
			}
			else if(attributeType == "real32")
			{
				result = System.Convert.ToSingle(result);
			}
			else if(attributeType == "real64")
			{
				result = System.Convert.ToDouble(result);
			}
			else if(attributeType == "guid")
			{
				string guid;
				GUID.CreateGUIDStringFromString( result.ToString(), out guid );
				result = guid;
			}
			else if(attributeType == "time")
			{
				result = AomDateTime.ReadTime(value.ToString());
			}
			else if(attributeType == "datetime")
			{
				result = AomDateTime.ReadDateTime(value.ToString());
			}

			return result;
		}

		public bool ValidateEnums(	ValidatorContext context,
									AomClass classDefinition,
									SimpleElement element)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( classDefinition == null ) { throw new ArgumentNullException( "classDefinition" ); }
			if( element == null ) { throw new ArgumentNullException( "element" ); }

			Dictionary<string,string> tempDictionary = new Dictionary<string,string>();
			Dictionary<string,string>.Enumerator valueEnum = element.Enums.GetEnumerator();

			while(valueEnum.MoveNext())
			{
				string enumValue;
				// context.Class is passed rather than classDefinition. The two are the same when
				// this is called from ValidateElement.
				if(!ValidateEnum(context, context.Class, element, valueEnum.Current.Key, out enumValue))
				{
					return false;
				}

				tempDictionary[valueEnum.Current.Key] = enumValue;
			}

			element.Enums = tempDictionary;

			return true;
		}

		/// <summary>
		/// Returns false if the enum or its enumeration is not in the schema. Identifier lookup
		/// uses the enumeration's own comparer. Context.Handler must not be null here, unlike the
		/// checks elsewhere. A handler's replacement value is accepted without being checked again.
		/// </summary>
		public bool ValidateEnum(	ValidatorContext context,
									AomClass classDefinition,
									SimpleElement element,
									string enumName,
									out string valueToUse)
		{
			if( context == null ) { throw new ArgumentNullException("context"); }
			if( classDefinition == null ) { throw new ArgumentNullException( "classDefinition" ); }
			if( element == null ) { throw new ArgumentNullException( "element" ); }
			if( enumName == null ) { throw new ArgumentNullException( "enumName" ); }

			string enumValue = element.Enums[enumName];
			valueToUse = enumValue;

			AomEnum enumDefinition;
			if(!context.Schema.IsEnumInInheritanceHierarchy(classDefinition.FullyQualifiedName, 
															enumName, out enumDefinition))
			{
				return false;
			}

			AomEnumeration enumerationDefinition;
			if(!context.Schema.GetStaticSchema().Enumerations
				.TryGetValue(enumDefinition.FullyQualifiedTypeName, 
				out enumerationDefinition))
			{
				return false;
			}

			AomEnumerationIdentifier enumIdentifier;
			if(!enumerationDefinition.Identifiers.TryGetValue(enumValue, out enumIdentifier))
			{
				string newEnumValue;
				if(!context.Handler.OnInvalidEnum( context, context.Class, enumDefinition,
					enumValue, out newEnumValue ) )
				{
					return false;
				}
				else
				{
					// handler must have returned; no error, true, so
					// we fixed it up!
					enumValue = newEnumValue;
				}
			}

			valueToUse = enumValue;

			return true;
		}
	}
}
