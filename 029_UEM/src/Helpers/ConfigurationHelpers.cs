using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UEM.Helpers
{
    /// <summary>
    /// Interaction logic for the Configuration helpers class
    /// </summary>
    public static class ConfigurationHelpers
    {
        /// <summary>
        /// Gets the parent branch from action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>
        /// The Parent Branch
        /// </returns>
        public static Branch GetParentBranchFromAction(Action action)
        {
            // The walk starts at the owner, so the action itself is never returned even if it is a
            // branch, and it stops at the nearest branch.
            for (AomObjectBase currentObject = action.Owner; currentObject != null; currentObject = currentObject.Owner)
            {
                    if (currentObject is Branch)
                    {
                        return currentObject as Branch;
                    }
            }

            // If we get to here then there really is no parent as per the way the parent structure was designed
            return Branch.ManufactureInstance();
        }

        /// <summary>
        /// Gets the parent node, return null if none
        /// </summary>
        /// <param name="childNode">The child node.</param>
        /// <returns>Our parent node, else null</returns>
        public static NodeBase GetParentNode(NodeBase childNode)
        {
            // The walk starts above the child and returns the nearest NodeBase ancestor.
            for (AomObjectBase currentObject = childNode.Owner; currentObject != null; currentObject = currentObject.Owner)
            {
                    if (currentObject is NodeBase)
                    {
                        return currentObject as NodeBase;
                    }
            }

            return null;
        }


        /// <summary>
        /// Extracts the configuration (first occurrence) parent.
        /// </summary>
        /// <typeparam name="T">The type of the configuration parent to find</typeparam>
        /// <param name="objectBase">The object base.</param>
        /// <param name="configuration">The parent configuration if exists else nulll</param>
        /// <returns>True is the parent exists else false</returns>
        public static bool TryGetTypeFromConfig<T>(AomObjectBase objectBase, out T configuration) where T : AomObjectBase
        {
            // The object itself is skipped, and the match is the nearest ancestor assignable to T,
            // so a subclass of T also counts.
            for (AomObjectBase currentObject = objectBase.Owner; currentObject != null; currentObject = currentObject.Owner)
            {
                    if (currentObject is T)
                    {
                        configuration = (T)currentObject;
                        return true;
                    }
            }
            // The out value must be assigned on every path, so it is null whenever no ancestor
            // matched.
            configuration = null;
            return false;
        }

        /// <summary>
        /// Attempts to retrieve the top most parent branch of the specified branch.
        /// </summary>
        /// <param name="branch">The branch.</param>
        /// <param name="parentBranch">The parent branch.</param>
        /// <returns>Boolean indication if successful or not</returns>
        public static bool TryGetTopParentBranch(Branch branch, out Branch parentBranch)
        {
            parentBranch = null;
            Branch immediateParent = null;
            // Unlike the other walks, this one starts at the branch itself, so a branch with no
            // branch ancestors returns itself.
            for (AomObjectBase currentObject = branch; currentObject != null; currentObject = currentObject.Owner)
            {
                if (currentObject is Branch)
                {
                    immediateParent = currentObject as Branch;
                }

                // Else if the current object is NOT a branch and NOT a branch collection, i.e. we're out of the 
                // Branch tree
                if ((currentObject is Branch == false) && (currentObject is BranchCollection == false))
                {
                    parentBranch = immediateParent;
                    return true;
                }
            }
            // This is reached only when the owner chain ends while still inside branches or
            // collections, so no top branch could be confirmed.
            return false;
        }

        /// <summary>
        /// Extracts the (first occurrence) parent of the specified type.
        /// </summary>
        /// <typeparam name="T">The type of the parent to find</typeparam>
        /// <param name="objectBase">The object base.</param>
        /// <returns>The requested parent else null</returns>
        public static T GetParentOfType<T>(AomObjectBase objectBase) where T : AomObjectBase
        {
            for (AomObjectBase currentObject = objectBase.Owner; currentObject != null; currentObject = currentObject.Owner)
            {
                    if (currentObject is T)
                    {
                        return (T)currentObject;
                    }
            }
            return null;
        }

        /// <summary>
        /// Gets the parent or self of type.  Used where using object can be of type T
        /// </summary>
        /// <typeparam name="T">The type of the parent to find</typeparam>
        /// <param name="objectBase">The object base.</param>
        /// <returns>The current object, or it's parent that matches type T, else null</returns>
        public static T GetParentOfTypeT<T>(AomObjectBase objectBase) where T : AomObjectBase
        {
            // The object itself is tested first, so this returns the object when it is already a
            // T.
            AomObjectBase currentObject = objectBase;
            while (currentObject != null)
            {
                    if (currentObject is T)
                    {
                        return (T)currentObject;
                    }
                currentObject = currentObject.Owner;
            }
            return null;
        }

        /// <summary>
        /// Determines whether this instance is configuration parent of the given type.
        /// </summary>
        /// <typeparam name="T">The type of the parent to find</typeparam>
        /// <param name="objectBase">The object base.</param>
        /// <returns>True is the parent exists else false</returns>
        public static bool IsConfigParentOfType<T>(AomObjectBase objectBase)
        {
            // The object itself is excluded, so an object of type T with no T ancestor returns
            // false.
            for (AomObjectBase currentObject = objectBase.Owner; currentObject != null; currentObject = currentObject.Owner)
            {
                    if (currentObject is T)
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Determines whether this instance is configuration or parent of the given type.
        /// </summary>
        /// <typeparam name="T">The type of the parent to find</typeparam>
        /// <param name="objectBase">The object base.</param>
        /// <returns>True is the parent exists else false</returns>
        public static bool IsConfigOrParentOfType<T>(AomObjectBase objectBase)
        {
            // The object itself counts, and only after that are its owners checked.
            if (objectBase is T)
            {
                return true;
            }
            for (AomObjectBase currentObject = objectBase.Owner; currentObject != null; currentObject = currentObject.Owner)
            {
                    if ((currentObject is T))
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Determines which nodes in the supplied branch collection has references to other branch nodes.
        /// </summary>
        /// <param name="branches">The branches.</param>
        /// <returns>A list of branch nodes that contain references to other branch nodes</returns>
        public static List<Branch> GetReferencingNodes(BranchCollection branches)
        {
            List<Branch> branchReferences = new List<Branch>();
            // The result holds the configuration branch that owns each reference, not the branches
            // passed in.
            foreach (Branch branch in branches)
            {
                // Check the Parent of the branch to see if it is operational. aom won't allow us to retrieve the parent
                // if it is a child branch of an operational branch 
                if (TryGetTopParentBranch(branch, out Branch parentBranch))
                {
                    IList referencingObjects = null;
                    // The top branch can be null when the walk leaves the tree at the first step,
                    // for example when the object is not a branch at all.
                    if (parentBranch != null)
                    {
                        referencingObjects = parentBranch.DetermineReferencingObjects();
                    }

                    if (referencingObjects != null)
                    {
                        foreach (AomObjectBase objectBase in referencingObjects)
                        {
                            // A reference counts only when it sits inside a branch, and references
                            // outside any branch are dropped.
                            if (TryGetTypeFromConfig<Branch>(objectBase, out Branch configuration))
                            {
                                // Several references can come from the same branch, so duplicates
                                // are filtered out and the list order follows first appearance.
                                if (!branchReferences.Contains(configuration))
                                {
                                    branchReferences.Add(configuration);
                                }
                            }
                        }
                    }
                }
            }
            return branchReferences;
        }

        /// <summary>
        /// Determines which nodes in the supplied branch have references to other branch nodes.
        /// </summary>
        /// <param name="branch">The branch.</param>
        /// <returns>A list of branch nodes that contain references to other branch nodes</returns>
        public static List<Branch> GetReferencingNodes(Branch branch)
        {
            List<Branch> branchReferenceBranches = new List<Branch>();

            // Check the Parent of the branch to see if it is operational. AOM won't allow us to retrieve the parent
            // if it is a child branch of an operational branch 
            if (TryGetTopParentBranch(branch, out Branch parentBranch))
            {
                if (parentBranch != null)
                {
                    IList referencingObjects = parentBranch.DetermineReferencingObjects();
                    if (referencingObjects != null)
                    {
                        foreach (AomObjectBase branchReference in referencingObjects)
                        {
                            // This is the single-branch version of the loop above, with the same
                            // owner-branch lookup and the same duplicate filtering.
                            if ((TryGetTypeFromConfig<Branch>(branchReference, out Branch configuration)) && 
                                (branchReferenceBranches.Contains(configuration) == false))
                            {
                                branchReferenceBranches.Add(configuration);
                            }
                        }
                    }
                }
            }
            return branchReferenceBranches;
        }

        /// <summary>
        /// Determines which nodes in the supplied branch have references to other branch nodes.
        /// </summary>
        /// <param name="branch">The branch.</param>
        /// <returns>A list of branch nodes that contain references to other branch nodes</returns>
        public static List<Branch> GetReferencingNodesWithoutGettingParent(Branch branch)
        {
            List<Branch> branchReferenceBranches = new List<Branch>();

            // The references are taken from this branch directly, without first walking up to its
            // top parent branch.
            IList referencingObjects = branch.DetermineReferencingObjects();
            if (referencingObjects != null)
            {
                foreach (AomObjectBase branchReference in referencingObjects)
                {
                    // Duplicates are filtered out, so each referencing branch appears once, in
                    // first-seen order.
                    if ((TryGetTypeFromConfig<Branch>(branchReference, out Branch configuration)) && (branchReferenceBranches.Contains(configuration) == false))
                    {
                        branchReferenceBranches.Add(configuration);
                    }
                }
            }
            return branchReferenceBranches;
        }

        /// <summary>
        /// Returns a List of actions referenced by this branch
        /// </summary>
        /// <param name="branch">The branch.</param>
        /// <returns>List of action references</returns>
        public static List<Action> GetReferencingActions(Branch branch)
        {
            List<Action> actions = new List<Action>();

            // The references of the branch itself are used, with no climb to its top parent.
            IList referencingObjects = branch.DetermineReferencingObjects();
            if (referencingObjects != null)
            {
                foreach (AomObjectBase reference in referencingObjects)
                {
                    // The action that owns each reference is added without duplicate filtering, so
                    // one action can appear more than once.
                    if (TryGetTypeFromConfig<Action>(reference, out Action action))
                    {
                        actions.Add(action);
                    }
                }
            }

            return actions;
        }

        /// <summary>
        /// Gets a list of objects changed.
        /// </summary>
        /// <param name="transactionManager">The Transaction manager</param>
        /// <returns>An aom updated list of aom objects</returns>
        public static List<AomObjectBase> GetChangedObjects(Manager transactionManager)
        {
            List<AomObjectBase> changedObjects = new List<AomObjectBase>();

            // Undo records are the source of changed objects, so changes that have already been
            // undone or saved away are not seen here.
            Records records = transactionManager.UndoTransactionsInStackOrder;
            if (records.Count == 0)
            {
                // With no undo history an empty list is returned, never null.
                return changedObjects;
            }
            foreach (Record record in records)
            {
                foreach (var aomEventArg in record.Events)
                {
                    // An object that was changed by several events is added once per event, so the
                    // list can contain repeats.
                    changedObjects.Add(aomEventArg.Source);
                }
            }

            return changedObjects;
        }

        /// <summary>
        /// Sets the supplied collection of nodes enabled states to the new state provided.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="newState">if set to <c>true</c> [new state].</param>
        /// <returns>nothing is returned</returns>
        public static void SetEnabledStates(AomArray<NodeBase> collection, bool newState)
        {
            List<AomObjectBase> unionedItems = new List<AomObjectBase>();
            // UnionObjects fills the list passed in, and the loop below then works on that
            // flattened set rather than on the array itself.
            collection.UnionObjects(unionedItems);

            unionedItems.ForEach((AomObjectBase objectBase) =>
            {
                    // The flattened set can contain objects of other types, and only nodes have
                    // their enabled state changed.
                    if (objectBase is NodeBase)
                    {
                        NodeBase node = objectBase as NodeBase;
                        node.Enabled = newState;
                    }
            });
        }

        /// <summary>
        /// Sets the conditional action stop if fails to true.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>nothing is returned</returns>
        public static void SetConditionalActionStopIfFailsTrue(AomArray<NodeBase> collection)
        {
            List<AomObjectBase> unionedItems = new List<AomObjectBase>();
            collection.UnionObjects(unionedItems);

            unionedItems.ForEach((AomObjectBase objectBase) =>
            {
                    if (objectBase is Action)
                    {
                        Action action = objectBase as Action;
                        // This is true only when every set bit is a conditional bit, for example
                        // If alone or If together with While; a value with a zero action type also
                        // passes, because 0 & mask equals 0.
                        if (action.ActionType ==
                                (action.ActionType & (long)ActionTypeFlags.Conditions))
                        {
                            action.StopOnFail = true;
                        }
                    }
            });
        }

        /// <summary>
        /// Gets the standard date time format.
        /// </summary>
        /// <returns>datetime</returns>
        public static string GetStandardDateTimeFormat()
        {
            // The day comes before the month, and the hour uses the 24-hour clock, for example
            // 14:05:09 31/12/2020.
            return "HH:mm:ss dd/MM/yyyy";
        }

        /// <summary>
        /// Does the node have disabled actions.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>bool</returns>
        public static bool HasDisabledActions(NodeBase node)
        {
            // A missing node or a node with no action collection counts as having no disabled
            // actions.
            if ((node == null) || (node.Actions == null))
            {
                return false;
            }

            return(HasDisabledActions(node.Actions));
        }

        /// <summary>
        /// Does the node have disabled actions.
        /// </summary>
        /// <param name="actions">The action collection.</param>
        /// <returns>bool</returns>
        static bool HasDisabledActions(ActionBaseCollection actions)
        {
            foreach (Action action in actions)
            {
                // The search recurses into nested action collections, so a disabled action at any
                // depth makes the result true.
                if ((action.Enabled == false) || HasDisabledActions(action.Actions))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
