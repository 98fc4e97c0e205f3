namespace ParseLibrary
{
    using Json;
    using System.Collections.Generic;
    using System.Data.Entity.Design.PluralizationServices;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Jsonizer is a sample CompositeInstance to JSON converter. To use it, create
    /// and set any of the properties you wish, and then call Jsonize() on the root
    /// CompositeInstance you get back from a successful parse.
    /// See the documentation for the properties below for more details.
    /// 
    /// Basically, Jsonizer will look at a CompositeInstance, and for every field it
    /// has, it will create a property with that field name unless the type is
    /// composite.
    /// 
    /// </summary>
    public class Jsonizer
    {
        // This is used for pluralization of JSON arrays when taking property names
        // from an attribute of the grove field
        PluralizationService pluralizer;

        public delegate string ConvertNameDelegate(string originalName, string attemptedConversion, Instance instance);
        public event ConvertNameDelegate ConvertName;

        /// <summary>
        /// Handlers may replace the value; setting verbatim wraps the result's ToString() so it is
        /// written unquoted.
        /// </summary>
        public delegate object ConvertValueDelegate(string originalName, object attemptedConversion, Instance instance, out bool verbatim);
        public event ConvertValueDelegate ConvertValue;

        public delegate void ConvertObjectDelegate(CompositeInstance ci, JsonObject jObject);
        /// <summary>
        /// Runs before the children are written, so a handler can add entries ahead of the field
        /// properties.
        /// </summary>
        public event ConvertObjectDelegate ConvertObject;

        public Jsonizer()
        {
            // The English pluralizer is built once per Jsonizer and reused for every array name.
            pluralizer = PluralizationService.CreateService(CultureInfo.CreateSpecificCulture("en-us"));
            // By default, look for attributes costing "json_name" for name conversions.
            AttributeToTakeJsonNamesFrom = "json_name";
            // Set the attribute names to empty to turn off name or type lookups.
            AttributeToTakeJsonTypesFrom = "json_type";
        }

        /// <summary>
        /// Make and beautify a jsonization of an instance with default property values.
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public static string StaticJsonize(CompositeInstance root)
        {
            // Only Beautify differs from the defaults, so the root is left out and names come from
            // json_name.
            Jsonizer jzr = new Jsonizer() { Beautify = true }; // used for finding translated names from field definitions.
            return jzr.Jsonize(root);
        }

        /// <summary>
        /// The name of the attribute to turn into a property name in the JSON output.
        /// An empty string means it uses raw names.
        /// Default of "json_name".
        /// </summary>
        public string AttributeToTakeJsonNamesFrom
        {
            get;
            set;

        }

        /// <summary>
        /// The name of the atribute to teelc jow numbers and enums should be eiter numbers or strings in the json.
        /// </summary>
        public string AttributeToTakeJsonTypesFrom
        {
            get;
            set;
        }


        /// <summary>
        /// Set to true if you want the root item to be included in the jsonized output.
        /// This is false by default, because if you use a starting point of a
        /// root_value, you could only output one particular node.
        /// </summary>
        public bool IncludeRoot
        {
            get;
            set;
        }

        /// <summary>
        /// Set to true if you want the output JSON to be beautified.
        /// </summary>
        public bool Beautify
        {
            get;
            set;
        }

        /// <summary>
        /// Turn a CompositeInstance into a JSON string.
        /// </summary>
        /// <param name="root"></param>
        /// <returns></returns>
        public string Jsonize(CompositeInstance root)
        {
            string raw;
            using (JsonObject jroot = JsonObject.New())
            {
                if (IncludeRoot)
                {

                    // The root object is keyed by the root's formatted name.
                    using (JsonObject jObject = jroot.BeginObject(FormatName(root.Name, root)))
                    {
                        JsonizeObject(root, jObject);
                    }

                }
                else
                    JsonizeObject(root, jroot);

                raw = jroot.ToString();
            }
            if (Beautify == true)
                return JsonBeautifier.Beautify(raw);
            else
                return raw;
        }

        /// <summary>
        /// Takes a phrase like "my_name" and pluralizes only the "name" portion, creating "my_names".
        /// </summary>
        /// <param name="words"></param>
        /// <returns></returns>
        private string PluralizeLastWord(string words)
        {
            string[] parts = words.Split('_');
            // Only the segment after the last underscore goes to the pluralizer, e.g. "line_item"
            // becomes "line_items".
            parts[parts.Length-1] = this.pluralizer.Pluralize(parts[parts.Length-1]);
            return string.Join("_", parts);
        }

        /// <summary>
        /// Look up an instance's field to see if it has a custom name. Return it if so.
        /// Otherwise it just replaces spaces with underscores and optionally pluralizes.
        /// </summary>
        /// <param name="name">The name of an instance's field.</param>
        /// <param name="instance">The full instance.</param>
        /// <param name="pluralize">If true, pluralize the main noun at the end of the name. If there
        /// is no custom name in the grove, this is done automatically.</param>
        /// <returns></returns>
        private string FormatName(string name, Instance instance, bool pluralize = false)
        {
            string json_name;
            // A custom name from the attribute is used as is and is never pluralized, even for
            // arrays.
            if (string.IsNullOrEmpty(this.AttributeToTakeJsonNamesFrom) == true ||
                instance.Field.Attributes.TryGetValue(this.AttributeToTakeJsonNamesFrom, out json_name) == false)
            {
                if (pluralize == true)
                {
                    // Spaces split the words, and only the last one goes on to PluralizeLastWord,
                    // so "order line" becomes "order_lines".
                    string[] parts = name.Split(' ');
                    parts[parts.Length - 1] = PluralizeLastWord(parts[parts.Length - 1]);
                    json_name = string.Join("_", parts);
                }
                else
                    json_name = name.Replace(" ", "_");
            }
            // The handler gets the raw name and the attempted result and has the final say.
            if (this.ConvertName != null)
                return this.ConvertName(name, json_name, instance);
            else
                return json_name;
        }

        /// <summary>
        /// Format a value for an instance.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="instance"></param>
        /// <param name="pluralize"></param>
        /// <returns></returns>
        private object FormatValue(string value, Instance instance, bool pluralize = false)
        {
            object newValue;
            // Enum items look up their JSON value under the same attribute name used for property
            // names.
            if (string.IsNullOrEmpty(this.AttributeToTakeJsonNamesFrom) == false
                && instance is EnumInstance einstance
                && einstance.EnumDef.Items.ContainsKey(value)
                && einstance.EnumDef.Items[value].Attributes.TryGetValue(this.AttributeToTakeJsonNamesFrom, out string json_value))
                    newValue = json_value;
            else if (pluralize == true)
                newValue = PluralizeLastWord(value);
            else
                newValue = value;

            // A declared type sets the output type; "number" uses int.Parse on the mapped text,
            // which throws for non-integer or out-of-range text.
            if (string.IsNullOrEmpty(this.AttributeToTakeJsonTypesFrom) == false && instance.Field.Attributes.TryGetValue(this.AttributeToTakeJsonTypesFrom, out string attr_type))
            {
                // Convert numbers based on that custom property.
                if (attr_type == "number")
                    newValue = int.Parse(newValue.ToString());
                else if (attr_type == "verbatim")
                    newValue = new Verbatim(value);
            }
            else if (!(instance is PrimitiveInstance intInstance) || intInstance.CustomParsed == false)
            {
                // Without a declared type, bools and ints become native JSON values unless the
                // instance was custom parsed.
                if (instance is BoolInstance boolInstance)
                    newValue = boolInstance.BoolValue;
                else if (instance is IntInstance intinstance)
                    newValue = intinstance.IntValue;
            }

            if (ConvertValue != null)
            {
                var converted_value = this.ConvertValue(value, newValue, instance, out bool verbatim);
                if (verbatim == true)
                    return new Verbatim(converted_value.ToString());
                else
                    return converted_value;
            }
            else
                return newValue;
        }

        /// <summary>
        /// For a given CompositeInstance and a JSON object, go through every field in that composite instance,
        /// add an entry into the JSON object, overwriting previous values if the field has been filled in more than
        /// once.
        /// Special behaviors:
        /// 
        /// * Array property names are pluralized on their last word.
        /// 
        /// * If a field allows only one instance in its parent, it is serialized as an object, not an array.
        /// </summary>
        /// <param name="ci">Source instance</param>
        /// <param name="jObject">Destination JSON object</param>
        private void JsonizeObject(CompositeInstance ci, JsonObject jObject)
        {
            // Records the array fields already written, so repeated siblings of one field go out
            // as a single array.
            Dictionary<Field, Field> alreadyPutArray = new Dictionary<Field, Field>();
            if (this.ConvertObject != null)
            {
                this.ConvertObject(ci, jObject);
            }

            foreach (Instance child in ci.Children)
            {
                // A field allowed only once in its parent becomes a nested object, not an array.
                if (child is CompositeInstance childCompositeInstance &&
                    childCompositeInstance.Field.MaxInstances == 1)
                {
                    using (JsonObject subjObject = jObject.BeginObject(FormatName(((CompositeInstance)child).Name, child)))
                    {
                        JsonizeObject((CompositeInstance)child, subjObject);
                    }
                }
                else if (child is CompositeInstance childComplexInstance &&
                     childComplexInstance.Field.MaxInstances != 1)
                {
                    if (alreadyPutArray.ContainsKey(child.Field) == false)
                    {
                        // Collects every sibling of this field in document order, including ones
                        // that come after the current child.
                        var arrayElts = ci.Children.Where(x => x.Field == child.Field).OfType<CompositeInstance>();
                        // More than one entry in the derived and concrete classes means the
                        // elements may differ in class.
                        var isHeterogeneous = ((CompositeField)child.Field).GetDerivedAbstractAndConcreteClasses().Skip(1).Any();
                        using (JsonArray jArray = jObject.BeginArray(FormatName(child.Field.Name, child, pluralize: true)))
                        {
                            if(isHeterogeneous)
                                JsonizeHetrogeneousArray(child.Field.Name, arrayElts, jArray);
                            else
                                JsonizeHomogeneousArray(child.Field.Name, arrayElts, jArray);
                        }
                        alreadyPutArray.Add(child.Field, child.Field);
                    }
                }
                else
                {
                    JsonizeValue(child, jObject);
                }
            }
        }

        /// <summary>
        /// Turn a single instance into a key-value pair in a JSON object.
        /// </summary>
        /// <param name="child"></param>
        /// <param name="jObject"></param>
        private void JsonizeValue(Instance child, JsonObject jObject)
        {
            if (child is PrimitiveInstance primitiveInstance)
                jObject.Add(FormatName(child.Field.Name, child), FormatValue(primitiveInstance.StringValue, child));
        }

        /// <summary>
        /// Turn a single instance into an entry in a JSON array.
        /// </summary>
        /// <param name="child"></param>
        /// <param name="jArray"></param>
        private void JsonizeValue(Instance child, JsonArray jArray)
        {
            if (child is PrimitiveInstance primitiveInstance)
                jArray.Add(FormatValue(primitiveInstance.StringValue, child));
        }

        /// <summary>
        /// Jsonize series of Instances into an homogeneous JSON array.
        /// </summary>
        /// <param name="fieldName">The name of the field in the JSON Object</param>
        /// <param name="elements">The instances</param>
        /// <param name="jArray">The array to fill in</param>
        private void JsonizeHomogeneousArray(string fieldName, IEnumerable<CompositeInstance> elements, JsonArray jArray)
        {
            foreach (var instance in elements)
            {
                using (JsonObject subJObject = jArray.BeginObject())
                {
                    JsonizeObject(instance, subJObject);
                }
            }
        }

        /// <summary>
        /// Jsonize a series of Instances into a heterogeneous (derived class) JSON array.
        /// </summary>
        /// <param name="fieldName">The name of the field in the JSON object.</param>
        /// <param name="elements">The instances</param>
        /// <param name="jArray">The array to fill in</param>
        private void JsonizeHetrogeneousArray(string fieldName, IEnumerable<CompositeInstance> elements, JsonArray jArray)
        {
            foreach (var instance in elements)
            {
                using (JsonObject subJObject = jArray.BeginObject())
                {
                    // Each element is wrapped in an object keyed by its specific class name so
                    // readers can tell the types apart.
                    using (JsonObject subsubJObject = subJObject.BeginObject(instance.OfSpecificClass.Name))
                    {
                        JsonizeObject(instance, subsubJObject);
                    }
                }
            }
        }

    }
}
