namespace ValroTro.Aom.MacroGeneration
{
    using System;
    using System.Xml;
    using System.Xml.XPath;
    using System.Reflection;
    using System.IO;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using ValroTro.Aom.Events;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.MacroGeneration.Languages;
    using ValroTro.Aom.Xml;



    /// <summary>
    /// Turns recorded events into an XML audit trail. Code fragments come from an embedded
    /// resource, and every placeholder value is XML-encoded before substitution.
    /// </summary>
    public class AuditTrail : CodeGeneratorBase
    {
        private bool m_includeStrings;

        public AuditTrail() : base()
        {
            Assembly codeGeneratorAssembly = Assembly.GetAssembly(typeof(CSharp));
            string[] names = codeGeneratorAssembly.GetManifestResourceNames();
            // The resource name must match the embedded name exactly. If it is missing, the stream
            // is null and the StreamReader constructor throws.
            StreamReader registryReader = new StreamReader(codeGeneratorAssembly.GetManifestResourceStream("ValroTro.Aom.MacroGeneration.Languages.AuditTrail.xml"));

            // Prepare the XML serializer
            XmlSerializer sxml = new System.Xml.Serialization.XmlSerializer(typeof(ValroTro.Aom.MacroGeneration.Languages.macrocodefragments));

            // Load the code fragments from the embedded resource.
            Fragments = (sxml.Deserialize(registryReader) as ValroTro.Aom.MacroGeneration.Languages.macrocodefragments);
        }

        public bool IncludeStrings
        {
            get { return m_includeStrings; }
            set { m_includeStrings = value; }
        }

        /// <summary>
        /// A null or empty context gives the bare path; otherwise the context is joined to the path
        /// with a dot, for example "ctx" and "a.b" give "ctx.a.b".
        /// </summary>
        public override string GetObjectPath(string macroContext, string aomPath)
        {
            if (macroContext == null || macroContext.Length == 0)
            {
                return aomPath;
            }

            return macroContext + "." + aomPath;
        }

        public override string GetFullyQualifiedEnumValue(System.Enum theEnum, string enumValue)
        {
            // Dots in the enum type's full name become underscores, for example enum type A.B with
            // value X gives "A_B_X".
            return theEnum.GetType().FullName.Replace(".","_") + "_" + enumValue;
        }

        /// <summary>
        /// String values appear in the trail only when IncludeStrings is true; otherwise the empty
        /// string is written.
        /// </summary>
        public override string GetSafeStringLiteral(string s)
        {
            if (m_includeStrings)
            {
                return GetStringLiteral(s);
            }
            else
            {
                return string.Empty;
            }
        }
        protected override string GetStringLiteral(string s)
        {
            // NOTE code around the fact that values may be nulled at the transaction level
            if (s == null)
            {
                return "";
            }

            return s;
        }

        public override string GetDateTimeAsStringLiteral(DateTime dt)
        {
            return AomDateTime.WriteDateTime(dt);
        }

        public override string GetTimeAsStringLiteral(DateTime dt)
        {
            return AomDateTime.WriteTime(dt);
        }

        public override string GetDateTimePropertyName(string propertyName)
        {
            return propertyName;
        }

        public override string GetBooleanValue(bool value)
        {
            return (value ? "true" : "false");
        }

        /// <summary>
        /// The audit trail writes nothing for application setup.
        /// </summary>
        public override string GetApplicationInitialization(Object app)
        {
            return string.Empty;
        }

        protected override string GetValueAsKeyValueString(object value)
        {
            // NOTE code around the fact that values may be nulled at the transaction level
            if (value == null)
            {
                return "";
            }

            return value.ToString();
        }

        protected override string GetVariableName(string name)
        {
            return name;
        }

