/*
 * Reads asset inventory XML into an AssetResultDto by walking sibling Object elements with one
 * forward-only XmlReader. An Object whose ObjectID is GeneralUninstall is handed, as a subtree, to
 * SoftwareInventoryParser; every other Object is read as hardware. For hardware, the column
 * entries under metaData define each property's name, 1-based position, hidden flag and value
 * type, and each non-empty row becomes a DeviceDto built from its prop and propArray children. The
 * methods share the reader's cursor, so each relies on where the previous call left it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using JetBrains.Annotations;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Engines.ResultEntities.Asset;

namespace MELRERO.Services.Import.Serializers
{
    internal static class AssetResultXmlSerializer
    {
        internal static void ParseGenericAssets(
            [NotNull] XmlReader reader,
            [NotNull] AssetResultDto machineResult)
        {
            var devices = new List<DeviceDto>();
            var software = new List<SoftwareDto> ();
                   
            // If the reader starts elsewhere, such as on the root element, it jumps to the first
            // Object; when there is none the loop below does not run and both result arrays end up
            // empty.
            if (!reader.LocalName.Equals("Object", StringComparison.Ordinal))
            {
                // The opening element in the data file
                reader.ReadToFollowing("Object");
            }
            
            // Only consecutive Object nodes are handled: after each one, Read steps to the next
            // node, and the loop stops at the first node with any other name.
            while (reader.LocalName.Equals("Object", StringComparison.Ordinal))
            {
                string className = reader.GetAttributeAsString("ObjectID");
                // Back on the Object element itself; IsEmptyElement, ReadSubtree and
                // ReadToDescendant below all act on the current element node.
                reader.MoveToElement();

                if (className.Equals("GeneralUninstall", StringComparison.Ordinal))
                {
                    // software, parse out software entries
                    if (!reader.IsEmptyElement)
                    {
                        using (XmlReader subTreeReader = reader.ReadSubtree())
                        {
                            // The software list is replaced rather than appended, so with several
                            // non-empty GeneralUninstall objects only the last one's entries are
                            // kept. Disposing the subtree reader leaves the outer reader on this
                            // Object's end tag.
                            software = SoftwareInventoryParser.Parse(subTreeReader);
                        }
                    }
                }
                else
                {
                    devices.AddRange(ParseHardwareAssets(reader, className));
                }
                
                reader.Read();
            }

            // Both arrays are always assigned, and are empty rather than null when nothing was
            // found.
            machineResult.DetectedDevices = devices.ToArray();
            machineResult.DetectedSoftware = software.ToArray();
        }

        /// <summary>
        /// Requires an element node, so a matching end tag, such as the one a failed
        /// ReadToNextSibling stops on, ends the loops that use this check.
        /// </summary>
        private static bool IsOnElement([NotNull] XmlReader reader, [NotNull] string name)
        {
            return (reader.LocalName.Equals(name, StringComparison.Ordinal) && (reader.NodeType == XmlNodeType.Element));
        }

        /// <summary>
        /// Names are matched case-sensitively, and a trailing [] selects the list form: "uint32[]"
        /// gives UInt32List and "uint32" gives UInt32, while an unknown name such as "UInt32" maps
        /// to None, whose values are later read as null.
        /// </summary>
        private static AssetTypeDto MapAssetType([NotNull] string assetTypeString)
        {
            if (assetTypeString.EndsWith("[]", StringComparison.Ordinal))
            {
                return MapListAssetType(assetTypeString);
            }

            return MapSimpleAssetType(assetTypeString);
        }

        private static AssetTypeDto MapListAssetType(string assetTypeString)
        {
            switch (assetTypeString)
            {
                case "string[]":
                    return AssetTypeDto.StringList;
                case "uint16[]":
                    return AssetTypeDto.UInt16List;
                case "uint32[]":
                    return AssetTypeDto.UInt32List;
                case "uint64[]":
                    return AssetTypeDto.UInt64List;
                case "boolean[]":
                    return AssetTypeDto.BooleanList;
                case "datetime[]":
                    return AssetTypeDto.DateTimeList;
                case "real32[]":
                    return AssetTypeDto.Real32List;
                case "real64[]":
                    return AssetTypeDto.Real64List;
                case "int8[]":
                    return AssetTypeDto.Int8List;
                case "int16[]":
                    return AssetTypeDto.Int16List;
                case "int32[]":
                    return AssetTypeDto.Int32List;
                case "int64[]":
                    return AssetTypeDto.Int64List;
                case "char16[]":
                    return AssetTypeDto.Char16List;
                case "uint8[]":
                    return AssetTypeDto.UInt8List;
                default:
                    return AssetTypeDto.None;
            }
        }

        private static AssetTypeDto MapSimpleAssetType(string assetTypeString)
        {
            switch (assetTypeString)
            {
                case "uint16":
                    return AssetTypeDto.UInt16;
                case "uint32":
                    return AssetTypeDto.UInt32;
                case "uint64":
                    return AssetTypeDto.UInt64;
                case "real32":
                    return AssetTypeDto.Real32;
                case "real64":
                    return AssetTypeDto.Real64;
                case "int8":
                    return AssetTypeDto.Int8;
                case "int16":
                    return AssetTypeDto.Int16;
                case "int32":
                    return AssetTypeDto.Int32;
                case "int64":
                    return AssetTypeDto.Int64;
                case "string":
                    return AssetTypeDto.String;
                case "datetime":
                    return AssetTypeDto.DateTime;
                case "boolean":
                    return AssetTypeDto.Boolean;
                case "char16":
                    return AssetTypeDto.Char16;
                case "uint8":
                    return AssetTypeDto.UInt8;
                default:
                    return AssetTypeDto.None;
            }
        }

        /// <summary>
        /// Positions start at 1 because index is incremented before use, so the third column gets
        /// OrderIndex 3. A missing hidden attribute means visible, and a repeated column name makes
        /// Dictionary.Add throw ArgumentException. With no column at all the dictionary is empty,
        /// and any prop in the rows then throws as undefined.
        /// </summary>
        [NotNull]
        private static  Dictionary<string, CandidateAssetDefinition> ParseDefinitions(XmlReader xmlReader)
        {
            var definitions = new Dictionary<string, CandidateAssetDefinition>();

            short index = 0;

            xmlReader.ReadToDescendant("column");
            while (IsOnElement(xmlReader, "column"))
            {
                index++;

                bool hidden = xmlReader.GetOptionalAttributeAsBoolean("hidden") ?? false;
                string columnName = xmlReader.GetAttributeAsString("name");

                // number of columns dictates number of values
                definitions.Add(
                    columnName,
                    new CandidateAssetDefinition(
                        hidden, 
                        index,
                        MapAssetType(xmlReader.GetAttributeAsString("type"))));

                // read to sibling to avoid out-of-document exception
                xmlReader.MoveToElement(); 
                xmlReader.ReadToNextSibling("column");
            }

            return definitions;
        }

        /// <summary>
        /// Returns no devices when the Object has no metaData descendant; otherwise the definitions
        /// are read first, then each row sibling is turned into a device, and empty rows produce no
        /// DeviceDto.
        /// </summary>
        private static IEnumerable<DeviceDto> ParseHardwareAssets(
            [NotNull] XmlReader reader,
            string className)
        {
            if (!reader.ReadToDescendant("metaData"))
            {
                return Array.Empty<DeviceDto>();
            }

            var assets = new List<DeviceDto>();

            Dictionary<string, CandidateAssetDefinition> definitions = ParseDefinitions(reader);

            reader.ReadToNextSibling("row");
            while (IsOnElement(reader, "row"))
            {
                if (!reader.IsEmptyElement)
                {
                    // The row's index attribute, read as a 16-bit value, becomes the device
                    // instance that tells rows of the same class apart.
                    short instance = reader.GetAttributeAsInt16("index");
                    reader.MoveToElement();

                    var deviceDto = new DeviceDto
                    {
                        Class = className,
                        Instance = instance
                    };

                    var values = new List<AssetValueDto>();
                    // Steps from the row start tag to its first child; the loop then takes
                    // consecutive prop and propArray elements and stops at anything else, such as
                    // the row's end tag.
                    reader.Read();
                    while (IsOnElement(reader, "propArray") || IsOnElement(reader, "prop"))
                    {
                        AssetValueDto value = ParseProperty(
                            reader,
                            definitions);

                        // Empty propArray elements return null and are dropped, as are values of
                        // hidden columns; the lookup by value.Name cannot miss, because
                        // ParseProperty throws for undefined names.
                        if ((value != null) && !definitions[value.Name].IsHidden)
                        {
                            values.Add(value);
                        }
                        
                        reader.Read();
                    }
                    deviceDto.AssetValues = values.ToArray();
                    assets.Add(deviceDto);
                }

                reader.ReadToNextSibling("row");
            }

            reader.Read(); // read down from the </row>
            return assets;
        }

        /// <summary>
        /// Builds one AssetValueDto whose type and OrderIndex come from the column definition for
        /// the id attribute, and an id without a definition throws InvalidDataException. A prop
        /// yields a one-element ValueList, a non-empty propArray yields one entry per item in
        /// document order, and an empty propArray yields null.
        /// </summary>
        [CanBeNull]
        private static AssetValueDto ParseProperty(
           XmlReader xmlReader,
           IDictionary<string, CandidateAssetDefinition> definitions)
        {
            string name = xmlReader.GetAttributeAsString("id");
            xmlReader.MoveToElement();
            if (!definitions.TryGetValue(name, out CandidateAssetDefinition definiton))
            {
                throw new InvalidDataException(
                  string.Format(
                      CultureInfo.InvariantCulture,
                      "Undefined value name: '{0}'",
                      name));
            }

            var values = new List<object>();
            if (string.Equals(xmlReader.LocalName, "propArray", StringComparison.Ordinal))
            {
                if (xmlReader.IsEmptyElement)
                {
                    return null;
                }

                xmlReader.Read();
                // After the last item, ReadToNextSibling finds no sibling and stops on the
                // propArray end tag, which ends this loop.
                while (string.Equals(xmlReader.LocalName, "item", StringComparison.Ordinal)
                    && (xmlReader.NodeType == XmlNodeType.Element))
                {
                    values.Add(ReadArrayValue(xmlReader, definiton.ValueType));
                    xmlReader.ReadToNextSibling("item");
                }
            }
            else if (string.Equals(xmlReader.LocalName, "prop", StringComparison.Ordinal))
            {
                values.Add(ReadValue(xmlReader, definiton.ValueType));
            }

            return new AssetValueDto
            {
                Name = name,
                AssetType = definiton.ValueType,
                OrderIndex = definiton.OrderIndex,
                ValueList = values.ToArray()
            };
        }

        /// <summary>
        /// Reads one item's text in the list's element type, and an empty item gives null. Narrow
        /// types go through Convert, which throws OverflowException out of range: "200" in an
        /// Int8List fails, while UInt32List reads a long first, so "4000000000" fits. UInt64List
        /// parses the string directly, since values above long.MaxValue would not fit a long. Any
        /// type without a case leaves the value null.
        /// </summary>
        private static object ReadArrayValue(XmlReader xmlReader, AssetTypeDto valueType)
        {
            if (xmlReader.IsEmptyElement)
            {
                return null;
            }

            // Moves from the item start tag onto its text, so the ReadContentAs calls below see
            // the content.
            xmlReader.Read();

            object value = null;
            switch (valueType)
            {
                case AssetTypeDto.Int8List:
                    value = Convert.ToSByte(xmlReader.ReadContentAsInt());
                    break;
                case AssetTypeDto.Int16List:
                    value = Convert.ToInt16(xmlReader.ReadContentAsInt());
                    break;
                case AssetTypeDto.Int32List:
                    value = xmlReader.ReadContentAsInt();
                    break;
                case AssetTypeDto.Int64List:
                    value = xmlReader.ReadContentAsLong();
                    break;
                case AssetTypeDto.UInt8List:
                    value = Convert.ToByte(xmlReader.ReadContentAsInt());
                    break;
                case AssetTypeDto.UInt16List:
                    value = Convert.ToUInt16(xmlReader.ReadContentAsInt());
                    break;
                case AssetTypeDto.UInt32List:
                    value = Convert.ToUInt32(xmlReader.ReadContentAsLong());
                    break;
                case AssetTypeDto.UInt64List:
                    value = XmlConvert.ToUInt64(xmlReader.ReadContentAsString());
                    break;
                case AssetTypeDto.Real32List:
                    // assumes xmlReader is in a list item element
                    value = xmlReader.ReadContentAsFloat();
                    break;
                case AssetTypeDto.Real64List:
                    value = xmlReader.ReadContentAsDouble();
                    break;
                case AssetTypeDto.StringList:
                    value = xmlReader.ReadContentAsString();
                    break;
                case AssetTypeDto.DateTimeList:
                    value = xmlReader.ReadContentAsDateTime();
                    break;
                case AssetTypeDto.BooleanList:
                    value = xmlReader.ReadContentAsBoolean();
                    break;
            }

            return value;
        }

        /// <summary>
        /// Reads the prop's val attribute and converts it to the column's type, using a wider
        /// signed read for unsigned and narrow types. UInt8 reads an Int16, so "255" becomes byte
        /// 255 while "-1" throws OverflowException. UInt64, the real types and Char16 parse the
        /// string with XmlConvert, which uses the culture-independent XML Schema format, and Char16
        /// needs exactly one character. A type without a case yields null.
        /// </summary>
        private static object ReadValue(XmlReader xmlReader, AssetTypeDto valueType)
        {
            object value = null;
            switch (valueType)
            {
                case AssetTypeDto.Int8:
                    value = Convert.ToSByte(xmlReader.GetAttributeAsInt16("val"));
                    break;
                case AssetTypeDto.Int16:
                    value = xmlReader.GetAttributeAsInt16("val");
                    break;
                case AssetTypeDto.Int32:
                    value = xmlReader.GetAttributeAsInt32("val");
                    break;
                case AssetTypeDto.Int64:
                    value = xmlReader.GetAttributeAsInt64("val");
                    break;
                case AssetTypeDto.UInt8:
                    value = Convert.ToByte(xmlReader.GetAttributeAsInt16("val"));
                    break;
                case AssetTypeDto.UInt16:
                    value = Convert.ToUInt16(xmlReader.GetAttributeAsInt32("val"));
                    break;
                case AssetTypeDto.UInt32:
                    value = Convert.ToUInt32(xmlReader.GetAttributeAsInt64("val"));
                    break;
                case AssetTypeDto.UInt64:
                    value = XmlConvert.ToUInt64(xmlReader.GetAttributeAsString("val"));
                    break;
                case AssetTypeDto.Real32:
                    value = XmlConvert.ToSingle(xmlReader.GetAttributeAsString("val"));
                    break;
                case AssetTypeDto.Real64:
                    value = XmlConvert.ToDouble(xmlReader.GetAttributeAsString("val"));
                    break;
                case AssetTypeDto.String:
                    value = xmlReader.GetAttributeAsString("val");
                    break;
                case AssetTypeDto.DateTime:
                    value = xmlReader.GetAttributeAsDateTime("val");
                    break;
                case AssetTypeDto.Boolean:
                    value = xmlReader.GetAttributeAsBoolean("val");
                    break;
                case AssetTypeDto.Char16:
                    value = XmlConvert.ToChar(xmlReader.GetAttributeAsString("val"));
                    break;
            }

            // Puts the cursor back on the prop element, so the caller's next Read continues from
            // the element rather than from an attribute.
            xmlReader.MoveToElement();

            return value;
        }

        /// <summary>
        /// Per-column metadata from metaData: whether the column's values are left out of the
        /// result, its 1-based position, and the value type used to parse and tag its values.
        /// </summary>
        private sealed class CandidateAssetDefinition
        {
            private readonly bool _isHidden;
            private readonly short _orderIndex;
            private readonly AssetTypeDto _valueType;

            internal CandidateAssetDefinition(bool isHidden, short orderIndex, AssetTypeDto valueType)
            {
                _isHidden = isHidden;
                _orderIndex = orderIndex;
                _valueType = valueType;
            }

            internal bool IsHidden => _isHidden;

            internal short OrderIndex => _orderIndex;

            internal AssetTypeDto ValueType => _valueType;
        }
    }
}
