/*
 * Delegates returning an IEnumerator; the second also receives an object tag.
 */
using System.Collections;

namespace UIFramework.Ribbons.Command
{
    public delegate IEnumerator EnumeratorCallback();

    public delegate IEnumerator EnumeratorObjectCallback(object tag);
}