        /// <summary>
        /// Writes the XML for a collection insert. Each new item is created, or the existing
        /// collection cleared, then its event code and an add are emitted, and the insert fragment
        /// follows. The result goes back in placeholders["code"] and placeholders["comment"].
        /// </summary>
        protected override bool HandleOnAfterInsertCollection(Dictionary<string, string> placeholders, string macroContext, AomEventArgsBase eventArgs)
        {
            InsertCollectionArgs args = (InsertCollectionArgs)eventArgs;

            // The real path is the path of the collection + the index, which is an int and not a string
            placeholders["path"] = DetermineRealPath(GetObjectPath(macroContext, eventArgs.FullOriginalPath));
            placeholders["pathnocontext"] = DetermineRealPath(GetObjectPath(null, eventArgs.FullOriginalPath));

            // If there is no variable name for the new object manufacture object first
            Object theObject = args.NewItems;

            String ObjectCode = "";
            String objectVariableName = "";

            string macroContextOfObject = Publisher.GetMacroContextAsString(theObject);

            String AdditionalCode = "";

            // If we dont have a macro context for this object we need to do a manufacture instance anyway
            // we do this because the id wont be the same between when this defn was recorded and when it is played back
            if (!MacroContexts.ContainsKey(theObject))
            {
                Dictionary<string, string> objectplaceholders = new Dictionary<string, string>();
                // A class name with no dot gives an empty type namespace and the whole name as the
                // type name.
                string[] classNameComponents = eventArgs.Source.AomSchemaClassName.Split('.');

                objectplaceholders["variablename"] = macroContextOfObject;
                objectplaceholders["typenamespace"] = String.Join(".", classNameComponents, 0, classNameComponents.Length - 1);  // All but the last
                objectplaceholders["typename"] = classNameComponents[classNameComponents.Length - 1]; // Just the class name

                ObjectCode = SubstituteStrings(objectplaceholders, Fragments.aom.manufactureinstance);

                AdditionalCode = ObjectCode;
            }
            else
            {
                Dictionary<string, string> objectplaceholders = new Dictionary<string, string>();


                objectplaceholders["path"] = macroContextOfObject;
                objectplaceholders["pathnocontext"] = macroContextOfObject;

                AdditionalCode = SubstituteStrings(objectplaceholders, Fragments.aom.collectionclear);
            }

            // Registered before the loop so the items below can refer to the collection's variable
            // name.
            MacroContexts[theObject] = macroContextOfObject;


            Publisher.GetMacroContextAsString(args.NewItems);
            // Items keep their order, and each item's code is appended after the code for earlier
            // items.
            for (int i = 0; i < args.NewItems.Count; i++)
            {
                theObject = args.NewItems[i];
                ObjectCode = "";
                objectVariableName = Publisher.GetMacroContextAsString(theObject as AomObjectBase);

                // If we dont have a macro context for this object we need to do a manufacture instance anyway
                if (!MacroContexts.ContainsKey((theObject as AomObjectBase)))
                {
                    Dictionary<string, string> objectplaceholders = new Dictionary<string, string>();
                    string[] classNameComponents = (theObject as AomObjectBase).AomSchemaClassName.Split('.');

                    objectplaceholders["variablename"] = objectVariableName;
                    objectplaceholders["typenamespace"] = String.Join(".", classNameComponents, 0, classNameComponents.Length - 1);  // All but the last
                    objectplaceholders["typename"] = classNameComponents[classNameComponents.Length - 1]; // Just the class name

                    ObjectCode = SubstituteStrings(objectplaceholders, Fragments.aom.manufactureinstance);
                }

                MacroContexts[theObject] = objectVariableName;
                
                string eventCode = BuildEventArgsForObject(theObject as AomObjectBase);

                AdditionalCode = AdditionalCode + ObjectCode + eventCode;

                Dictionary<string, string> additionalplaceholders = new Dictionary<string, string>();

                additionalplaceholders["variablename"] = objectVariableName;
                additionalplaceholders["path"] = DetermineRealPath(macroContextOfObject);
                additionalplaceholders["pathnocontext"] = additionalplaceholders["path"];

                AdditionalCode += SubstituteStrings(additionalplaceholders, Fragments.aom.arrayadd);
            }

            placeholders["index"] = args.Index.ToString();
            placeholders["variablename"] = macroContextOfObject;

            string code = SubstituteStrings(placeholders, Fragments.aom.arrayinsertcollection);
            string comment = SubstituteStrings(placeholders, Fragments.aom.arrayinsertcollectioncomment);

            // Setup code always comes before the insert fragment, so playback creates the objects
            // before it uses them.
            if (AdditionalCode.Length > 0)
            {
                code = AdditionalCode + code;
            }

            placeholders["code"] = code;
            placeholders["comment"] = comment;

            return true;
        }
        
