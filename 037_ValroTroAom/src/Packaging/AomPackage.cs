/*
 * Declares two attribute types: one carries a package name and version, the other a unit's hash
 * behavior.
 */
namespace ValroTro.Aom.Packaging
{
    using System;

    public class AomPackage : Attribute
    {
        public string Name = null;
        public Version Version = null;
    }

    public class AomUnit : Attribute
    {
        public HashBehaviorType HashBehavior;
    }            
}
