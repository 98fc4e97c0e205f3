using System;
using System.Text;
using System.IO;

using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.Tasks;
using ValroTro.Aom.Xml;

namespace ValroTro.Aom.Generic
{
    /// <summary>
    /// Plain composite object whose children are named fields; paths use the field name held in
    /// m_objectNameMap.
    /// </summary>
    [Serializable]
    public class AomObject : AomObjectBase
    {
        #region Protected methods

        protected override void OnGenericBeforeEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            // Unlike AomMap, Propagate is checked before the path is rewritten, so a stopped event
            // keeps its original path.
            if (eventArgs.Propagate == false) return;
            DetermineObjectContext(eventArgs);
            OnChanging(this, eventArgs);//calling the event object version here
        }


        protected override void OnInternalValidatingEvent(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            if (eventArgs.Propagate == false) return;
            DetermineObjectContext(eventArgs);
            OnChanged(this, eventArgs);//calling the event object version here
        }

        //this is just a wrapper call object doesnt store names
        //Map is special because objects dont store their names but map does.
        protected override void DetermineName(AomObjectBase owned, StringBuilder sb)
        {
        }

        //base implementation uses the knowledge of what the objects child names are.
        //This is good because this class derives everything and this class looks after the objectname map and saves objects from being able to store this knowledge.
        protected override void DetermineObjectContext(AomObjectBase sender, String suffix, out String newPath)
        {
            string objectName = string.Empty;
            // A child not registered under a field name is shown as (UNKNOWN) instead of throwing.
            if (this.m_objectNameMap.TryGetValue(sender, out objectName) == false)
            {
                objectName = "(UNKNOWN)";
            }
            if (!String.IsNullOrEmpty(suffix))
            {
                objectName += "." + suffix;
            }
            newPath = objectName;



        }

        protected virtual void DetermineObjectContext(AomEventArgsBase eventArgs)
        {
            String path;
            String suffix=eventArgs.Path;
            this.DetermineObjectContext(eventArgs.Sender, suffix, out path);
            eventArgs.Path = path;
            eventArgs.Sender = this;
        }


        /// <summary>
        /// Clears the owning property by reflection with a null value. ExactBinding needs a
        /// property whose name matches the field name.
        /// </summary>
        internal override AomObjectBase NullifyObject(AomObjectBase theObject)
        {
            string objectName;

            if (m_objectNameMap.TryGetValue(theObject, out objectName))
            {
                object[] values = new object[] { null };
                this.GetType().InvokeMember(objectName,
                                            System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.ExactBinding,
                                            null, this, values);

                return theObject;
            }
            else
            {
                return theObject;
            }

        }

        protected override void ResetPrimitiveTypes()
        {
            base.ResetPrimitiveTypes();
            GiveAttributesDefaultValue();
        }
        #endregion
    }
}