        /// <summary>
        /// Same steps as HandleOnAfterInsertCollection, but the indices string is used in place of
        /// a single index.
        /// </summary>
        protected override bool HandleOnAfterInsertMultiple(Dictionary<string, string> placeholders, string macroContext, AomEventArgsBase eventArgs)
        {
            InsertMultipleArgs args = (InsertMultipleArgs)eventArgs;

            // The real path is the path of the collection + the index array, which is an string
            placeholders["path"] = DetermineRealPath(GetObjectPath(macroContext, eventArgs.FullOriginalPath));
            placeholders["pathnocontext"] = DetermineRealPath(GetObjectPath(null, eventArgs.FullOriginalPath));

            // If there is no variable name for the new object manufacture object first
            Object theObject = args.NewItems;

            String ObjectCode = "";
            String objectVariableName = "";

            string macroContextOfObject = Publisher.GetMacroContextAsString(theObject);

            String AdditionalCode = "";

            // If we dont have a macro context for this object we need to do a manufacture instance anyway
            // we do this because the id wont be the same between when this defn was recorded and when it is played back
            if (!MacroContexts.ContainsKey(theObject))
            {
                Dictionary<string, string> objectplaceholders = new Dictionary<string, string>();
                string[] classNameComponents = eventArgs.Source.AomSchemaClassName.Split('.');

                objectplaceholders["variablename"] = macroContextOfObject;
                objectplaceholders["typenamespace"] = String.Join(".", classNameComponents, 0, classNameComponents.Length - 1);  // All but the last
                objectplaceholders["typename"] = classNameComponents[classNameComponents.Length - 1]; // Just the class name

                ObjectCode = SubstituteStrings(objectplaceholders, Fragments.aom.manufactureinstance);

                AdditionalCode = ObjectCode;
            }
            else
            {
                Dictionary<string, string> objectplaceholders = new Dictionary<string, string>();

                objectplaceholders["path"] = macroContextOfObject;
                objectplaceholders["pathnocontext"] = macroContextOfObject;

                AdditionalCode = SubstituteStrings(objectplaceholders, Fragments.aom.collectionclear);
            }

            MacroContexts[theObject] = macroContextOfObject;


            Publisher.GetMacroContextAsString(args.NewItems);
            for (int i = 0; i < args.NewItems.Count; i++)
            {
                theObject = args.NewItems[i];
                ObjectCode = "";
                objectVariableName = Publisher.GetMacroContextAsString(theObject as AomObjectBase);

                // If we dont have a macro context for this object we need to do a manufacture instance anyway
                if (!MacroContexts.ContainsKey((theObject as AomObjectBase)))
                {
                    Dictionary<string, string> objectplaceholders = new Dictionary<string, string>();
                    string[] classNameComponents = (theObject as AomObjectBase).AomSchemaClassName.Split('.');

                    objectplaceholders["variablename"] = objectVariableName;
                    objectplaceholders["typenamespace"] = String.Join(".", classNameComponents, 0, classNameComponents.Length - 1);  // All but the last
                    objectplaceholders["typename"] = classNameComponents[classNameComponents.Length - 1]; // Just the class name

                    ObjectCode = SubstituteStrings(objectplaceholders, Fragments.aom.manufactureinstance);
                }

                MacroContexts[theObject] = objectVariableName;

                string eventCode = BuildEventArgsForObject(theObject as AomObjectBase);

                AdditionalCode = AdditionalCode + ObjectCode + eventCode;

                Dictionary<string, string> additionalplaceholders = new Dictionary<string, string>();

                additionalplaceholders["variablename"] = objectVariableName;
                additionalplaceholders["path"] = DetermineRealPath(macroContextOfObject);
                additionalplaceholders["pathnocontext"] = additionalplaceholders["path"];

                AdditionalCode += SubstituteStrings(additionalplaceholders, Fragments.aom.arrayadd);
            }

            // Indices is written in full through GetStringLiteral, whatever IncludeStrings is set
            // to; null gives the empty string.
            placeholders["indices"] = this.GetStringLiteral(args.Indices);
            placeholders["variablename"] = macroContextOfObject;

            string code = SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiple);
            string comment = SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiplecomment);

            if (AdditionalCode.Length > 0)
            {
                code = AdditionalCode + code;
            }

            placeholders["code"] = code;
            placeholders["comment"] = comment;

            return true;
        }

        /// <summary>
        /// Wraps the text as an XML comment; null gives the empty string. The text is not escaped,
        /// so "--" inside it would break the XML.
        /// </summary>
        public override string GetStringAsComment(string comment)
        {
            if (comment == null)
            {
                return "";
            }

            comment = "<!--" + comment + "-->";

            return comment;
        }

        /// <summary>
        /// Returns an encoded copy, so the caller's dictionary is not changed.
        /// </summary>
        protected override Dictionary<string, string> PreprocessPlaceholders(Dictionary<string, string> placeholders)
        {
            Dictionary<string, string> encodedPlaceholders = new Dictionary<string, string>();

            // Encode all the substitution values before inserting into the Xml
            foreach (KeyValuePair<string, string> kvp in placeholders)
            {
                encodedPlaceholders[kvp.Key] = Helpers.EncodeXMLCompatibleString(kvp.Value);
            }

            if (!encodedPlaceholders.ContainsKey("time"))
            {
                DateTime theTime = DateTime.Now;

                // Adds a local timestamp with milliseconds, for example "2000-01-02T03:04:05.067".
                // A "time" value the caller supplied is kept as it is.
                encodedPlaceholders["time"] = theTime.ToString("s") + "." + theTime.Millisecond.ToString("D3");
            }

            return encodedPlaceholders;
        }
    }
}
