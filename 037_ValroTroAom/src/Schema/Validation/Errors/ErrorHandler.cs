/*
 * Reports schema validation problems as warnings and lets validation continue. Each handler
 * rejects null reference arguments with ArgumentNullException and formats a message. It appends
 * that message to the context result's ErrorDescriptionList, adds a matching typed error to its
 * Errors list and writes the message to trace output, then returns true. The two handlers with an
 * out parameter also choose a replacement value: the attribute handler takes the schema default,
 * and the enum handler looks up the default identifier. The description list and the error list
 * therefore grow in step, by one entry each per call.
 */
namespace ValroTro.Aom.Schema.Validation.Errors
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using ValroTro.Aom.Schema.Structures;
    using System.Diagnostics;

    public class ErrorHandler : ErrorHandlerBase
    {
        public ErrorHandler() : base()
        {

        }

        /// <summary>
        /// Called when an object's id is found but the object is not related to objectDefinition's
        /// type. elementType goes only into the typed error, not into the message text.
        /// </summary>
        public override bool OnInvalidObjectType(
                ValidatorContext    context,
                AomObject           objectDefinition,
                string              elementType,
                string              id
        )
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (objectDefinition == null)
            {
                throw new ArgumentNullException("objectDefinition");
            }

            if (elementType == null)
            {
                throw new ArgumentNullException("elementType");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            StringBuilder msg = new StringBuilder("");
            msg.AppendFormat(
                    "WARNING: An object with an 'id' of '{0}' at '{1}' is not related to the schema type '{2}'. " +
                    "An object with that 'id' must be related to the specified schema type. ",
                    id,
                    context.Path,
                    objectDefinition.FullyQualifiedTypeName
            );

            context.ContextResult.ErrorDescriptionList.Add(msg.ToString());
            context.ContextResult.Errors.Add(new AomSchemaValidateErrorInvalidObjectType(context.Path, id, elementType, objectDefinition));
			// Traces the entry just added, which is the last in the description list and equals
			// msg here.
			Trace.WriteLine(context.ContextResult.ErrorDescriptionList[context.ContextResult.ErrorDescriptionList.Count-1]);

            return true;
        }

        /// <summary>
        /// Records a duplicate object id within one parent. The message tells the reader the later
        /// object was dropped, and the returned true tells the caller to continue.
        /// </summary>
        public override bool OnClashingObjectId(
                ValidatorContext context,
                string id
        )
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            StringBuilder msg = new StringBuilder("");
            msg.AppendFormat(
                    "WARNING: There are two objects with the same 'id' of '{0}' in the object at '{1}'. " +
                    "The later object has been discared. ",
                    id,
                    context.Path
            );
            // Unlike the other handlers, this one traces before recording; the order has no effect
            // on the two lists.
            Trace.WriteLine(msg.ToString());
            context.ContextResult.ErrorDescriptionList.Add(msg.ToString());
            context.ContextResult.Errors.Add(new AomSchemaValidateErrorOnClashingObjectId(context.Path, id));

            return true;
        }

        /// <summary>
        /// Reports an attribute value that failed validation and passes the schema default back
        /// through valueToUse for the caller to use instead.
        /// </summary>
        public override bool OnInvalidAttribute(
                ValidatorContext    context,
                AomAttribute        attributeDefinition,
                string              attributeValue,
                AttributeViolation  violationReason,
                out string          valueToUse
        )
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (attributeDefinition == null)
            {
                throw new ArgumentNullException("attributeDefinition");
            }

            // An empty attributeValue is allowed; only null is rejected.
            if (attributeValue == null)
            {
                throw new ArgumentNullException("attributeValue");
            }

            // Assigned early, as C# requires for out parameters; it is replaced by the schema
            // default at the end.
            valueToUse = "";

            StringBuilder msg = new StringBuilder("");
            switch (violationReason)
            {
                case AttributeViolation.Overflow:
                    // Only placeholders 0 to 4 appear, so the sixth argument does not reach the
                    // text. Example: value "300" for uinteger8 attribute "size" at "root.item"
                    // with default "0" names '300', 'root.item.size', 'uinteger8' and '0'.
                    msg.AppendFormat(
                            "WARNING: The value '{0}' specified for attribute '{1}.{2}' is out of range for its '{3}' datatype. Using the default value '{4}' instead. ",
                            attributeValue,
                            context.Path,
                            attributeDefinition.Name,
                            attributeDefinition.Type,
                            attributeDefinition.Default,
                            attributeDefinition.RecognizedProperties
                    );
                    break;

                case AttributeViolation.TypeMismatch:
                    msg.AppendFormat(
                            "WARNING: The value '{0}' specified for attribute '{1}.{2}' is invalid for its '{3}' datatype. Using the default value '{4}' instead. ",
                            attributeValue,
                            context.Path,
                            attributeDefinition.Name,
                            attributeDefinition.Type,
                            attributeDefinition.Default,
                            attributeDefinition.RecognizedProperties
                    );
                    break;

                case AttributeViolation.ConstraintViolation:
                    // Only this case shows placeholder 5: the constraint list built by
                    // AomAttribute.Sanitize, such as "minvalue=0, maxvalue=9".
                    msg.AppendFormat(
                            "WARNING: The value '{0}' specified for attribute '{1}.{2}' of datatype '{3}' violates a constraint specified in the schema. Using the default value '{4}' instead. Constraints are: {5}",
                            attributeValue,
                            context.Path,
                            attributeDefinition.Name,
                            attributeDefinition.Type,
                            attributeDefinition.Default,
                            attributeDefinition.RecognizedProperties
                    );
                    break;

                // Any other violation reason produces a framework error message, but the call is
                // still recorded and still falls back to the default.
                default:
                    msg.AppendFormat(
                            "FRAMEWORK ERROR: Unable to determine why the attribute at path '{0}.{1}' is not valid. ",
                            context.Path,
                            attributeDefinition.Name
                    );
                    break;
            }
            Trace.WriteLine(msg.ToString());
            context.ContextResult.ErrorDescriptionList.Add(msg.ToString());
            context.ContextResult.Errors.Add(new AomSchemaValidateErrorOnInvalidAttribute(context.Path, attributeDefinition, attributeValue, violationReason, attributeDefinition.Default));

            // The default is returned in every case, including an unrecognized reason; if Default
            // was never set, the caller receives null.
            valueToUse = attributeDefinition.Default;

            // return 'true' indicates continue discovery
            return true;
        }

        /// <summary>
        /// Reports an enum value that is not a valid identifier and returns, through valueToUse,
        /// the identifier for the enum's default held in enumDefinition.Value.
        /// </summary>
        public override bool OnInvalidEnum(
                ValidatorContext    context,
                AomClass            classDefinition,
                AomEnum             enumDefinition,
                string              enumValue,
                out string          valueToUse
        )
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (classDefinition == null)
            {
                throw new ArgumentNullException("classDefinition");
            }

            if (enumDefinition == null)
            {
                throw new ArgumentNullException("enumDefinition");
            }

            if (enumValue == null)
            {
                throw new ArgumentNullException("enumValue");
            }

            valueToUse = "";
            StringBuilder msg = new StringBuilder("");
            AomEnumeration aomEnum;

            // Fetches the full enumeration by the enum's fully qualified type name; the code below
            // requires that it be found.
            context.Schema.GetStaticSchema().Enumerations.TryGetValue(enumDefinition.FullyQualifiedTypeName, out aomEnum);

            // Use the default.
            if (aomEnum.Type == AomEnumerationType.Integer)
            {
                // For integer enumerations, the identifier whose value text matches the default is
                // searched for; if none matches, valueToUse stays empty. Example: identifiers
                // LOW=0 and HIGH=1 with default 1 give "HIGH".
                foreach (KeyValuePair<string, AomEnumerationIdentifier> kvp in aomEnum.Identifiers)
                {
                    // We need to code-around some odd formatting issues with the ToString and comparison
                    // of typenames such as UPPER0x
                    if (Convert.ToString(kvp.Value.Value) == Convert.ToString(enumDefinition.Value))
                    {
                        valueToUse = kvp.Key;
                        break;
                    }
                }
            }
            else
            {
                // For other enumeration types, the default value's text is used directly as the
                // identifier.
                valueToUse = Convert.ToString(enumDefinition.Value);
            }

            // The valid identifiers quoted come from AomEnumeration.NameValues, which is empty
            // unless Sanitize has run on that enumeration.
            msg.AppendFormat(
                    "WARNING: The value '{0}' specified for enum '{1}.{2}' is not a valid identifier for the '{3}' enumeration. Using the default identifier '{4}' instead. " +
                    "Valid identifiers are: {5}",
                    enumValue,
                    context.Path,
                    enumDefinition.Name,
                    enumDefinition.FullyQualifiedTypeName,
                    valueToUse,
                    aomEnum.NameValues
            );
            // Unlike the attribute handler, the message shows the chosen identifier, so an empty
            // identifier appears as ''.
            context.ContextResult.ErrorDescriptionList.Add(msg.ToString());
            context.ContextResult.Errors.Add(new AomSchemaValidateErrorOnInvalidEnum(context.Path, enumDefinition, enumValue, aomEnum, valueToUse));
			Trace.WriteLine(msg.ToString());

            // return 'true' indicates continue discovery
            return true;
        }

        /// <summary>
        /// Reports a second item in a keyed collection whose key value is already taken;
        /// classDefinition.Key supplies the key property name for the message.
        /// </summary>
        public override bool OnClashingKeyedItem(
                ValidatorContext    context,
                AomClass            classDefinition,
                AomClass            elementTypeClassDefinition,
                string              keyValue
        )
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (classDefinition == null)
            {
                throw new ArgumentNullException("classDefinition");
            }

            if (elementTypeClassDefinition == null)
            {
                throw new ArgumentNullException("elementTypeClassDefinition");
            }

            if (keyValue == null)
            {
                throw new ArgumentNullException("keyValue");
            }

            StringBuilder msg = new StringBuilder("");
            msg.AppendFormat(
                    "WARNING: The key property ('{0}') of an object in a keyed collection at '{1}' has a value of '{2}' but an object with that key already exists. " +
                    "The second object will be discarded. ",
                    classDefinition.Key,
                    context.Path,
                    keyValue
            );
            context.ContextResult.ErrorDescriptionList.Add(msg.ToString());
            context.ContextResult.Errors.Add(new AomSchemaValidateErrorOnClashingKeyedItem(context.Path, classDefinition, elementTypeClassDefinition, keyValue));
            Trace.WriteLine(msg.ToString());

            // return 'true' indicates continue discovery
            return true;
        }

        /// <summary>
        /// Works like the keyed case but for indexed collections. The property name comes from
        /// classDefinition.Properties["uniqueindexproperty"], which throws KeyNotFoundException if
        /// that entry is missing.
        /// </summary>
        public override bool OnClashingIndexItem(
                ValidatorContext    context,
                AomClass            classDefinition,
                AomClass            elementTypeClassDefinition,
                string              keyValue
        )
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (classDefinition == null)
            {
                throw new ArgumentNullException("classDefinition");
            }

            if (elementTypeClassDefinition == null)
            {
                throw new ArgumentNullException("elementTypeClassDefinition");
            }

            if (keyValue == null)
            {
                throw new ArgumentNullException("keyValue");
            }

            StringBuilder msg = new StringBuilder("");

            msg.AppendFormat(
                    "WARNING: The index property ('{0}') of an object in an indexed collection at '{1}' has a value of '{2}' but an object with that key value already exists. " +
                    "The second object will be discarded. ",
                    classDefinition.Properties["uniqueindexproperty"],
                    context.Path,
                    keyValue
            );
            context.ContextResult.ErrorDescriptionList.Add(msg.ToString());
            // Uses the same typed error as the keyed case, so both kinds of clash look alike in
            // Errors.
            context.ContextResult.Errors.Add(new AomSchemaValidateErrorOnClashingKeyedItem(context.Path, classDefinition, elementTypeClassDefinition, keyValue));
            Trace.WriteLine(msg.ToString());

            // return 'true' indicates continue discovery
            return true;
        }

        /// <summary>
        /// The message and typed error take the element's version from context.Element and the
        /// target version from the static schema's VersionAsString. actualVersion is only required
        /// to be non-null.
        /// </summary>
        public override bool OnNestedElementVersionMismatch(
                        ValidatorContext context,
                        AomClass classDefinition,
                        string actualVersion
        )
        {

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (classDefinition == null)
            {
                throw new ArgumentNullException("classDefinition");
            }

            if (actualVersion == null)
            {
                throw new ArgumentNullException("actualVersion");
            }



            StringBuilder msg = new StringBuilder("");
            // Example: an element at "root.cfg" with version "0002" under a schema of "0003" gives
            // "...'root.cfg' has an invalid version of '0002'. The version will be changed to
            // '0003'."
            msg.AppendFormat(
                    "WARNING: The element at path '{0}' has an invalid version of '{1}'. The version will be changed to '{2}'. ",
                    context.Path,
                    context.Element.VersionAsString,
                    context.Schema.GetStaticSchema().VersionAsString
            );
            context.ContextResult.ErrorDescriptionList.Add(msg.ToString());
            // The typed error here is a parser error type rather than a validate error, and it
            // carries the schema itself.
            context.ContextResult.Errors.Add(new AomSchemaParserErrorOnElementVersionMismatch(context.Path, classDefinition.FullyQualifiedName, context.Element.VersionAsString, context.Schema));
            Trace.WriteLine(msg.ToString());

            // return 'true' indicates continue discovery
            return true;
        }
    }
}
