/*
 * Wraps a CompositeInstance and edits its child tree. Add and InsertAfter set the new child's
 * Parent to the wrapped instance before placing it in Children. Remove only takes the child out of
 * the list. Text output and the Schema come from the wrapped instance and its Field.
 */
using System;
using System.Collections.Generic;
using ParseLibrary.Utilities;
using ParseLibrary;

namespace ParseLibrary
{
    public class GeneratedObject
    {
        public CompositeInstance _Instance { get; protected internal set; }

        public override string ToString()
        {
            return _Instance.ToString();
        }

        public string ToStringWithFieldName(int indent)
        {
            return _Instance.ToString(indent);
        }

        public Schema Schema
        {
            get
            {
                return _Instance.Field.Schema;
            }
        }

        public void Remove(GeneratedObject child)
        {
            // The removed child's Parent is left pointing at this instance.
            _Instance.Children.Remove(child._Instance);
        }

        public void InsertAfter(GeneratedObject existingChild, GeneratedObject newChild)
        {
            // The new child goes right after existingChild, so the rest of the children keep their
            // relative order.
            int idx = _Instance.Children.IndexOf(existingChild._Instance);
            newChild._Instance.Parent = _Instance;
            _Instance.Children.Insert(idx + 1 , newChild._Instance);
        }

        public void Add(GeneratedObject newChild)
        {
            newChild._Instance.Parent = _Instance;
            _Instance.Children.Add(newChild._Instance);
        }
    }
}
