/*
 * Walks two AOM object trees side by side and appends a record to a caller-supplied list for each
 * difference found. Compare is the entry point for one pair: it stops with a ChangedObjectRecord
 * when the schema classes differ; otherwise it checks attributes, enums and child objects, then
 * map or array elements. The child, map and array steps call Compare again for matched pairs, so
 * the whole subtree is visited. Arrays are compared element by element only when the Directives
 * name a key attribute for the array's pattern path; otherwise an ArraySkippedRecord is added.
 * Nothing is returned; results accumulate in the list in visit order.
 */
using System;
using System.Collections.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using AomObject = ValroTro.Aom.Schema.Structures.AomObject;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// Static class that contains utilities for comparing AOM objects.
    /// </summary>
    public class Comparer
    {
        /// <summary>
        /// Function to compare the object type
        /// </summary>
        static public bool CompareObjectType(AomObjectBase left, AomObjectBase right, List<ChangedRecordBase> differences)
        {
            // A schema class name mismatch is recorded as one ChangedObjectRecord with an empty
            // name and both objects. Returning false tells the caller not to descend into the
            // pair.
            if (left.AomSchemaClassName.CompareTo(right.AomSchemaClassName) != 0)
            {
                ChangedObjectRecord record;
                record = new ChangedObjectRecord(left.QueryPath(), "", false, false, left, right);
                differences.Add(record);
                return false;

            }
            return true;
        }

        /// <summary>
        /// Function to compare two AOM objects attribute by attribute
        /// </summary>
        static public void CompareAttributes(AomObjectBase left, AomObjectBase right, List<ChangedRecordBase> differences)
        {
            // Both objects must share a schema class. Compare checks this before calling, so the
            // condition holds on that path.
            if (left.AomSchemaClassName.CompareTo(right.AomSchemaClassName) != 0)
            {
                throw new ArgumentException("left", "The left and right parameters refer to different objects. " +
                    "You can only compare objects that are of the same type. ");
            }

            // The schema's class map supplies the attribute list, so every attribute the class
            // declares is checked, even one never set on either object.
            AomClassMap classMap = left.AomSchemaDefinition.GetStaticSchema().Classes;

            foreach (KeyValuePair<string, AomAttribute> kvp in classMap[left.AomSchemaClassName].AllAttributes)
            {
                AomAttribute aomAttr = kvp.Value;

                bool leftIsSet = false;
                bool rightIsSet = false;

                // These flags hold whether each attribute is null, and that is what goes into the
                // record's LeftIsNull and RightIsNull.
                leftIsSet = left.IsAttributeNull(aomAttr.Name);
                rightIsSet = right.IsAttributeNull(aomAttr.Name);

                object leftVal = left.QueryAttribute(aomAttr.Name);
                object rightVal = right.QueryAttribute(aomAttr.Name);

                // Time and datetime values are converted through AomDateTime before comparison, so
                // both sides are compared, and recorded, in that written form. The casts require
                // QueryAttribute to return a DateTime for these types.
                if (aomAttr.Type == "time")
                {
                    leftVal = AomDateTime.WriteTime((DateTime)leftVal);
                    rightVal = AomDateTime.WriteTime((DateTime)rightVal);
                }
                else if (aomAttr.Type == "datetime")
                {
                    leftVal = AomDateTime.WriteDateTime((DateTime)leftVal);
                    rightVal = AomDateTime.WriteDateTime((DateTime)rightVal);
                }
                bool changed = false;
                if (leftIsSet != rightIsSet)
                {
                    changed = true;
                }
                // Values are compared by their ToString text, so an int 5 and a string "5" count
                // as equal. Either test alone marks the attribute changed.
                if (leftVal.ToString().CompareTo(rightVal.ToString()) != 0)
                {
                    changed = true;
                }

                if(changed)
                {
                    // The record carries the owning object's path, and the attribute is identified
                    // by name.
                    ChangedAttributeRecord record = new ChangedAttributeRecord(left.QueryPath(), aomAttr.Name, leftIsSet, rightIsSet, leftVal, rightVal);
                    differences.Add(record);
                }
            }
        }

        /// <summary>
        /// Function to compare the enums of two AOM objects
        /// </summary>
        static public void CompareEnums(AomObjectBase left, AomObjectBase right, List<ChangedRecordBase> differences)
        {
            if (left.AomSchemaClassName.CompareTo(right.AomSchemaClassName) != 0)
            {
                throw new ArgumentException("left", "The left and right parameters refer to different objects. " +
                    "You can only compare objects that are of the same type. ");
            }

            AomClassMap classMap = left.AomSchemaDefinition.GetStaticSchema().Classes;

            foreach (KeyValuePair<string, AomEnum> kvp in classMap[left.AomSchemaClassName].AllEnums)
            {
                AomEnum aomEnum = kvp.Value;

                bool leftIsSet = false;
                bool rightIsSet = false;

                // As with attributes, these flags hold IsEnumNull results, and the enum values are
                // compared below by their ToString text.
                leftIsSet = left.IsEnumNull(aomEnum.Name);
                rightIsSet = right.IsEnumNull(aomEnum.Name);

                object leftVal = left.QueryEnum(aomEnum.Name);
                object rightVal = right.QueryEnum(aomEnum.Name);

                bool changed = false;
                if (leftIsSet != rightIsSet)
                {
                    changed = true;
                }
                if (leftVal.ToString().CompareTo(rightVal.ToString()) != 0)
                {
                    changed = true;
                }

                if (changed )
                {
                    ChangedEnumRecord record = new ChangedEnumRecord(left.QueryPath(), aomEnum.Name, leftIsSet, rightIsSet, leftVal, rightVal);
                    differences.Add(record);
                }
            }
        }

        /// <summary>
        /// Function to compare the objects of two AOM objects
        /// </summary>
        static public void CompareObjects(AomObjectBase left, AomObjectBase right, bool recursive, Directives directives, List<ChangedRecordBase> differences)
        {
            if (left.AomSchemaClassName.CompareTo(right.AomSchemaClassName) != 0)
            {
                throw new ArgumentException("left", "The left and right parameters refer to different objects. " +
                    "You can only compare objects that are of the same type. ");
            }

            AomClassMap classMap = left.AomSchemaDefinition.GetStaticSchema().Classes;

            // Each child object slot the schema declares for this class is checked, and
            // IsObjectNull decides whether each side has a value.
            foreach (KeyValuePair<string, AomObject> kvp in classMap[left.AomSchemaClassName].AllObjects)
            {
                AomObject aomObject = kvp.Value;

                bool leftIsSet = false;
                bool rightIsSet = false;

                AomObjectBase leftObj = null;
                AomObjectBase rightObj = null;

                AomObjectBase leftVal = null;
                AomObjectBase rightVal = null;

                leftIsSet = left.IsObjectNull(aomObject.Name);
                rightIsSet = right.IsObjectNull(aomObject.Name);

                // Only non-null sides are queried. leftObj and rightObj keep the real values (null
                // for an absent side) for the record, while leftVal and rightVal may be replaced
                // below.
                if (leftIsSet == false)
                {
                    leftVal = left.QueryObject(aomObject.Name);
                    leftObj = leftVal;
                }
                if (rightIsSet == false)
                {
                    rightVal = right.QueryObject(aomObject.Name);
                    rightObj = rightVal;
                }

                bool anyChanges = false;

                if (leftIsSet != rightIsSet)
                {
                    anyChanges = true;
                }
                // This block is skipped only when both sides are null, which is no change and
                // needs no recursion.
                if (leftIsSet == false || rightIsSet == false || anyChanges == true)
                {
                    // An absent side is replaced by a new instance, made by invoking
                    // ManufactureInstance through reflection on the present side's object.
                    // Recursion then compares the present child against that fresh instance and
                    // reports wherever they differ.
                    if (leftIsSet == true)
                    {
                        leftVal = rightVal.GetType().InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod, null, rightVal, null) as AomObjectBase;
                    }
                    if (rightIsSet == true)
                    {
                        rightVal = leftObj.GetType().InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, leftObj, null) as AomObjectBase;
                    }
                    // With both values now present, a differing schema class name also counts as a
                    // change.
                    if (leftVal.AomSchemaClassName.CompareTo(rightVal.AomSchemaClassName) != 0)
                    {
                        anyChanges = true;
                    }
                }

                // Recursion happens in both branches whenever at least one side exists. The record
                // only marks the slot itself, and Compare handles any class mismatch between the
                // two values by recording it and stopping.
                if (anyChanges)
                {
                    ChangedObjectRecord record = new ChangedObjectRecord(left.QueryPath(), aomObject.Name, leftIsSet, rightIsSet, leftObj, rightObj);
                    differences.Add(record);

                    if (recursive)
                    {
                        if (leftIsSet == false || rightIsSet == false)
                        {
                            Compare(leftVal, rightVal, directives, differences);
                        }
                    }

                }
                else
                {
                    if (recursive)
                    {
                        if (leftIsSet == false || rightIsSet == false)
                        {
                            Compare(leftVal, rightVal, directives, differences);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Function to compare the map elements of two AOM objects
        /// </summary>
        static public void CompareMapElements(IAomMap leftMap, IAomMap rightMap, bool recursive, Directives directives, List<ChangedRecordBase> differences)
        {
            // Both maps must also be AomObjectBase instances, so their schema class names and
            // paths can be read.
            AomObjectBase obj = leftMap as AomObjectBase;
            AomObjectBase rhsObject = rightMap as AomObjectBase;
            if (obj.AomSchemaClassName.CompareTo(rhsObject.AomSchemaClassName) != 0)
            {
                throw new ArgumentException("leftMap", "The leftMap and rightMap parameters refer to different objects. " +
                    "You can only compare objects that are of the same type. ");
            }

            AomClassMap classMap = obj.AomSchemaDefinition.GetStaticSchema().Classes;
            AomClass aomClz = classMap[obj.AomSchemaClassName];


            // In the first pass, each element of the left map, reached through its ArrayView, is
            // looked up in the right map by key.
            IAomArray leftArray = leftMap.ArrayView as IAomArray;
            for (int i = 0; i < leftArray.Count; ++i)
            {
                AomObjectBase current = leftArray.GetAt(i) as AomObjectBase;
                // The key is read by reflection from the field or property whose name is
                // leftMap.Key. The same member name is used for right elements, since both maps
                // share one class.
                object keyValue = current.GetType().InvokeMember(leftMap.Key, BindingFlags.GetField | BindingFlags.GetProperty, null, current, null);

                bool existsInRight = rightMap.Exists(keyValue);

                // An element present on the left but missing on the right is recorded as added.
                // The record takes the map's path as its record path, plus the element's own path
                // and key.
                if (existsInRight == false)
                {
                    AddedMapElementRecord record = new AddedMapElementRecord(obj.QueryPath(), current.QueryPath(), keyValue, current);
                    differences.Add(record);
                }

                // A matched key is compared recursively only when the element classes agree. A
                // class mismatch has already been recorded by CompareObjectType.
                if (recursive == true && existsInRight)
                {
                    AomObjectBase rightValue = rightMap.Item(keyValue);
                    if (Comparer.CompareObjectType(current, rightValue, differences))
                    {
                        Compare(current, rightValue, directives, differences);
                    }
                }
            }

            // The second pass only looks for keys present on the right but missing on the left,
            // which are recorded as deleted; matched pairs were already compared. Example: left
            // keys k1,k2 and right keys k2,k3 give an added record for k1, a deleted record for
            // k3, and a recursive comparison of k2.
            IAomArray rightArray = rightMap.ArrayView as IAomArray;
            for (int i = 0; i < rightArray.Count; ++i)
            {
                AomObjectBase current = rightArray.GetAt(i) as AomObjectBase;
                object keyValue = current.GetType().InvokeMember(leftMap.Key, BindingFlags.GetField | BindingFlags.GetProperty, null, current, null);

                bool existsInleft = leftMap.Exists(keyValue);

                if (existsInleft == false)
                {
                    DeletedMapElementRecord record = new DeletedMapElementRecord(obj.QueryPath(), current.QueryPath(), keyValue, current);
                    differences.Add(record);
                }
            }

        }

        /// <summary>
        /// Function to compare the array of two AOM objects
        /// </summary>
        static public void CompareArray(IAomArray left, IAomArray right, bool recursive, Directives directives, List<ChangedRecordBase> differences)
        {
            AomObjectBase obj = left as AomObjectBase;
            string objPath = obj.QueryPath(); 


            // Directives are keyed by pattern path, so the array's concrete path is converted
            // before lookup. With null directives or no matching entry, the array is recorded as
            // skipped and none of its elements are compared.
            objPath = ValroTro.Aom.Transactions.AomPathParser.ConvertToPatternPath(objPath);
            if (directives == null || directives.ArrayPathPropertyName.ContainsKey(objPath) == false)
            {
                ArraySkippedRecord record = new ArraySkippedRecord(obj.QueryPath(), left);
                differences.Add(record);
                return;
            }

            // propertyName is the attribute whose ToString value identifies an element on both
            // sides. The dictionaries below match keys case-insensitively.
            string propertyName = directives.ArrayPathPropertyName[objPath];

            // leftRecords and rightRecords index elements by key, while rightDeleteRecords and
            // deleteRecords hold right-side elements whose key has no left match. With duplicate
            // keys, a dictionary keeps the last element while a list keeps all of them.
            Dictionary<string, ArrayElementRecord> leftRecords = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, ArrayElementRecord> rightRecords = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, ArrayElementRecord> rightDeleteRecords = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);

            List<ArrayElementRecord> elementRecords = new List<ArrayElementRecord>();
            List<ArrayElementRecord> rightRecordsList = new List<ArrayElementRecord>();
            List<ArrayElementRecord> deleteRecords = new List<ArrayElementRecord>();

            int index = 0;
            // In the left pass, each element gets a record whose CurrentPosition is its left
            // index.
            for (index = 0; index < left.Count; ++index)
            {
                AomObjectBase element = left.GetAt(index) as AomObjectBase;
                string keyValue = element.QueryAttribute(propertyName).ToString();
                ArrayElementRecord record = new ArrayElementRecord(element.QueryPath(), element, keyValue);
                record.CurrentPosition = index;
                leftRecords[keyValue] = record;
                elementRecords.Add(record);
            }

            // In the right pass, CurrentPosition is the right index. A key missing from the left
            // gets OldPosition -1 and is listed as deleted. For a matched key the positions are
            // cross-linked: the right record takes the left index and the left record takes the
            // right index.
            for (index = 0; index < right.Count; ++index)
            {
                AomObjectBase element = right.GetAt(index) as AomObjectBase;
                string keyValue = element.QueryAttribute(propertyName).ToString();
                ArrayElementRecord record = new ArrayElementRecord(element.QueryPath(), element, keyValue);
                record.CurrentPosition = index;
                if (leftRecords.ContainsKey(keyValue) == false)
                {
                    record.OldPosition = -1;
                    deleteRecords.Add(record);
                    rightDeleteRecords[keyValue] = record;
                }
                else
                {
                    record.OldPosition = leftRecords[keyValue].CurrentPosition;
                    leftRecords[keyValue].OldPosition = index;
                }
                rightRecords[keyValue] = record;
                rightRecordsList.Add(record);
            }

            // This sets OldPosition on every left record: the matched right index, or -1 for a key
            // absent on the right, which would otherwise keep the default 0.
            foreach (KeyValuePair<string, ArrayElementRecord> kvp in leftRecords)
            {
                ArrayElementRecord leftRecord = kvp.Value;
                ArrayElementRecord rightRecord = null;
                if (rightRecords.TryGetValue(kvp.Key, out rightRecord))
                {
                    leftRecord.OldPosition = rightRecord.CurrentPosition;
                }
                else
                {
                    leftRecord.OldPosition = -1;
                }
            }

            // Left elements are visited in left order. insertedDictionary collects the left-only
            // elements seen so far, and each matched element gets a copy of it. Its InsertedOffset
            // therefore counts the left-only elements before it in the left array.
            Dictionary<string, ArrayElementRecord> insertedDictionary = new Dictionary<string, ArrayElementRecord>(StringComparer.InvariantCultureIgnoreCase);
            for( index = 0; index < elementRecords.Count; ++index )
            {
                ArrayElementRecord leftRecord = elementRecords[index];
                ArrayElementRecord rightRecord = null;
                if( rightRecords.TryGetValue(leftRecord.KeyValue, out rightRecord ) == false )
                {

                    insertedDictionary[leftRecord.KeyValue ] = leftRecord;
                }
                else
                {
                    leftRecord.InsertedDictionary = new Dictionary<string, ArrayElementRecord>(insertedDictionary, StringComparer.InvariantCultureIgnoreCase);
                    // The right list is walked once. pastMe flips at the element's own key,
                    // compared case-insensitively through ToUpper, which splits the right elements
                    // into those before it and those after it.
                    bool pastMe = false;
                    foreach( ArrayElementRecord record in rightRecordsList )
                    {
                        if( record.KeyValue.ToUpper().CompareTo(leftRecord.KeyValue.ToUpper()) == 0 )
                        {
                            pastMe = true;
                            continue;
                        }
                        ArrayElementRecord leftRecord2 = null;
                        bool isInLeft = leftRecords.TryGetValue(record.KeyValue, out leftRecord2);
                        // Right elements before it: a right-only key goes to RemovedDictionary,
                        // and a key that followed it on the left goes to MovedOutDictionary. Right
                        // elements after it: a key that preceded it on the left goes to
                        // MovedInDictionary. Example: left [A,B,C] and right [B,A,C] give A one
                        // MovedOut entry (B) and B one MovedIn entry (A), and C gets none.
                        if( pastMe == false )
                        {
                            if( isInLeft == false )
                            {
                                leftRecord.RemovedDictionary[record.KeyValue] = record;
                            }
                            else
                            {
                                if( leftRecord2.CurrentPosition > leftRecord.CurrentPosition )
                                {
                                    leftRecord.MovedOutDictionary[record.KeyValue] = record;
                                }
                            }
                        }
                        else
                        {
                            if( isInLeft == true )
                            {
                                if( leftRecord2.CurrentPosition < leftRecord.CurrentPosition )
                                {
                                    leftRecord.MovedInDictionary[record.KeyValue] = record;
                                }
                            }
                        }

                    }
                }
            }

            // The change record holds the left array, the left records as both a list and a
            // dictionary, and the right-only elements as deleted.
            ArrayChangedRecord changedRecord =
                new ArrayChangedRecord(obj.QueryPath(), left, elementRecords, leftRecords, deleteRecords, rightDeleteRecords);


            // The record is added only if something differs: any right-only element, or any left
            // record whose positions differ or which has moved-in, moved-out or removed entries. A
            // left-only element is caught by the position test, since its OldPosition is -1.
            // Identical key order on both sides adds no array record.
            bool anyChanges = false;

            if( changedRecord.DeletedElementRecordList.Count > 0 )
            {
                anyChanges = true;
            }
            if( anyChanges == false )
            {
                foreach( ArrayElementRecord record in changedRecord.ElementRecordList )
                {
                    if( record.CurrentPosition != record.OldPosition )
                    {
                        anyChanges = true;
                        break;
                    }
                    if( record.MovedInOffset != 0 )
                    {
                        anyChanges = true;
                        break;
                    }
                    if( record.MovedOutOffset != 0 )
                    {
                        anyChanges = true;
                        break;
                    }
                    if (record.RemovedOffset != 0)
                    {
                        anyChanges = true;
                        break;
                    }
                }
            }

            if( anyChanges == true )
            {
                differences.Add(changedRecord);
            }

            // Matched elements are then compared pairwise. rightRecordsList is in right order, so
            // OldPosition indexes it directly. Their differences follow the array record in the
            // list. A class mismatch is not added as a difference here; it is only flagged through
            // TypeHasChanged, which an already-added array record sees because it holds the same
            // element records.
            foreach( ArrayElementRecord record in elementRecords )
            {
                if( record.CurrentPosition == -1 || record.OldPosition == -1 )
                {
                    continue;
                }
                if( record.Element.AomSchemaClassName.CompareTo(rightRecordsList[record.OldPosition].Element.AomSchemaClassName) == 0 )
                {
                    Compare(record.Element, rightRecordsList[record.OldPosition].Element, directives, differences);
                }
                else
                {
                    record.TypeHasChanged = true;
                }
            }


        }


        /// <summary>
        /// Function to dump an array of difference records
        /// </summary>
        static public void DumpArray(List<ArrayElementRecord> records)
        {
            // Writes the records as a fixed-width table to System.Diagnostics.Trace, and a null
            // list writes nothing. Numbers are zero-padded to their column header widths, so
            // position 3 prints as 000003 and -1 as -000001. A key longer than 20 characters is
            // not cut off.
            if (records == null)
                return;
            Trace.WriteLine(String.Format("Dump of {0} records:", records.Count));
            Trace.WriteLine("********************");
            Trace.WriteLine("ApplicationSetName  CurPos OldPos InsOffset RemOffset MovOutOffset MovInOffset");
            foreach (ArrayElementRecord record in records)
            {
                Trace.Write(record.KeyValue.PadRight(20));
                Trace.Write(String.Format("{0:D6}", record.CurrentPosition));
                Trace.Write(" ");
                Trace.Write(String.Format("{0:D6}", record.OldPosition));
                Trace.Write(" ");
                Trace.Write(String.Format("{0:D9}", record.InsertedOffset));
                Trace.Write(" ");
                Trace.Write(String.Format("{0:D9}", record.RemovedOffset));
                Trace.Write(" ");
                Trace.Write(String.Format("{0:D12}", record.MovedOutOffset));
                Trace.Write(" ");
                Trace.Write(String.Format("{0:D11}", record.MovedInOffset));
                Trace.WriteLine("");

            }
        }

        /// <summary>
        /// The function that compares two aom objects after all supporting guff has been completed. This function only
        /// called after the higher level functions have been called.
        /// </summary>
        static public void Compare(AomObjectBase left, AomObjectBase right, Directives directives, List<ChangedRecordBase> differences)
        {
            // A type mismatch ends the comparison for this pair with one record, so nothing below
            // runs and no attribute differences are reported for objects of different classes.
            if (left.AomSchemaClassName.CompareTo(right.AomSchemaClassName) != 0)
            {
                ChangedObjectRecord record = new ChangedObjectRecord(left.QueryPath(), "", false, false, left, right);
                differences.Add(record);
                return;
            }

            // For same-class pairs, attributes, enums and child objects are always compared, and
            // the children are compared recursively.
            CompareAttributes(left, right, differences);

            CompareEnums(left, right, differences);

            CompareObjects(left, right, true, directives, differences);


            // A map is compared by key and returns before the array test, so an object
            // implementing both interfaces is compared only as a map. Both sides must implement
            // the interface for either collection comparison to run.
            IAomMap leftMap = left as IAomMap;
            IAomMap rightMap = right as IAomMap;
            if (leftMap != null && rightMap != null)
            {
                CompareMapElements(leftMap, rightMap, true, directives, differences);
                return;
            }
            IAomArray leftArray = left as IAomArray;
            IAomArray rightArray = right as IAomArray;
            if (leftArray != null && rightArray != null)
            {
                CompareArray(leftArray, rightArray, true, directives, differences);
                return;
            }

        }
    }
}
