using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    /// <summary>
    /// Builds inventory paths for virtual machines from one prefetched set of objects. Folder paths
    /// are cached by managed object value, so later calls can stop at a folder already resolved.
    /// </summary>
    internal sealed class InventoryPathBuilder
    {
        private readonly IEnumerable<ObjectContent> _objects;
        private readonly Dictionary<string, string> _folderMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal InventoryPathBuilder(IEnumerable<ObjectContent> objects)
        {
            _objects = objects;
        }

        /// <summary>
        /// The path starts with '/', so element 0 is empty and element 1 is the datacenter; for
        /// example "/dc1/vm/web" gives "dc1".
        /// </summary>
        internal static string GetDatacenterName(string inventoryPath)
        {
            MELRERO.Core.Argument.NotNullOrEmpty(inventoryPath, "inventoryPath");
            string[] pathElements = inventoryPath.Split(new[] { '/' });
            if (pathElements.Length < 2)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.CurrentCulture, "Invalid inventory path '{0}'", inventoryPath));
            }

            return pathElements[1];
        }

        internal string GetInventoryPath(ObjectContent virtualMachineContent, string virtualMachineName)
        {
            ObjectContent content = GetParentObject(virtualMachineContent);
            if (content == null)
            {
                Trace.Out().Warning("Virtual machine '{0}' has no parent.", virtualMachineName);
                return null;
            }

            var stack = new Stack<Tuple<string, string>>();
            string path = "/";

            // Walk up the hierarchy, grabbing any folders we find and using them to build up the initial path, until we
            //    find a cached parent path.
            while (true)
            {
                // A cached folder already holds its full path with a trailing '/', so the walk can
                // stop here.
                if (_folderMap.ContainsKey(content.Obj.Value))
                {
                    path = _folderMap[content.Obj.Value];
                    break;
                }

                // A missing name property becomes an empty string rather than failing.
                string name = Array.Find(content.PropSet, prop => prop.Name == "name")?.Val.ToString() ?? string.Empty;

                var item = Tuple.Create(name, content.Obj.Value);
                // The topmost object, the one with no parent, is never pushed, so the root itself
                // adds no path element.
                content = GetParentObject(content);
                if (content == null)
                {
                    break;
                }

                stack.Push(item);
            }

            // Pop any unknown folders off the stack, and build up the rest of the path.
            // If we hit a match for "this_vm", set it to "vm" on the assumption that it's a hidden vm folder.
            var builder = new StringBuilder(256);
            builder.Append(path);
            if (stack.Count > 0)
            {
                string previousValue = string.Empty;
                while (stack.Count > 0)
                {
                    // Items pop from the root downward, so each cached value is the full path up
                    // to and including that folder.
                    var item = stack.Pop();
                    string value = item.Item1;
                    value = value.Replace("ha-folder-", "");
                    // A folder named after its parent plus "_vm" is written as "vm"; for example
                    // "dc1" followed by "dc1_vm" gives "/dc1/vm/".
                    if (value.Equals(string.Format(CultureInfo.InvariantCulture, "{0}_vm", previousValue), StringComparison.Ordinal))
                    {
                        value = "vm";
                    }

                    builder.Append(value);
                    builder.Append('/');
                    // Add throws on a duplicate key; keys are unique here only because cached
                    // folders stop the walk before being pushed again.
                    _folderMap.Add(item.Item2, builder.ToString());
                    previousValue = value;
                }
            }

            builder.Append(virtualMachineName);
            return builder.ToString();
        }

        /// <summary>
        /// Properties are tried in order: parentFolder, then parent, then resourcePool. Returns
        /// null when none is present.
        /// </summary>
        private ObjectContent GetParentObject(ObjectContent currentObject)
        {
            // Search first for known folder types, then work our way through known heigharchies (albeit incomplete list).
            DynamicProperty prop = Array.Find(currentObject.PropSet, (prop1) => prop1.Name == "parentFolder") ??
                                   Array.Find(currentObject.PropSet, (prop1) => prop1.Name == "parent") ??
                                   Array.Find(currentObject.PropSet, (prop1) => prop1.Name == "resourcePool");
            if (prop != null)
            {
                // First throws if the parent is not among the prefetched objects, so the object
                // set must include every ancestor.
                return _objects.First(obj => obj.Obj.Value == ((ManagedObjectReference)prop.Val).Value);
            }
            return null;
        }
    }
}
