using System.Collections.Generic;
using System.Linq;

namespace ParseLibrary
{
    /// <summary>
    /// Cross-reference rule: a value is valid only if enough objects at PathToObject carry the same
    /// value in FieldOfObject. Min and Max both default to exactly one match.
    /// </summary>
    public class Reference
    {
        public int Min { get; set; } = 1;
        public int Max { get; set; } = 1;

        public string PathToObject { get; set; }            // The doc-path syntax to identify the object whose field and value we reference.
        public Symbol FieldOfObject { get; set; }           // The field in the Ref object that we're referencing.

        // Cache because we don't expect it to change.
        private DocPath referencesPath = null;

        /// <summary>
        /// Validates a reference value against the objects found at the reference's doc path.
        /// </summary>
        /// <param name="instance">The field instance that this reference is constraining.</param>
        /// <returns>An empty list when there are no violations.  The violations otherwise.</returns>
        public List<ValidationError> Validate(Instance instance)
        {
            List<ValidationError> errors = new List<ValidationError>();

            // Parsed on first use and reused afterwards, so a later change to PathToObject has no
            // effect once Validate has run.
            if (referencesPath == null)
            {
                referencesPath = new DocPath(PathToObject);
            }

            IEnumerable<Instance> composites = referencesPath.Resolve(instance);

            // Composites is typically (but not always) a group of composite instances.
            // If it's not a composite instance then it's possible to have any other kind of instance (String, Int, etc.).
            // May also have a composite as well as a collection of other types (e.g. part[0] is string, part[1] is int, etc.)
            // Non-composite instances are skipped, since DocPath doesn't have any easy way to narrow it down to composites.

            var composites_referencing_this =
                from targetObject in composites.OfType<CompositeInstance>()
                let targetFieldInstance = targetObject.Find((string)FieldOfObject)
                where targetFieldInstance != null && targetFieldInstance.ValueEquals(instance)
                select targetObject;

            // The query runs only here, once; each composite's field lookup happens during this
            // count.
            int found_count = composites_referencing_this.Count<CompositeInstance>();

            // With Min 1 and no matches, one error is reported. With Min 0 this check can never
            // fail.
            if (found_count < Min)
            {
                errors.Add(new ValidationError($"No target '{PathToObject}' was found with a matching '{FieldOfObject}'."));
            }
            // If Max == 1 ONLY. Otherwise extra references are allowed.
            // Why?  To allow users to upgrade a reference from single to list while preserving old
            // documents as legal.  Doc path could be DataElements[0].ID not the entire list
            // because the list might be of heterogenous elements, some of which don't have
            // inherited IDs (or any ID).
            else if (Max == 1 && found_count > 1)
            {
                // Only Max equal to one limits duplicates; for example Max 3 with five matches
                // gives no error.
                errors.Add(new ValidationError($"More than one target '{PathToObject}' was found with a matching '{FieldOfObject}'."));
            }

            return errors;
        }
    }
}
