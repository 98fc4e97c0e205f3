/*
 * Defines the abstract base for schema-driven objects. Each object keeps its attribute, enum and
 * child-object values in three dictionaries keyed by name, and a missing key means the value is
 * unset. Loading from XML runs one pipeline: read into a SimpleElement, carry older versions
 * forward through each intermediate schema by writing and re-reading XML, validate, then apply the
 * element onto this instance inside a transaction or with the transaction manager suspended.
 * Children are linked to a parent through SubscribeToChildObject, which sets the owner, shares the
 * transaction manager and hooks the child's events. QueryPath walks the owner chain, and
 * DispatchEvents delivers change events one handler at a time.
 */
namespace ValroTro.Aom
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Text;
	using System.Reflection;
	using System.Reflection.Emit;
	using System.Collections;
	using System.Collections.Generic;
    using System.ComponentModel;
    using ValroTro.Aom.Schema;
    using static ValroTro.Aom.Schema.Upgrader;
    using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Xml.Serialization;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Schema.Validation;
	using ValroTro.Aom.Schema.Validation.Errors;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Events;

	/// <summary>
	/// Derived types must override AomSchemaClassName and AomSchemaDefinition, because the base
	/// versions return null and the parsing, cloning, null checks and defaulting all read them.
	/// </summary>
	[Serializable]
	public abstract class AomObjectBase : MarshalByRefObject, INotifyPropertyChanged, ICloneable
	{
		/// <summary>
		/// Signature used by Changing and InternalValidating; the first argument is the object that
		/// raises the event.
		/// </summary>
		public delegate void onChangeDelegate(AomObjectBase sender, AomEventArgsBase eventArgs);
		/// <summary>
		/// Signature used by AfterChanged; the event data wraps the original change arguments.
		/// </summary>
		public delegate void onAfterChangeDelegate(AomObjectBase source, AfterChangeEventArgs afterArgs);

		/// <summary>
		/// Filled by QueryPathRecurse the first time this object's name is found in its owner's
		/// name map, together with any leading "." separator, and reused on later path queries.
		/// </summary>
		private string m_cachedName = null;
		/// <summary>
		/// Set once in the constructor and exposed read-only through AomObjectIdentifier.
		/// </summary>
		protected string m_AomObjectIdentifier = null;
		/// <summary>
		/// Parent of this object, or null for a root; changed only through SetOwner.
		/// </summary>
		internal AomObjectBase m_owner = null;
		/// <summary>
		/// An attribute counts as set only while its key is present; storing null removes the key
		/// rather than keeping a null entry.
		/// </summary>
		protected Dictionary<string, object> m_attributes = null;
		protected Dictionary<string, object> m_enums = null;
		/// <summary>
		/// Every value here is treated as an AomObjectBase by UnionObjects, IsNull and
		/// PropagateTransactionManager.
		/// </summary>
		protected Dictionary<string, object> m_objects = null;

		/// <summary>
		/// Shared by a whole owner tree through PropagateTransactionManager; null when no
		/// transaction support is attached.
		/// </summary>
		protected ValroTro.Aom.Transactions.Manager m_transactionManager = null;


		/// <summary>
		/// Child lookup from name to object, kept in step with m_objectNameMap by the subscribe and
		/// unsubscribe methods.
		/// </summary>
		protected Dictionary<string, AomObjectBase> m_nameObjectMap = new Dictionary<string, AomObjectBase>();
		/// <summary>
		/// Reverse lookup that children read from their owner in QueryPathRecurse to find their own
		/// path segment.
		/// </summary>
		protected Dictionary<AomObjectBase, string> m_objectNameMap = new Dictionary<AomObjectBase, string>();
		/// <summary>
		/// Starts with empty value dictionaries and a fresh identifier.
		/// </summary>
		public AomObjectBase() : base()
		{
			this.m_attributes = new Dictionary<string, object>();
			this.m_enums = new Dictionary<string, object>();
			this.m_objects = new Dictionary<string, object>();
			
			string id;
			// Uses the same call that GiveAttributesDefaultValue uses for guid attributes whose
			// schema default is "*".
			GUID.CreateGUIDStringFromString("*", out id);
			this.m_AomObjectIdentifier = id;
		}

		/// <summary>
		/// Parents subscribe here through SubscribeToChildObject, so a child's Changing reaches its
		/// owner's OnGenericBeforeEvent.
		/// </summary>
		public event onChangeDelegate Changing;
		public event onAfterChangeDelegate AfterChanged;
		/// <summary>
		/// Raised by OnChanged; parents subscribe through OnInternalValidatingEvent, and
		/// QueryPath(out) relies on it to collect a path up the tree.
		/// </summary>
		protected internal event onChangeDelegate InternalValidating;

		/// <summary>
		/// Invokes subscribers directly rather than through DispatchEvents, and returns the Handled
		/// flag that they leave on the shared AfterChangeEventArgs; with no subscribers it returns
		/// false.
		/// </summary>
		protected bool OnAfterChanged(AomEventArgsBase args)
		{
			if (this.AfterChanged != null)
			{
				AfterChangeEventArgs afterChangeEventArgs = new AfterChangeEventArgs(this, args);
				this.AfterChanged(this, afterChangeEventArgs);
				return afterChangeEventArgs.Handled;
			}
			return false;
		}

		/// <summary>
		/// Raises Changing through DispatchEvents, so each handler runs in turn with the event path
		/// restored between them.
		/// </summary>
		protected void OnChanging(AomEventArgsBase eventArgs)
		{
			DispatchEvents(Changing, this, eventArgs);
		}

		/// <summary>
		/// Despite the name, this raises InternalValidating and not a public changed event.
		/// </summary>
		protected void OnChanged(AomEventArgsBase eventArgs)
		{
			DispatchEvents(InternalValidating, this, eventArgs);
		}

		/// <summary>
		/// Sets Sender before dispatch so handlers, including parents further up, see the object
		/// where the change began.
		/// </summary>
		protected void OnChanging(AomObjectBase theSender, AomEventArgsBase eventArgs)
		{
			eventArgs.Sender = theSender;
			OnChanging(eventArgs);
		}

		protected void OnChanged(AomObjectBase theSender, AomEventArgsBase eventArgs)
		{
			eventArgs.Sender = theSender;
			OnChanged(eventArgs);
		}

		#region Serialization / Parsing
        [Category("Aom Transaction Manager")]
        public string AomObjectIdentifier
        {
            get { return this.m_AomObjectIdentifier; }
        }

		//Serialize Me!
		[Browsable(false)]
		public string Xml
		{
			// Serializes with an empty id and without null values, so Clone and the upgrade loop
			// copy only values that are set.
			get { return GetXml("", false); }
		}

		/// <summary>
		/// Overloads without throwOnError pass true, so parse and validation exceptions propagate
		/// instead of being returned in the result.
		/// </summary>
		public ValidatorResult ParseXml(string xml) { return ParseXml(xml, new Directives()); }
		public ValidatorResult ParseXml(string xml, AomParseVerb verb) { return ParseXml(xml, new Directives(verb)); }
		public ValidatorResult ParseXml(string xml, AomParseVerb verb, bool includeTransaction) { return ParseXml(xml, new Directives(verb, includeTransaction)); }

		/// <summary>
		/// A null directives argument is rejected here before any parsing starts.
		/// </summary>
		public ValidatorResult ParseXml(string xml, Directives directives) 
		{
			if (directives == null)
			{
				throw new ArgumentNullException("directives");
			}
			return _InternalParseXmlHelper(true, true, this.AomSchemaDefinition, this.AomSchemaClassName, xml, true, directives);		
		}

		public ValidatorResult ParseXml(XmlTextReader xmlReader) { return ParseXml(xmlReader, new Directives()); }
		public ValidatorResult ParseXml(XmlTextReader xmlReader, Directives directives)
		{
			if (directives == null)
			{
				throw new ArgumentNullException("directives");
			}
			return _InternalParseXmlHelper(true, true, this.AomSchemaDefinition, this.AomSchemaClassName, xmlReader, true, directives);
		}

		/// <summary>
		/// These overloads let the caller choose between exceptions and a ValidatorResult that
		/// carries the errors.
		/// </summary>
		public ValidatorResult ParseXml(string xml, bool throwOnError) { return ParseXml(xml, throwOnError, new Directives()); }
		public ValidatorResult ParseXml(string xml, bool throwOnError, AomParseVerb verb) { return ParseXml(xml, throwOnError, new Directives(verb)); }
		public ValidatorResult ParseXml(string xml, bool throwOnError, AomParseVerb verb, bool includeTransaction) { return ParseXml(xml, throwOnError, new Directives(verb, includeTransaction)); }

		public ValidatorResult ParseXml(string xml, bool throwOnError, Directives directives)
		{
			if (directives == null)
			{
				throw new ArgumentNullException("directives");
			}
			return _InternalParseXmlHelper(true, true, AomSchemaDefinition, AomSchemaClassName, xml, throwOnError, directives);
		}

		public ValidatorResult ParseXml(XmlTextReader xmlReader, bool throwOnError) { return ParseXml(xmlReader, throwOnError, new Directives()); }
		public ValidatorResult ParseXml(XmlTextReader xmlReader, bool throwOnError, AomParseVerb verb) { return ParseXml(xmlReader, throwOnError, new Directives(verb)); }
		public ValidatorResult ParseXml(XmlTextReader xmlReader, bool throwOnError, AomParseVerb verb, bool includeTransaction) { return ParseXml(xmlReader, throwOnError, new Directives(verb, includeTransaction)); }

		public ValidatorResult ParseXml(XmlTextReader xmlReader, bool throwOnError, Directives directives)
		{
			if (directives == null)
			{
				throw new ArgumentNullException("directives");
			}
			return _InternalParseXmlHelper(true, true, AomSchemaDefinition, AomSchemaClassName, xmlReader, throwOnError, directives);
		}

		/// <summary>
		/// Unlike ParseXml, ParseXmlFromUrl(path, directives) passes throwOnError false, so
		/// failures come back in the result unless an explicit overload asks for exceptions.
		/// </summary>
		public ValidatorResult ParseXmlFromUrl(string path) { return ParseXmlFromUrl(path, new Directives()); }
		public ValidatorResult ParseXmlFromUrl(string path, AomParseVerb verb) { return ParseXmlFromUrl(path, new Directives(verb)); }
		public ValidatorResult ParseXmlFromUrl(string path, AomParseVerb verb, bool includeTransaction) { return ParseXmlFromUrl(path, new Directives(verb, includeTransaction)); }

		public ValidatorResult ParseXmlFromUrl(string path, Directives directives) { return this.ParseXmlFromUrl(path, false, directives); }
		public ValidatorResult ParseXmlFromUrl(string path, bool throwOnError) { return ParseXmlFromUrl(path, throwOnError, new Directives()); }
		public ValidatorResult ParseXmlFromUrl(string path, bool throwOnError, AomParseVerb verb) { return ParseXmlFromUrl(path, throwOnError, new Directives(verb)); }
		public ValidatorResult ParseXmlFromUrl(string path, bool throwOnError, AomParseVerb verb, bool includeTransaction) { return ParseXmlFromUrl(path, throwOnError, new Directives(verb, includeTransaction)); }

		/// <summary>
		/// Opens the reader on the path and disposes it once the helper returns; a null directives
		/// argument is rejected by the helper.
		/// </summary>
		public ValidatorResult ParseXmlFromUrl(string path, bool throwOnError, Directives directives)
		{
			ValidatorResult result = null;

			using (XmlTextReader reader = new XmlTextReader(path))
			{
				// With no resolver, external resources referenced from the document are not
				// fetched.
				reader.XmlResolver = null;
				result = this._InternalParseXmlHelper(true, true, AomSchemaDefinition, AomSchemaClassName, reader, throwOnError, directives);
			}

			return result;
		}

		/// <summary>
		/// Convenience overloads that build Directives and forward to the string-based helper.
		/// </summary>
		public ValidatorResult _InternalParseXmlHelper(bool takeLock, bool fireEvents, Definition schema, string className, string xml, bool throwOnError) { return this._InternalParseXmlHelper(takeLock, fireEvents, schema, className, xml, throwOnError, new Directives()); }
		public ValidatorResult _InternalParseXmlHelper(bool takeLock, bool fireEvents, Definition schema, string className, string xml, bool throwOnError, AomParseVerb verb) { return this._InternalParseXmlHelper(takeLock, fireEvents, schema, className, xml, throwOnError, new Directives(verb)); }
		public ValidatorResult _InternalParseXmlHelper(bool takeLock, bool fireEvents, Definition schema, string className, string xml, bool throwOnError, AomParseVerb verb, bool includeTransaction) { return this._InternalParseXmlHelper(takeLock, fireEvents, schema, className, xml, throwOnError, new Directives(verb, includeTransaction)); }

		/// <summary>
		/// Core load routine: parse, upgrade older versions, validate, fire the before event, then
		/// apply onto this object. Every failure path returns the validator's ContextResult, which
		/// is also the success result.
		/// </summary>
		public ValidatorResult _InternalParseXmlHelper(bool takeLock, bool fireEvents, Definition schema, string className, XmlTextReader xmlReader, bool throwOnError, Directives directives)
		{
			if (schema == null)
			{
				throw new ArgumentNullException("schema");
			}
			if (className == null)
			{
				throw new ArgumentNullException("className");
			}
			if (xmlReader == null)
			{
				throw new ArgumentNullException("xmlReader");
			}
			if (directives == null)
			{
				throw new ArgumentNullException("directives");
			}

			// Both start at the target schema; CurrentSchema is moved to each intermediate version
			// during the upgrade loop.
			directives.CurrentSchema = schema;
			directives.TargetSchema = schema;

			//parse file into SimpleElement, incl. exception handling
			SimpleElement element = null;
			// Its Context.ContextResult collects both error descriptions and typed errors, and is
			// what every return path in this method hands back.
			Validator validator = new Validator();

			try
			{
				element = Serializer.Read(xmlReader, schema, className, directives);
			}
			catch (NonRelatedClassTypeException ex)
			{
				// With throwOnError false, the exception becomes a typed root-element error plus
				// its text, and nothing is applied to this object.
				if (throwOnError) throw ex;
				validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
				validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorOnInvalidRootElementType("", ex.ElementType, ex.ExpectedSchemaClassType, ex.Schema));
				return validator.Context.ContextResult;
			}
			catch (VersionTooHighException ex)
			{
				if (throwOnError) throw ex;
				validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
				validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorOnVersionTooHigh("", ex.ElementType, ex.ActualVersionAsString, ex.Schema));
				return validator.Context.ContextResult;
			}
			catch (ArgumentNullException ex)
			{
				// Argument errors are rethrown whatever throwOnError says.
				throw ex;
			}
			catch (Exception ex)
			{
				// Any other parse failure becomes a generic parser error when exceptions are not
				// wanted.
				if (throwOnError) throw ex;
				validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
				validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorGeneric(Source.Parser, ex));
				return validator.Context.ContextResult;
			}


            //Now check the version of what was read in against the schema version expected.
            //If they're equal, just Apply() as normal.  If the schemas differ:
            //1) iterate from the first version in the set up to - but not including the last version
            //   in the set, upgrading objects from one schema version to another
            //2) Apply() the last version in the series and return as normal.

            Definition currentSchema = schema;
            ErrorHandler errorHandler = null;

            // Upgrading happens only when the element's version differs from the latest, a schema
            // for that version is registered, and that schema knows the element's node type;
            // otherwise the element goes straight to validation against the latest schema.
            if (element.VersionAsString.CompareTo(currentSchema.GetStaticSchema().VersionAsString) != 0 && //So we don't loop forever
                currentSchema.VersionedSchemas.ContainsKey(element.VersionAsString) && //See if there are any schema available which aren't the latest
                currentSchema.VersionedSchemas[element.VersionAsString].VersionedClasses.ContainsKey(element.NodeType)) //See if this one supports this particular element
            {
                //Ok, so this element doesn't refer to the latest schema, try and upgrade it...
                currentSchema = currentSchema.VersionedSchemas[element.VersionAsString];
                // Each pass moves the data forward by one schema. For a file at version 1 and a
                // schema at version 3, the first pass upgrades 1 to 2, the second 2 to 3, and then
                // the loop ends because the versions match.
                while (currentSchema.GetStaticSchema().VersionAsString.CompareTo(schema.GetStaticSchema().VersionAsString) != 0)
                {
                    // A fresh ErrorHandler is used for each validation pass.
                    errorHandler = new ErrorHandler();
                    directives.CurrentSchema = currentSchema;
                    if (!validator.Validate(element, currentSchema, errorHandler, className, "", directives, false))
                        return validator.Context.ContextResult;

                    //Ok, we now need to upgrade it...
                    AomObjectBase oldInstance = currentSchema.ManufactureInstance(element.NodeType);
                    // Progress counters are reset and PreConstruct is reported before switching to
                    // Construct; the same sequence comes before every ApplyElementToObject in this
                    // method.
                    directives.Current = 0;
                    directives.PrivateCounter = 0;
                    directives.StageType = StageType.PreConstruct;
                    directives.OnProgress(null, new ProgressArgs(null, directives));
                    directives.StageType = StageType.Construct;
                    // Builds a live object of the older schema so its data can be serialized.
                    currentSchema.ApplyElementToObject(element.NodeType, element, oldInstance, directives);

                    //Ok, serialise it out to the new schema & deserialize into a new instance...
                    Definition newSchema = currentSchema.VersionedSchemas[element.VersionAsString].VersionedClasses[element.NodeType].NewSchema;

                    try
                    {
                        // The old object's XML is read back against the newer schema, which
                        // carries the data across versions.
                        element = Serializer.Read(new XmlTextReader(new StringReader(oldInstance.Xml)), newSchema, className, directives);
                    }
                    catch (NonRelatedClassTypeException ex)
                    {
                        if (throwOnError) throw ex;
                        validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
                        validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorOnInvalidRootElementType("", ex.ElementType, ex.ExpectedSchemaClassType, ex.Schema));
                        return validator.Context.ContextResult;
                    }
                    catch (VersionTooHighException ex)
                    {
                        if (throwOnError) throw ex;
                        validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
                        validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorOnVersionTooHigh("", ex.ElementType, ex.ActualVersionAsString, ex.Schema));
                        return validator.Context.ContextResult;
                    }
                    catch (ArgumentNullException ex)
                    {
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        if (throwOnError) throw ex;
                        validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
                        validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorGeneric(Source.Parser, ex));
                        return validator.Context.ContextResult;
                    }

                    //Now pass it through the upgrader...
                    AomObjectBase newInstance = newSchema.ManufactureInstance(element.NodeType);

                    errorHandler = new ErrorHandler();
                    // The element must also be valid under the newer schema before the upgrader
                    // runs.
                    if (!validator.Validate(element, newSchema, errorHandler, className, "", directives, false))
                        return validator.Context.ContextResult;

                    directives.Current = 0;
                    directives.PrivateCounter = 0;
                    directives.StageType = StageType.PreConstruct;
                    directives.OnProgress(null, new ProgressArgs(null, directives));
                    directives.StageType = StageType.Construct;
                    newSchema.ApplyElementToObject(element.NodeType, element, newInstance, directives);

                    //Ok, it's schema is up-to-date, so switch to it's context & run the upgrader
                    onUpgrade theUpgrader = currentSchema.VersionedClasses[className].OnUpgrade;
                    currentSchema = newSchema;
                    directives.CurrentSchema = currentSchema;

                    try
                    {
                        // The upgrader copies or transforms data from the old instance into the
                        // new one; its exceptions follow the same throwOnError rule as parsing.
                        theUpgrader(oldInstance, newInstance);
                    }
                    catch (System.Exception ex)
                    {
                        if (throwOnError)
                        {
                            throw ex;
                        }
                        else
                        {
                            validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
                            validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorGeneric(Source.Parser, ex));
                            return validator.Context.ContextResult;
                        }
                    }

                    //Now prepare for the next loop iteration
                    try
                    {
                        // Re-reading the upgraded instance makes the next pass, or the final
                        // apply, see the upgrader's changes.
                        element = Serializer.Read(new XmlTextReader(new StringReader(newInstance.Xml)), newSchema, className, directives);
                    }
                    catch (NonRelatedClassTypeException ex)
                    {
                        if (throwOnError) throw ex;
                        validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
                        validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorOnInvalidRootElementType("", ex.ElementType, ex.ExpectedSchemaClassType, ex.Schema));
                        return validator.Context.ContextResult;
                    }
                    catch (VersionTooHighException ex)
                    {
                        if (throwOnError) throw ex;
                        validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
                        validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorOnVersionTooHigh("", ex.ElementType, ex.ActualVersionAsString, ex.Schema));
                        return validator.Context.ContextResult;
                    }
                    catch (ArgumentNullException ex)
                    {
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        if (throwOnError) throw ex;
                        validator.Context.ContextResult.ErrorDescriptionList.Add(ex.ToString());
                        validator.Context.ContextResult.Errors.Add(new AomSchemaParserErrorGeneric(Source.Parser, ex));
                        return validator.Context.ContextResult;
                    }
                }
            }

            //Just validate, no issue with this version...
            errorHandler = new ErrorHandler();
            directives.CurrentSchema = currentSchema;
            if (!validator.Validate(element, currentSchema, errorHandler, className, "", directives, false))
                return validator.Context.ContextResult;

            //Fire off the before event...
			ParseXmlArgs args = new ParseXmlArgs(this, "", fireEvents);
			if (fireEvents) { OnChanging(this, args); }

			// transfer element data to this object (autoreset)
			ValroTro.Aom.Transactions.Manager transactionManager = this.TransactionManager;
			// With IncludeTransaction the whole apply is recorded as one "Merge" transaction;
			// otherwise recording is suspended and later resumed.
			if (transactionManager != null)
			{
				if (directives.IncludeTransaction) { transactionManager.BeginTransaction("Merge"); }
				else { transactionManager.Suspend(); }
			}
			// Destroy clears all existing values, raising reset events, so the XML replaces the
			// state; other verbs apply over what is already there.
			if (directives.Verb == AomParseVerb.Destroy)
			{
				this.Reset();
			}
			directives.Current = 0;
			directives.PrivateCounter = 0;
			directives.StageType = StageType.PreConstruct;
			directives.OnProgress(null, new ProgressArgs(null, directives));
			directives.StageType = StageType.Construct;
			// The schema may return a different instance than this one, for example when the XML
			// names a derived type.
			AomObjectBase instance = currentSchema.ApplyElementToObject(className, element, this, directives);
			// A different type cannot replace this object in place, so it is set on the owner's
			// property named after the last segment of this object's query path.
			if (instance.GetType() != this.GetType())
			{
                // A root object, or one whose owner is the transaction manager, has no property to
                // receive the replacement.
                if (this.Owner == null || this.Owner is ValroTro.Aom.Transactions.Manager)
                {
                    throw new NotSupportedException("Unable to convert from base to dervied type at this point");
                }
				Dictionary<string, PropertyInfo> setters = Definition.LookupPropertySetters(this.Owner.GetType());
				// A path such as "a.b.c" gives the property name "c".
				string propertyName = this.GetPropertyName(this.QueryPath());
				Definition.InvokePropertySetter(setters, this.Owner, propertyName, instance);
			}
			// PostConstruct is reported after the data has been applied and any replacement is
			// done.
			directives.StageType = StageType.PostConstruct;
			directives.OnProgress(null, new ProgressArgs(null, directives));
			if (transactionManager != null)
			{
				if (directives.IncludeTransaction) { transactionManager.Commit(); }
				else { transactionManager.Resume(true); }
			}

			// On success this is the result that the last validation filled.
			return validator.Context.ContextResult;
		}

		/// <summary>
		/// Returns the text after the last dot; a path with no dot, including an empty one, is
		/// returned unchanged.
		/// </summary>
		private string GetPropertyName(string path)
		{
			string value = path;
			if (value.Contains("."))
			{
				int index = value.LastIndexOf('.');
				value = value.Substring(index + 1);
			}
			return value;
		}

		/// <summary>
		/// String entry point: rejects null XML, wraps it in a reader with external resource
		/// resolution disabled, and forwards to the reader-based helper.
		/// </summary>
		public ValidatorResult _InternalParseXmlHelper(bool takeLock, bool fireEvents, Definition schema, string className, string xml, bool throwOnError, Directives directives)
		{
			if (xml == null)
			{
				throw new ArgumentNullException("xml");
			}
			if (directives == null)
			{
				throw new ArgumentNullException("directives");
			}

            System.Xml.XmlTextReader xmlReader = new XmlTextReader(new StringReader(xml));
            xmlReader.XmlResolver = null;

            return _InternalParseXmlHelper(takeLock,fireEvents,schema,className,xmlReader,throwOnError,directives);
        }

        /// <summary>
        /// Serializer.Write does the writing into the StringBuilder; id and writeNullValues are
        /// passed through unchanged.
        /// </summary>
        public string GetXml(string id, bool writeNullValues)
		{
			StringBuilder sb = new StringBuilder();
				Serializer.Write(new XmlTextWriter(new StringWriter(sb)), this, id, writeNullValues, true);
			return sb.ToString();
		}
		#endregion


        /// <summary>
        /// Any object already held under theName is first detached: handlers removed, owner
        /// cleared, transaction manager dropped and both maps updated. Then theObject is linked.
        /// theObject must not already have an owner, or SetOwner throws
        /// AomObjectAlreadyOwnedException.
        /// </summary>
        protected virtual void SubscribeToChildObject(string theName, AomObjectBase theObject)
        {
            AomObjectBase existingObject;
            if (this.m_nameObjectMap.TryGetValue(theName, out existingObject))
            {
                existingObject.Changing -= this.OnGenericBeforeEvent;
                existingObject.InternalValidating -= this.OnInternalValidatingEvent;

                existingObject.SetOwner(null);
                existingObject.PropagateTransactionManager(null);
                this.m_nameObjectMap.Remove(theName);
                this.m_objectNameMap.Remove(existingObject);
            }

            this.m_nameObjectMap[theName] = theObject;
            this.m_objectNameMap[theObject] = theName;

            theObject.Changing += this.OnGenericBeforeEvent;
            theObject.InternalValidating += this.OnInternalValidatingEvent;

            theObject.SetOwner(this);
            // The child and its subtree take on this object's transaction manager.
            theObject.PropagateTransactionManager(this.m_transactionManager);
        }

        /// <summary>
        /// Detaches every child named in the maps, then empties both maps; m_objects itself is left
        /// to the caller.
        /// </summary>
        protected virtual void UnsubscribeFromAllChildObjects()
        {
            foreach (KeyValuePair<AomObjectBase, string> namepair in this.m_objectNameMap)
            {
                namepair.Key.Changing -= this.OnGenericBeforeEvent;
                namepair.Key.InternalValidating -= this.OnInternalValidatingEvent;

                namepair.Key.SetOwner(null);
                namepair.Key.PropagateTransactionManager(null);
            }

            this.m_nameObjectMap.Clear();
            this.m_objectNameMap.Clear();
        }

        /// <summary>
        /// A name that is not registered is ignored.
        /// </summary>
        protected virtual void UnsubscribeFromChildObject(string theObjectName)
        {
            AomObjectBase existingObject;
            if (!this.m_nameObjectMap.TryGetValue(theObjectName, out existingObject))
                return;

            existingObject.Changing -= this.OnGenericBeforeEvent;
            existingObject.InternalValidating -= this.OnInternalValidatingEvent;

            existingObject.SetOwner(null);
            existingObject.PropagateTransactionManager(null);
            this.m_nameObjectMap.Remove(theObjectName);
            this.m_objectNameMap.Remove(existingObject);
        }

        /// <summary>
        /// Empty hook that derived classes override to react to a child's Changing event.
        /// </summary>
        protected virtual void OnGenericBeforeEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
        }

        /// <summary>
        /// Empty hook that derived classes override to handle a child's InternalValidating event,
        /// including path queries.
        /// </summary>
        protected virtual void OnInternalValidatingEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
        }

		/// <summary>
		/// Each handler is invoked separately, so a handler's exception stops the remaining
		/// handlers and reaches the caller directly.
		/// </summary>
		protected void DispatchEvents(onChangeDelegate theDelegate, object theSender, AomEventArgsBase eventArgs)
		{
			// An object with neither owner nor transaction manager is the top of the chain, so a
			// path query being forwarded upward takes its final path from the event here.
			if (this.TransactionManager == null && this.Owner == null)
			{
				QueryPathArgs qpargs = eventArgs as QueryPathArgs;
				if (qpargs != null)
				{
					qpargs.CurrentPath = eventArgs.Path;
				}
			}


			if (theDelegate == null)
				return;

			// Copying the invocation list lets each handler get the same arguments and a restored
			// path.
			Delegate [] handlerList = theDelegate.GetInvocationList();

            foreach (Delegate d in handlerList)
            {
                object[] pdArgs = new object[2];
			
                string beginningPath = eventArgs.Path;
                pdArgs[0] = theSender;
                pdArgs[1] = eventArgs;

                try
                {
                    // DynamicInvoke wraps handler exceptions, and the catch below unwraps them so
                    // callers see the handler's own exception type.
                    d.DynamicInvoke(pdArgs);
                }
                catch (Exception ex)
                {
                    // Unwrap the exception raised by the handler and rethrow it
                    if (ex.InnerException != null)
                        throw ex.InnerException;
                    else
                        throw ex;
                }
                // Restores the path after each handler, so a handler that appends to it does not
                // affect the next handler.
                eventArgs.Path = beginningPath;
            }
        }

		#region Union
		/// <summary>
		/// Appends every descendant in pre-order, each child before its own children, but not this
		/// object; the list is not cleared and duplicates are not checked.
		/// </summary>
		public virtual void UnionObjects(List<AomObjectBase> objects)
		{
			foreach (KeyValuePair<string, object> entry in m_objects)
			{
				AomObjectBase obj = entry.Value as AomObjectBase;
				objects.Add(obj);
				obj.UnionObjects(objects);
			}
		}
		#endregion

		#region Transaction and QueryPath
		[Category("Aom Transaction Manager")]
		public virtual bool Pinned
		{
            // Without a transaction manager nothing can be pinned, so the result is false.
            get
            {
                if (this.TransactionManager == null)
                    return false;
                return TransactionManager.IsPinned(this);
            }
        }
		
		/// <summary>
		/// Builds the dotted path from the root to this object; a root yields an empty string.
		/// </summary>
		public string QueryPath()
		{
			StringBuilder sb = new StringBuilder();
			this.QueryPathRecurse(sb);

			return sb.ToString();
		}

		/// <summary>
		/// Recurses to the owner first, so segments are written root-first. Example: root R holds A
		/// as "a" and A holds B as "b"; for B, R adds nothing, A adds "a", and B adds ".b", giving
		/// "a.b".
		/// </summary>
		protected virtual void QueryPathRecurse(StringBuilder sb)
		{
			if (this.m_owner == null)
				return;
		
			this.m_owner.QueryPathRecurse(sb);
			if (this.m_cachedName != null)
			{
				sb.Append(this.m_cachedName);
				return;
			}
			
			// TryGetValue writes straight into the cache; on a miss it leaves the cache null, so
			// this lookup is tried again on every query.
			if (this.m_owner.m_objectNameMap.TryGetValue(this, out this.m_cachedName))
			{
				// The dot is stored in the cached name, so it is added only when an earlier
				// segment exists.
				if (sb.Length != 0) 
					this.m_cachedName = "." + this.m_cachedName;
				sb.Append(this.m_cachedName);
				return;
			}
			
			if (sb.Length != 0)
				sb.Append(".");
			// Objects that are not in the owner's name map, such as items held another way, get
			// their segment from the owner; this form is never cached.
			this.m_owner.DetermineName(this, sb);
		}

		/// <summary>
		/// Derived owners append the path segment for an owned object that is not registered in
		/// m_objectNameMap.
		/// </summary>
		protected abstract void DetermineName(AomObjectBase owned, StringBuilder sb);
		#endregion

		#region Query Path of Semi-unserialised element
		internal abstract AomObjectBase NullifyObject(AomObjectBase theObject);
		
		/// <summary>
		/// Raises InternalValidating with fresh QueryPathArgs and returns whatever CurrentPath the
		/// handlers up the tree, or DispatchEvents at the root, leave on it.
		/// </summary>
		protected internal string QueryPath(out QueryPathArgs queryPathArgs)
		{
			queryPathArgs = new QueryPathArgs(this, "", true);
			OnChanged(this, queryPathArgs);
			return queryPathArgs.CurrentPath;
		}
		/// <summary>
		/// Derived types compute the path of a child or related object from the sender and a
		/// suffix.
		/// </summary>
		protected abstract void DetermineObjectContext(AomObjectBase sender, string suffix, out string newPath);
		#endregion

		#region Reset
		public void Reset()
		{
			_InternalReset(true);
		}

		protected void _InternalReset(bool fireEvents)
		{
			_InternalResetImpl(fireEvents);
		}

		/// <summary>
		/// Order: before event, clear attributes and enums, detach and clear children, then reuse
		/// the same args typed as OnAfterReset for the after event through OnChanged.
		/// </summary>
		protected void _InternalResetImpl(bool fireEvents)
		{
			ResetArgs args = new ResetArgs(this, "", fireEvents);
			if (fireEvents) { OnChanging(this, args); }

			this.ResetPrimitiveTypes();
			this.ResetObjects();
			
			if (fireEvents)
			{
				args.Type = ValroTro.Aom.Events.Action.OnAfterReset;
				OnChanged(this, args);
			}
		}

		/// <summary>
		/// Clears only the stored values; schema defaults are not re-applied here.
		/// </summary>
		protected virtual void ResetPrimitiveTypes()
		{
			this.m_attributes.Clear();
			this.m_enums.Clear();
		}

		/// <summary>
		/// Children are detached before m_objects is cleared, so they lose their owner and
		/// transaction manager instead of keeping stale links.
		/// </summary>
		protected virtual void ResetObjects()
		{
            UnsubscribeFromAllChildObjects();
			this.m_objects.Clear();
		}
		/// <summary>
		/// For every schema attribute of this class whose default is "*", a guid, time or datetime
		/// attribute gets a freshly produced value; any other type or default is left unchanged.
		/// </summary>
		protected virtual void GiveAttributesDefaultValue()
		{
            foreach (KeyValuePair<string, AomAttribute> keyvaluepair in this.AomSchemaDefinition.GetStaticSchema().Classes[AomSchemaClassName].AllAttributes)
			{
				if (keyvaluepair.Value.Type == "guid" && keyvaluepair.Value.Default == "*")
				{
					//Set it to the default value...
					string newGuid;
                    GUID.CreateGUIDStringFromString("*", out newGuid);
					this.m_attributes[keyvaluepair.Key] = newGuid;
				}
				else if (keyvaluepair.Value.Type == "time" && keyvaluepair.Value.Default == "*")
				{
					//Set it to the default value...
					DateTime time = AomDateTime.ReadTime("*");
					this.m_attributes[keyvaluepair.Key] = time;
				}
				else if (keyvaluepair.Value.Type == "datetime" && keyvaluepair.Value.Default == "*")
				{
					//Set it to the default value...
					DateTime time = AomDateTime.ReadDateTime("*");
					this.m_attributes[keyvaluepair.Key] = time;
				}
			}
		}
		#endregion

		#region Ownership
		[Category("Aom Transaction Manager")]
        public bool IsOwned
        {
            // True whenever any owner is set.
            get { return (this.Owner != null); }
        }

		[Category("Aom Transaction Manager")]
		public AomObjectBase Owner
		{
			get { return m_owner; }
		}

		/// <summary>
		/// Clearing (null) is always allowed, but assigning any owner while one is set throws, even
		/// when it is the same owner again.
		/// </summary>
		protected internal void SetOwner(AomObjectBase value)
		{
			if (this.m_owner != null && value != null)
				throw new AomObjectAlreadyOwnedException();

			this.m_owner = value;
		}

		#endregion

		#region Allenums and Attributes - settersgetters
		/// <summary>
		/// An absent name is a no-op.
		/// </summary>
		public void ClearAttribute(string name)
		{
			if (this.m_attributes.ContainsKey(name))
				this.m_attributes.Remove(name);
		}
		
		public void ClearEnum(string name)
		{
			if (this.m_enums.ContainsKey(name))
				this.m_enums.Remove(name);
		}
		
		/// <summary>
		/// Always the inverse of IsAttributeNull for the same name.
		/// </summary>
		public bool IsAttributeSet(string name)
		{
			return this.m_attributes.ContainsKey(name);
		}
		
		public bool IsEnumSet(string name)
		{
			return this.m_enums.ContainsKey(name);
		}
		
        public bool IsAttributeNull(string name)
        {
            // if the attribute doesnt exist in the dictionary, its null, otherwise its not.
            if (this.m_attributes.ContainsKey(name))
                return false;

            return true;
        }
		
		public bool IsEnumNull(string name)
		{
			if (this.m_enums.ContainsKey(name))
				return false;
			return true;
		}

		/// <summary>
		/// An absent child is null. A child whose class name differs from the type declared in the
		/// schema counts as not null even if it is empty; otherwise the child's own IsNull decides.
		/// </summary>
		public bool IsObjectNull(string name)
		{
            // if the attribute doesnt exist in the dictionary, its null, otherwise depends on if it itself is null.
            if (this.m_objects.ContainsKey(name))
            {
                AomObjectBase obj = this.m_objects[name] as AomObjectBase;
                if (this.AomSchemaDefinition.GetStaticSchema().Classes[AomSchemaClassName].AllObjects[name].FullyQualifiedTypeName !=  obj.AomSchemaClassName)
                    return false;
                return obj.IsNull();
            }

            return true;
        }

		/// <summary>
		/// Returns null, not an empty list, when no transaction manager is attached.
		/// </summary>
		public IList DetermineReferencingObjects()
		{
			if (this.TransactionManager == null)
				return null;

			return TransactionManager.ReferencingObjects(this);
		}

		/// <summary>
		/// Returns null when no transaction manager is attached, as DetermineReferencingObjects
		/// does.
		/// </summary>
		public IList DetermineReferencedObjects()
		{
			if (this.TransactionManager == null)
				return null;

			return TransactionManager.ReferencedObjects(this);
		}
        
        /// <summary>
        /// Recursive: with no values at all it is null; any attribute or enum makes it non-null;
        /// otherwise every child must be of its declared schema type and null itself.
        /// </summary>
        public virtual bool IsNull()
        {
            if (m_attributes.Count == 0 && m_enums.Count == 0 && m_objects.Count == 0)
                return true;
            else if (m_attributes.Count > 0 || m_enums.Count > 0)
                return false;
            else
            {
                foreach (KeyValuePair<string, object> entry in this.m_objects)
                {
                    AomObjectBase theObject = entry.Value as AomObjectBase;
                    if (this.AomSchemaDefinition.GetStaticSchema().Classes[AomSchemaClassName].AllObjects[entry.Key].FullyQualifiedTypeName != theObject.AomSchemaClassName)
                        return false;

                    if (!theObject.IsNull())
                        return false;
                }

                return true;
            }
        }
		#endregion

		#region Primitive Type Settersgetters
        //The value argument is typed as object so that it can be passed on unchanged
        //to the property setters looked up by reflection
		protected internal void SetAttributeQuickly(string attributeName, object attributeValue)
		{
            if (this.TransactionManager != null && this.TransactionManager.IsInTransaction && !this.TransactionManager.IsInRollback && !this.TransactionManager.IsInRedo)
			{
				Dictionary<string, PropertyInfo> pi = Definition.LookupPropertySetters(this.GetType());
				Definition.InvokePropertySetter(pi, this, attributeName, attributeValue);
			}


			if (attributeValue == null)
			{
				if (this.m_attributes.ContainsKey(attributeName))                
					this.m_attributes.Remove(attributeName);
			}
			else
			{
				this.m_attributes[attributeName] = attributeValue; 
			}
		}

        //The value argument is typed as object so that it can be passed on unchanged
        //to the property setters looked up by reflection
        protected internal void SetEnumQuickly(string enumName, object enumValue)
        {
			// Try to convert the (string) value to the enum for the type of the property. This is necessary to cope with enums having been
			// introduced as things get exported from the console and fed back into override/overrideinfo objects
			object value = enumValue;
            if (enumValue != null)
            {
				// Requires a public property named enumName on the runtime type.
				PropertyInfo propInfo = GetType().GetProperty(enumName);
				if ((propInfo.PropertyType != null) && (propInfo.PropertyType.BaseType != null) && (propInfo.PropertyType.BaseType.FullName == "System.Enum"))
				{
					// This is the C# enum we'll use to parse the name (string)
					try
					{
						// We walk the class hierarchy to find an assembly in which we can see the fully qualified class name of the type of this property.
						Type enumType = null;
						Type thisType = this.GetType();
						// Searches the assembly of this type, then of each base type while it is
						// still an AomObjectBase subclass, for the enum type by full name.
						do
						{
							enumType = Assembly.GetAssembly(thisType).GetType(propInfo.PropertyType.FullName);
							if (enumType == null)
							{
								thisType = thisType.BaseType;
							}
						}
						while ((enumType == null) && (thisType.IsSubclassOf(typeof(AomObjectBase))));
						// A failed lookup or parse is swallowed, and the value is stored as it was
						// given.
						value = Enum.Parse(enumType, enumValue.ToString());
					}
					catch (Exception)
					{
						// Let the enumValue pass thru' unaltered if it doesnt parse properly (aom validation will pick up errors)
					}
				}
            }

			// Same transaction rule as SetAttributeQuickly, applied to the converted value.
			if (this.TransactionManager != null && this.TransactionManager.IsInTransaction && !this.TransactionManager.IsInRollback && !this.TransactionManager.IsInRedo)
			{
				Dictionary<string, PropertyInfo> pi = Definition.LookupPropertySetters(this.GetType());
				Definition.InvokePropertySetter(pi, this, enumName, value);
			}

            // Stores the converted value; null removes the key.
            if (enumValue != null)
                this.m_enums[enumName] = value;
            else if (this.m_enums.ContainsKey(enumName))
                this.m_enums.Remove(enumName);
        }
		#endregion

		#region Reflection
        /// <summary>
        /// Reads a public property by name through reflection; a value that is not an AomObjectBase
        /// gives null.
        /// </summary>
        public AomObjectBase QueryObject(string objectName)
		{
			return this.GetType().InvokeMember(objectName,
				BindingFlags.GetProperty | BindingFlags.ExactBinding,
				null, this, null) as AomObjectBase;
		}

		/// <summary>
		/// Base value is null; derived types override it, and ParseXml throws ArgumentNullException
		/// for className while it is null.
		/// </summary>
		public virtual string AomSchemaClassName
        {
            get { return null; }
        }

		/// <summary>
		/// Base value is null; ParseXml throws ArgumentNullException for schema until a derived
		/// type overrides it.
		/// </summary>
		public virtual Definition AomSchemaDefinition
		{
			get { return null; }
		}

		/// <summary>
		/// Reflection getter by name, returning the property value boxed as object.
		/// </summary>
		public object QueryAttribute(string attributeName)
		{
			return this.GetType().InvokeMember(attributeName,
				BindingFlags.GetProperty | BindingFlags.ExactBinding,
				null, this, null/*args*/);
		}

		/// <summary>
		/// Reads the enum property by name in the same way as QueryAttribute.
		/// </summary>
		public object QueryEnum(string enumName)
		{
			return this.GetType().InvokeMember(enumName,
				BindingFlags.GetProperty | BindingFlags.ExactBinding,
				null, this, null/*args*/);
		}

		#endregion

		#region Clone
		/// <summary>
		/// Copies through an XML round trip using this object's schema and class name, so only
		/// values that Xml serializes are carried over.
		/// </summary>
		public AomObjectBase Clone()
		{
			return this.AomSchemaDefinition.InstantiateObject(this.AomSchemaClassName, this.Xml, true);
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
		#endregion

		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged only when there are subscribers.
		/// </summary>
		public void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		#region ITransactionManager
		[Category("Aom Transaction Manager")]
		public ValroTro.Aom.Transactions.Manager TransactionManager
		{
			get { return this.m_transactionManager; }
		}

		/// <summary>
		/// Registration and unregistration happen inside PropagateTransactionManager, which also
		/// sets the field.
		/// </summary>
		internal void SetTransactionManager(ValroTro.Aom.Transactions.Manager value)
		{
			this.PropagateTransactionManager(value);
			this.m_transactionManager = value;
		}

		/// <summary>
		/// Unregisters from the old manager and registers with the new one only when the manager
		/// changes, but always recurses into every child in m_objects so the whole subtree ends up
		/// with the same manager.
		/// </summary>
		internal virtual void PropagateTransactionManager(ValroTro.Aom.Transactions.Manager theManager)
		{
			if (this.m_transactionManager != theManager)
			{
				if (this.m_transactionManager != null)
				{
					this.m_transactionManager.Unregister(this);
				}

				this.m_transactionManager = theManager;

				if (this.m_transactionManager != null)
				{
					this.m_transactionManager.Register(this);
				}
			}

			foreach (KeyValuePair<string, object> entry in this.m_objects)
			{
				AomObjectBase obj = entry.Value as AomObjectBase;

				obj.PropagateTransactionManager(theManager);
			}
		}
		#endregion
	}
}
