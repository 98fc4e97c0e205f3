/*
 * Root of the view document: it holds the top-level control list, writes and reads it under
 * "control", and CreateFromText builds a view from text. GetSchemaText gives the schema, where
 * each class line names a type and then its parent, matching the EditorTypeName values and the C#
 * inheritance. ToString goes through HierarchySerializer and returns the resulting document's
 * Text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParseLibrary;
using ParseLibrary.Utilities;

namespace WorkflowLibrary.GeneratedSchemas.IxralioView
{
    public class IxralioView : ISerializableHierarchyRoot
    {
        /// <summary>
        /// Empty by default; deserializing replaces the list with the controls read from the
        /// document.
        /// </summary>
        public List<Control> Controls { get; set; } = new List<Control>();
        public IxralioView()
        {
        }
        
        public void Serialize(IHierarchySerializer serializer)
        {
            DoSerialize(serializer);
        }
        
        public void Deserialize(IHierarchyDeserializer deserializer)
        {
            DoDeserialize(deserializer);
        }

        protected virtual string DoGetEditorTypeName()
        {
            return "ixralio_view";
        }

        public string EditorTypeName => DoGetEditorTypeName();
        
        
        protected virtual void DoSerialize(IHierarchySerializer serializer)
        {
            serializer.Write("control", Controls);
        }

        protected virtual void DoDeserialize(IHierarchyDeserializer deserializer)
        {
            // Every child is cast to Control, so any element that is not a control throws
            // InvalidCastException.
            Controls = deserializer.ReadArray("control", "WorkflowLibrary.GeneratedSchemas.IxralioView").Cast<Control>().ToList();
        }
        
        public override bool Equals(object obj)
        {
            var x = obj as IxralioView;
            if (x is null)
            {
                return false;
            }
            
            // Exact type match is required, so a subclass never equals a IxralioView.
            if (GetType() != x.GetType())
            {
                return false;
            }
            
            if (Controls == null != (x.Controls == null))
            {
                return false;
            }

            // Compares the top-level controls in order, and each collection's Equals in turn
            // compares its own children, so nested controls are checked down the tree.
            if (Controls != null && !Controls.SequenceEqual(x.Controls))
            {
                return false;
            }
            
            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the controls in order, so views that are equal hash the same.
            var r = new {Controls = Controls == null ? 0 : Controls.Aggregate(17, (h, c) => unchecked(h * 31 + (c?.GetHashCode() ?? 0)))}.GetHashCode();
            return r;
        }

        public override string ToString()
        {
            var doc = HierarchySerializer.Serialize(this, true, false);
            return doc.Text;
        }

        /// <summary>
        /// Builds a deserializer over the given text and optional file name, fills a new view from
        /// it and returns that view; nothing here catches, so any error the reader raises reaches
        /// the caller.
        /// </summary>
        public static IxralioView CreateFromText(string doc, string docFileName = null)
        {
            var reader = new HierarchyDeserializer(doc, docFileName);
            var view = new IxralioView();
            view.Deserialize(reader);
            return view;
        }

        public static string GetSchemaText()
        {
            // Example: "class table render" corresponds to Table deriving from Render, and "bool
            // fixed_height true" corresponds to FixedHeight defaulting to true.
            var r = @"class ixralio_view
    auto_indent true
    many control
class control
    abstract true
class labelled_control control
    symbol label_id
    abstract true
class heading labelled_control
    inline_field label_id
class text labelled_control
    inline_field label_id
class render control
    string control_path
    inline_field control_path
class table render
    int row_count
    bool fixed_height true
    many column
    inline_field control_path
    inline_field row_count
    inline_field fixed_height
class column
    string name
    inline_field name
class control_collection labelled_control
    inline_field label_id
    many control
class tab control_collection
class group control_collection
class tabset control
    one_or_more tab
class groupset control
    one_or_more group
";
            return r;
        }

        /// <summary>
        /// Calls GetSchemaText on every access and returns the same fixed text each time.
        /// </summary>
        public string SchemaText => GetSchemaText();
    }
}
