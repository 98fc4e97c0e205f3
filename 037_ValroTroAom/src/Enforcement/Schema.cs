/*
 * Scans a schema definition for classes used as child objects whose references name an attribute
 * with an empty default, and returns one message per such reference. For every class and each
 * child object it declares, the child's class is looked up by its fully qualified type name and
 * its references are checked. A child class used in several places is checked once per use, so the
 * same message can appear more than once. An empty list means nothing was found.
 */
using System;
using System.Collections.Generic;

namespace ValroTro.Aom.Enforcement
{
    public class Schema
    {
        public static List<string> Check(ValroTro.Aom.Transactions.Manager mgr, ValroTro.Aom.Schema.Definition schema)
        {
            if (mgr == null)
                throw new ArgumentNullException("mgr");
            if (schema == null)
                throw new ArgumentNullException("schema");

            List<string> msgs = new List<string>();

            ValroTro.Aom.Schema.Structures.AomClassMap classes = schema.GetStaticSchema().Classes;

            foreach (KeyValuePair<string, ValroTro.Aom.Schema.Structures.AomClass> kvp in classes)
            {
                foreach (KeyValuePair<string, ValroTro.Aom.Schema.Structures.AomObject> kvp2 in kvp.Value.AllObjects)
                {
                    ValroTro.Aom.Schema.Structures.AomObject aomObject = kvp2.Value;
                    ValroTro.Aom.Schema.Structures.AomClass aomClass = classes[aomObject.FullyQualifiedTypeName];
                    if (aomClass.AllReferences.Count > 0)
                    {
                        foreach (KeyValuePair<string, ValroTro.Aom.Schema.Structures.AomReference> kvp3 in aomClass.AllReferences)
                        {
                            ValroTro.Aom.Schema.Structures.AomReference aomRef = kvp3.Value;
                            string attributeEncodingName = aomRef.AttributeName;
                            // A reference counts as resolving only when the attribute it names has
                            // a non-empty Default.
                            if (aomClass.AllAttributes[attributeEncodingName].Default.Length == 0)
                            {
                                msgs.Add("'" + aomClass.FullyQualifiedName + "' contains a reference that does not resolve to a pinned item. It must. ");
                            }
                        }
                    }

                }

            }
            return msgs;

        }



    }
}
