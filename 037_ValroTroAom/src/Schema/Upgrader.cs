/*
 * Keeps the links that let objects of one schema version be upgraded to another.
 * RegisterVersionedSchemas makes two Definition objects know each other's version.
 * RegisterVersionedClass, which needs that link first, stores an UpgraderArgs holding the upgrade
 * callback in the old schema's VersionedClasses under a class name. The unregister methods remove
 * such an entry again: one runs the same checks as registration, and one removes it straight from
 * a single schema.
 */
using System;
using System.Collections.Generic;

namespace ValroTro.Aom.Schema
{
    /// <summary>
    /// Bundles what one class upgrade needs: the schema pair, the class name and the callback that
    /// turns an old object into a new one. All four fields are set once, in the constructor, and
    /// none of them can be null.
    /// </summary>
    public class UpgraderArgs
    {
        public readonly Upgrader.onUpgrade OnUpgrade;

        public readonly Definition OldSchema;

        public readonly Definition NewSchema;

        public readonly string ClassName;
        #region public UpgraderArgs(Definition oldSchema, Definition newSchema, string className, Upgrader.onUpgrade onUpgrade)
        public UpgraderArgs(Definition oldSchema, Definition newSchema, string className, Upgrader.onUpgrade onUpgrade)
        {
            if(onUpgrade == null) throw new ArgumentNullException("onUpgrade");
            if(oldSchema == null) throw new ArgumentNullException("oldSchema");
            if(newSchema == null) throw new ArgumentNullException("newSchema");
            if(className == null) throw new ArgumentNullException("className");
            this.OldSchema = oldSchema;
            this.NewSchema = newSchema;
            this.ClassName = className;
            this.OnUpgrade = onUpgrade;
        }
        #endregion
    }
    public class Upgrader
    {
        #region public delegate void onUpgrade(AomObjectBase oldObject, AomObjectBase newObject);
        public delegate void onUpgrade(AomObjectBase oldObject, AomObjectBase newObject);
        #endregion
        #region public static void RegisterVersionedSchemas(ValroTro.Aom.Schema.Definition oldSchema, ValroTro.Aom.Schema.Definition newSchema)
        public static void RegisterVersionedSchemas(ValroTro.Aom.Schema.Definition oldSchema, ValroTro.Aom.Schema.Definition newSchema)
        {
            if (oldSchema == null) throw new ArgumentNullException("oldSchema");
            if (newSchema == null) throw new ArgumentNullException("newSchema");
            // Each schema gets entries for both versions, keyed by its static schema's
            // VersionAsString, so later checks can find the partner from either side. If both
            // version strings are equal, for example both "2", the second write wins and that key
            // maps to newSchema in both dictionaries.
            oldSchema.VersionedSchemas[oldSchema.GetStaticSchema().VersionAsString] = oldSchema;
            oldSchema.VersionedSchemas[newSchema.GetStaticSchema().VersionAsString] = newSchema;
            newSchema.VersionedSchemas[oldSchema.GetStaticSchema().VersionAsString] = oldSchema;
            newSchema.VersionedSchemas[newSchema.GetStaticSchema().VersionAsString] = newSchema;
        }
        #endregion
        #region public static void RegisterVersionedClass(ValroTro.Aom.Schema.Definition oldSchema, ValroTro.Aom.Schema.Definition newSchema, string className, onUpgrade OnUpgrade)
        public static void RegisterVersionedClass(ValroTro.Aom.Schema.Definition oldSchema, ValroTro.Aom.Schema.Definition newSchema, string className, onUpgrade OnUpgrade)
        {
            if( oldSchema == null )
                throw new ArgumentNullException("oldSchema");
            if( newSchema == null )
                throw new ArgumentNullException("newSchema");
            if(className == null) throw new ArgumentNullException("className");
            if (OnUpgrade == null)
                throw new ArgumentNullException("OnUpgrade");
            // Both schemas must have been linked with RegisterVersionedSchemas and both must
            // define the class. Each failed check throws InvalidOperationException before anything
            // is stored.
            if( false == oldSchema.VersionedSchemas.ContainsKey( newSchema.GetStaticSchema().VersionAsString ) )
                throw new System.InvalidOperationException( "oldSchema does not know about newSchema. Call RegisterVersionSchema. " );
            if( false == newSchema.VersionedSchemas.ContainsKey( oldSchema.GetStaticSchema().VersionAsString ) )
                throw new System.InvalidOperationException( "newSchema does not know about oldSchema. Call RegisterVersionSchema. " );
            if( false == oldSchema.GetStaticSchema().Classes.ContainsKey( className ) )
                throw new System.InvalidOperationException( "oldSchema does not contain a definition for " + className );
            if( false == newSchema.GetStaticSchema().Classes.ContainsKey( className ) )
                throw new System.InvalidOperationException( "newSchema does not contain a definition for " + className );
            UpgraderArgs v = new UpgraderArgs( oldSchema, newSchema, className, OnUpgrade );
            // Only the old schema holds the entry, keyed by class name, so registering the same
            // class a second time replaces the first entry rather than adding another.
            oldSchema.VersionedClasses[ className ] = v;
        }
        #endregion
        #region public static bool UnregisterVersionedClass(ValroTro.Aom.Schema.Definition oldSchema, ValroTro.Aom.Schema.Definition newSchema, string className)
        /// <summary>
        /// Runs the same checks as RegisterVersionedClass, so it throws on unlinked schemas or an
        /// undefined class even when nothing is registered. Otherwise it returns true if an entry
        /// was removed from oldSchema and false if there was none.
        /// </summary>
        public static bool UnregisterVersionedClass(ValroTro.Aom.Schema.Definition oldSchema, ValroTro.Aom.Schema.Definition newSchema, string className)
        {
            if( oldSchema == null )
                throw new ArgumentNullException("oldSchema");
            if( newSchema == null )
                throw new ArgumentNullException("newSchema");
            if( className == null )
                throw new ArgumentNullException("className");
            if( false == oldSchema.VersionedSchemas.ContainsKey( newSchema.GetStaticSchema().VersionAsString ) )
                throw new System.InvalidOperationException( "oldSchema does not know about newSchema. Call RegisterVersionSchema. " );
            if( false == newSchema.VersionedSchemas.ContainsKey( oldSchema.GetStaticSchema().VersionAsString ) )
                throw new System.InvalidOperationException( "newSchema does not know about oldSchema. Call RegisterVersionSchema. " );
            if( false == oldSchema.GetStaticSchema().Classes.ContainsKey( className ) )
                throw new System.InvalidOperationException( "oldSchema does not contain a definition for " + className );
            if( false == newSchema.GetStaticSchema().Classes.ContainsKey( className ) )
                throw new System.InvalidOperationException( "newSchema does not contain a definition for " + className );
            if( oldSchema.VersionedClasses.ContainsKey( className ) )
            {
                oldSchema.VersionedClasses.Remove( className );
                return true;
            }
            return false;
        }
        #endregion
        #region public ValroTro.Aom.Schema.UpgraderArgs UnregisterVersionedClass(ValroTro.Aom.Schema.Definition schema, string className)
        /// <summary>
        /// Works on one schema without the version or class checks and hands back the removed
        /// UpgraderArgs, or null when the class had no entry. Unlike the other overloads it is an
        /// instance method, so it needs an Upgrader object.
        /// </summary>
        public ValroTro.Aom.Schema.UpgraderArgs UnregisterVersionedClass(ValroTro.Aom.Schema.Definition schema, string className)
        {
            if(schema == null) throw new ArgumentNullException("schema");
            if(className == null) throw new ArgumentNullException("className");
            ValroTro.Aom.Schema.UpgraderArgs removed=null;
            if( schema.VersionedClasses.ContainsKey(className) )
            {
                removed = schema.VersionedClasses[className];
                schema.VersionedClasses.Remove(className);
            }
            return removed;
        }
        #endregion
    }
}
